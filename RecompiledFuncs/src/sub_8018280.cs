/*
 * Emulates the Thumb routine at 0x08018280, a straight-line run of helper calls on the structure
 * whose address is the word at 33796620. R4 holds 33796620 across all calls, and the base is
 * reloaded before each use because callees may change R0–R3. The word at base+212 goes to
 * CallPrepareTextbox_8008C54, sub_80073B8, PrintStringOnWindow (as R3) and sub_80073E0; base+192
 * goes to sub_8013C68 and base+112 to sub_8012EA4, with sub_801CCD8 and sub_801AD34 in between.
 * The frame saves R4 and R14 plus one stack-argument slot, and the exit returns or jumps
 * indirectly the same way sub_8018100 does.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original // Purposefully specify Original to allow easily swapping which version is being recompiled easily.
    {
        // Entry 0x08018280 (Thumb | 1).
        public static void sub_8018280(RecompContext ctx)
        {
            // Taken before the first call overwrites R14, for the comparison at exit.
            uint r14Set = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(1, 2, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint target;
            uint r13;
            uint mem;
            r13 = ctx.R13;
            target = r13 - 8u;
            mem = target;
            Memory.Write32(mem, ctx.R4);
            mem = target + 4u;
            Memory.Write32(mem, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(target, 2);
            ctx.R13 = r13 - 8u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R4 = 33796620u;
            ctx.R0 = Loads.Word(ctx.R4, 1744857088u);
            uint textboxBase = ctx.R0;
            uint textboxAddr = textboxBase + 212u;
            ctx.N = (int)textboxAddr < 0;
            ctx.Z = textboxAddr == 0u;
            ctx.C = textboxAddr < textboxBase;
            ctx.V = (int)((textboxBase ^ textboxAddr) & (212u ^ textboxAddr)) < 0;
            ctx.R0 = textboxAddr;
            // R0 is the word stored at base+212, not its address.
            ctx.R0 = Loads.Word(ctx.R0, 4242734306u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316689u;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            // If an unwind is underway and cannot resume at this return address with the Thumb bit
            // cleared, the method returns without its epilogue; each later call repeats this
            // check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316688u)) return;
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R4, 1744857088u);
            uint windowBase = ctx.R0;
            uint windowAddr = windowBase + 212u;
            ctx.N = (int)windowAddr < 0;
            ctx.Z = windowAddr == 0u;
            ctx.C = windowAddr < windowBase;
            ctx.V = (int)((windowBase ^ windowAddr) & (212u ^ windowAddr)) < 0;
            ctx.R0 = windowAddr;
            ctx.R0 = Loads.Word(ctx.R0, 4170184847u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316699u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316698u)) return;
            Scheduler.Cycles += 3 + ROMFetch(4, 2, 3, 1, 2);
            // R2 = 135116848, R3 = word at base+212, R0 = 4, R1 = 0 and the zeroed stack slot form
            // the PrintStringOnWindow arguments. The flags are set as MOVS R1, 0 leaves them.
            ctx.R2 = 135116848u;
            ctx.R0 = Loads.Word(ctx.R4, 1745053699u);
            uint printBase = ctx.R0;
            uint printAddr = printBase + 212u;
            ctx.C = printAddr < printBase;
            ctx.V = (int)((printBase ^ printAddr) & (212u ^ printAddr)) < 0;
            ctx.R0 = printAddr;
            ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 4u;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316719u;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316718u)) return;
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // Unlike the calls around it, this passes the address base+192 itself rather than a
            // word loaded from it.
            ctx.R0 = Loads.Word(ctx.R4, 4160485371u);
            uint menuBase = ctx.R0;
            uint menuAddr = menuBase + 192u;
            ctx.N = (int)menuAddr < 0;
            ctx.Z = menuAddr == 0u;
            ctx.C = menuAddr < menuBase;
            ctx.V = (int)((menuBase ^ menuAddr) & (192u ^ menuAddr)) < 0;
            ctx.R0 = menuAddr;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316727u;
            Funcs.sub_8013C68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316726u)) return;
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R4, 1744857088u);
            uint closeBase = ctx.R0;
            uint closeAddr = closeBase + 212u;
            ctx.N = (int)closeAddr < 0;
            ctx.Z = closeAddr == 0u;
            ctx.C = closeAddr < closeBase;
            ctx.V = (int)((closeBase ^ closeAddr) & (212u ^ closeAddr)) < 0;
            ctx.R0 = closeAddr;
            ctx.R0 = Loads.Word(ctx.R0, 4170250384u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316737u;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316736u)) return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316741u;
            Funcs.sub_801CCD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316740u)) return;
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316747u;
            // R0 = 0, the same argument the paths in sub_8018100 give sub_801AD34.
            Funcs.sub_801AD34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316746u)) return;
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // R0 = base+112 and R1 = 0 are passed to sub_8012EA4.
            ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            uint listBase = ctx.R0;
            uint listAddr = listBase + 112u;
            ctx.C = listAddr < listBase;
            ctx.V = (int)((listBase ^ listAddr) & (112u ^ listAddr)) < 0;
            ctx.R0 = listAddr;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316757u;
            Funcs.sub_8012EA4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134316756u)) return;
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Drops the argument slot, then pops R4 and the return address in the order they were
            // pushed.
            ctx.R13 = ctx.R13 + 4u;
            uint mem_1;
            uint r13_1;
            r13_1 = ctx.R13;
            mem_1 = r13_1;
            ctx.R4 = Memory.Read32(mem_1, 1191200512u);
            ctx.R13 = r13_1 + 4u;
            r13_1 = ctx.R13;
            mem_1 = r13_1;
            ctx.R0 = Memory.Read32(mem_1, 2987176460u);
            ctx.R13 = r13_1 + 4u;
            Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) != r14Set)
            {
                // Targets from 134316674 to 134316771 throw JumpError. The unsigned subtraction
                // makes lower values wrap and fail the test, so those go to IndirectJump.
                if ((ctx.R0 & ~1u) - 134316674u < 98u) // Misaligned jump
                    throw Recomp.JumpError("sub_8018280", 134316762u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
