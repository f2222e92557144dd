/*
 * Acts on the object whose address is in R0, but only when GetEntityType returns 1 for it. It
 * calls sub_806CEBC with that address and stores the low byte of the result at +0x6A. If R1 is at
 * most 7 as an unsigned number, it also stores R1's low byte at +0x6C. Unlike sub_806CE34, it
 * reads no pointer at +0x70 and writes no second structure. R4 and R5 keep the object address and
 * R1 across both calls and are saved and restored on the guest stack.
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
            public static void sub_806CE68(RecompContext ctx) {
                // The link address is kept with bit 0 cleared, because both calls overwrite R14.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // push {r4, r5, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                var entrySp = ctx.R13;
                // The push layout puts R4, R5 and R14 in the 12 bytes below the entry SP.
                var pushBase = entrySp - 12u;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = entrySp - 12u;
                // movs r4, r0
                ctx.R4 = ctx.R0;
                // movs r5, r1
                {
                    // R1 is copied whole, so the test against 7 below uses all 32 bits.
                    uint lhs = ctx.R1;
                    uint rhs = 0x00000000;
                    uint result = lhs + rhs;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (result < lhs);
                    ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                    ctx.R5 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134663795;
                // R0 is still the caller's object address when it is passed to GetEntityType.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134663794)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R0;
                    uint rhs = 0x00000001;
                    uint result = lhs - rhs;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (lhs >= rhs);
                    ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                }
                // Only a type of exactly 1 enters this branch; anything else writes nothing.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // movs r0, r4
                    ctx.R0 = ctx.R4;
                    // adds r0, r0, #0
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0x00000000;
                        uint result = lhs + rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (result < lhs);
                        ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134663805;
                    Funcs.sub_806CEBC(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134663804)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    // movs r1, r4
                    ctx.R1 = ctx.R4;
                    // adds r1, #0x6a
                    ctx.R1 = ctx.R1 + 106u;
                    // strb r0, [r1]
                    Write8(ctx.R1, (byte)ctx.R0);
                    {
                        uint lhs = ctx.R5;
                        uint rhs = 0x00000007;
                        uint result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                    }
                    // An unsigned R5 > 7 skips the +0x6C store. For example, R5 = 7 stores 7,
                    // while R5 = 0xFFFFFFFF skips.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                        // movs r0, r4
                        ctx.R0 = ctx.R4;
                        // adds r0, #0x6c
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0x0000006C;
                            uint result = lhs + rhs;
                            ctx.N = ((int)(result) < 0);
                            ctx.Z = (result == 0);
                            ctx.C = (result < lhs);
                            ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                            ctx.R0 = result;
                        }
                        // strb r5, [r0]
                        Write8(ctx.R0, (byte)ctx.R5);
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
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
                ctx.R13 = popSp + 8u;
                {
                    var retSp = ctx.R13;
                    var retBase = retSp;
                    // The return word is popped into R0, so no computed value stays in R0.
                    ctx.R0 = Read32(retBase, 0x00000000);
                    ctx.R13 = retSp + 4u;
                }
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                if ((target & 0xFFFFFFFE) != returnAddress) 
                {
                    // This throws only for targets within the 40 bytes starting at 134663786;
                    // other mismatching targets go to IndirectJump.
                    if ((target & 0xFFFFFFFE) - 134663786 < 40) throw Recomp.JumpError("sub_806CE68", 134663824, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
