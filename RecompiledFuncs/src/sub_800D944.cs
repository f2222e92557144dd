/*
 * Fills a record through the pointer stored at offset 40 of the block at 33742072 and then updates
 * fixed addresses from flags in that block. Byte 0 of the record gets offset 11 and byte 1 gets
 * offset 2 XOR offset 3. The halfword at +2 is zeroed, and CpuSet is called with the entry R0 and
 * pointer + 4. Ten halfwords are then summed and a derived value is stored back at +2. Offset 20
 * is set to minus one, the value sub_800D820's state-0 path looks for.
 */
using System;

using AGBModern;

using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_800D944(RecompContext ctx) {
            uint origin = ctx.R14 & ~1u;
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(2, 4, 5, 9, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint ea = unchecked(sp - 12);
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(unchecked(ea + 4), ctx.R5);
            Memory.Write32(unchecked(ea + 8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 3);
            ctx.R13 = unchecked(sp - 12);
            // R5 starts at 0. It is first written as the halfword at pointer + 2 and then serves
            // as the running sum.
            ctx.R5 = 0;
            ctx.R4 = 33742072;
            ctx.R2 = Loads.Word(ctx.R4 + 40, 1880190993u);
            ctx.R1 = Memory.Read8(ctx.R4 + 11, 1789094563u);
            Memory.Write8(ctx.R2 + 0, (byte)ctx.R1);
            ctx.R3 = Loads.Word(ctx.R4 + 40, 2028108002u);
            ctx.R1 = Memory.Read8(ctx.R4 + 2, 1079066705u);
            ctx.R2 = Memory.Read8(ctx.R4 + 3, 1884909657u);
            ctx.R1 = ctx.R1 ^ ctx.R2;
            Memory.Write8(ctx.R3 + 1, (byte)ctx.R1);
            ctx.R1 = Loads.Word(ctx.R4 + 40, 1788963489u);
            Memory.Write16(ctx.R1 + 2, (ushort)ctx.R5);
            // CpuSet receives R0 unchanged from entry, R1 = pointer + 4, and R2 = 67108868.
            ctx.R1 = Loads.Word(ctx.R4 + 40, 1242778131u);
            {
                var a = ctx.R1;
                var b = 4u;
                var c = a + b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0u;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                ctx.R1 = c;
            }
            ctx.R2 = 67108868;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134273385;
            Funcs.CpuSet(ctx);
            // While unwinding, execution stops here unless TryResumeAt accepts the R14 value minus
            // one.
            if (IsUnwinding && !TryResumeAt(134273384u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
            ctx.R2 = 0;
            ctx.R1 = Loads.Word(ctx.R4 + 40, 405608493u);
            // Sums the ten halfwords from pointer + 0 through pointer + 18 into R5, including the
            // zero at +2. R2 counts 1 to 10, and the loop breaks once R2 is unsigned above 9.
            // Events are handled on each pass.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R0 = Loads.Halfword(ctx.R1 + 0, 822227202u);
                ctx.R5 = ctx.R5 + ctx.R0;
                ctx.R1 = ctx.R1 + 2;
                ctx.R2 = ctx.R2 + 1;
                {
                    var a = ctx.R2;
                    var b = 9u;
                    var c = a - b;
                    ctx.Z = c == 0u;
                    ctx.C = a >= b;
                }
                if (ctx.C && !ctx.Z) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            ctx.R2 = ctx.R4;
            ctx.R1 = Loads.Word(ctx.R2 + 40, 940324876u);
            // Stores ~sum - 12 at pointer + 2, truncated to 16 bits. Example: a sum of 100 gives
            // ~100 = 4294967195, and subtracting 12 gives 4294967183, stored as 65423; check:
            // 65423 + 100 + 12 = 65535.
            ctx.R0 = ~ctx.R5;
            ctx.R0 = ctx.R0 - 12;
            Memory.Write16(ctx.R1 + 2, (ushort)ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R2 + 0, 3489845250u);
            {
                var c = ctx.R0;
                ctx.Z = c == 0u;
            }
            // When offset 0 is nonzero, 0 is written to 67109134, and the block below may then
            // overwrite it with 192.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                ctx.R1 = 67109134;
                ctx.R0 = 0;
                Memory.Write16(ctx.R1 + 0, (ushort)ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            ctx.R0 = 1;
            ctx.R0 = 0u - ctx.R0;
            // Minus one at offset 20 is the value sub_800D820 compares against before leaving
            // state 0.
            Memory.Write32(ctx.R4 + 20, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R4 + 0, 3490041861u);
            {
                var a = ctx.R0;
                var b = 0u;
                var c = a - b;
                ctx.N = (int)c < 0;
                ctx.Z = c == 0u;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
            }
            // Offset 0 is read again. 192 goes to 67109134 only when offsets 0 and 8 are both
            // nonzero.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 8, 3489845250u);
                {
                    var a = ctx.R0;
                    var b = 0u;
                    var c = a - b;
                    ctx.N = (int)c < 0;
                    ctx.Z = c == 0u;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                    ctx.R1 = 67109134;
                    {
                        var c = 192u;
                        ctx.N = (int)c < 0;
                        ctx.Z = c == 0u;
                        ctx.R0 = c;
                    }
                    Memory.Write16(ctx.R1 + 0, (ushort)ctx.R0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_1 = ctx.R13;
            // Pops R4 and R5, then the saved R14 into R0, so on exit R0 holds that return address.
            ctx.R4 = Memory.Read32(sp_1 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(sp_1 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_1, 2);
            ctx.R13 = sp_1 + 8;
            uint sp_2 = ctx.R13;
            ctx.R0 = Memory.Read32(sp_2 + 0, 3707297016u);
            ctx.R13 = sp_2 + 4;
            uint tgt_0800db48 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt_0800db48, (tgt_0800db48 & 1) != 0u);
            // Exits by the same rule as sub_800D820, except that JumpError covers the 114 values
            // starting at 134273350.
            if ((tgt_0800db48 & ~1u) != origin) {
                if ((tgt_0800db48 & ~1u) - 134273350 < 114) {
                    throw JumpError("sub_800D944", 134273450, tgt_0800db48);
                }
                IndirectJump(ctx, tgt_0800db48);
                return;
            }
        }
    }
}
