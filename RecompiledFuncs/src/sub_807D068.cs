/*
 * Moves the entity pointed to by R0 toward a target whose two signed halfword coordinates are read
 * through R1. Each coordinate is scaled by 6144, and 3072 is added to the first and 4096 to the
 * second. If both current values, at entity offsets 0xC and 0x10, are within 11 of the target, the
 * entity is placed straight there. Otherwise the gap is split into twelve equal steps. Each step
 * updates the pixel position, writes a sine-derived value to offset 0x1C and may call
 * DungeonRunFrameActions. The exact target is always written last, and cycles are charged to
 * Scheduler throughout.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Flags;
using System.Runtime.CompilerServices;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_807D068(RecompContext ctx) {
            // The Thumb bit is cleared so the value can be compared with the popped return address
            // at the end.
            uint saved_lr = ctx.R14 & 4294967294U;
            // Charges the entry cost and services pending events before any register or memory
            // state changes.
            Scheduler.Cycles += (3) + (CPUTiming.ROMFetch(19, 2, 5, 0, 3));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR (five words); the refund below credits the sequential stores.
            ctx.R13 = unchecked((uint)(ctx.R13 - 20U));
            AGBModern.Memory.Write32((ctx.R13 + 0x00000000U), ctx.R4);
            AGBModern.Memory.Write32((ctx.R13 + 0x00000004U), ctx.R5);
            AGBModern.Memory.Write32((ctx.R13 + 0x00000008U), ctx.R6);
            AGBModern.Memory.Write32((ctx.R13 + 0x0000000CU), ctx.R7);
            AGBModern.Memory.Write32((ctx.R13 + 0x00000010U), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 + 0x00000000), 5);
            // R8–R10 can only be pushed through low registers, so they are copied into R5–R7
            // first. They are preserved because they hold the phase and both targets across every
            // call below.
            ctx.R7 = unchecked(ctx.R10);
            ctx.R6 = unchecked(ctx.R9);
            ctx.R5 = unchecked(ctx.R8);
            ctx.R13 = unchecked((uint)(ctx.R13 - 12U));
            AGBModern.Memory.Write32((ctx.R13 + 0x00000000U), ctx.R5);
            AGBModern.Memory.Write32((ctx.R13 + 0x00000004U), ctx.R6);
            AGBModern.Memory.Write32((ctx.R13 + 0x00000008U), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving((ctx.R13 + 0x00000000), 3);
            // Reserves 20 bytes of locals. sp+0 and sp+4 are the position pair handed to
            // UpdateEntityPixelPos, sp+8 and sp+0xC are the per-step deltas, and sp+0x10 holds a
            // pointer to sp.
            ctx.R13 = unchecked((uint)(ctx.R13 - 20U));
            // R6 keeps the entity pointer for the whole method, since R0 is overwritten by every
            // call.
            ctx.R6 = unchecked(ctx.R0);
            ctx.R0 = 0U;
            // R0 is 0 here, so this reads the first halfword at R1, sign-extended.
            ctx.R2 = (Loads.SignedHalfword((ctx.R1 + ctx.R0), 0x18801880U));
            // (v<<1)+v, then <<11, gives v×6144; 192<<4 adds 3072. For example, v=2 gives
            // 12288+3072=15360.
            ctx.R0 = unchecked(ctx.R2 << 1);
            ctx.R0 = unchecked(ctx.R0 + ctx.R2);
            ctx.R0 = unchecked(ctx.R0 << 11);
            ctx.R2 = 192U;
            ctx.R2 = unchecked(ctx.R2 << 4);
            ctx.R2 = unchecked(ctx.R2 + ctx.R0);
            // R10 is the first target and is kept until the final placement.
            ctx.R10 = unchecked(ctx.R2);
            ctx.R0 = 2U;
            // Reads the second halfword at R1+2 and applies the same ×6144, but adds 128<<5=4096.
            // For example, v=2 gives 16384, kept in R9.
            ctx.R1 = (Loads.SignedHalfword((ctx.R1 + ctx.R0), 0x18401840U));
            ctx.R0 = unchecked(ctx.R1 << 1);
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            ctx.R0 = unchecked(ctx.R0 << 11);
            ctx.R1 = 128U;
            ctx.R1 = unchecked(ctx.R1 << 5);
            ctx.R1 = unchecked(ctx.R1 + ctx.R0);
            ctx.R9 = unchecked(ctx.R1);
            ctx.R0 = (Loads.Word((ctx.R6 + 0x0000000CU), 0x28002800U));
            // This computes the absolute difference. Comparing with 0, N==V means the result is
            // non-negative and is kept; otherwise it is negated.
            ctx.R0 = unchecked(ctx.R0 - ctx.R2);
            {
                uint @out32 = unchecked(ctx.R0 - 0U);
                ctx.N = SetIfNeg(@out32);
                ctx.V = ((((ctx.R0 ^ 0U) & (ctx.R0 ^ @out32)) >> 31) == 1U);
            }
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            } else {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                ctx.R0 = unchecked(0U - ctx.R0);
            }
            Scheduler.Cycles += (1) + (CPUTiming.ROMFetch(1, 0, 1, 0, 1));
            // The second current coordinate is loaded before the test so it is available both for
            // the second comparison and, via R4, for the stepping path.
            ctx.R1 = (Loads.Word((ctx.R6 + 0x00000010U), 0xDC06DC06U));
            {
                uint @out32 = unchecked(ctx.R0 - 11U);
                ctx.N = SetIfNeg(@out32);
                ctx.Z = SetIfZero(@out32);
                ctx.V = ((((ctx.R0 ^ 11U) & (ctx.R0 ^ @out32)) >> 31) == 1U);
            }
            bool moveFar;
            // This is a signed strictly-greater test, so a gap of exactly 11 counts as close
            // enough.
            if ((!(ctx.Z)) && (ctx.N == ctx.V)) {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                moveFar = true;
            } else {
                Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                ctx.R2 = unchecked(ctx.R9);
                // The second axis is checked only when the first is within 11. Either axis
                // exceeding 11 selects the stepping path.
                ctx.R0 = unchecked(ctx.R1 - ctx.R2);
                {
                    uint @out32 = unchecked(ctx.R0 - 0U);
                    ctx.N = SetIfNeg(@out32);
                    ctx.V = ((((ctx.R0 ^ 0U) & (ctx.R0 ^ @out32)) >> 31) == 1U);
                }
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                    ctx.R0 = unchecked(0U - ctx.R0);
                }
                Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                {
                    uint @out32 = unchecked(ctx.R0 - 11U);
                    ctx.N = SetIfNeg(@out32);
                    ctx.Z = SetIfZero(@out32);
                    ctx.V = ((((ctx.R0 ^ 11U) & (ctx.R0 ^ @out32)) >> 31) == 1U);
                }
                // A gap less than or equal to 11 on both axes skips the loop and goes straight to
                // the final placement.
                if (ctx.Z || (!((ctx.N == ctx.V)))) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    moveFar = false;
                } else {
                    moveFar = true;
                }
            }
            if (moveFar) {
                Scheduler.Cycles += (1) + (CPUTiming.ROMFetch(7, 0, 1, 0, 1));
                ctx.R0 = 0U;
                ctx.R8 = unchecked(ctx.R0);
                // R5 becomes the running first coordinate and R4 the running second one, both
                // starting from the entity's current values.
                ctx.R5 = (Loads.Word((ctx.R6 + 0x0000000CU), 0x46514651U));
                ctx.R4 = unchecked(ctx.R1);
                ctx.R1 = unchecked(ctx.R10);
                {
                    // This computes target minus current as the dividend for __divsi3 with divisor
                    // 12. The signed division truncates toward zero: a gap of 100 gives a step of
                    // 8, so twelve steps cover 96 and the final placement closes the remaining 4.
                    uint @out32 = unchecked(ctx.R1 - ctx.R5);
                    ctx.C = ctx.R1 >= ctx.R5;
                    ctx.V = ((((ctx.R1 ^ ctx.R5) & (ctx.R1 ^ @out32)) >> 31) == 1U);
                    ctx.R0 = unchecked((@out32));
                }
                ctx.R1 = unchecked(12U);
                ctx.N = SetIfNeg(ctx.R1);
                ctx.Z = SetIfZero(ctx.R1);
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 0x0807D0CBU;
                Funcs.__divsi3(ctx);
                // If a callee is unwinding and this return point cannot be resumed, the method
                // abandons its work immediately.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D0CAU))
                    return;
                Scheduler.Cycles += (CPUTiming.ROMFetch(4, 1, 1, 0, 0));
                // The first per-step delta is stored at sp+8 because R0–R3 do not survive the
                // calls in the loop.
                AGBModern.Memory.Write32((ctx.R13 + 0x00000008U), ctx.R0);
                ctx.R2 = unchecked(ctx.R9);
                {
                    uint @out32 = unchecked(ctx.R2 - ctx.R4);
                    ctx.C = ctx.R2 >= ctx.R4;
                    ctx.V = ((((ctx.R2 ^ ctx.R4) & (ctx.R2 ^ @out32)) >> 31) == 1U);
                    ctx.R0 = unchecked((@out32));
                }
                ctx.R1 = unchecked(12U);
                ctx.N = SetIfNeg(ctx.R1);
                ctx.Z = SetIfZero(ctx.R1);
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 0x0807D0D7U;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D0D6U))
                    return;
                Scheduler.Cycles += (CPUTiming.ROMFetch(0, 2, 2, 0, 0));
                AGBModern.Memory.Write32((ctx.R13 + 0x0000000CU), ctx.R0);
                // sp+0x10 is set to the frame's own address, and the loop stores the second
                // coordinate through it into sp+4.
                ctx.R0 = unchecked(ctx.R13);
                AGBModern.Memory.Write32((ctx.R13 + 0x00000010U), ctx.R0);
                // R7 counts from 11 down and the loop exits once it goes negative, giving twelve
                // iterations.
                ctx.R7 = 11U;
                while (true) {
                    // Events are serviced on every iteration, since the loop spans several calls.
                    Scheduler.Cycles += (3) + (CPUTiming.ROMFetch(2, 1, 3, 2, 2));
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R1 = (Loads.Word((ctx.R13 + 0x00000008U), 0x9A039A03U));
                    // Each iteration first adds the deltas, so the first pass already shows one
                    // step of movement.
                    ctx.R5 = unchecked((0xFFFFFFFF & unchecked(ctx.R5 + ctx.R1)));
                    ctx.R2 = (Loads.Word((ctx.R13 + 0x0000000CU), 0x95009500U));
                    {
                        uint @out32 = unchecked(ctx.R4 + ctx.R2);
                        ctx.N = SetIfNeg(@out32);
                        ctx.Z = SetIfZero(@out32);
                        ctx.C = @out32 < ctx.R4;
                        ctx.V = ((((ctx.R4 ^ @out32) & (ctx.R2 ^ @out32)) >> 31) == 1U);
                        ctx.R4 = unchecked((@out32));
                    }
                    AGBModern.Memory.Write32((ctx.R13 + 0x00000000U), ctx.R5);
                    ctx.R0 = (Loads.Word((ctx.R13 + 0x00000010U), 0x46404640U));
                    AGBModern.Memory.Write32((ctx.R0 + 0x00000004U), ctx.R4);
                    // R8 is the sine argument, which advances by 170 per step: 0, 170, … up to
                    // 1870 on the twelfth pass.
                    ctx.R0 = unchecked(ctx.R8);
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x0807D0F3U;
                    Funcs.sin_4096(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D0F2U))
                        return;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(6, 1, 1, 0, 0));
                    // (r<<1)+r, then <<2, multiplies the sine result by 12 before it is stored at
                    // offset 0x1C.
                    ctx.R1 = unchecked(ctx.R0 << 1);
                    ctx.R1 = unchecked(ctx.R1 + ctx.R0);
                    ctx.R1 = unchecked(ctx.R1 << 2);
                    AGBModern.Memory.Write32((ctx.R6 + 0x0000001CU), ctx.R1);
                    {
                        // Adding 0 sets R0 to the entity pointer, and R1 then points at the
                        // position pair on the stack.
                        uint @out32 = unchecked(ctx.R6 + 0U);
                        ctx.N = SetIfNeg(@out32);
                        ctx.Z = SetIfZero(@out32);
                        ctx.C = @out32 < ctx.R6;
                        ctx.V = ((((ctx.R6 ^ @out32) & (0U ^ @out32)) >> 31) == 1U);
                        ctx.R0 = unchecked((@out32));
                    }
                    ctx.R1 = unchecked(ctx.R13);
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x0807D103U;
                    Funcs.UpdateEntityPixelPos(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D102U))
                        return;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    {
                        uint @out32 = unchecked(ctx.R6 + 0U);
                        ctx.N = SetIfNeg(@out32);
                        ctx.Z = SetIfZero(@out32);
                        ctx.C = @out32 < ctx.R6;
                        ctx.V = ((((ctx.R6 ^ @out32) & (0U ^ @out32)) >> 31) == 1U);
                        ctx.R0 = unchecked((@out32));
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x0807D109U;
                    Funcs.ShouldDisplayEntity(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D108U))
                        return;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    // Only the low byte of ShouldDisplayEntity's result is tested; if it is zero,
                    // the frame call is skipped for this step.
                    ctx.R0 = unchecked(ctx.R0 << 24);
                    ctx.Z = SetIfZero(ctx.R0);
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    } else {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                        // 0x1A is the argument passed to DungeonRunFrameActions in both places it
                        // is called.
                        ctx.R0 = 0x0000001AU;
                        ctx.N = SetIfNeg(ctx.R0);
                        ctx.Z = SetIfZero(ctx.R0);
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = 0x0807D115U;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D114U))
                            return;
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0, 0));
                    ctx.R1 = 170U;
                    ctx.R8 = unchecked(ctx.R8 + ctx.R1);
                    ctx.R7 = unchecked(ctx.R7 - 1U);
                    {
                        uint @out32 = unchecked(ctx.R7 - 0U);
                        ctx.N = SetIfNeg(@out32);
                        ctx.V = ((((ctx.R7 ^ 0U) & (ctx.R7 ^ @out32)) >> 31) == 1U);
                    }
                    // The loop breaks when R7 becomes negative in a signed comparison.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
            }
            // Both paths reach this point. Writing the exact targets removes any remainder left by
            // the truncated division.
            Scheduler.Cycles += (CPUTiming.ROMFetch(4, 3, 3, 0, 0));
            ctx.R2 = unchecked(ctx.R10);
            AGBModern.Memory.Write32((ctx.R13 + 0x00000000U), ctx.R2);
            ctx.R0 = unchecked(ctx.R9);
            AGBModern.Memory.Write32((ctx.R13 + 0x00000004U), ctx.R0);
            ctx.R0 = 0U;
            // Offset 0x1C is cleared so that no sine-derived value remains once the entity is
            // placed.
            AGBModern.Memory.Write32((ctx.R6 + 0x0000001CU), ctx.R0);
            {
                uint @out32 = unchecked(ctx.R6 + 0U);
                ctx.N = SetIfNeg(@out32);
                ctx.Z = SetIfZero(@out32);
                ctx.C = @out32 < ctx.R6;
                ctx.V = ((((ctx.R6 ^ @out32) & (0U ^ @out32)) >> 31) == 1U);
                ctx.R0 = unchecked((@out32));
            }
            ctx.R1 = unchecked(ctx.R13);
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 0x0807D133U;
            Funcs.UpdateEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D132U))
                return;
            Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            ctx.R0 = 0x0000001AU;
            ctx.N = SetIfNeg(ctx.R0);
            ctx.Z = SetIfZero(ctx.R0);
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 0x0807D139U;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807D138U))
                return;
            Scheduler.Cycles += (3) + (CPUTiming.ROMFetch(3, 0, 2, 1, 2));
            // Frees the locals. The three words popped into R3–R5 are the saved R8–R10 and are
            // copied back in the same order they were pushed.
            ctx.R13 = unchecked((uint)(ctx.R13 + 20U));
            {
                uint _addr = unchecked(ctx.R13); 
                ctx.R3 = AGBModern.Memory.Read32(_addr, 0x46A146A1U);
                ctx.R4 = AGBModern.Memory.Read32((_addr + 0x00000004U), 0x46A146A1U);
                ctx.R5 = AGBModern.Memory.Read32((_addr + 0x00000008U), 0x46A146A1U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = unchecked((_addr + 12U));
            }
            ctx.R8 = unchecked(ctx.R3);
            ctx.R9 = unchecked(ctx.R4);
            ctx.R10 = unchecked(ctx.R5);
            {
                uint _addr = unchecked(ctx.R13); 
                // Restores R4–R7. The return address is then popped into R0, matching the push at
                // entry.
                ctx.R4 = AGBModern.Memory.Read32(_addr, 0x47004700U);
                ctx.R5 = AGBModern.Memory.Read32((_addr + 0x00000004U), 0x47004700U);
                ctx.R6 = AGBModern.Memory.Read32((_addr + 0x00000008U), 0x47004700U);
                ctx.R7 = AGBModern.Memory.Read32((_addr + 0x0000000CU), 0x47004700U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = unchecked((_addr + 16U));
            }
            {
                uint _addr = unchecked(ctx.R13);
                ctx.R0 = AGBModern.Memory.Read32(_addr, 0xB5F0B5F0U);
                ctx.R13 = unchecked((_addr + 4U));
            }
            var lr_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr_target, (lr_target & 1U) != 0U);
            // When the popped address matches the one saved at entry, the method simply returns.
            // An address inside this function's own range throws JumpError, and any other address
            // is dispatched through IndirectJump.
            if ((lr_target & 0xFFFFFFFE) != saved_lr) {
                if ((lr_target & 0xFFFFFFFE) - 0x0807D06Au < 0xDEu) {
                    throw Recomp.JumpError("sub_807D068", 0x0807D146u, lr_target);
                } else {
                    Recomp.IndirectJump(ctx, lr_target);
                }
            }
        }
    }
}
