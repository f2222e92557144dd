/*
 * Zero-fills 1024 halfwords (2048 bytes) starting at the address stored at offset 0x28 of the
 * struct that R0 points to. R1 counts down from 0x80 << 3 = 1024 while R0 steps forward 2 bytes
 * per store. The loop exits when the decrement reaches zero, then the saved link register is
 * popped and used as the return target.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{

    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void ClearSingleBgTilemap(RecompContext ctx) {
                // The Thumb bit is cleared to match the masked target that is compared against it
                // at the end.
                uint return_addr = ctx.R14 & ~1U;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                uint addr = ctx.R13;
                addr -= sizeof(uint);
                // push {lr}
                Write32(addr, ctx.R14);
                ctx.R13 -= sizeof(uint) * 1;
                // ldr r0, [r0, #0x28]
                ctx.R0 = Loads.Word(ctx.R0 + 0x00000028, 562045312u);
                // r2 = 0x00000000;
                ctx.R2 = 0x00000000;
                // r1 = 0x00000080;
                ctx.R1 = 0x00000080;
                // r1 = r1 << 3;
                ctx.R1 = (uint)(ctx.R1 << 3);
                // The body runs before the count is tested, so the loop is a do-while. Because R1
                // always starts at 1024, there are exactly 1024 stores and R0 finishes 2048 bytes
                // past its start.
                uint result, lhs, rhs;
                while (true) 
                {
                    // Cycles are charged and pending events are serviced on every pass, so events
                    // can run during the 1024-store clear instead of waiting until it ends.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // strh r2, [r0, #0x0]
                    Write16(ctx.R0, (ushort)ctx.R2);
                    // r0 = r0 + 0x00000002;
                    ctx.R0 = ctx.R0 + 0x00000002;
                    // r1 = r1 - 0x00000001;
                    ctx.R1 = (uint)(ctx.R1 - 0x00000001);
                    // These lines reproduce the flags of a subtract of R1 by 1. Only Z decides the
                    // exit. Because rhs is 0, C is always set and V always clear.
                    result = ctx.R1;
                    lhs = ctx.R1;
                    rhs = 0;
                    ctx.N = (int)(result - rhs) < 0;
                    ctx.Z = result - rhs == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ (result - rhs))) < 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    else
                    {
                        // The extra fetch cost is charged only when the branch back to the loop
                        // head is taken.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pop return address
                addr = ctx.R13;
                ctx.R0 = Read32(addr, 3036722432u);
                ctx.R13 = ctx.R13 + sizeof(uint);
                uint target_addr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target_addr, (target_addr & 1) != 0);
                // ret
                if ((target_addr & ~1U) != return_addr)
                {
                    // Returning into this function's own body is treated as an error rather than a
                    // jump.
                    if ((target_addr & ~1U) >= 0x080A3EBE && (target_addr & ~1U) <= 0x080A3ED3) {
                        throw Recomp.JumpError(nameof(ClearSingleBgTilemap), 0x080A3ED2, target_addr);
                    }
                    Recomp.IndirectJump(ctx, target_addr);
                } else {
                    return;
                }
            }
        }
    }
}
