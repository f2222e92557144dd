/*
 * Runs twenty consecutive word slots of a table through three helper calls. The table is reached
 * through the pointer stored at guest address 0x0203B418. For each slot index from 0 to 19 it
 * reads the 32-bit value at base + 0x135CC + index*4 and passes it in R0 to EntityIsValid. When
 * the low byte of that answer is nonzero, it hands the same value to sub_806CEBC, then to
 * sub_806CCB4 with sub_806CEBC's low byte as R1. Guest registers, flags and stack live in the
 * shared RecompContext, so every callee sees and may change R0 to R3. R4 and R5 carry the slot
 * value and the index across the calls, and are saved on the guest stack at entry and restored
 * before returning. Cycle costs are added to Scheduler.Cycles as it goes, and pending events run
 * whenever the count reaches NextEvent.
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
            public static void sub_806CD90(RecompContext ctx) {
                // R14 is captured now because it is overwritten before each call below. Bit 0 is
                // cleared so it can be compared with the popped target, whose low bit may be set.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // push {r4, r5, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                // The check comes after the cycle charge, so an event that falls due during the
                // push runs before guest memory is written.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                var entrySp = ctx.R13;
                // The push layout puts R4 at SP-12, R5 at SP-8 and R14 at SP-4, lowest register at
                // the lowest address. The epilogue reads them back from the same offsets.
                var pushBase = entrySp - 12u;
                Write32(pushBase, ctx.R4);
                Write32(pushBase + 4, ctx.R5);
                Write32(pushBase + 8, ctx.R14);
                // Subtracting SequentialSaving takes back cycles for the three consecutive stores.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                // SP is lowered only after the writes, which all land in the 12 bytes below the
                // entry SP.
                ctx.R13 = entrySp - 12u;
                // movs r5, #0
                ctx.R5 = 0x00000000;
                // The body runs once for each R5 from 0 to 19, with the exit test at the bottom,
                // so at least one slot is always visited.
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    // This check runs once per pass, so scheduled events still get serviced during
                    // the twenty passes.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // ldr r0, =0x0203B418
                    ctx.R0 = 0x0203B418;
                    // ldr r0, [r0]
                    ctx.R0 = Word(ctx.R0, 0x4A0D4A0D);
                    // lsls r1, r5, #2
                    ctx.R1 = ctx.R5 << 2;
                    // ldr r2, =0x000135CC
                    ctx.R2 = 0x000135CC;
                    // adds r0, r0, r2
                    {
                        // The slot address is base + 0x135CC + R5*4. For example, R5 = 3 gives
                        // base + 0x135D8.
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R2;
                        uint result = lhs + rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (result < lhs);
                        ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                        ctx.R0 = result;
                    }
                    // adds r0, r0, r1
                    {
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R1;
                        uint result = lhs + rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (result < lhs);
                        ctx.V = (((lhs ^ result) & (rhs ^ result)) & 0x80000000) != 0;
                        ctx.R0 = result;
                    }
                    // ldr r4, [r0]
                    ctx.R4 = Word(ctx.R0, 0xF7D8F7D8);
                    // movs r0, r4
                    ctx.R0 = ctx.R4;
                    // adds r0, r0, #0
                    {
                        // This places the slot value in R0 as the argument, setting flags the way
                        // movs does.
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
                    // The link value is the resume address plus one (odd), while TryResumeAt gets
                    // the even address. Every call in these methods uses that same pairing.
                    ctx.R14 = 134663593;
                    Funcs.EntityIsValid(ctx);
                    // If the callee left the runtime unwinding, execution continues only if
                    // TryResumeAt accepts this return point. Otherwise the method returns at once,
                    // leaving its pushed words on the guest stack and R13 lowered.
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(134663592)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // lsls r0, r0, #0x18
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = (ctx.R0 == 0);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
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
                        ctx.R14 = 134663605;
                        Funcs.sub_806CEBC(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134663604)) return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // lsls r1, r0, #0x18
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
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
                        ctx.R14 = 134663617;
                        Funcs.sub_806CCB4(ctx);
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(134663616)) return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // adds r5, #1
                    ctx.R5 = ctx.R5 + 1;
                    // cmp r5, #0x13
                    {
                        uint lhs = ctx.R5;
                        uint rhs = 0x00000013;
                        uint result = lhs - rhs;
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (lhs >= rhs);
                        ctx.V = (((lhs ^ rhs) & (lhs ^ result)) & 0x80000000) != 0;
                    }
                    // ble block_0x0806CD94
                    if (!(ctx.Z || ctx.N != ctx.V))
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var popSp = ctx.R13;
                var popBase = popSp;
                // R4 and R5 come back from the words pushed at entry, so the caller's values are
                // restored.
                ctx.R4 = Read32(popBase, 0x47004700);
                ctx.R5 = Read32(popBase + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
                ctx.R13 = popSp + 8u;
                {
                    var retSp = ctx.R13;
                    var retBase = retSp;
                    // The return word is popped into R0, so R0 holds the return address rather
                    // than any value from the loop.
                    ctx.R0 = Read32(retBase, 0xB418B418);
                    ctx.R13 = retSp + 4u;
                }
                var target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 0x1) != 0);
                // In the normal case the popped target equals the entry link address, and the
                // method simply returns to its C# caller.
                if ((target & 0xFFFFFFFE) != returnAddress) 
                {
                    // The subtraction is unsigned, so this throws only for targets from 134663570
                    // up to 134663635. For example, 134663580 gives 10 < 66 and throws, while
                    // anything below 134663570 wraps to a huge value and goes to IndirectJump
                    // instead.
                    if ((target & 0xFFFFFFFE) - 134663570 < 66) throw Recomp.JumpError("sub_806CD90", 134663626, target);
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
