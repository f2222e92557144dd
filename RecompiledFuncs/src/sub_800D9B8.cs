/*
 * Carries out machine routines on a shared RecompContext that holds registers and flags. Each
 * block of work adds its fetch cost to Scheduler.Cycles, and Recomp.HandleEvents runs whenever
 * that count reaches Scheduler.NextEvent. sub_800D9B8 first calls a routine through _call_via_r0.
 * Then, for two slots, it sums ten halfwords, may copy data with CpuSet, runs a second CpuSet
 * whose source is a zeroed word, and returns in R0 a bitmask of the slots that matched. The other
 * methods either just return or return 0 in R0 with N and Z set from it. Every method compares its
 * return target with the R14 it saw on entry and calls Recomp.IndirectJump only when they differ.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Uses three areas of guest stack: 20 bytes for R4–R7 and R14, then 12 bytes for R8–R10,
        /// then a 12-byte frame. In that frame, [sp] holds the called routine's result, [sp+4] a
        /// zero word used as a CpuSet source, and [sp+8] the incoming R0. The incoming R0 serves as
        /// a destination base with 16 bytes per slot. The returned R0 is the byte at 33742072+3,
        /// where bit n is set when slot n matched.
        /// </summary>
        public static void sub_800D9B8(RecompContext ctx)
        {
            // Bit 0 is masked off so the final comparison matches the return address whether or
            // not its Thumb bit is set.
            var __savedLr = ctx.R14 & ~1u;
            // Charges the entry block before any guest state changes, so HandleEvents runs here if
            // the cycle budget is already used up.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 4, 4, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Writes R4–R7 and then R14 at ascending addresses, and lowers R13 only after all
                // five writes, as a push does. SequentialSaving is subtracted because the five
                // stores are costed as one sequential burst.
                var spOrig = (uint)(ctx.R13);
                var _addr = (uint)((spOrig - 20));
                Memory.Write32((uint)(_addr), (uint)(ctx.R4));
                Memory.Write32((uint)(_addr + 4), (uint)(ctx.R5));
                Memory.Write32((uint)(_addr + 8), (uint)(ctx.R6));
                Memory.Write32((uint)(_addr + 12), (uint)(ctx.R7));
                Memory.Write32((uint)(_addr + 16), (uint)(ctx.R14));
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                ctx.R13 = (uint)((spOrig - 20));
            }
            // R8–R10 are first copied into R5–R7 so they can be pushed as low registers. The pop
            // near the end reverses this through R3–R5.
            ctx.R7 = (uint)(ctx.R10);
            ctx.R6 = (uint)(ctx.R9);
            ctx.R5 = (uint)(ctx.R8);
            {
                var spOrig = (uint)(ctx.R13);
                var _addr = (uint)((spOrig - 12));
                Memory.Write32((uint)(_addr), (uint)(ctx.R5));
                Memory.Write32((uint)(_addr + 4), (uint)(ctx.R6));
                Memory.Write32((uint)(_addr + 8), (uint)(ctx.R7));
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = (uint)((spOrig - 12));
            }
            // Reserves the local frame. The incoming R0 is kept at sp+8 because R0 is overwritten
            // by the call that follows.
            ctx.R13 = (uint)(ctx.R13 - 12);
            Memory.Write32((uint)((ctx.R13 + 8)), (uint)(ctx.R0));
            // R14 is set to the return point before dispatching through R0, so the callee comes
            // back into this method.
            ctx.R0 = (uint)(33741688); Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = (uint)(134273485); _call_via_r0(ctx);
            // If the runtime is unwinding and cannot resume at the address after the call, this
            // method returns at once, and none of the stack restores below run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134273484u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 2, 1, 0);
            // The call's result word is kept at [sp]. The loop later reads byte n of it as the
            // enable flag for slot n.
            Memory.Write32(ctx.R13, (uint)(ctx.R0));
            // R1, later kept in R9, holds the base 33742072. Its byte at +3 is cleared here and
            // then collects one bit per matched slot.
            ctx.R1 = (uint)(33742072);
            ctx.R0 = 0;
            Memory.Write8((uint)(ctx.R1 + 3), (byte)ctx.R0);
            ctx.R6 = (uint)(0);
            // R10 points at sp+4, the word that is later zeroed and used as a CpuSet source. R8
            // points at base+80, a table with one word per slot.
            ctx.R0 = (uint)((ctx.R13 + 4));
            ctx.R10 = (uint)(ctx.R0);
            ctx.R9 = (uint)(ctx.R1);
            ctx.R1 = (uint)(80);
            ctx.R1 = (uint)((ctx.R1 + ctx.R9));
            ctx.R8 = (uint)(ctx.R1);

            // Outer loop over the slot index R6, starting at 0. R7 holds the next index, and the
            // exit test at the bottom stops after slots 0 and 1.
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 0, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R3 = (uint)(0);
                ctx.R2 = (uint)(0);
                // R5 is the slot's byte offset into the word table at R8 (4 bytes per entry). R4
                // addresses byte R6 of the result word saved at [sp].
                ctx.R5 = (uint)((ctx.R6 << 2));
                ctx.R0 = (uint)(ctx.R13);
                ctx.R4 = (uint)((ctx.R0 + ctx.R6));
                ctx.R7 = (uint)((ctx.R6 + 1));
                ctx.R1 = (uint)(ctx.R8);
                ctx.R0 = (uint)((ctx.R5 + ctx.R1));
                // R1 starts at the address stored in the slot's table entry, and the inner loop
                // walks halfwords from there.
                ctx.R1 = (uint)(Loads.Word((uint)(ctx.R0), 404428827u));
                // Adds halfwords into R3, with R2 as the count. R3 and R2 are reset to 0 for each
                // slot, and R1 advances by 2 on each pass.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = (uint)(Loads.Halfword((uint)(ctx.R1), 822227202u));
                    ctx.R3 = (uint)((ctx.R3 + ctx.R0));
                    ctx.R1 = (uint)((ctx.R1 + 2));
                    ctx.R2 = (uint)((ctx.R2 + 1));
                    var __a = ctx.R2;
                    var __b = 9u;
                    var __result = __a - __b;
                    ctx.Z = __result == 0u;
                    ctx.C = __a >= __b;
                    // C set with Z clear is the unsigned "higher" case, R2 > 9, so exactly ten
                    // halfwords are summed. For example, R2 becomes 10 on the tenth pass and the
                    // loop breaks.
                    if (ctx.C && !ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A zero byte skips the sum check for this slot. The second CpuSet further down
                // still runs for it.
                ctx.R0 = (uint)(Memory.Read8((uint)(ctx.R4), 3491090453u));
                var __a2 = ctx.R0;
                var __b2 = 0u;
                var __result2 = __a2 - __b2;
                ctx.Z = __result2 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // Shifting left and then arithmetically right by 16 sign-extends the low half
                    // of the sum. A total of 0x1FFF3 keeps 0xFFF3, which becomes -13, and so it
                    // matches.
                    ctx.R0 = (uint)((ctx.R3 << 16)); ctx.R0 = (uint)(((int)((ctx.R0))) >> 16);
                    // R2 = 0 - 13 is -13 as a 32-bit value, and only an exact match takes the copy
                    // branch.
                    ctx.R2 = (uint)((13)); ctx.R2 = (uint)(0U - ctx.R2);
                    var __a3 = ctx.R0;
                    var __b3 = ctx.R2;
                    var __result3 = __a3 - __b3;
                    ctx.Z = __result3 == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 4, 0, 3);
                        // CpuSet's source in R0 is the address held in the slot's table entry plus
                        // 4.
                        ctx.R1 = (uint)(ctx.R8);
                        ctx.R0 = (uint)((ctx.R5 + ctx.R1));
                        ctx.R0 = (uint)(Loads.Word((uint)(ctx.R0), 19988785u));
                        ctx.R0 = (uint)((ctx.R0 + 4));
                        // CpuSet's destination in R1 is the incoming R0 reloaded from sp+8 plus
                        // R6*16. Slot 0 writes at that base, and slot 1 writes at base+16. The
                        // flags computed here are not read before they are overwritten.
                        ctx.R1 = (uint)((ctx.R6 << 4));
                        ctx.R2 = (uint)(Loads.Word((uint)((ctx.R13 + 8)), 1242778131u));
                        var __result7 = ctx.R2 + ctx.R1;
                        ctx.N = (__result7 & 0x80000000) != 0;
                        ctx.Z = __result7 == 0u;
                        ctx.C = __result7 < ctx.R2;
                        ctx.V = ((((ctx.R2 ^ __result7) & (ctx.R1 ^ __result7)) >> 31) & 1) != 0;
                        ctx.R1 = (uint)(__result7);
                        // CpuSet takes its source in R0, destination in R1 and control word in R2,
                        // and R14 gives it the return point to resume after.
                        ctx.R2 = (uint)((67108868));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(134273575);
                        CpuSet(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134273574u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                        // After the copy, bit R6 is ORed into the byte at base+3. For example, a
                        // match in slot 1 sets 0x02, and matches in both slots give 0x03.
                        ctx.R0 = (uint)(1);
                        ctx.R0 = Shifter.LSL(ctx.R0, ctx.R6 & 0xffu);
                        ctx.R2 = (uint)(ctx.R9);
                        ctx.R1 = (uint)(Memory.Read8((uint)(ctx.R2 + 3), 1892708560u));
                        ctx.R0 = (uint)((ctx.R0 | ctx.R1));
                        Memory.Write8((uint)((ctx.R2 + 3)), (byte)ctx.R0);
                    }
                }
                // Zeroes the word at sp+4, which becomes the source of the second CpuSet. That
                // CpuSet runs for every slot, whatever the checks above decided.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 4, 0, 2);
                ctx.R0 = (uint)(0);
                Memory.Write32((uint)((ctx.R13 + 4)), (uint)(ctx.R0));
                ctx.R1 = (uint)(ctx.R8);
                ctx.R0 = (uint)((ctx.R5 + ctx.R1));
                // The destination is the slot's table entry plus 4, the same address the first
                // CpuSet read from. R0 is reloaded from R10 as the source.
                ctx.R1 = (uint)(Loads.Word((uint)(ctx.R0), 1179666000u));
                var __result6 = ctx.R1 + 4;
                ctx.N = (__result6 & 0x80000000) != 0;
                ctx.Z = __result6 == 0u;
                ctx.C = __result6 < ctx.R1;
                ctx.V = ((((ctx.R1 ^ __result6) & (4u ^ __result6)) >> 31) & 1) != 0;
                ctx.R1 = (uint)(__result6);
                ctx.R0 = (uint)(ctx.R10);
                ctx.R2 = (uint)((83886084));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134273607);
                CpuSet(ctx);
                // As after the other calls, an unwind that cannot resume here leaves the method
                // before the loop counter advances.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134273606u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R6 advances to R7, and the loop exits when the new index is signed-greater than
                // 1 (Z clear and N equal to V). The loop therefore runs for R6 = 0 and R6 = 1 and
                // ends when R6 becomes 2.
                ctx.R6 = (uint)(ctx.R7);
                var __a5 = ctx.R6;
                var __b5 = 1u;
                var __result5 = __a5 - __b5;
                ctx.N = (__result5 & 0x80000000) != 0u;
                ctx.Z = __result5 == 0u;
                ctx.C = __a5 >= __b5;
                ctx.V = ((((__a5 ^ __b5) & (__a5 ^ __result5)) >> 31) & 1u) != 0u;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // After both slots, the match mask at base+3 is ORed into the byte at base+2. That
            // byte is never cleared here, so it keeps earlier bits. The mask itself is then loaded
            // into R0 as the result.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(3, 2, 4, 4, 3);
            ctx.R1 = ((uint)(33742072));
            ctx.R0 = (uint)(Memory.Read8((uint)(ctx.R1 + 2), 1125139216u));
            ctx.R2 = (uint)(Memory.Read8((uint)(ctx.R1 + 3), 1887989896u));
            var __orResult = ctx.R0 | ctx.R2;
            ctx.N = (int)(__orResult) < 0;
            ctx.Z = (__orResult) == 0;
            ctx.R0 = (uint)(__orResult);
            Memory.Write8((uint)(ctx.R1 + 2), (byte)ctx.R0);
            ctx.R0 = (uint)(Memory.Read8((uint)(ctx.R1 + 3), 3157834808u));
            // Frees the local frame, then pops the saved R8–R10 through R3–R5 and moves them back,
            // in the reverse of how they were pushed.
            ctx.R13 = (uint)(ctx.R13 + 12);
            var __address4 = ctx.R13;
            var __sp = __address4;
            ctx.R3 = (uint)(Memory.Read32((uint)((__sp + 0)), 1184974497u));
            ctx.R4 = (uint)(Memory.Read32((uint)((__sp + 4)), 1184974497u));
            ctx.R5 = (uint)(Memory.Read32((uint)((__sp + 8)), 1184974497u));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 3);
            ctx.R13 = ((uint)(__address4 + 12));
            ctx.R8 = (uint)(ctx.R3);
            ctx.R9 = (uint)(ctx.R4);
            ctx.R10 = (uint)(ctx.R5);
            var __address5 = ctx.R13;
            var __sp2 = __address5;
            // Restores R4–R7 from the first push, and SequentialSaving again discounts the burst
            // of reads.
            ctx.R4 = (uint)(Memory.Read32((uint)((__sp2 + 0)), 1191724808u));
            ctx.R5 = (uint)(Memory.Read32((uint)((__sp2 + 4)), 1191724808u));
            ctx.R6 = (uint)(Memory.Read32((uint)((__sp2 + 8)), 1191724808u));
            ctx.R7 = (uint)(Memory.Read32((uint)((__sp2 + 12)), 1191724808u));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp2, 4);
            ctx.R13 = ((uint)(__address5 + 16));
            // The saved R14 is popped into R1 and used as the return target, so R1 does not keep
            // its earlier value when the method returns.
            ctx.R1 = (uint)(Memory.Read32(ctx.R13, 3682130808u));
            ctx.R13 = (uint)(ctx.R13 + 4);
            var __addr = ctx.R1;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            // A return target inside the 190-byte window starting at 134273466 raises JumpError,
            // because such a target cannot be entered partway through this method. Any other
            // mismatch goes to IndirectJump.
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273466u < 190u) throw Recomp.JumpError("sub_800D9B8", (134273638u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns without changing any register. It only charges one fetch, lets events run, and
        /// charges the jump cost. IndirectJump runs only if R14 with bit 0 cleared no longer equals
        /// its value at entry.
        /// </summary>
        public static void nullsub_189(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189, with no register or memory effect.
        /// </summary>
        public static void nullsub_190(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189.
        /// </summary>
        public static void nullsub_191(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189.
        /// </summary>
        public static void nullsub_192(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189.
        /// </summary>
        public static void nullsub_193(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189.
        /// </summary>
        public static void nullsub_194(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189.
        /// </summary>
        public static void nullsub_195(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Sets R0 to 0, so Z is set and N is cleared, while C and V are left as they were. The
        /// cost is two fetches plus the jump. A mismatched return target inside the 2-byte window
        /// at 134273686 raises JumpError, and any other mismatch goes to IndirectJump.
        /// </summary>
        public static void sub_800DA94(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273686u < 2u) throw Recomp.JumpError("sub_800DA94", (134273686u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear, like sub_800DA94. Its JumpError window is the 2
        /// bytes at 134273690.
        /// </summary>
        public static void sub_800DA98(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273690u < 2u) throw Recomp.JumpError("sub_800DA98", (134273690u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear. Its JumpError window is the 2 bytes at
        /// 134273694.
        /// </summary>
        public static void sub_800DA9C(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273694u < 2u) throw Recomp.JumpError("sub_800DA9C", (134273694u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189, costing one fetch plus the jump.
        /// </summary>
        public static void nullsub_196(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189.
        /// </summary>
        public static void nullsub_197(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Bare return, the same as nullsub_189.
        /// </summary>
        public static void nullsub_198(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear. Its JumpError window is the 2 bytes at
        /// 134273710.
        /// </summary>
        public static void sub_800DAAC(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273710u < 2u) throw Recomp.JumpError("sub_800DAAC", (134273710u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear. Its JumpError window is the 2 bytes at
        /// 134273714.
        /// </summary>
        public static void sub_800DAB0(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273714u < 2u) throw Recomp.JumpError("sub_800DAB0", (134273714u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear. Its JumpError window is the 2 bytes at
        /// 134273718.
        /// </summary>
        public static void sub_800DAB4(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273718u < 2u) throw Recomp.JumpError("sub_800DAB4", (134273718u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear. Its JumpError window is the 2 bytes at
        /// 134273722.
        /// </summary>
        public static void sub_800DAB8(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273722u < 2u) throw Recomp.JumpError("sub_800DAB8", (134273722u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }

        /// <summary>
        /// Returns 0 in R0 with Z set and N clear. Its JumpError window is the 2 bytes at
        /// 134273726, and other mismatched targets go to IndirectJump.
        /// </summary>
        public static void sub_800DABC(RecompContext ctx)
        {
            var __savedLr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(0);
            var __result = ctx.R0;
            ctx.N = (int)(__result) < 0;
            ctx.Z = (__result) == 0;
            var __addr = ctx.R14;
            var __isThumb = ((__addr) & 1) != 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(__addr, __isThumb);
            if ((__addr & ~1u) != __savedLr)
            {
                if ((__addr & ~1u) - 134273726u < 2u) throw Recomp.JumpError("sub_800DABC", (134273726u), __addr);
                Recomp.IndirectJump(ctx, __addr);
            }
        }
    }
}
