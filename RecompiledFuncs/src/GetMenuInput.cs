/*
 * Reads a halfword at 0x20255F0 and checks its bit 0x100. If the bit is clear it runs one ordered
 * list of bit tests, and if it is set it runs another. Both lists test the halfwords at offsets 2
 * and 4 and return in R0 the code of the first set bit, or 0 if no bit matches. The entry pushes
 * the return address on the emulated stack and the exit pops it, so R13 ends as it began. Every
 * step adds its fetch cost to the scheduler cycle count, but pending events are checked only at
 * entry.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void GetMenuInput(RecompContext ctx) {
            // Bit 0 only marks the instruction set, so it is cleared here before this value is
            // compared with the popped return address.
            uint _saved_ra = ctx.R14 & ~1U;
            uint sub_addr;
            uint sub_size;
            // The opening instructions are charged before they run; once the count reaches
            // NextEvent, pending events are handled first.
            sub_size = (uint)CPUTiming.ROMFetch(6, 2, 1, 2, 0) + 2;
            AGBModern.Scheduler.Cycles += sub_size;
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            sub_addr = ctx.R13;
            // push {lr}
            AGBModern.Memory.Write32(sub_addr - 0x4, ctx.R14);
            ctx.R13 = (sub_addr - 0x4);
            ctx.R2 = 0x20255F0;
            // R2 stays as the base for the later loads at offsets 2 and 4; R1 keeps this halfword
            // only until a helper reloads it.
            ctx.R1 = Halfword(ctx.R2, 0x5B005B);
            ctx.R3 = 0x80;
            // R3 becomes 0x100 and is kept, because SelectHeld's last test reuses it as its mask.
            ctx.R3 = ctx.R3 << 0x1;
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;

            bool selected;
            // A clear bit 0x100 leads to the nine tests of SelectPressed; a set bit leads to the
            // six tests of SelectHeld.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                selected = SelectPressed(ctx);
            }
            else {
                selected = SelectHeld(ctx);
            }

            // Neither helper matched, so R0 and the N and Z flags are set as for a result of 0.
            if (!selected) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                SetResult(ctx, 0x0);
            }

            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 0, 1) + 1;
            uint frame_0 = ctx.R13;
            uint addr_0 = frame_0;
            // The pop loads the pushed return address into R1 and restores R13 to its value on
            // entry.
            ctx.R1 = AGBModern.Memory.Read32(addr_0, 0);
            ctx.R13 = frame_0 + 4;
            uint ret_addr_0 = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr_0, (ret_addr_0 & 0x1) != 0);
            // A matching address returns to the C# caller. Otherwise the unsigned subtraction
            // makes any address below 0x8012AEA wrap to a large value. Only 0x8012AEA through
            // 0x8012BC1 throw, and every other address is dispatched indirectly.
            if ((ret_addr_0 & ~1U) != _saved_ra) {
                if ((ret_addr_0 & ~1U) - 0x8012AEA < 216U) {
                    throw Recomp.JumpError("GetMenuInput", 0x8012BC0, ret_addr_0);
                }
                Recomp.IndirectJump(ctx, ret_addr_0);
            }

            // Sets R0 to the result and derives N from its sign bit and Z from zero, as a
            // flag-setting move would.
            static void SetResult(RecompContext ctx, uint value) {
                uint _v = value;
                ctx.N = (int)(_v) < 0;
                ctx.Z = _v == 0;
                ctx.R0 = _v;
            }

            // Compares R0 against zero; when set, loads the result code and reports a match.
            static bool SelectIfSet(RecompContext ctx, uint result) {
                // The compared value is fixed at 0, so C always comes out true and V always false;
                // only Z decides the branch.
                uint temp_r4 = ctx.R0;
                uint temp_r5 = 0;
                uint tmp = temp_r4 - temp_r5;
                ctx.Z = tmp == 0;
                ctx.C = temp_r4 >= temp_r5;
                ctx.V = (int)((temp_r4 ^ temp_r5) & (temp_r4 ^ tmp)) < 0;
                // A zero masked value pays the not-taken cycles and reports no match; a non-zero
                // one loads the result code and pays the extra fetches.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                SetResult(ctx, result);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Tests run in a fixed order and the first set bit wins; for example, bit 0x1 at R2+2
            // gives 0xB even if bit 0x40 at R2+4 is also set. The halfword at R2+4 stays in R1 for
            // the next four tests, and the last test masks with R3, set to 0x100 by the caller.
            static bool SelectHeld(RecompContext ctx) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1) + 1;
                ctx.R1 = Halfword(ctx.R2 + 2, 0x40084008);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0xB)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1) + 1;
                ctx.R1 = Halfword(ctx.R2 + 4, 0x40084008);
                ctx.R0 = 0x40;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0xC)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0xD)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x20;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0xE)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x10;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0xF)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R3;
                ctx.R0 = ctx.R0 & ctx.R1;
                return SelectIfSet(ctx, 0x6);
            }

            // Uses the same first-match scan over nine tests. Bits 0x1, 0x2, 0x4 and 0x8 at R2+2
            // give 1 to 4, then bits 0x40, 0x80, 0x20 and 0x10 at R2+4 give 7 to 0xA.
            static bool SelectPressed(RecompContext ctx) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1) + 1;
                ctx.R1 = Halfword(ctx.R2 + 2, 0x40084008);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0x1)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x2;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0x2)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x4;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0x3)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x8;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0x4)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1) + 1;
                ctx.R1 = Halfword(ctx.R2 + 4, 0x40084008);
                ctx.R0 = 0x40;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0x7)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x80;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0x8)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x20;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0x9)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x10;
                ctx.R0 = ctx.R0 & ctx.R1;
                if (SelectIfSet(ctx, 0xA)) return true;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0x80;
                // 0x80 shifted left by 2 is 0x200, the mask of the last test, which yields 5.
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                return SelectIfSet(ctx, 0x5);
            }
        }
    }
}
