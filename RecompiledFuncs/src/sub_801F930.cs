/*
 * Sets up display state from the block whose address is held at 0x0203B278. It first calls
 * sub_80140B4 with the block address plus 100, then reads the block's first word as a mode. Mode 0
 * fills bytes 196 to 199 of the block, stores the address of byte 196 at offset 20 of the
 * structure pointed to by the word at block+96, and calls ResetUnusedInputStruct and then
 * ShowWindows. Mode 1 makes only those two calls, and any other mode does nothing more. R4 keeps
 * the pointer's address across the calls and is restored from the stack together with the return
 * address at exit.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801F930(RecompContext ctx) { // Address: 0x801F930
            var funcStart = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push R4 and R14 as adjacent words at R13-8; R4 is reused below and restored at the
            // exit.
            var rRL = ctx.R13;
            var rLA0 = rRL - 8;
            Write32(rLA0, ctx.R4);
            Write32(rLA0 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(rLA0, 2);
            ctx.R13 = rRL - 8;
            ctx.R4 = 0x0203B278;
            // R0 = block + 100 is the argument to sub_80140B4; the add also sets all four flags.
            ctx.R0 = Word(ctx.R4, 4160026612u);
            {
                var rRL0 = ctx.R0;
                var rHv0 = 100U;
                var rVn0 = rRL0 + rHv0;
                ctx.N = (int)(rVn0) < 0;
                ctx.Z = rVn0 == 0;
                ctx.C = rVn0 < rRL0;
                ctx.V = (int)((rRL0 ^ rVn0) & (rHv0 ^ rVn0)) < 0;
                ctx.R0 = rVn0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F93D;
            Funcs.sub_80140B4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F93C)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Reload the block pointer after the call, which may change R0-R3, and read the
            // block's first word into R3 as the mode; only Z is set from it.
            ctx.R2 = Word(ctx.R4, 721431296u);
            ctx.R3 = Word(ctx.R2, 3490041861u);
            {
                var rRL0 = ctx.R3;
                ctx.Z = rRL0 == 0;
            }
            // Mode 0 takes the full setup path.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 4, 8, 4, 3);
                // R1 = block + 196; that address is stored at offset 20 of the structure whose
                // pointer is the word at block+96.
                ctx.R0 = Word(ctx.R2 + 96, 834941380u);
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 196;
                Write32(ctx.R0 + 20, ctx.R1);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 72;
                // The halfword at block+72 is stored as a single byte at block+196, so only its
                // low 8 bits survive (0x0123 becomes 0x23).
                ctx.R0 = Halfword(ctx.R0, 1746954272u);
                Write8(ctx.R1, (byte)ctx.R0);
                // The pointer is reloaded through R4 before each access. The halfword at block+70
                // goes to block+197 as a byte, and the constant 16 goes to block+198.
                ctx.R0 = Word(ctx.R4, 826683718u);
                ctx.R1 = ctx.R0;
                ctx.R1 = ctx.R1 + 70;
                ctx.R1 = Halfword(ctx.R1, 1879142401u);
                ctx.R0 = ctx.R0 + 197;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 554705168u);
                ctx.R0 = ctx.R0 + 198;
                ctx.R1 = 16 /* 0x10 */;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 1879273475u);
                {
                    var rRL0 = ctx.R0;
                    var rHv0 = 199U;
                    var rVn0 = rRL0 + rHv0;
                    ctx.N = (int)(rVn0) < 0;
                    ctx.Z = rVn0 == 0;
                    ctx.C = rVn0 < rRL0;
                    ctx.V = (int)((rRL0 ^ rVn0) & (rHv0 ^ rVn0)) < 0;
                    ctx.R0 = rVn0;
                }
                // R3 still holds the mode, which is 0 on this path, so block+199 receives 0.
                Write8(ctx.R0, (byte)ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801F97F;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F97E)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // ShowWindows gets R0 = block + 100 and R1 = R2 = 1, the same arguments as on the
                // mode 1 path.
                ctx.R0 = Word(ctx.R4, 553722113u);
                {
                    var rRL0 = ctx.R0;
                    var rHv0 = 100U;
                    var rVn0 = rRL0 + rHv0;
                    ctx.C = rVn0 < rRL0;
                    ctx.V = (int)((rRL0 ^ rVn0) & (rHv0 ^ rVn0)) < 0;
                    ctx.R0 = rVn0;
                }
                ctx.R1 = 1 /* 0x1 */;
                {
                    var rVn0 = (uint)ctx.R1;
                    ctx.N = (int)(rVn0) < 0;
                    ctx.Z = rVn0 == 0;
                    ctx.R2 = rVn0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801F98B;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F98A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Compare the mode with 1; values other than 0 and 1 go straight to the exit with
                // no further calls.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    var rRL0 = ctx.R3;
                    var rHv0 = 1U;
                    var rVn0 = rRL0 - rHv0;
                    ctx.N = (int)(rVn0) < 0;
                    ctx.Z = rVn0 == 0;
                    ctx.C = rRL0 >= rHv0;
                    ctx.V = (int)((rRL0 ^ rHv0) & (rRL0 ^ rVn0)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801F991;
                    Funcs.ResetUnusedInputStruct(ctx);
                    // After each call, an unwind that cannot resume at the return point makes this
                    // method leave at once.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F990)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R4, 553722113u);
                    {
                        var rRL0 = ctx.R0;
                        var rHv0 = 100U;
                        var rVn0 = rRL0 + rHv0;
                        ctx.C = rVn0 < rRL0;
                        ctx.V = (int)((rRL0 ^ rVn0) & (rHv0 ^ rVn0)) < 0;
                        ctx.R0 = rVn0;
                    }
                    ctx.R1 = 1 /* 0x1 */;
                    {
                        var rVn0 = (uint)ctx.R1;
                        ctx.N = (int)(rVn0) < 0;
                        ctx.Z = rVn0 == 0;
                        ctx.R2 = rVn0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801F99D;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F99C)) { return; }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var rRL1 = ctx.R13;
            var rAd1 = rRL1;
            // Pop R4 from the lower slot, then pop the return address into R0 for the exit check.
            ctx.R4 = Read32(rAd1, 1191200512u);
            ctx.R13 = rRL1 + 4;
            var rRL2 = ctx.R13;
            var rAd2 = rRL2;
            ctx.R0 = Read32(rAd2, 0u);
            ctx.R13 = rRL2 + 4;
            {
                var rRL3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(rRL3, (rRL3 & 1U) != 0);
                // A return address equal to funcStart ends the C# method; a target inside this
                // function's range throws JumpError, and any other target goes through
                // Recomp.IndirectJump.
                if ((rRL3 & ~1U) != funcStart) {
                    if ((rRL3 & ~1U) is >= 0x0801F932 and <= 0x0801F9A1) {
                        throw Recomp.JumpError("sub_801F930", 0x0801F9A0, rRL3);
                    }
                    Recomp.IndirectJump(ctx, rRL3);
                }
            }
        }}
}
