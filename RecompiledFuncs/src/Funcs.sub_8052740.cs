/*
 * Runs sub_80526D0 with the caller's R0 argument, then may keep running extra frames through
 * DungeonRunFrameActions. That only happens when the signed halfword at base+114788 is above 179
 * and the low two bits of the halfword at 33707504 are not both set. The extra-frame loop stops
 * when one of four things happens: the halfword two bytes further has any bit of 783 set, 240
 * frames have run, the halfword at base+114788 drops to 179 or below, or both low bits of the
 * first halfword become set. R4 to R7, R8 and the return address are saved around the work and
 * restored before returning.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8052740(RecompContext ctx)
        {
            uint __returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4–R7 and R14 as a 20-byte block. R8 is pushed separately below it, so
                // the epilogue pops R8 first.
                uint __addr = ctx.R13;
                uint __prev_addr = __addr - 20;
                AGBModern.Memory.Write32(__prev_addr + 0, ctx.R4);
                AGBModern.Memory.Write32(__prev_addr + 4, ctx.R5);
                AGBModern.Memory.Write32(__prev_addr + 8, ctx.R6);
                AGBModern.Memory.Write32(__prev_addr + 12, ctx.R7);
                AGBModern.Memory.Write32(__prev_addr + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__prev_addr, 5);
            }
            ctx.R13 = ctx.R13 - 20;
            // R8 cannot be stored directly by this push, so it goes through R7, which was saved
            // just above.
            ctx.R7 = ctx.R8;
            {
                uint __addr = ctx.R13;
                uint __value = ctx.R7;
                AGBModern.Memory.Write32(__addr - 4, __value);
                ctx.R13 = ctx.R13 - 4;
            }
            ctx.R5 = ctx.R0;
            ctx.R0 = 33797144u;
            // R4 receives the base pointer, and R7 = base+114132 is kept for the reload inside the
            // loop.
            ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 405215271u);
            ctx.R0 = 114132u;
            ctx.R7 = ctx.R4 + ctx.R0;
            {
                uint _U32_0 = ctx.R5;
                uint _U32_1 = 0u;
                uint _U32_2 = _U32_0 + _U32_1;
                ctx.N = (int)_U32_2 < 0;
                ctx.Z = _U32_2 == 0u;
                ctx.C = _U32_2 < _U32_0;
                ctx.V = (int)((_U32_0 ^ _U32_2) & (_U32_1 ^ _U32_2)) < 0;
                ctx.R0 = _U32_2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08052757u; // return address.
            // R0 equals R5, so sub_80526D0 gets the same argument. That routine restores R4 and R5
            // before returning, which keeps R4 (the base) and R5 valid for the code below.
            Funcs.sub_80526D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052756u)) return; // entry point.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            // R6 counts frames run in the loop below and starts at zero.
            ctx.R6 = 0u;
            ctx.R1 = 114788u;
            ctx.R4 = ctx.R4 + ctx.R1;
            ctx.R1 = 0u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 3709852959u);
            {
                uint _S32_0 = ctx.R0;
                uint _S32_1 = 179u;
                uint _S32_2 = _S32_0 - _S32_1;
                ctx.N = (int)_S32_2 < 0;
                ctx.Z = _S32_2 == 0u;
                ctx.C = _S32_0 >= _S32_1;
                ctx.V = (int)((_S32_0 ^ _S32_1) & (_S32_0 ^ _S32_2)) < 0;
            }
            // Z or N≠V after the subtraction means a signed value ≤ 179. For example, 179 gives Z,
            // and 100 gives N set with V clear. Either way the loop is skipped.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R2 = 33707504u;
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R2, 1074282504u);
                ctx.R0 = 3u;
                // Only bits 0 and 1 of the halfword at 33707504 are tested. If both are set, the
                // loop is skipped.
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint _U32_0 = ctx.R0;
                    uint _U32_1 = 3u;
                    uint _U32_2 = _U32_0 - _U32_1;
                    ctx.N = (int)_U32_2 < 0;
                    ctx.Z = _U32_2 == 0u;
                    ctx.C = _U32_0 >= _U32_1;
                    ctx.V = (int)((_U32_0 ^ _U32_1) & (_U32_0 ^ _U32_2)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // R4 now holds that fixed address, so later halfword reads use R4 and R4+2.
                    ctx.R4 = ctx.R2;
                    ctx.R0 = 783u;
                    // The mask 783 is kept in R8 for the whole loop.
                    ctx.R8 = ctx.R0;
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4 + 2, 1074282504u);
                        ctx.R1 = ctx.R8;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint _U32_0 = ctx.R0;
                            uint _U32_1 = 0u;
                            uint _U32_2 = _U32_0 - _U32_1;
                            ctx.N = (int)_U32_2 < 0;
                            ctx.Z = _U32_2 == 0u;
                            ctx.C = _U32_0 >= _U32_1;
                            ctx.V = (int)((_U32_0 ^ _U32_1) & (_U32_0 ^ _U32_2)) < 0;
                            // Any bit of the mask set in the halfword at R4+2 ends the loop before
                            // another frame runs.
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint _U32_0 = ctx.R5;
                            uint _U32_1 = 0u;
                            uint _U32_2 = _U32_0 + _U32_1;
                            ctx.N = (int)_U32_2 < 0;
                            ctx.Z = _U32_2 == 0u;
                            ctx.C = _U32_2 < _U32_0;
                            ctx.V = (int)((_U32_0 ^ _U32_2) & (_U32_1 ^ _U32_2)) < 0;
                            ctx.R0 = _U32_2;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08052787u; // return address.
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052786u)) return; // entry point.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The counter is bumped after each frame. The exit test is signed R6 >
                        // 239, so when R6 reaches 240 the loop has run 240 frames.
                        ctx.R6 = ctx.R6 + 1u;
                        {
                            uint _S32_0 = ctx.R6;
                            uint _S32_1 = 239u;
                            uint _S32_2 = _S32_0 - _S32_1;
                            ctx.N = (int)_S32_2 < 0;
                            ctx.Z = _S32_2 == 0u;
                            ctx.C = _S32_0 >= _S32_1;
                            ctx.V = (int)((_S32_0 ^ _S32_1) & (_S32_0 ^ _S32_2)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R1 = 164u;
                        // 164<<2 is 656, and R7+656 equals base+114788, the same halfword tested
                        // before the loop.
                        ctx.R1 = ctx.R1 << 2;
                        ctx.R0 = ctx.R7 + ctx.R1;
                        ctx.R1 = 0u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 3708083460u);
                        {
                            uint _S32_0 = ctx.R0;
                            uint _S32_1 = 179u;
                            uint _S32_2 = _S32_0 - _S32_1;
                            ctx.N = (int)_S32_2 < 0;
                            ctx.Z = _S32_2 == 0u;
                            ctx.C = _S32_0 >= _S32_1;
                            ctx.V = (int)((_S32_0 ^ _S32_1) & (_S32_0 ^ _S32_2)) < 0;
                            // Same signed ≤ 179 test as before the loop. It is re-read on each
                            // pass, so a frame that lowers the value ends the loop.
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4, 1074282504u);
                        ctx.R0 = 3u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint _U32_0 = ctx.R0;
                            uint _U32_1 = 3u;
                            uint _U32_2 = _U32_0 - _U32_1;
                            ctx.N = (int)_U32_2 < 0;
                            ctx.Z = _U32_2 == 0u;
                            ctx.C = _U32_0 >= _U32_1;
                            ctx.V = (int)((_U32_0 ^ _U32_1) & (_U32_0 ^ _U32_2)) < 0;
                            // Both low bits of the halfword at R4 set also ends the loop, matching
                            // the entry check.
                            if (ctx.Z)
                            {
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            {
                uint __addr = ctx.R13;
                // The separately pushed R8 is popped first, through R3, because this pop cannot
                // write R8 directly.
                ctx.R3 = AGBModern.Memory.Read32(__addr + 0, 3169893616u);
                ctx.R13 = ctx.R13 + 4;
                ctx.R8 = ctx.R3;
                uint __read_addr = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(__read_addr + 0, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(__read_addr + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(__read_addr + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(__read_addr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__read_addr, 4);
            }
            ctx.R13 = ctx.R13 + 16;
            {
                uint __addr = ctx.R13;
                // The saved R14 is popped into R0 as the jump target.
                ctx.R0 = AGBModern.Memory.Read32(__addr + 0, 0u);
                ctx.R13 = ctx.R13 + 4;
                {
                    uint __target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                    // When the target equals the caller's return address, this is an ordinary
                    // return.
                    if ((__target & ~1u) != __returnAddress)
                    {
                        // Through unsigned wrap-around, only targets from 0x08052742 up to
                        // 0x080527C3, inside this routine, throw. Any other address goes to
                        // IndirectJump.
                        if ((__target & ~1u) - 0x08052742u < 0x82u)
                            throw Recomp.JumpError("sub_8052740", 0x080527ACu, __target);
                        Recomp.IndirectJump(ctx, __target);
                    }
                }
            }
        }
    }
}
