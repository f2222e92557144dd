/*
 * Acts on the object whose address is in R0, but only when GetEntityType returns 1 for it. It
 * first asks sub_806CEBC for a value for that object and stores its low byte at +0x6A. If R1 is at
 * most 7 as an unsigned number, it also writes R1 & 7 to offset 70 of the structure whose address
 * sits in the word at +0x70, and the same byte to +0x6C. R4 and R5 keep the object address and R1
 * across both calls and are saved and restored on the guest stack. For any other type nothing is
 * written.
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
            public static void sub_806CE34(RecompContext ctx) {
                // The link address is kept with bit 0 cleared, because both calls overwrite R14.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // push {r4, r5, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                var entrySp = ctx.R13;
                // The push layout puts R4 at SP-12, R5 at SP-8 and R14 at SP-4.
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
                    // R1 is copied whole with no byte truncation, so the later test against 7 sees
                    // the full 32-bit value.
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
                ctx.R14 = 134663743;
                // R0 is still the caller's object address, passed unchanged to GetEntityType.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134663742)) return;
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
                // bne block_0x0806CE54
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
                    ctx.R14 = 134663753;
                    Funcs.sub_806CEBC(ctx);
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134663752)) return;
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
                    // An unsigned R5 > 7 skips the rest. R5 = 7 continues, while R5 = 8 or
                    // 0xFFFFFFFF skips.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                        // The word at +0x70 (offset 112) is used as an address, and the byte goes
                        // to that address + 70. Here R5 is 0 to 7, so R5 & 7 equals R5.
                        ctx.R0 = Word(ctx.R4 + 112u, 0x40294029);
                        ctx.R1 = 0x00000007;
                        ctx.R1 = ctx.R1 & ctx.R5;
                        ctx.R0 = ctx.R0 + 70u;
                        Write8(ctx.R0, (byte)ctx.R1);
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
                        Write8(ctx.R0, (byte)ctx.R1);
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
                    // The return word is popped into R0, so R0 holds the return address after the
                    // call.
                    ctx.R0 = Read32(retBase, 0xB530B530);
                    ctx.R13 = retSp + 4u;
                }
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                if ((target & 0xFFFFFFFE) != returnAddress) 
                {
                    // This throws only for targets in the 50 bytes starting at 134663734; other
                    // mismatching targets go to IndirectJump.
                    if ((target & 0xFFFFFFFE) - 134663734 < 50) throw Recomp.JumpError("sub_806CE34", 134663782, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
