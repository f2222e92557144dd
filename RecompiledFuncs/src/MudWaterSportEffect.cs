/*
 * Tests the low byte of R0. On either outcome it calls CalculateStatusTurns with R1 pointing at a
 * ROM table and R0 and R2 cleared, then stores the byte it returns 0xE278 (nonzero) or 0xE277
 * (zero) past the pointer held at 0x0203B418. It then calls GetLeader and logs a message whose id
 * comes from one of two ROM words. Steps share only the emulated registers in ctx and the stack at
 * R13. Each call may unwind, and then the method returns unless resuming at the following address
 * is accepted.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void MudWaterSportEffect(RecompContext ctx)
            {
                // Caller's return address without the Thumb bit; the exit compares against it so a
                // pop that lands back here becomes a plain C# return.
                uint _returnAnchor = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Due scheduler events run before any emulated state changes.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Pushes the link register because each call below overwrites R14; it is popped
                // into R0 at the end.
                ctx.R13 = ctx.R13 - 4u;
                Write32(ctx.R13, ctx.R14);
                // Shifting by 24 keeps only the low byte, so Z is set exactly when that byte is
                // zero: 0x100 shifts to 0 and takes the else branch, while 0x01 gives 0x01000000.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R1 = 0x080F4EACu;
                    ctx.R0 = 0u;
                    ctx.R2 = 0u;
                    ctx.N = (ctx.R2 & 0x80000000u) != 0;
                    ctx.Z = ctx.R2 == 0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address is odd for Thumb; after an unwinding call, execution
                    // continues only if resuming at 0x807EA76 is accepted.
                    ctx.R14 = 0x807EA77u;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807EA76u))
                    {
                        return;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
                    ctx.R1 = 0x0203B418u;
                    // Base pointer read from work RAM; this branch writes 0xE278 past it and the
                    // zero branch 0xE277, so the outcomes fill adjacent bytes.
                    ctx.R1 = Loads.Word(ctx.R1, 0x18891889u);
                    ctx.R2 = 0xE278u;
                    // ADDS r1, r1, r2
                    uint sum = ctx.R1 + ctx.R2;
                    // Carry means unsigned wrap: 0xFFFF0000 + 0xE278 = 0x0000E278 is smaller than
                    // the first operand, so C is set; V means both inputs share a sign bit the
                    // result lacks.
                    ctx.C = sum < ctx.R1;
                    ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R2 ^ sum)) < 0;
                    ctx.R1 = sum;
                    ctx.N = (ctx.R1 & 0x80000000u) != 0;
                    ctx.Z = ctx.R1 == 0;
                    // R0 still holds what CalculateStatusTurns returned, since nothing in between
                    // reassigns it; only its low byte is stored.
                    Write8(ctx.R1, (byte)ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807EA85u;
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807EA84u))
                    {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    ctx.R1 = 0x080FADB0u;
                    // The message id is read from ROM into R1, while R0 passes on whatever
                    // GetLeader returned.
                    ctx.R1 = Loads.Word(ctx.R1, 0xFC0EFC0Eu);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807EA8Du;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807EA8Cu))
                    {
                        return;
                    }
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R1 = 0x080F4EACu;
                    ctx.R0 = 0u;
                    ctx.R2 = 0u;
                    ctx.N = (ctx.R2 & 0x80000000u) != 0;
                    ctx.Z = ctx.R2 == 0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807EA43u;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807EA42u))
                    {
                        return;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
                    ctx.R1 = 0x0203B418u;
                    ctx.R1 = Loads.Word(ctx.R1, 0x18891889u);
                    ctx.R2 = 0xE277u;
                    // ADDS r1, r1, r2
                    uint sum = ctx.R1 + ctx.R2;
                    ctx.C = sum < ctx.R1;
                    ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R2 ^ sum)) < 0;
                    ctx.R1 = sum;
                    ctx.N = (ctx.R1 & 0x80000000u) != 0;
                    ctx.Z = ctx.R1 == 0;
                    Write8(ctx.R1, (byte)ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807EA51u;
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807EA50u))
                    {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    ctx.R1 = 0x080FAD8Cu;
                    ctx.R1 = Loads.Word(ctx.R1, 0xFC28FC28u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x807EA59u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807EA58u))
                    {
                        return;
                    }
                    // These fetches charge the zero path's branch over the other block to the
                    // shared exit.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pops the saved link register into R0, balancing the entry push.
                ctx.R0 = Read32(ctx.R13, 0x4EAC4EACu);
                ctx.R13 = ctx.R13 + 4u;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != _returnAnchor)
                {
                    // Unsigned subtraction makes one test cover 0x807EA32 through 0x807EA9F; a
                    // lower target wraps to a huge value and fails it. Jumps into this range raise
                    // an error, and any other target is dispatched.
                    if ((target & ~1u) - 0x807EA32u < 110u)
                    {
                        throw Recomp.JumpError("MudWaterSportEffect", 0x807EA8Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
