/*
 * Returns 1 in R0 when a signed 16-bit value is at most 0x225, and 0 otherwise. The value is read
 * 20 bytes into the block that starts 0x1CE98 bytes past the pointer stored at 0x203B418, which is
 * the same halfword SetUpDungeonExitData writes. The return address is pushed on entry, popped
 * into R1 at the end, and compared with the caller's link register. That comparison decides
 * between a plain C# return and an indirect jump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void IsUnsuccessfulDungeonExit(RecompContext ctx) {
                // The caller's return address with bit 0, the Thumb flag, cleared. The address
                // popped on exit is compared against this value.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 4, 2, 4, 1);
                // Cycles are charged before the body runs, so events that are due by now are
                // handled first.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R13 = ctx.R13 - 4;
                Memory.Write32(ctx.R13 + 0, ctx.R14);

                // The word at this fixed address is used as a base pointer; adding 0x1CE98 gives
                // the start of the block.
                ctx.R0 = 0x203B418;

                ctx.R0 = Loads.Word(ctx.R0, 406853696u);

                ctx.R1 = 0x1CE98;
                ctx.R0 = ctx.R0 + ctx.R1;

                ctx.R2 = 20;

                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1115767425u);

                ctx.R0 = 0x225;

                uint tmp_137 = ctx.R1;
                uint tmp_138 = ctx.R0;
                uint int_139 = tmp_137 - tmp_138;
                ctx.N = (int_139 & 0x80000000) != 0;
                ctx.Z = int_139 == 0;
                ctx.C = tmp_137 >= tmp_138;
                ctx.V = ((tmp_137 ^ tmp_138) & (tmp_137 ^ int_139) & 0x80000000) != 0;
                // This is a signed less-or-equal test: Z covers equality, and N != V covers signed
                // less-than even when the subtraction overflows. For example, 0x225 sets Z and
                // gives 1, while 0x226 gives 0. A value of -1 (0xFFFFFFFF) leaves N set and V
                // clear, so it also gives 1.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint int_166 = 1;
                    ctx.N = (int_166 & 0x80000000) != 0;
                    ctx.Z = int_166 == 0;
                    ctx.R0 = int_166;
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    uint int_153 = 0;
                    ctx.N = (int_153 & 0x80000000) != 0;
                    ctx.Z = int_153 == 0;
                    ctx.R0 = int_153;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint addr_172 = ctx.R13;
                uint tmp_173 = addr_172;
                uint tmp_174 = Memory.Read32(tmp_173 + (0), 0u);
                ctx.R13 = addr_172 + 4;
                ctx.R1 = tmp_174;

                uint tmp_175 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp_175, (tmp_175 & 0x1) != 0);
                // The unsigned subtraction folds the span check into one compare, because targets
                // below 0x08083C26 wrap to very large values. A mismatched return address inside
                // the span throws; any other mismatch is dispatched through IndirectJump.
                if ((tmp_175 & ~1u) != lr) {
                    if ((tmp_175 & ~1u) - 0x08083C26 < (0x08083C4E - 0x08083C26)) {
                        throw Recomp.JumpError("IsUnsuccessfulDungeonExit", 0x8083C4C, tmp_175);
                    }
                    Recomp.IndirectJump(ctx, tmp_175);
                }
            }
        }
    }
}
