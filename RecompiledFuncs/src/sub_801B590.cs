/*
 * Emulates a Thumb routine against the register and flag state in RecompContext, charging cycles
 * to Scheduler as it goes. It reads a structure through a pointer stored at a fixed address. When
 * the word at offset 8 is signed-less than the word at offset 12 minus one, it may call
 * sub_8013F84 (only if bit 3 of the word at offset 32 is set) and then increments the word at
 * offset 32. It then calls sub_8012A64 with the structure address plus 136 and the word at offset
 * 36, and acts on the result. A result of 1 plays sound 0, bumps the counter at offset 8 and calls
 * sub_801B46C with 0 or 1; a result of 2 plays sound 1 and calls sub_801B46C with 2; any other
 * result does nothing.
 */
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // thumb_func_start sub_801B590
        public static void sub_801B590(RecompContext ctx)
        {
            // The caller's return address with its low bit cleared; the exit path compares the
            // popped target against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xfffffffeU;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
            // Pending scheduler events are serviced once at entry, after the prologue's cycles are
            // charged and before any emulated memory is written.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            uint frame = stackTop - 8;
            // Push R4 and R14 in an 8-byte frame: R4 is overwritten below and restored on exit,
            // and R14 is replaced by every call.
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = stackTop - 8;
            ctx.R0 = 33796656;
            ctx.R3 = Word(ctx.R0, 956381441);
            ctx.R1 = Word(ctx.R3 + 12, 1754949786);
            ctx.R1 -= 1;
            ctx.R2 = Word(ctx.R3 + 8, 1116357258);
            // R4 keeps the fixed address for use after the calls, since R0 to R3 are reused as
            // arguments and results.
            ctx.R4 = ctx.R0;
            {
                // Signed compare of R2 (word at offset 8) with R1 (word at offset 12 minus one); N
                // equals V exactly when R2 >= R1 signed. With 5 and 6, R1 becomes 5, diff is 0, N
                // and V are false, so the block is skipped; with 3 and 6, diff is -2, N is true
                // and V false, so it runs.
                uint left = ctx.R2;
                uint right = ctx.R1;
                uint diff = left - right;
                ctx.N = diff >= 0x80000000;
                ctx.V = ((left ^ right) & (left ^ diff)) >= 0x80000000;
            }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R3 + 32, 1074282504);
                ctx.R1 = 8;
                // Keep only bit 3 of the word at offset 32, so sub_8013F84 is called only when
                // that bit is set; for example 0x0C gives 8 and takes the call, while 0x04 gives 0
                // and skips it.
                ctx.R0 &= ctx.R1;
                {
                    uint left = ctx.R0;
                    uint diff = left - 0;
                    ctx.N = diff >= 0x80000000;
                    ctx.Z = diff == 0;
                    ctx.C = left >= 0;
                    ctx.V = ((left ^ 0) & (left ^ diff)) >= 0x80000000;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to one past the address given to TryResumeAt. If an unwind is in
                    // progress after the call, the function continues only when resuming there is
                    // accepted; otherwise it returns at once without popping its frame.
                    ctx.R14 = 134329777;
                    Funcs.sub_8013F84(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329776)) return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 1, 1);
                // The pointer is read again through R4, and the word at offset 32 is incremented
                // whether or not sub_8013F84 ran.
                ctx.R1 = Word(ctx.R4, 805384193);
                ctx.R0 = Word(ctx.R1 + 32, 1644716552);
                ctx.R0 += 1;
                Memory.Write32(ctx.R1 + 32, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = Word(ctx.R4, 814231688);
            // sub_8012A64 gets R0 = pointer + 136 and R1 = the word at pointer + 36; the flags
            // from this add are overwritten by the compare after the call.
            ctx.R0 = ctx.R1;
            {
                uint before = ctx.R0;
                uint sum = before + 136;
                ctx.N = sum >= 0x80000000;
                ctx.Z = sum == 0;
                ctx.C = sum < before;
                ctx.V = ((before ^ sum) & (136 ^ sum)) >= 0x80000000;
                ctx.R0 = sum;
            }
            ctx.R1 = Word(ctx.R1 + 36, 4199610960);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134329797;
            Funcs.sub_8012A64(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329796)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Only Z is tested. Result 1 takes the first branch and 2 the second; any other
                // value, including 0, falls through to the epilogue with no further calls.
                uint left = ctx.R0;
                uint diff = left - 1;
                ctx.Z = diff == 0;
                ctx.C = left >= 1;
                ctx.V = ((left ^ 1) & (left ^ diff)) >= 0x80000000;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Argument 0 for PlayMenuSoundEffect; the flags match a flag-setting move of zero.
                ctx.R0 = 0;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134329819;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329818)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = Word(ctx.R4, 822161665);
                // Increment the word at offset 8, write it back, and compare the new value
                // (signed) with the word at offset 12. If it is at least that limit, sub_801B46C
                // gets 0, else 1; for example, 4 becomes 5 against a limit of 5, so 0 is passed.
                ctx.R1 = Word(ctx.R0 + 8, 1619091585);
                ctx.R1 += 1;
                Memory.Write32(ctx.R0 + 8, ctx.R1);
                ctx.R0 = Word(ctx.R0 + 12, 3657685507);
                {
                    uint left = ctx.R1;
                    uint right = ctx.R0;
                    uint diff = left - right;
                    ctx.N = diff >= 0x80000000;
                    ctx.C = left >= right;
                    ctx.V = ((left ^ right) & (left ^ diff)) >= 0x80000000;
                }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134329847;
                    Funcs.sub_801B46C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329846)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134329839;
                    Funcs.sub_801B46C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329838)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint left = ctx.R0;
                    uint diff = left - 2;
                    ctx.N = diff >= 0x80000000;
                    ctx.Z = diff == 0;
                    ctx.C = left >= 2;
                    ctx.V = ((left ^ 2) & (left ^ diff)) >= 0x80000000;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Result 2 plays sound 1 and then calls sub_801B46C with 2, leaving the
                    // counter at offset 8 untouched.
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134329855;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329854)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134329861;
                    Funcs.sub_801B46C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134329860)) return;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popAddress = ctx.R13;
            // Restore R4, then pop the return address into R0, so R0 holds that address on exit
            // rather than any value from the calls above.
            ctx.R4 = Memory.Read32(popAddress, 1191200512);
            ctx.R13 = popAddress + 4;
            popAddress = ctx.R13;
            ctx.R0 = Memory.Read32(popAddress, 0);
            ctx.R13 = popAddress + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target other than the caller's return address ends in one of two ways. If it lands
            // in this function's own 120 bytes from 134329746, the exception built by JumpError is
            // thrown; unsigned subtraction makes lower targets wrap to large values and fail that
            // test. Any other target goes to IndirectJump.
            if ((target & 0xfffffffeU) != returnAddress)
            {
                if ((target & 0xfffffffeU) - 134329746U < 120U)
                    throw Recomp.JumpError("sub_801B590", 134329864, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
