/*
 * Repeatedly runs DungeonRunFrameActions with the caller's R0 argument until two conditions hold
 * together: the word at base+114796 is zero, and the signed halfwords at base+114784 and
 * base+114786 are equal. The base is a pointer read from a fixed address. If both conditions
 * already hold on entry, no frame is run. R4, R5 and the return address are saved on the emulated
 * stack at the start and restored at the end. Cycle costs are added to Scheduler.Cycles as the
 * code goes, and pending events are handled once Scheduler.NextEvent is reached.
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
        public static void sub_80526D0(RecompContext ctx)
        {
            // The Thumb bit is cleared so that the address popped at the end can be compared with
            // where the caller expects to resume.
            uint __returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 4, 4, 2, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5 and R14 into 12 bytes below R13, lowest register at the lowest
                // address, which is the layout the epilogue reads back.
                uint __addr = ctx.R13;
                uint __prev_addr = __addr - 12;
                AGBModern.Memory.Write32(__prev_addr + 0, ctx.R4);
                AGBModern.Memory.Write32(__prev_addr + 4, ctx.R5);
                AGBModern.Memory.Write32(__prev_addr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__prev_addr, 3);
            }
            ctx.R13 = ctx.R13 - 12;
            // R5 holds the argument across calls, since each loop pass reloads R0 from it before
            // calling DungeonRunFrameActions.
            ctx.R5 = ctx.R0;
            ctx.R0 = 33797144u;
            // R1 becomes the base pointer. R4 = base+114132 is kept for the loop's later reload of
            // the same word, read through R4+664.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 403445772u);
            ctx.R0 = 114132u;
            ctx.R4 = ctx.R1 + ctx.R0;
            ctx.R2 = 114796u;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3507081481u);
            bool __skipLoop = false;
            {
                uint _U32_0 = ctx.R0;
                ctx.Z = _U32_0 == 0u;
            }
            // A nonzero word at base+114796 goes straight to the loop, so the halfword comparison
            // below is not evaluated.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                ctx.R3 = 114784u;
                ctx.R0 = ctx.R1 + ctx.R3;
                // R2 is still 114796, so it becomes 114786, and the two halfwords compared are the
                // adjacent ones at base+114784 and base+114786.
                ctx.R2 = ctx.R2 - 10;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R3 = 0u;
                ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 1590189768u);
                ctx.R3 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 3491024916u);
                {
                    uint _S32_0 = ctx.R2;
                    uint _S32_1 = ctx.R0;
                    uint _S32_2 = _S32_0 - _S32_1;
                    ctx.N = (int)_S32_2 < 0;
                    ctx.Z = _S32_2 == 0u;
                    ctx.C = _S32_0 >= _S32_1;
                    ctx.V = (int)((_S32_0 ^ _S32_1) & (_S32_0 ^ _S32_2)) < 0;
                    // Equal halfwords while the word is zero means nothing is pending, so the loop
                    // is skipped entirely.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        __skipLoop = true;
                    }
                }
            }
            if (!__skipLoop)
            {
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        // Adding zero copies R5 into R0 and sets flags, which nothing reads before
                        // the call.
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
                    // R14 is set so the callee's pop-and-return matches this resume point and
                    // comes straight back here.
                    ctx.R14 = 0x08052701u; // return address.
                    Funcs.DungeonRunFrameActions(ctx);
                    // If an unwind is in progress and cannot resume inside this function, it
                    // returns at once without running the epilogue.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052700u)) return; // entry point.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = 166u;
                    // 166<<2 is 664, and R4+664 equals base+114796, the same word tested before
                    // the loop.
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R4 + ctx.R1;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3522613750u);
                    {
                        uint _U32_0 = ctx.R0;
                        ctx.Z = _U32_0 == 0u;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 3, 4, 2, 4);
                        // The base pointer is re-read from memory here, while R4 still holds the
                        // pointer read on entry.
                        ctx.R0 = 33797144u;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411113601u);
                        ctx.R2 = 114784u;
                        ctx.R1 = ctx.R0 + ctx.R2;
                        ctx.R3 = 114786u;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R2 = 0u;
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1589665472u);
                        ctx.R3 = 0u;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 3521827306u);
                        {
                            uint _S32_0 = ctx.R1;
                            uint _S32_1 = ctx.R0;
                            uint _S32_2 = _S32_0 - _S32_1;
                            ctx.N = (int)_S32_2 < 0;
                            ctx.Z = _S32_2 == 0u;
                            ctx.C = _S32_0 >= _S32_1;
                            ctx.V = (int)((_S32_0 ^ _S32_1) & (_S32_0 ^ _S32_2)) < 0;
                            if (ctx.Z)
                            {
                                // This break is the loop's only exit: the word is zero and the two
                                // halfwords match.
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint __addr = ctx.R13;
                // Restores R4 and R5 from the first 8 bytes of the saved block.
                ctx.R4 = AGBModern.Memory.Read32(__addr + 0, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(__addr + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
            }
            ctx.R13 = ctx.R13 + 8;
            {
                uint __addr = ctx.R13;
                // The saved R14 is popped into R0 and used as the jump target.
                ctx.R0 = AGBModern.Memory.Read32(__addr + 0, 0u);
                ctx.R13 = ctx.R13 + 4;
                {
                    uint __target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                    // The usual case: the saved address equals the caller's return address, so the
                    // method simply returns.
                    if ((__target & ~1u) != __returnAddress)
                    {
                        // The unsigned subtraction wraps addresses below 0x080526D2 to large
                        // values. As a result, only targets from 0x080526D2 up to 0x0805273F,
                        // inside this routine, throw.
                        if ((__target & ~1u) - 0x080526D2u < 0x6Eu)
                            throw Recomp.JumpError("sub_80526D0", 0x08052728u, __target);
                        Recomp.IndirectJump(ctx, __target);
                    }
                }
            }
        }
    }
}
