/*
 * Each method models one guest routine over the shared RecompContext registers, the Memory bus and
 * the Scheduler cycle counter. On entry it adds fetch cycles and runs HandleEvents once Cycles
 * reaches NextEvent. The methods that make calls save R4 or more plus R14 below R13, do their
 * work, restore those words and leave through the popped address. sub_800D414 and sub_800D494 zero
 * words from 33741664 to 33741684 and the byte at 33741680, and run MemoryClear16 over ranges
 * whose start values follow one another; sub_800D57C and sub_800D588 later read that byte and bit
 * 128 of the word at 33741672. sub_800D59C fills the area at 33740808 through CpuCopy and stores a
 * value derived from a halfword sum, while sub_800D520 may wait through VBlankIntrWait. Every call
 * site sets R14 first and returns at once if an unwind is in progress that TryResumeAt cannot pick
 * up.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Zeroes fixed words and a byte near 33741664, runs MemoryClear16 four times, zeroes three
        /// more words, calls sub_800D6AC and returns through the R14 value it pushed on entry. R4
        /// is set to 0 once and is the value stored by every direct write, both before and after
        /// the calls.
        /// </summary>
        public static void sub_800D414(RecompContext ctx)
        {
            // Incoming return address with its low bit cleared; the epilogue compares the popped
            // address with it to choose between a plain C# return and an indirect jump.
            var ___branching___ = ctx.R14 & ~1u;
            // Adds the entry fetch cost; HandleEvents runs only when the total has reached
            // NextEvent, and it runs before any register or memory change below.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 8, 2, 11, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4 then R14 as two consecutive words (R4 at R13-8, R14 at R13-4) and lowers
            // R13 by 8; the pops at the end read them back in this same order. The
            // SequentialSaving result is subtracted as a cycle adjustment for the pair of stores.
            var __ptr = ctx.R13;
            var __addr = __ptr - 8u;
            Memory.Write32(__addr, ctx.R4);
            Memory.Write32(__addr + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
            ctx.R13 = __ptr - 8u;
            // R0 steps through single addresses while R4 stays 0, so the words at 33741672,
            // 33741676, 33741684, 33741664 and 33741668 and the byte at 33741680 all end up zero;
            // the 8-bit store uses only the low byte of R4.
            ctx.R0 = 33741672u;
            ctx.R4 = 0u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741676u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741680u;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R0 = 33741684u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741664u;
            Memory.Write32(ctx.R0, ctx.R4);
            Memory.Write32(ctx.R0 + 4, ctx.R4);
            // First clear: R0 = 33741600 and R1 = 16. N and Z are set from the moved value, as a
            // flag-setting move would set them, so both are false.
            ctx.R0 = 33741600u;
            var _tmp1 = 16u;
            ctx.N = (int)(_tmp1) < 0;
            ctx.Z = (_tmp1) == 0;
            ctx.R1 = _tmp1;
            // Before each call the fetch cost is added and R14 gets the resume address with its
            // low bit set (134272055); after the call TryResumeAt gets the same address with that
            // bit cleared (134272054).
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272055u;
            // bl
            MemoryClear16(ctx);
            // If an unwind is in progress and it cannot resume here, the rest of the routine,
            // including the stack pops, is skipped and control goes straight back to the C#
            // caller.
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272054u))))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // Second clear starts at 33741616, which is 33741600 + 16, the first call's R0 plus
            // its R1, with R1 = 32.
            ctx.R0 = 33741616u;
            var _tmp2 = 32u;
            ctx.N = (int)(_tmp2) < 0;
            ctx.Z = (_tmp2) == 0;
            ctx.R1 = _tmp2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272063u;
            // bl
            MemoryClear16(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272062u))))
                return;
            // Zeroes the words at 33741648, 33741656 and 33741660 from R4, so the code relies on
            // R4 still being 0 after the two MemoryClear16 calls; 33741652 is not written.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 1, 5, 1);
            ctx.R0 = 33741648u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741656u;
            Memory.Write32(ctx.R0, ctx.R4);
            Memory.Write32(ctx.R0 + 4, ctx.R4);
            // Third clear: R1 = 132 << 1 = 264, and 33740808 + 264 = 33741072, the start of the
            // next call. C takes bit 31 of 132, the bit shifted out, which is 0, so C is false.
            ctx.R0 = 33740808u;
            ctx.R1 = 132u;
            var _tmp3 = ctx.R1 << 1;
            ctx.N = (int)(_tmp3) < 0;
            ctx.Z = (_tmp3) == 0;
            ctx.C = (ctx.R1 & 2147483648u) != 0;
            ctx.R1 = _tmp3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272083u;
            // bl
            MemoryClear16(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272082u))))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Fourth clear: R1 = 132 << 2 = 528, and 33741072 + 528 = 33741600, the start used by
            // the first clear. With a shift of 2 the carry is bit 30 of the source, again 0.
            ctx.R0 = 33741072u;
            ctx.R1 = 132u;
            var _tmp5 = ctx.R1 << 2;
            ctx.N = (int)(_tmp5) < 0;
            ctx.Z = (_tmp5) == 0;
            ctx.C = (ctx.R1 & 1073741824u) != 0;
            ctx.R1 = _tmp5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272093u;
            // bl
            MemoryClear16(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272092u))))
                return;
            // After the four clears this routine also calls sub_800D6AC; R0 and R1 are not
            // reloaded, so it gets whatever the last MemoryClear16 call left in them.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272097u;
            // bl
            sub_800D6AC(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272096u))))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 back, then pops the saved return address into R0 rather than R14, so on exit
            // R0 holds that address and not any value computed above.
            var __ptr5 = ctx.R13;
            var __addr5 = __ptr5;
            ctx.R4 = Memory.Read32(__addr5, 1191200512u);
            ctx.R13 = __ptr5 + 4;
            var __ptr6 = ctx.R13;
            var __addr6 = __ptr6;
            ctx.R0 = Memory.Read32(__addr6, 0u);
            ctx.R13 = __ptr6 + 4;
            var ____PtrBranch____ = ctx.R0;
            // JumpCycles gets the target and whether its low bit is set, adding the branch cost
            // before the target is checked.
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                // Unsigned subtraction makes one comparison a range test: targets from 134272022
                // up to 134272147 give a difference below 126 and are reported through JumpError,
                // while a target below 134272022 wraps to a huge value (134272000 gives
                // 4294967274) and goes to IndirectJump.
                if ((____functionAddress____ - 134272022u) < 126u)
                {
                    throw Recomp.JumpError("sub_800D414", 134272100u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                // When the popped target matches the entry R14, this block is skipped and the
                // method ends as an ordinary C# return.
                return;
            }
        }

        /// <summary>
        /// Does the same zeroing and the same four MemoryClear16 calls as sub_800D414, with
        /// identical addresses and R1 values, but returns right after the last clear without
        /// calling sub_800D6AC; its resume addresses and its JumpError range, 134272150 to
        /// 134272271, are its own.
        /// </summary>
        public static void sub_800D494(RecompContext ctx)
        {
            var ___branching___ = ctx.R14 & ~1u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 8, 2, 11, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            var __ptr = ctx.R13;
            var __addr = __ptr - 8u;
            Memory.Write32(__addr, ctx.R4);
            Memory.Write32(__addr + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
            ctx.R13 = __ptr - 8u;
            ctx.R0 = 33741672u;
            ctx.R4 = 0u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741676u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741680u;
            Memory.Write8(ctx.R0, (byte)ctx.R4);
            ctx.R0 = 33741684u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741664u;
            Memory.Write32(ctx.R0, ctx.R4);
            Memory.Write32(ctx.R0 + 4, ctx.R4);
            ctx.R0 = 33741600u;
            var _tmp7 = 16u;
            ctx.N = (int)(_tmp7) < 0;
            ctx.Z = (_tmp7) == 0;
            ctx.R1 = _tmp7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272183u;
            // bl
            MemoryClear16(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272182u))))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 33741616u;
            var _tmp8 = 32u;
            ctx.N = (int)(_tmp8) < 0;
            ctx.Z = (_tmp8) == 0;
            ctx.R1 = _tmp8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272191u;
            // bl
            MemoryClear16(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272190u))))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 1, 5, 1);
            ctx.R0 = 33741648u;
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R0 = 33741656u;
            Memory.Write32(ctx.R0, ctx.R4);
            Memory.Write32(ctx.R0 + 4, ctx.R4);
            ctx.R0 = 33740808u;
            ctx.R1 = 132u;
            var _tmp9 = ctx.R1 << 1;
            ctx.N = (int)(_tmp9) < 0;
            ctx.Z = (_tmp9) == 0;
            ctx.C = (ctx.R1 & 2147483648u) != 0;
            ctx.R1 = _tmp9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272211u;
            // bl
            MemoryClear16(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272210u))))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 33741072u;
            ctx.R1 = 132u;
            var _tmp11 = ctx.R1 << 2;
            ctx.N = (int)(_tmp11) < 0;
            ctx.Z = (_tmp11) == 0;
            ctx.C = (ctx.R1 & 1073741824u) != 0;
            ctx.R1 = _tmp11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272221u;
            // bl
            MemoryClear16(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272220u))))
                return;
            // Same epilogue as sub_800D414: R4 is restored first, then the return address is
            // popped into R0 and compared with the entry R14.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var __ptr13 = ctx.R13;
            var __addr13 = __ptr13;
            ctx.R4 = Memory.Read32(__addr13, 1191200512u);
            ctx.R13 = __ptr13 + 4;
            var __ptr14 = ctx.R13;
            var __addr14 = __ptr14;
            ctx.R0 = Memory.Read32(__addr14, 0u);
            ctx.R13 = __ptr14 + 4;
            var ____PtrBranch____ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                if ((____functionAddress____ - 134272150u) < 122u)
                {
                    throw Recomp.JumpError("sub_800D494", 134272224u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                return;
            }
        }

        /// <summary>
        /// Stores the halfword 32768 (128 shifted left by 8) at 67109172 and returns with R0 =
        /// 32768; with no stack frame, the return target is R14 itself.
        /// </summary>
        public static void sub_800D510(RecompContext ctx)
        {
            var ___branching___ = ctx.R14 & ~1u;
            // Entry cost only; with no calls or loops, this is the one place events are checked.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            ctx.R1 = 67109172u;
            ctx.R2 = 128u;
            ctx.R2 = ctx.R2 << (int)((8u) & 31);
            // Adding 0 copies R2 into R0 while setting flags: N and Z come from 32768, so both are
            // false, and C and V are always false for an addition of zero.
            var _val1 = ctx.R2;
            var _num1 = 0u;
            var _tmp1 = _val1 + _num1;
            ctx.N = (int)(_tmp1) < 0;
            ctx.Z = (_tmp1) == 0;
            ctx.C = ((_tmp1)) < ((_val1));
            ctx.V = (int)(((_val1 ^ _tmp1) & (_num1 ^ _tmp1))) < 0;
            ctx.R0 = _tmp1;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            var ____PtrBranch____ = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                if ((____functionAddress____ - 134272274u) < 14u)
                {
                    throw Recomp.JumpError("sub_800D510", 134272282u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                return;
            }
        }

        /// <summary>
        /// Tests the bits worth 16 and 32 in the byte at 67109160. When both are clear it runs a
        /// halfword countdown in a 4-byte stack slot that waits through VBlankIntrWait. Either way
        /// it then calls sub_800D7D0 before restoring R4 and R5 and returning.
        /// </summary>
        public static void sub_800D520(RecompContext ctx)
        {
            var ___branching___ = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4, R5 and R14 (12 bytes), then lowers R13 by 4 more for a local halfword
            // counter that R1, and later R4, point at; the counter starts at 1.
            var __ptr = ctx.R13;
            var __addr = __ptr - 12u;
            Memory.Write32(__addr, ctx.R4);
            Memory.Write32(__addr + 4, ctx.R5);
            Memory.Write32(__addr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
            ctx.R13 = __ptr - 12u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R1 = ctx.R13;
            ctx.R0 = 1u;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // Reads the byte at 67109160 and keeps only the bits worth 16 and 32 (48 = 16 + 32).
            // Comparing with 0 sets Z only when both are clear; a nonzero result skips the wait
            // entirely.
            ctx.R0 = 67109160u;
            ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
            ctx.R0 = 48u;
            ctx.R0 = ctx.R0 & ctx.R1;
            var _num2 = ctx.R0;
            var _val2 = 0u;
            var _tmp2 = _num2 - _val2;
            ctx.N = (int)(_tmp2) < 0;
            ctx.Z = (_tmp2) == 0;
            ctx.C = ((_num2)) >= ((_val2));
            ctx.V = (int)(((_num2 ^ _val2) & (_num2 ^ _tmp2))) < 0;
            if (!(ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            else
            {
                // Decrements the counter from 1 to 0 and reads it back. Since 0 is not 65535, the
                // else branch runs, so the wait loop is entered whenever this branch runs.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                ctx.R1 = ctx.R13;
                ctx.R0 = ctx.R13;
                ctx.R0 = Loads.Halfword(ctx.R0, 2148040712u);
                ctx.R0 = ctx.R0 - 1u;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R1, 1116226184u);
                ctx.R1 = 65535u;
                var _num3 = ctx.R0;
                var _val3 = ctx.R1;
                var _tmp3 = _num3 - _val3;
                ctx.N = (int)(_tmp3) < 0;
                ctx.Z = (_tmp3) == 0;
                ctx.C = ((_num3)) >= ((_val3));
                ctx.V = (int)(((_num3 ^ _val3) & (_num3 ^ _tmp3))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R4 keeps the counter's address across the calls. R5 = 65535, copied with an
                    // add of 0 that only adds flag updates, is the value that ends the loop.
                    ctx.R4 = ctx.R13;
                    var _val4 = ctx.R1;
                    var _num4 = 0u;
                    var _tmp4 = _val4 + _num4;
                    ctx.N = (int)(_tmp4) < 0;
                    ctx.Z = (_tmp4) == 0;
                    ctx.C = ((_tmp4)) < ((_val4));
                    ctx.V = (int)(((_val4 ^ _tmp4) & (_num4 ^ _tmp4))) < 0;
                    ctx.R5 = _tmp4;
                    while (true)
                    {
                        // Each pass adds cycles and services due events before calling
                        // VBlankIntrWait and touching the counter.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134272337u;
                        // bl
                        VBlankIntrWait(ctx);
                        if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272336u))))
                            return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                        // The decrement wraps in 16 bits: 0 - 1 stored as a halfword reads back as
                        // 65535, which equals R5. Starting from 1, the loop therefore makes
                        // exactly one VBlankIntrWait call.
                        ctx.R0 = Loads.Halfword(ctx.R4, 2149613600u);
                        ctx.R0 = ctx.R0 - 1u;
                        Memory.Write16(ctx.R4, (ushort)ctx.R0);
                        ctx.R0 = Loads.Halfword(ctx.R4, 3522679287u);
                        var _num5 = ctx.R0;
                        var _val5 = ctx.R5;
                        var _tmp5 = _num5 - _val5;
                        ctx.N = (int)(_tmp5) < 0;
                        ctx.Z = (_tmp5) == 0;
                        ctx.C = ((_num5)) >= ((_val5));
                        ctx.V = (int)(((_num5 ^ _val5) & (_num5 ^ _tmp5))) < 0;
                        if (ctx.Z)
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            // Both paths meet here, so sub_800D7D0 is called whether or not the wait ran.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272353u;
            // bl
            sub_800D7D0(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272352u))))
                return;
            // Frees the 4-byte counter slot first so that R13 points at the saved R4 and R5 again,
            // then pops them and the return address into R0; in any other order the wrong words
            // would be restored.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4u;
            var __ptr17 = ctx.R13;
            var __addr17 = __ptr17;
            ctx.R4 = Memory.Read32(__addr17, 1191200512u);
            ctx.R5 = Memory.Read32(__addr17 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr17, 2);
            ctx.R13 = __ptr17 + 8;
            var __ptr18 = ctx.R13;
            var __addr18 = __ptr18;
            ctx.R0 = Memory.Read32(__addr18, 19398952u);
            ctx.R13 = __ptr18 + 4;
            var ____PtrBranch____ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                // Only targets from 134272290 to 134272367 are reported through JumpError; any
                // other target that differs from the entry R14 goes to IndirectJump.
                if ((____functionAddress____ - 134272290u) < 78u)
                {
                    throw Recomp.JumpError("sub_800D520", 134272358u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                return;
            }
        }

        /// <summary>
        /// Saves only R14, calls sub_800D7B8 and returns through the popped address. Because that
        /// address is popped into R0, whatever R0 sub_800D7B8 left is replaced on exit.
        /// </summary>
        public static void sub_800D570(RecompContext ctx)
        {
            var ___branching___ = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            var __ptr = ctx.R13;
            Memory.Write32(__ptr - 4, ctx.R14);
            ctx.R13 = __ptr - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272375u;
            // bl
            sub_800D7B8(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272374u))))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var __ptr22 = ctx.R13;
            var __addr22 = __ptr22;
            ctx.R0 = Memory.Read32(__addr22, 0u);
            ctx.R13 = __ptr22 + 4;
            var ____PtrBranch____ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                // Targets from 134272370 to 134272377 throw; others that differ from the entry R14
                // go to IndirectJump.
                if ((____functionAddress____ - 134272370u) < 8u)
                {
                    throw Recomp.JumpError("sub_800D570", 134272376u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                return;
            }
        }

        /// <summary>
        /// Returns in R0 the byte at 33741680, which sub_800D414 and sub_800D494 set to 0.
        /// </summary>
        public static void sub_800D57C(RecompContext ctx)
        {
            var ___branching___ = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            ctx.R0 = 33741680u;
            ctx.R0 = Memory.Read8(ctx.R0, 0u);
            var ____PtrBranch____ = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                if ((____functionAddress____ - 134272382u) < 10u)
                {
                    throw Recomp.JumpError("sub_800D57C", 134272384u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                return;
            }
        }

        /// <summary>
        /// Returns 128 or 0 in R0, depending on whether the bit worth 128 in the word at 33741672
        /// is set; sub_800D414 and sub_800D494 zero that word, so right after either of them it
        /// yields 0.
        /// </summary>
        public static void sub_800D588(RecompContext ctx)
        {
            var ___branching___ = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            ctx.R0 = 33741672u;
            ctx.R0 = Loads.Word(ctx.R0, 1074282504u);
            ctx.R1 = 128u;
            ctx.R0 = ctx.R0 & ctx.R1;
            // Shifting left and then right by 24 keeps only the low 8 bits, which after the mask
            // is just the 128 bit: a word of 255 gives 128 and a word of 127 gives 0. The carry is
            // bit 23 of the shifted value, which the left shift has made 0, so C ends false.
            ctx.R0 = ctx.R0 << (int)((24u) & 31);
            var _tmp6 = ctx.R0 >> (int)((24u) & 31);
            ctx.N = (int)(_tmp6) < 0;
            ctx.Z = (_tmp6) == 0;
            ctx.C = (ctx.R0 & 8388608u) != 0;
            ctx.R0 = _tmp6;
            var ____PtrBranch____ = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                if ((____functionAddress____ - 134272394u) < 18u)
                {
                    throw Recomp.JumpError("sub_800D588", 134272404u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                return;
            }
        }

        /// <summary>
        /// Takes arguments in R0 and R1 and stores a size derived from R1 at 33741684. It calls
        /// CpuCopy with R0 = 33740812 and the two arguments, then writes 65021 and 0 as the first
        /// two halfwords at 33740808. It sums halfwords from 33740808 and writes a value derived
        /// from the sum over the second halfword.
        /// </summary>
        public static void sub_800D59C(RecompContext ctx)
        {
            var ___branching___ = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 4, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Pushes R4, R5, R6 and R14 (16 bytes). R5 starts the running sum at 0, R6 holds the
            // base 33740808 and R4 the address 33741684 where the size is kept.
            var __ptr = ctx.R13;
            var __addr = __ptr - 16u;
            Memory.Write32(__addr, ctx.R4);
            Memory.Write32(__addr + 4, ctx.R5);
            Memory.Write32(__addr + 8, ctx.R6);
            Memory.Write32(__addr + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
            ctx.R13 = __ptr - 16u;
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R5 = 0u;
            ctx.R6 = 33740808u;
            ctx.R4 = 33741684u;
            // Rounds R1 up to an even number, (R1 + 1) & -2 with 0 - 2 giving the mask, and adds
            // 8: R1 = 5 and R1 = 6 both store 14.
            ctx.R0 = ctx.R2 + 1u;
            ctx.R1 = 2u;
            ctx.R1 = 0u - ctx.R1;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 + 8u;
            Memory.Write32(ctx.R4, ctx.R0);
            // CpuCopy gets R0 = 33740812 (base + 4), R1 = the incoming R0, passed through R3 by a
            // flag-setting add of 0, and R2 = the incoming R1.
            ctx.R0 = ctx.R6 + 4u;
            var _val7 = ctx.R3;
            var _num6 = 0u;
            var _tmp7 = _val7 + _num6;
            ctx.N = (int)(_tmp7) < 0;
            ctx.Z = (_tmp7) == 0;
            ctx.C = ((_tmp7)) < ((_val7));
            ctx.V = (int)(((_val7 ^ _tmp7) & (_num6 ^ _tmp7))) < 0;
            ctx.R1 = _tmp7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134272445u;
            // bl
            CpuCopy(ctx);
            if ((Recomp.IsUnwinding && !(Recomp.TryResumeAt(134272444u))))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
            // After the copy, 65021 goes to 33740808 and R5, still 0, to 33740810, so the second
            // halfword adds 0 to the sum below.
            ctx.R0 = 65021u;
            Memory.Write16(ctx.R6, (ushort)ctx.R0);
            Memory.Write16(ctx.R6 + 2, (ushort)ctx.R5);
            ctx.R2 = 0u;
            // The loop count is the stored size halved minus 2: for 14 that is 7 - 2 = 5
            // halfwords. The size is read again from 33741684 instead of kept in a register.
            // Because R5 is 0 in this unsigned test, the loop is skipped only when the count is 0.
            ctx.R0 = Loads.Word(ctx.R4, 939669506u);
            ctx.R0 = ctx.R0 >> (int)((1u) & 31);
            ctx.R0 = ctx.R0 - 2u;
            var _num7 = ctx.R5;
            var _val8 = ctx.R0;
            ctx.C = ((_num7)) >= ((_val8));
            if (ctx.C)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R3 holds the count and R1 walks from the base 33740808, so with a count of 5 the
                // sum covers 33740808 to 33740816: 65021, the zero second halfword, then copied
                // data.
                ctx.R3 = ctx.R0;
                ctx.R1 = ctx.R6;
                while (true)
                {
                    // Events are checked on every pass, so a long sum still lets due events run.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // Each halfword is added to the 32-bit R5, so the total is not cut to 16 bits
                    // until the final store. R2 counts passes and the loop ends once it reaches
                    // R3, after exactly R3 additions.
                    ctx.R0 = Loads.Halfword(ctx.R1, 822227202u);
                    ctx.R5 = ctx.R5 + ctx.R0;
                    ctx.R1 = ctx.R1 + 2u;
                    ctx.R2 = ctx.R2 + 1u;
                    var _num8 = ctx.R2;
                    var _val9 = ctx.R3;
                    ctx.C = ((_num8)) >= ((_val9));
                    if (ctx.C)
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 3, 3, 2);
            // Writes (~S) - n to 33740810 as a halfword, where S is the sum and n is the stored
            // size halved. Since ~S = -S - 1, the halfword is -(S + n + 1) mod 65536; with a size
            // of 14 and three zero copied halfwords, S = 65021 and n = 7, giving 65536 - 65029 =
            // 507.
            ctx.R2 = 33740808u;
            ctx.R1 = ~ctx.R5;
            ctx.R0 = 33741684u;
            ctx.R0 = Loads.Word(ctx.R0, 436804105u);
            ctx.R0 = ctx.R0 >> (int)((1u) & 31);
            var _num9 = ctx.R1;
            var _val10 = ctx.R0;
            var _tmp13 = _num9 - _val10;
            ctx.N = (int)(_tmp13) < 0;
            ctx.Z = (_tmp13) == 0;
            ctx.C = ((_num9)) >= ((_val10));
            ctx.V = (int)(((_num9 ^ _val10) & (_num9 ^ _tmp13))) < 0;
            ctx.R1 = _tmp13;
            Memory.Write16(ctx.R2 + 2, (ushort)ctx.R1);
            // Restores R4, R5 and R6 from the three words pushed first, then pops the return
            // address into R0 and branches through it.
            var __ptr63 = ctx.R13;
            var __addr63 = __ptr63;
            ctx.R4 = Memory.Read32(__addr63, 1191200512u);
            ctx.R5 = Memory.Read32(__addr63 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(__addr63 + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr63, 3);
            ctx.R13 = __ptr63 + 12;
            var __ptr64 = ctx.R13;
            var __addr64 = __ptr64;
            ctx.R0 = Memory.Read32(__addr64, 0u);
            ctx.R13 = __ptr64 + 4;
            var ____PtrBranch____ = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(____PtrBranch____, (____PtrBranch____ & 1u) != 0u);

            // Branch (checked later)
            if ((____PtrBranch____ & ~1u) != ___branching___)
            {
                var ____functionAddress____ = (____PtrBranch____ & ~1u);
                // Targets from 134272414 to 134272511 throw through JumpError; others that differ
                // from the entry R14 go to IndirectJump.
                if ((____functionAddress____ - 134272414u) < 98u)
                {
                    throw Recomp.JumpError("sub_800D59C", 134272496u, ____PtrBranch____);
                }

                // Indirect jump.
                Recomp.IndirectJump(ctx, ____PtrBranch____);
                return;
            }
        }
    }
}
