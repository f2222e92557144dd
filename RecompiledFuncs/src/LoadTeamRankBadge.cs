/*
 * Builds a 16-colour palette and then draws a badge graphic whose source offset depends on the
 * rescue team rank. It runs on the emulated register context and cycle scheduler. R0–R2 from the
 * caller are parked in R8–R10 for the whole body. A file is opened and its data pointer kept in
 * R7. Sixteen palette entries are copied from that data, then the team rank picks an offset into
 * the graphics. The graphics are written with the parked arguments, and the file is closed before
 * the pushed registers are restored.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static /* 0x0801D970 */ void LoadTeamRankBadge(RecompContext ctx) { // .thumb_func
            // Captured before any call overwrites R14, so the final pop can tell a normal return
            // from a redirected one.
            uint returnAddress = ctx.R14 & ~1u;
            // Every block charges its instruction cost to Scheduler.Cycles; pending events are
            // serviced once the count reaches NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 4, 4, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and LR as five consecutive words below SP, lowest register at the
                // lowest address, then moves SP down 20 bytes.
                uint __sp = ctx.R13;
                uint __cnt_5 = 5;
                Memory.Write32(__sp - __cnt_5 * 4, ctx.R4);
                Memory.Write32(__sp - __cnt_5 * 4 + 4, ctx.R5);
                Memory.Write32(__sp - __cnt_5 * 4 + 8, ctx.R6);
                Memory.Write32(__sp - __cnt_5 * 4 + 12, ctx.R7);
                Memory.Write32(__sp - __cnt_5 * 4 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp - __cnt_5 * 4, 5);
                ctx.R13 = __sp - __cnt_5 * 4;
            }
            // R8–R10 can only be pushed by first copying them into low registers, so R10→R7, R9→R6
            // and R8→R5 before the second three-word push.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            {
                ctx.R5 = ctx.R8;
                uint __sp_10 = ctx.R13;
                uint __cnt_3 = 3;
                Memory.Write32(__sp_10 - __cnt_3 * 4, ctx.R5);
                Memory.Write32(__sp_10 - __cnt_3 * 4 + 4, ctx.R6);
                Memory.Write32(__sp_10 - __cnt_3 * 4 + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp_10 - __cnt_3 * 4, 3);
                ctx.R13 = __sp_10 - __cnt_3 * 4;
            }
            // Reserves 12 bytes for the three stacked arguments handed to WriteGFXToBG0Window
            // later.
            ctx.R13 = ctx.R13 - 12;
            // The incoming arguments move into R8–R10 because R0–R3 are clobbered by every call
            // below; the epilogue restores the caller's R8–R10.
            ctx.R8 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R10 = ctx.R2;

            ctx.R0 = 135118688;
            ctx.R1 = 137887744;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // LR is set to the address after the call with bit 0 set; TryResumeAt gets the same
            // address without that bit.
            ctx.R14 = 0x0801D98B;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            // If the callee left the context unwinding and execution cannot resume here, the rest
            // of this method is abandoned.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D98A)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
            {
                // R7 keeps the file handle returned by OpenFileAndGetFileDataPtr until CloseFile
                // at the end; R6 and R5 are read through the word at handle+4.
                ctx.R7 = ctx.R0;
                ctx.R0 = Loads.Word((ctx.R7 + 4), 0x68456845);
                ctx.R6 = Loads.Word(ctx.R0, 0x24002400);
                ctx.R5 = Loads.Word(ctx.R0 + 4, 0x1C201C20);
                // R4 is the loop counter and R5 the source pointer for the palette loop.
                ctx.R4 = 0;
            }

            {
                // Runs for R4 = 0 through 15, sixteen passes, loading palette slots 224..239 with
                // R5 stepping 4 bytes each time, 64 bytes in all.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R4;
                    {
                        ctx.R0 = ctx.R0 + 224; // =0xE0
                        uint num33 = ctx.R5;
                        uint num34 = 0;
                        uint num35 = num33 + num34;
                        // A move expressed as add-with-zero: N and Z follow the value while C and
                        // V always end up false.
                        ctx.N = (int)num35 < 0; ctx.Z = num35 == 0; ctx.C = num35 < num33; ctx.V = ((num33 ^ num35) & (num34 ^ num35) & 0x80000000) != 0;
                        ctx.R1 = num35;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        ctx.R14 = 0x0801D99F;
                        Funcs.SetBGPaletteBufferColorArray(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D99E)) {
                            return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                    {
                        ctx.R5 = ctx.R5 + 4; // =0x4
                        ctx.R4 = ctx.R4 + 1; // =0x1
                        uint num37 = ctx.R4;
                        uint num38 = 15;
                        uint num39 = num37 - num38;
                        // Signed compare of R4 with 15; the exit test (Z clear and N equal to V)
                        // is "greater than", so the loop stops once R4 reaches 16.
                        ctx.N = (int)num39 < 0; ctx.Z = num39 == 0; ctx.C = num37 >= num38; ctx.V = ((num37 ^ num38) & (num37 ^ num39) & 0x80000000) != 0;
                        if (ctx.Z == false && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x0801D9AB;
            Funcs.GetRescueTeamRank(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D9AA)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 1, 0);
            // Shifting left 24 then logically right 17 keeps the low byte of the rank and
            // multiplies it by 128, e.g. rank 3 gives 384, added to the graphics pointer in R6.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 17;
            uint num40 = ctx.R6;
            uint num41 = ctx.R0;
            uint num42 = num40 + num41;
            // Only C and V are updated here; N and Z keep their earlier values.
            ctx.C = num42 < num40; ctx.V = ((num40 ^ num42) & (num41 ^ num42) & 0x80000000) != 0;
            ctx.R6 = num42;
            {
                // Fills the 12-byte reserved area as stack arguments: 16, the rank-adjusted
                // graphics pointer, and 14.
                ctx.R0 = 16;               // =0x10
                Memory.Write32(ctx.R13, ctx.R0);
                Memory.Write32(ctx.R13 + 4, ctx.R6);
                ctx.R0 = 0xE;           // =0xe
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R9;
                ctx.R2 = ctx.R10;
                // R0–R2 are the caller's original three arguments restored from R8–R10, and R3 is
                // 16.
                uint num43 = 16;
                ctx.N = (int)num43 < 0; ctx.Z = num43 == 0; ctx.R3 = num43;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 0x0801D9C7;
                Funcs.WriteGFXToBG0Window(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D9C6)) {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
            // Passes the handle kept in R7 to CloseFile.
            uint num44 = ctx.R7;
            uint num45 = 0;
            uint num46 = num44 + num45;
            ctx.N = (int)num46 < 0; ctx.Z = num46 == 0; ctx.C = num46 < num44; ctx.V = ((num44 ^ num46) & (num45 ^ num46) & 0x80000000) != 0;
            ctx.R0 = num46;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x0801D9CD;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801D9CC)) {
                return;
            }
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the 12-byte argument area so SP points at the saved R8–R10 copies.
                ctx.R13 = ctx.R13 + 12;
                uint sp2 = ctx.R13;
                uint r133 = sp2;
                ctx.R3 = Memory.Read32(r133, 0x46A146A1);
                ctx.R4 = Memory.Read32(r133 + 1 * 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(r133 + 2 * 4, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r133, 3);
                ctx.R13 = sp2 + 3 * 4;
                // The three words popped into R3–R5 are the caller's R8, R9 and R10, put back in
                // that order.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint sp3 = ctx.R13;
                uint r134 = sp3;
                ctx.R4 = Memory.Read32(r134, 0x47004700);
                ctx.R5 = Memory.Read32(r134 + 1 * 4, 0x47004700);
                ctx.R6 = Memory.Read32(r134 + 2 * 4, 0x47004700);
                ctx.R7 = Memory.Read32(r134 + 3 * 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r134, 4);
                ctx.R13 = sp3 + 4 * 4;
                uint r135 = ctx.R13;
                uint num47 = r135;
                // The saved LR is popped into R0 rather than PC, so the return target is checked
                // by hand.
                ctx.R0 = Memory.Read32(num47, 0xBF60BF60);
                ctx.R13 = r135 + 4;
                uint num48 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(num48, (num48 & 1) != 0);
                // A target other than the captured return address goes through IndirectJump; a
                // target inside this method's own span just past its entry (unsigned offset below
                // 0x72) cannot be reached that way and raises JumpError instead.
                if ((num48 & ~1u) != returnAddress) {
                    if (((num48 & ~1u) - 0x0801D972) < 0x72) {
                        throw Recomp.JumpError("LoadTeamRankBadge", 0x0801D9DA, num48);
                    }
                    Recomp.IndirectJump(ctx, num48); return;
                }
                return;
            }
        }
    }
}
