/*
 * Stores into bytes at offsets 0x6A and 0x6C of the object whose address arrives in R0, but only
 * when GetEntityType reports exactly 1 for it. R1 supplies a byte and R2 a small value. R0 goes to
 * GetEntityType unchanged, while R4, R5 and R6 keep the address, the low byte of R1 and R2 across
 * that call. On the type-1 path the byte at +0x6A is always written, and the one at +0x6C only
 * when R2 is at most 7 as an unsigned number. R4 to R6 are saved on the guest stack and restored
 * before the return.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;
using static RecompiledFuncs.Funcs.Original;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_806CDD4(RecompContext ctx) {
                // The link address is kept now, with bit 0 cleared, because the call below
                // overwrites R14.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // push {r4, r5, r6, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                var entrySp = ctx.R13;
                // The push layout puts R4, R5, R6 and R14 at SP-16, SP-12, SP-8 and SP-4.
                var pushBase = entrySp - 16u;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
                ctx.R13 = entrySp - 16u;
                // movs r4, r0
                ctx.R4 = ctx.R0;
                // movs r6, r2
                {
                    uint lhs = ctx.R2;
                    uint rhs = 0x00000000;
                    uint result = lhs + rhs;
                    ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                    ctx.R6 = result;
                }
                // 0x0806CDE4: lsls r1, r1, #0x18
                ctx.R1 = ctx.R1 << 24;
                // 0x0806CDE6: lsrs r5, r1, #0x18
                ctx.R5 = ctx.R1 >> 24;
                ctx.N = ((int)(ctx.R5) < 0);
                ctx.Z = (ctx.R5 == 0);
                ctx.C = (ctx.R1 & 0x00800000) != 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134663651;
                // R0 still holds the caller's object address here, because it was only copied into
                // R4.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134663650)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This is cmp r0, #1. Z is set only for a type of exactly 1, and any other
                    // result, including 0, skips both stores.
                    uint lhs = ctx.R0;
                    uint rhs = 0x00000001;
                    uint result = lhs - rhs;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (lhs >= rhs);
                    ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    // movs r0, r4
                    ctx.R0 = ctx.R4;
                    // adds r0, #0x6a
                    ctx.R0 = ctx.R0 + 106u;
                    // strb r5, [r0]
                    Write8(ctx.R0, (byte)ctx.R5);
                    {
                        uint lhs = ctx.R6;
                        uint rhs = 0x00000007;
                        uint result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                    }
                    // C && !Z is the unsigned "higher" test, so R6 > 7 skips the second store. R6
                    // = 7 stores, while R6 = 8 or 0xFFFFFFFF skips.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // adds r0, #2
                        {
                            // R0 already points at +0x6A, so adding 2 reaches +0x6C.
                            uint lhs = ctx.R0;
                            uint rhs = 0x00000002;
                            uint result = lhs + rhs;
                            ctx.N = ((int)(result) < 0);
                            ctx.Z = (result == 0);
                            ctx.C = (result < lhs);
                            ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                            ctx.R0 = result;
                        }
                        // strb r6, [r0]
                        Write8(ctx.R0, (byte)ctx.R6);
                    }
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var popSp = ctx.R13;
                var popBase = popSp;
                ctx.R4 = Read32(popBase, 0x47004700);
                ctx.R5 = Read32(popBase + 4, 0x47004700);
                ctx.R6 = Read32(popBase + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popSp + 12u;
                {
                    var retSp = ctx.R13;
                    var retBase = retSp;
                    // The return word is popped into R0, so no value from this method survives in
                    // R0.
                    ctx.R0 = Read32(retBase, 0x00000000);
                    ctx.R13 = retSp + 4u;
                }
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                if ((target & 0xFFFFFFFE) != returnAddress) 
                {
                    // This throws only for targets in the 36 bytes starting at 134663638; every
                    // other mismatching target goes to IndirectJump.
                    if ((target & 0xFFFFFFFE) - 134663638 < 36) throw Recomp.JumpError("sub_806CDD4", 134663672, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
