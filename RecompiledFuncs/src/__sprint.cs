/*
 * Runs a routine that takes a structure pointer in R1 and checks the word at offset 8. If that
 * word is nonzero, it passes R0 and the structure to __sfvwrite and then zeroes the words at
 * offsets 8 and 4. If the word is zero, it stores zero at offset 4 and returns zero in R0. R4 and
 * the return word are pushed below R13 on entry and popped on exit. Cycles are charged to
 * Scheduler.Cycles as the code runs.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

// funcs START 0x080053D0, END 0x08005480
public static partial class Funcs {
    public static partial class Original {
        public static void __sprint(RecompContext ctx) {
            // Bit 0 of the incoming R14 is cleared and kept, so that the exit can tell a plain
            // return from a jump to somewhere else.
            var __reentryFn = (uint)(ctx.R14 & ~1u);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ;
            uint sr0 = ctx.R13;
            // R4 and R14 are written into the 8 bytes below R13. R13 is lowered only after both
            // writes, and the exit pops them from R13 and R13+4.
            uint sa0 = sr0 - 8;
            Memory.Write32(sa0, ctx.R4);
            Memory.Write32(sa0 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sa0, 2);
            ctx.R13 = sr0 - 8;
            // R4 keeps the structure pointer across the call, because R1 is reused for the loaded
            // word and then as an argument.
            ctx.R4 = ctx.R1;
            ctx.R1 = Loads.Word(ctx.R4 + 8, 3490107398);
            uint s13r1 = ctx.R1;
            uint s13r0 = 0;
            // Subtracting zero only sets the flags, and Z alone picks the branch. A zero word at
            // offset 8 skips the call to __sfvwrite.
            uint s13r1_ = s13r1 - s13r0;
            ctx.Z = s13r1_ == 0;
            ctx.C = s13r1 >= s13r0;
            ctx.V = (int)((s13r1 ^ s13r0) & (s13r1 ^ s13r1_)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0000010A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint s18r0 = ctx.R4;
            uint s18r1 = 0;
            // Adding zero copies R4 into R1 with flags set as a flag-setting move sets them. C and
            // V always come out false here.
            uint s18r0_ = s18r0 + s18r1;
            ctx.N = (int)s18r0_ < 0;
            ctx.Z = s18r0_ == 0;
            ctx.C = s18r0_ < s18r0;
            ctx.V = (int)((s18r0 ^ s18r0_) & (s18r1 ^ s18r0_)) < 0;
            ctx.R1 = s18r0_;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R0 reaches __sfvwrite unchanged. If an unwind is still active after the call and
            // TryResumeAt refuses it, this method returns at once and skips both the clears and
            // the pop.
            ctx.R14 = 134949285;
            Funcs.__sfvwrite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134949284u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            // One zero clears both words. R0 is left as __sfvwrite set it, so that value is the
            // result.
            uint s25r0 = 0;
            ctx.N = (int)s25r0 < 0;
            ctx.Z = s25r0 == 0;
            ctx.R1 = s25r0;
            Memory.Write32(ctx.R4 + 8, ctx.R1);
            Memory.Write32(ctx.R4 + 4, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_00000010;
L_0000010A:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            // R1 still holds the zero just loaded, so offset 4 is cleared and zero is returned.
            Memory.Write32(ctx.R4 + 4, ctx.R1);
            uint s26r0 = 0;
            ctx.N = (int)s26r0 < 0;
            ctx.Z = s26r0 == 0;
            ctx.R0 = s26r0;
L_00000010:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint ldm27r13 = ctx.R13;
            uint ldm27ra = ldm27r13;
            ctx.R4 = Memory.Read32(ldm27ra, 3039868208);
            uint ldm27t = Memory.Read32(ldm27ra + 4, 3039868208);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ldm27ra, 2);
            ctx.R13 = ldm27r13 + 8;
            Scheduler.Cycles += CPUTiming.JumpCycles(ldm27t, true);
            // A popped target equal to the entry link simply returns. A target inside the 28-byte
            // window starting at 134949270 throws JumpError, and any other target goes to
            // IndirectJump.
            if ((ldm27t & ~1u) != __reentryFn) {
                if ((ldm27t & ~1u) - 134949270u < 28u) throw Recomp.JumpError("__sprint", 134949296u, ldm27t);
                Recomp.IndirectJump(ctx, ldm27t);
            }
            return;
        }
    }
}
