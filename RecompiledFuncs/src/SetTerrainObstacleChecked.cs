/*
 * Clears the low two bits of the halfword at the pointer in R0. When the low byte of R1 is nonzero
 * and the byte at offset 9 of the same pointer equals the low byte of R2, it then sets those bits
 * to 2. R4 and R5 are saved on entry and restored before returning through the popped link value.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void SetTerrainObstacleChecked(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var temp_0 = ctx.R13;
            Memory.Write32(temp_0 - 12u, ctx.R4);
            Memory.Write32(temp_0 - 8u, ctx.R5);
            Memory.Write32(temp_0 - 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_0 - 12u, 3);
            ctx.R13 = temp_0 - 12u;
            ctx.R4 = ctx.R0;
            // Shifting R1 left by 24 keeps only its low byte, in the top bits, so the zero test
            // below looks at that byte alone; R1 = 0x100 becomes 0 and skips the match. R2 is
            // shifted left and right to zero-extend its low byte.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            // The low two bits are cleared and written back before any test, so they end as 0
            // unless the match below sets them to 2.
            ctx.R0 = Loads.Halfword(ctx.R4, 0x1c2b1c2bu);
            ctx.R5 = 0xfffcu;
            ctx.R3 = ctx.R5;
            ctx.R3 = ctx.R3 & ctx.R0;
            Memory.Write16(ctx.R4, (ushort)ctx.R3);
            // Cmp flags
            {
                uint temp1 = ctx.R1;
                uint temp2 = 0;
                uint result = temp1 - temp2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = temp1 >= temp2;
                ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 9, 0xd104d104u);
                // Cmp flags
                {
                    uint temp1 = ctx.R0;
                    uint temp2 = ctx.R2;
                    uint result = temp1 - temp2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = temp1 >= temp2;
                    ctx.V = (int)((temp1 ^ temp2) & (temp1 ^ result)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Match case: the cleared halfword kept in R3 gets its low bits set to 2. For
                    // example, 0x0013 is first stored as 0x0010 and then as 0x0012.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                    // Add
                    {
                        uint result = ctx.R3 + 0;
                        ctx.C = result < ctx.R3;
                        ctx.V = (int)((ctx.R3 ^ result) & (0 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    ctx.R0 = ctx.R0 & ctx.R5;
                    ctx.R1 = 2u;
                    // Orr
                    {
                        uint result = ctx.R0 | ctx.R1;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                    }
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var temp_1 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_1, 0x47004700u);
            ctx.R5 = Memory.Read32(temp_1 + 4u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_1, 2);
            ctx.R13 = temp_1 + 8u;
            var temp_2 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_2, 0u);
            ctx.R13 = temp_2 + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != return_address) {
                // A target inside this function's own 0x32-byte range starting at 0x804e9aa is
                // rejected with a jump error. Any other target that differs from the entry return
                // address goes to IndirectJump.
                if ((target & ~1u) - 0x804e9aau < 0x32u) {
                    throw Recomp.JumpError("SetTerrainObstacleChecked", 0x804e9d4u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
