/*
 * Passes a requested byte and value on to sub_806CDD4 for the object whose address is in R0, but
 * only when GetEntityType returns 1 and the stored state differs. It compares the low byte of R1
 * with the byte at +0x6B, and R2 with the byte at +0x6D. The call is skipped only when both match,
 * so a mismatch in either one triggers it. sub_806CDD4 then receives the same address, the low
 * byte of R1 and R2 unchanged. R4 to R7 carry these values across the calls and are saved and
 * restored on the guest stack.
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
            public static void sub_806CDFC(RecompContext ctx) {
                // The link address is kept with bit 0 cleared, because the calls below overwrite
                // R14.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // push {r4, r5, r6, r7, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                var entrySp = ctx.R13;
                // The push layout puts R4, R5, R6, R7 and R14 in the 20 bytes below the entry SP,
                // in that order.
                var pushBase = entrySp - 20u;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R6);
                Write32(pushBase + 12, ctx.R7);
                Write32(pushBase + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = entrySp - 20u;
                // movs r4, r0
                ctx.R4 = ctx.R0;
                // movs r6, r2
                ctx.R6 = ctx.R2;
                // 0x0806CE04: lsls r1, r1, #0x18
                ctx.R1 = ctx.R1 << 24;
                // 0x0806CE06: lsrs r5, r1, #0x18
                ctx.R5 = ctx.R1 >> 24;
                // movs r7, r5
                {
                    // R7 holds a second copy of the byte. It is the copy later passed as R1 to
                    // sub_806CDD4, while R5 serves the comparison.
                    uint lhs = ctx.R5;
                    uint rhs = 0x00000000;
                    uint result = lhs + rhs;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0);
                    ctx.C = (result < lhs);
                    ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                    ctx.R7 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134663693;
                // R0 is still the caller's object address, passed unchanged to GetEntityType.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134663692)) return;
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
                // A type other than exactly 1 skips both comparisons and the call.
                if (ctx.Z) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // movs r0, r4
                    ctx.R0 = ctx.R4;
                    // adds r0, #0x6b
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 0x0000006B;
                        uint result = lhs + rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (result < lhs);
                        ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                        ctx.R0 = result;
                    }
                    // ldrb r0, [r0]
                    ctx.R0 = Read8(ctx.R0, 0xD104D104);
                    // subs r0, r0, r5
                    {
                        // A mismatch with R5 goes straight to the call without checking +0x6D.
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R5;
                        uint result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                    }
                    // The flag records that both stored bytes already match, which is the only
                    // case where the call is skipped.
                    bool unchanged = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // movs r0, r4
                        ctx.R0 = ctx.R4;
                        // adds r0, #0x6d
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0x0000006D;
                            uint result = lhs + rhs;
                            ctx.N = ((int)(result) < 0);
                            ctx.Z = (result == 0);
                            ctx.C = (result < lhs);
                            ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                            ctx.R0 = result;
                        }
                        // ldrb r0, [r0]
                        ctx.R0 = Read8(ctx.R0, 0xD004D004);
                        {
                            // The full 32-bit R6 is compared against a zero-extended byte, so an
                            // R6 above 255 never matches. For example, R6 = 0x105 against a stored
                            // 0x05 still leads to the call.
                            uint lhs = ctx.R0;
                            uint rhs = ctx.R6;
                            uint result = lhs - rhs;
                            ctx.N = ((int)(result) < 0);
                            ctx.Z = (result == 0);
                            ctx.C = (lhs >= rhs);
                            ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            unchanged = true;
                        }
                    }
                    // Reached when either the +0x6B byte or the +0x6D byte differs from the
                    // request.
                    if (!unchanged) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // movs r0, r4
                        ctx.R0 = ctx.R4;
                        // movs r1, r7
                        ctx.R1 = ctx.R7;
                        // movs r2, r6
                        ctx.R2 = ctx.R6;
                        // adds r2, #0
                        {
                            uint lhs = ctx.R6;
                            uint rhs = 0x00000000;
                            uint result = lhs + rhs;
                            ctx.N = ((int)(result) < 0);
                            ctx.Z = (result == 0);
                            ctx.C = (result < lhs);
                            ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                            ctx.R2 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The call is sub_806CDD4(R0 = object, R1 = byte, R2 = R6). It writes
                        // +0x6A and +0x6C, not the +0x6B and +0x6D bytes compared here.
                        ctx.R14 = 134663727;
                        Funcs.sub_806CDD4(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134663726)) return;
                        }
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
                ctx.R7 = Read32(popBase + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popSp + 16u;
                {
                    var retSp = ctx.R13;
                    var retBase = retSp;
                    // The return word is popped into R0, so R0 holds the return address, not a
                    // result.
                    ctx.R0 = Read32(retBase, 0xB530B530);
                    ctx.R13 = retSp + 4u;
                }
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                if ((target & 0xFFFFFFFE) != returnAddress) 
                {
                    // This throws only for targets in the 54 bytes starting at 134663678; other
                    // mismatching targets go to IndirectJump.
                    if ((target & 0xFFFFFFFE) - 134663678 < 54) throw Recomp.JumpError("sub_806CDFC", 134663730, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
