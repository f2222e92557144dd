/*
 * Calls a routine, passed in R0 and kept in R6 for _call_via_r6, on every entry of the four-slot
 * table that EntityIsValid accepts, and then possibly once more for the value returned by
 * CutsceneGetPartner. While walking the table it records in R7 whether any valid entry has a byte
 * equal to 65 at offset 64 of the block its word +112 points to. Only when no entry matched does
 * it call CutsceneGetPartner, and only a nonzero result is passed on to the routine as R0. R4–R7
 * and the return address are pushed on entry and restored before the return jump.
 */
using AGBModern;
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Address: 0x80855E4

        public static void sub_80855E4(RecompContext ctx)
        {
            // The return address with its low bit cleared, compared with the popped target at the
            // end to decide between a plain return and an indirect jump.
            uint r14_entry = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R13 -= 5u * 4;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R6 keeps the incoming R0 across every call, R7 is the match flag and R5 is the slot
            // index. The loop runs for 0..3 and exits once R5 passes 3.
            ctx.R6 = ctx.R0;
            ctx.R7 = 0u;
            ctx.R5 = 0u;

            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Same entry address as in the other table walks: the base pointer read from the
                // fixed address, plus 79228, plus R5*4.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A114A11u);
                ctx.R1 = ctx.R5;
                ctx.R1 <<= 2;
                ctx.R2 = 79228;
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7BFF7BFu);
                {
                    uint a = ctx.R4;
                    uint bVal = 0u;
                    ctx.R0 = a + bVal;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < a; ctx.V = (int)((a ^ ctx.R0) & (bVal ^ ctx.R0)) < 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // If the call starts unwinding and resuming at the even address fails, this
                // function returns immediately without restoring registers itself.
                ctx.R14 = 134764033u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764032u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A nonzero low byte of EntityIsValid's result means the entry is used.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78007800u);
                    ctx.R0 = ctx.R0 + 64;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100u);
                    // A match only sets R7; the entry is handed to the routine whether or not it
                    // matched.
                    ctx.Z = (ctx.R0 - 65) == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Sets R0 to the entry as the argument for the _call_via_r6 call that
                        // follows.
                        uint a = ctx.R4;
                        uint bVal = 0u;
                        ctx.R0 = a + bVal;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < a; ctx.V = (int)((a ^ ctx.R0) & (bVal ^ ctx.R0)) < 0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134764057u;
                    Funcs._call_via_r6(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764056u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                ctx.N = ((int)ctx.R5 - (int)(3)) < 0; ctx.Z = (ctx.R5 - (3)) == 0; ctx.V = (int)((ctx.R5 ^ (3)) & (ctx.R5 ^ (ctx.R5 - (3)))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Any match (R7 = 1) skips the CutsceneGetPartner call entirely.
            ctx.N = ((int)ctx.R7 - (int)(0)) < 0; ctx.Z = (ctx.R7 - (0)) == 0; ctx.C = ctx.R7 >= (0); ctx.V = (int)((ctx.R7 ^ (0)) & (ctx.R7 ^ (ctx.R7 - (0)))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134764071u;
                Funcs.CutsceneGetPartner(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764070u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A zero result from CutsceneGetPartner means no extra call. A nonzero result
                // stays in R0 as the argument.
                ctx.N = ((int)ctx.R0 - (int)(0)) < 0; ctx.Z = (ctx.R0 - (0)) == 0; ctx.C = ctx.R0 >= (0); ctx.V = (int)((ctx.R0 ^ (0)) & (ctx.R0 ^ (ctx.R0 - (0)))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134764079u;
                    Funcs._call_via_r6(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134764078u)) return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4–R7 and pops the return address into R0. No locals were reserved, so the
            // saved words sit directly at R13.
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = Memory.Read32(ctx.R13, 0xB418B418u);
            ctx.R13 += 4;
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // Returning to the entry return address ends the function normally. A target
                // inside this function's own range raises JumpError, and anything else goes
                // through IndirectJump.
                if ((target & ~1u) != r14_entry)
                {
                    if ((target & ~1u) >= 0x80855E6u && (target & ~1u) < 0x808563Cu)
                        throw Recomp.JumpError("sub_80855E4", 134764082u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
