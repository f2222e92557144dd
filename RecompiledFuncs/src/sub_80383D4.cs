/*
 * Checks the block whose pointer is stored at 0x203B360 and returns a value in R0: 65500 by
 * default, or 1 on one path. If the word at block+4 is non-zero, nothing else runs and 65500 is
 * returned. Otherwise sub_80130A8 is called with block+8. When the low byte of its result is zero,
 * sub_8013114 gets block+8 and the address of a local word preset to 2. That local then decides
 * the outcome: 2 writes the earlier block+4 value back, 1 or 3 clears block+4 and makes the result
 * 1, and any other value changes nothing. sub_80384D0 runs whenever the first check passed.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Address: 0x080383D4
        /// </summary>
        /// <param name="ctx">The recompilation context.</param>
        public static void sub_80383D4(LibRecomp.RecompContext ctx) {
            uint returnAddr = ctx.R14 & ~1U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 4, 2, 4, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            {
                uint spAdd = ctx.R13;
                uint spSubArg = unchecked(spAdd - 16U);
                Memory.Write32(spSubArg + 0U, ctx.R4);
                Memory.Write32(spSubArg + 4U, ctx.R5);
                Memory.Write32(spSubArg + 8U, ctx.R6);
                Memory.Write32(spSubArg + 12U, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spSubArg, 4);
                ctx.R13 = unchecked(spAdd - 16U);
            }
            {
                // Reserves one local word at SP and presets it to 2; it stays 2 unless
                // sub_8013114, which gets its address in R1, changes it.
                ctx.R13 = unchecked(ctx.R13 - 4U);
            }
            {
                ctx.R0 = 2U;
                uint addr = ctx.R13;
                Memory.Write32(addr, ctx.R0);
            }
            {
                // Default result 65500, held in callee-saved R6 across the calls; only the
                // clearing path below changes it, to 1.
                ctx.R6 = 65500U;
            }
            {
                ctx.R4 = 0x203B360U;
            }
            {
                ctx.R0 = Loads.Word(ctx.R4, 0x2D002D00U);
            }
            {
                // R5 = word at block+4; R0 still holds the block pointer for the next step.
                ctx.R5 = Loads.Word(ctx.R0 + 4U, 0xD125D125U);
            }
            {
                uint rOp = ctx.R5;
                ctx.Z = rOp == 0;
            }
            // A non-zero word at block+4 skips the whole body, so the function returns 65500.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint rL = ctx.R0;
                    uint rI = 8U;
                    uint rA = unchecked(rL + rI);
                    ctx.N = (int)rA < 0;
                    ctx.Z = rA == 0;
                    ctx.C = rA < rL;
                    ctx.V = ((int)((rL ^ rA) & (rI ^ rA)) < 0);
                    ctx.R0 = rA;
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80383EFU;
                    Funcs.sub_80130A8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80383EEU)) {
                        return;
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of sub_80130A8's result, so only
                    // that byte decides whether sub_8013114 runs. For example, a result of 0x100
                    // counts as zero.
                    ctx.R0 <<= 24;
                    uint rB = ctx.R0;
                    ctx.Z = rB == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x46694669U);
                    }
                    {
                        uint rL = ctx.R0;
                        uint rI = 8U;
                        uint rA = unchecked(rL + rI);
                        ctx.N = (int)rA < 0;
                        ctx.Z = rA == 0;
                        ctx.C = rA < rL;
                        ctx.V = ((int)((rL ^ rA) & (rI ^ rA)) < 0);
                        ctx.R0 = rA;
                    }
                    {
                        ctx.R1 = ctx.R13;
                    }
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80383FFU;
                        Funcs.sub_8013114(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80383FEU)) {
                            return;
                        }
                    }
                }
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Reads back the local word, whether or not sub_8013114 ran.
                    ctx.R0 = Loads.Word(ctx.R13, 0xD013D013U);
                }
                {
                    uint rOp = ctx.R0;
                    uint rIM = 2U;
                    uint rSub = unchecked(rOp - rIM);
                    ctx.N = (int)rSub < 0;
                    ctx.Z = rSub == 0;
                    ctx.C = rOp >= rIM;
                    ctx.V = ((int)((rOp ^ rIM) & (rOp ^ rSub)) < 0);
                }
                // Equal to 2: R5, the value read from block+4 before the calls, is written back
                // there and the result stays 65500.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0xF000F000U);
                    Memory.Write32(ctx.R0 + 4, ctx.R5);
                } else {
                    bool closeMenu;
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint rOp = ctx.R0;
                        uint rIM = 2U;
                        uint rSub = unchecked(rOp - rIM);
                        ctx.Z = rSub == 0;
                        ctx.C = rOp >= rIM;
                    }
                    // Other values are split by unsigned order: above 2 is tested against 3, below
                    // 2 against 1, so only 1 and 3 set closeMenu. For example, 0, 4 or 0xFFFFFFFF
                    // leave the result at 65500.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint rOp = ctx.R0;
                            uint rIM = 3U;
                            uint rSub = unchecked(rOp - rIM);
                            ctx.N = (int)rSub < 0;
                            ctx.Z = rSub == 0;
                            ctx.C = rOp >= rIM;
                            ctx.V = ((int)((rOp ^ rIM) & (rOp ^ rSub)) < 0);
                        }
                        closeMenu = ctx.Z;
                        if (!closeMenu) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint rOp = ctx.R0;
                            uint rIM = 1U;
                            uint rSub = unchecked(rOp - rIM);
                            ctx.N = (int)rSub < 0;
                            ctx.Z = rSub == 0;
                            ctx.C = rOp >= rIM;
                            ctx.V = ((int)((rOp ^ rIM) & (rOp ^ rSub)) < 0);
                        }
                        closeMenu = ctx.Z;
                        if (closeMenu) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    if (closeMenu) {
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                            // Reloads the block pointer from 0x203B360 and writes zero to block+4,
                            // so the next call passes the block+4 check again. R6 = 1 becomes the
                            // result.
                            ctx.R0 = 0x203B360U;
                            ctx.R1 = Loads.Word(ctx.R0, 0x60486048U);
                        }
                        {
                            ctx.R0 = 0U;
                            Memory.Write32(ctx.R1 + 4, ctx.R0);
                            uint rB = 1U;
                            ctx.N = (int)rB < 0;
                            ctx.Z = rB == 0;
                            ctx.R6 = rB;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8038435U;
                    // Runs on every path that passed the block+4 check, after the local-word
                    // handling.
                    Funcs.sub_80384D0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8038434U)) {
                        return;
                    }
                }
            }
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // R0 = R6 + 0 copies the result (65500 or 1) into R0 and sets the flags as the add
                // does.
                uint rL = ctx.R6;
                uint rI = 0U;
                uint rA = unchecked(rL + rI);
                ctx.N = (int)rA < 0;
                ctx.Z = rA == 0;
                ctx.C = rA < rL;
                ctx.V = ((int)((rL ^ rA) & (rI ^ rA)) < 0);
                ctx.R0 = rA;
            }
            {
                // Drops the local word, then pops R4–R6 in their pushed layout.
                ctx.R13 = unchecked(ctx.R13 + 4U);
                uint spLoad = ctx.R13;
                uint spCopy = spLoad;
                ctx.R4 = Memory.Read32(spCopy + 0, 0x47084708U);
                ctx.R5 = Memory.Read32(spCopy + 4, 0x47084708U);
                ctx.R6 = Memory.Read32(spCopy + 8, 0x47084708U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spCopy, 3);
                ctx.R13 = unchecked(spLoad + 12U);
            }
            {
                uint spLoad = ctx.R13;
                uint spCopy = spLoad;
                // The return address is popped into R1 rather than R0 so the result in R0 is kept.
                // An address inside this body (0x080383D6 to 0x0803843D) raises JumpError; any
                // other address that is not the caller's return goes to IndirectJump.
                ctx.R1 = Memory.Read32(spCopy + 0, 0x0U);
                ctx.R13 = unchecked(spLoad + 4U);
                uint addr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(addr, (addr & 1U) != 0U);
                if ((addr & ~1U) != returnAddr) {
                    if (unchecked((addr & ~1U) - 0x080383D6U) < 104U) {
                        throw Recomp.JumpError("sub_80383D4", 0x0803843CU, addr);
                    }
                    Recomp.IndirectJump(ctx, addr);
                }
            }
        }
    }
}
