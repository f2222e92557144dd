/*
 * Emulates a routine on the register state in ctx. It reads a halfword through the pointer in R0.
 * Only when bits 0-1 and bit 4 of that value are all clear does it store the value back with its
 * low two bits set to 2. Each step adds CPU cycles to Scheduler.Cycles, and pending events are
 * handled once on entry. The link register is pushed on the emulated stack at the start and popped
 * into R0 at the end; control returns to the C# caller only when that popped address matches the
 * entry return address, otherwise it leaves through Recomp.IndirectJump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void SetSecondaryTerrainOnWall(RecompContext ctx) {
                // This is the entry return address with bit 0 cleared; it is compared with the
                // popped address at the end to decide whether a plain C# return is enough.
                uint _startAddr = ctx.R14 & ~1U;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint temp_sp_1;
                uint sp_100 = temp_sp_1 = ctx.R13;
                Memory.Write32(temp_sp_1 - 4, ctx.R14);
                ctx.R13 = sp_100 - 4;
                ctx.R3 = ctx.R0;
                // R2 is a flag that starts at 1, and either bit test below can clear it; the store
                // only happens if the flag is still set.
                ctx.R2 = 1;
                ctx.R1 = Loads.Halfword(ctx.R3, 1074282504U);
                ctx.R0 = 3;
                ctx.R0 &= ctx.R1;
                uint cmp1 = ctx.R0;
                ctx.Z = cmp1 == 0;
                if (ctx.Z) {
                    // Each path of the bit test is charged a different fetch cost.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 16;
                ctx.R0 &= ctx.R1;
                uint cmp2 = ctx.R0;
                ctx.Z = cmp2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r2 = ctx.R2;
                uint temp_r0_2 = 0;
                uint sub = temp_r2 - temp_r0_2;
                // All four flags of R2 minus 0 are kept in ctx, though only Z decides the branch
                // here.
                ctx.N = (int)(sub) < 0;
                ctx.Z = sub == 0;
                ctx.C = temp_r2 >= temp_r0_2;
                ctx.V = (int)((temp_r2 ^ temp_r0_2) & (temp_r2 ^ sub)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 0, 1);
                // For example, R1 = 0x1240 passes both tests; 0x1240 & 0xFFFC stays 0x1240, and OR
                // 2 gives 0x1242, which is written as 16 bits.
                ctx.R0 = 65532;
                ctx.R0 &= ctx.R1;
                ctx.R1 = 2;
                uint or = ctx.R0 | ctx.R1;
                ctx.N = (int)(or) < 0;
                ctx.Z = or == 0;
                ctx.R0 = or;
                Memory.Write16(ctx.R3, (ushort)ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint temp_sp_2;
                uint sp_125 = temp_sp_2 = ctx.R13;
                uint temp_sp_3 = temp_sp_2;
                ctx.R0 = Memory.Read32(temp_sp_3, 0);
                ctx.R13 = sp_125 + 4;
                uint temp_r0 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0, (temp_r0 & 1) != 0);
                // Bit 0 is masked off both sides so the comparison ignores it.
                if ((temp_r0 & ~1U) != _startAddr) {
                    // A target within the 50 bytes from 0x080506BE raises a jump error instead of
                    // dispatching; because the subtraction is unsigned, targets below that start
                    // wrap to large values and fail the test.
                    if ((temp_r0 & ~1U) - 0x080506BE < 50) {
                        throw Recomp.JumpError("SetSecondaryTerrainOnWall", 0x080506E8, temp_r0);
                    }
                    Recomp.IndirectJump(ctx, temp_r0);
                    return;
                }
            }
        }
    }
}
