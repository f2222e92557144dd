/*
 * Dispatches on a value read two pointers deep from a fixed address: the word at offset 4, minus
 * 6, indexes an 11-entry table of word targets at 134330060. Each target selects one switch case.
 * That case either returns 3, or calls one of six handlers (sub_801BC64, sub_801BC94, sub_801BCCC,
 * sub_801BD80, sub_801BEAC or sub_801BE30) and returns 0. Indexes above 10, and the table entry
 * 134330144, call sub_801BEC8 instead and return 0. Only the return address is saved on the stack.
 */
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // thumb_func_start sub_801B6AC
        public static void sub_801B6AC(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xfffffffeU;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4, ctx.R14);
            ctx.R13 = stackTop - 4;
            ctx.R0 = 33796660;
            ctx.R0 = Word(ctx.R0, 939931654);
            ctx.R0 = Word(ctx.R0 + 4, 671754250);
            // Subtracting 6 turns the value into a table index; values below 6 wrap to large
            // unsigned numbers, for example 5 becomes 0xFFFFFFFF.
            ctx.R0 -= 6;
            {
                // Unsigned compare with 10: C set with Z clear means the index is above 10, so the
                // table is skipped. Index 10 sets Z and uses the table; 0xFFFFFFFF sets C, clears
                // Z and skips it.
                uint left = ctx.R0;
                uint diff = left - 10;
                ctx.N = diff >= 0x80000000;
                ctx.Z = diff == 0;
                ctx.C = left >= 10;
                ctx.V = ((left ^ 10) & (left ^ diff)) >= 0x80000000;
            }
            // These two flags select the shared tail: runLastHandler calls sub_801BEC8 and
            // clearResult sets R0 to 0. Both stay true on the out-of-range path.
            bool runLastHandler = true;
            bool clearResult = true;
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is 4 bytes, so index i reads the word at 134330060 + 4i; index
                // 3, for example, reads 134330072.
                ctx.R0 <<= 2;
                ctx.R1 = 134330060;
                {
                    uint before = ctx.R0;
                    uint sum = before + ctx.R1;
                    ctx.N = sum >= 0x80000000;
                    ctx.Z = sum == 0;
                    ctx.C = sum < before;
                    ctx.V = ((before ^ sum) & (ctx.R1 ^ sum)) >= 0x80000000;
                    ctx.R0 = sum;
                }
                ctx.R0 = Word(ctx.R0, 2989797940);
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The low bit of the loaded target is masked before matching; a target that
                // matches no case throws the exception built by SwitchError instead of jumping.
                switch (jumpTarget & 0xfffffffeU)
                {
                    case 134330104:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // This case returns 3 and skips both sub_801BEC8 and the clearing of R0.
                        ctx.R0 = 3;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLastHandler = false;
                        clearResult = false;
                        break;
                    case 134330108:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330113;
                        Funcs.sub_801BC64(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330112)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // After the handler call, sub_801BEC8 is skipped but R0 is still cleared,
                        // so these cases return 0 whatever the handler left in R0.
                        runLastHandler = false;
                        break;
                    case 134330114:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330119;
                        Funcs.sub_801BC94(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330118)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLastHandler = false;
                        break;
                    case 134330120:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330125;
                        Funcs.sub_801BCCC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330124)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLastHandler = false;
                        break;
                    case 134330126:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330131;
                        Funcs.sub_801BD80(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330130)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLastHandler = false;
                        break;
                    case 134330132:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330137;
                        Funcs.sub_801BEAC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330136)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLastHandler = false;
                        break;
                    case 134330138:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134330143;
                        Funcs.sub_801BE30(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330142)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLastHandler = false;
                        break;
                    // This entry takes the same tail as an out-of-range index: sub_801BEC8 is
                    // called, then R0 is set to 0.
                    case 134330144:
                        break;
                    default:
                        throw Recomp.SwitchError("sub_801B6AC", 134330050, jumpTarget);
                }
            }
            if (runLastHandler)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // As after every call here, an unwind that can't resume at this call's return
                // point ends the function before the tail runs.
                ctx.R14 = 134330149;
                Funcs.sub_801BEC8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134330148)) return;
            }
            if (clearResult)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R0 = 0, with flags as for a flag-setting move of zero.
                ctx.R0 = 0;
                ctx.N = false;
                ctx.Z = true;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popAddress = ctx.R13;
            // Pop the return address into R1 so that R0 keeps the result.
            ctx.R1 = Memory.Read32(popAddress, 0);
            ctx.R13 = popAddress + 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // An unmatched target within the 124 bytes from 134330030 throws the exception built
            // by JumpError; any other target goes to IndirectJump.
            if ((target & 0xfffffffeU) != returnAddress)
            {
                if ((target & 0xfffffffeU) - 134330030U < 124U)
                    throw Recomp.JumpError("sub_801B6AC", 134330152, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
