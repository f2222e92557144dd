/*
 * Pushes R4, R5 and the link, then calls ClearWindows and FadeOutWorldMapBGM in that order. Next
 * it runs a 60-pass loop that lowers a 32-bit field by 2 before each WorldMap_RunFrameActions
 * call. The field sits 21200 bytes into the structure whose address is held in the word at
 * 33796328. That address is re-read on every pass. Saved registers are popped at the end, and
 * control leaves through the saved link.
 */
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void FadeFromWorldMap_Async(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // Three words go below the old stack pointer, lowest address first: R4, R5, then
                // the link. The pops at the end read them back in that order.
                uint sp1 = sp -= 12;
                Memory.Write32(sp1, ctx.R4);
                Memory.Write32(sp1 + 4u, ctx.R5);
                Memory.Write32(sp1 + 8u, ctx.R14);
                // Takes back the cycles that CPUTiming.SequentialSaving reports for the three
                // consecutive words just stored.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 3);
                ctx.R13 -= 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08010922 + 1;
                ClearWindows(ctx);
                // If the callee left unwinding active, this method returns unless
                // Recomp.TryResumeAt accepts the address just after the call. That address is the
                // value placed in R14 without its low bit.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010922)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08010926 + 1;
                FadeOutWorldMapBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010926)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R5 = 33796328;
                // R4 counts down from 0x3B (59) and the loop exits once it goes negative, so the
                // body runs 60 times and the field drops by 120 in all.
                ctx.R4 = 0x3B;
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 4, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Loads.Word(ctx.R5, 403249161);
                    ctx.R0 = 21200;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R1, 1611161608);
                    uint flags = ctx.R0 - 2;
                    ctx.N = (int) flags < 0;
                    ctx.Z = flags == 0;
                    ctx.C = ctx.R0 >= 2;
                    ctx.V = (int) ((ctx.R0 ^ 2) & (ctx.R0 ^ flags)) < 0;
                    ctx.R0 = flags;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801093A + 1;
                    WorldMap_RunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801093A)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 -= 1;
                    uint counterFlags = ctx.R4;
                    ctx.N = (int) counterFlags < 0;
                    ctx.Z = counterFlags == 0;
                    ctx.C = true;
                    ctx.V = false;
                    // With V forced false, this exits exactly when R4 has just gone from 0 to -1.
                    if (ctx.N != ctx.V) { // Branch if GE not taken
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp2 = ctx.R13;
                uint sp3 = sp2;
                ctx.R4 = Memory.Read32(sp3, 1191200512);
                ctx.R5 = Memory.Read32(sp3 + 4u, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 2);
                ctx.R13 = sp2 + 8;
                uint sp4 = ctx.R13;
                uint sp5 = sp4;
                ctx.R0 = Memory.Read32(sp5, 0);
                ctx.R13 = sp4 + 4;
                uint tailCallAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tailCallAddr, (tailCallAddr & 1) != 0);
                if ((tailCallAddr & ~1u) != ra) {
                    // Targets from 0x0801091E through 0x0801094F lie inside this method and raise
                    // JumpError; other targets that are not the caller go to Recomp.IndirectJump.
                    if ((tailCallAddr & ~1u) - 0x0801091Eu < 50u) {
                        throw Recomp.JumpError("FadeFromWorldMap_Async", 0x08010944u, tailCallAddr);
                    }
                    Recomp.IndirectJump(ctx, tailCallAddr);
                }
            }
        }
    }
}
