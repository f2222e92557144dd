/*
 * Runs a bounded loop over a counter word at fixed address 33745992 and returns a value in R0 of
 * 1, 15, 0 or 5. The three incoming arguments R0–R2 are parked in R5–R7 so they survive the helper
 * calls. R4 carries the result of the latest pass. After two setup calls, each pass calls three
 * helpers and keeps the result of sub_800D33C. That result picks one of four exits, and three of
 * them call sub_800D520 then sub_800D510 before the epilogue restores R4–R7 and returns through
 * the saved link value.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8037D64(RecompContext ctx) {
            // Return target with the Thumb bit cleared. The epilogue compares the popped link
            // value with it to decide whether a plain C# return is enough.
            uint retAddr = ctx.R14 & ~1u;
            // Entry cost is charged first. Once the running cycle count reaches the next scheduled
            // event, pending events are serviced before the body runs.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* PUSH {R4-R7, R14} */
            uint tmpVA0;
            // Emulates the five-register push: words go from SP-20 upward in register order, R4
            // lowest and the link value highest, then SP drops by 20. SequentialSaving credits
            // back cycles for the burst of sequential stores.
            tmpVA0 = ctx.R13;
            uint tmpVA1;
            tmpVA1 = tmpVA0 - 20u;
            Memory.Write32(tmpVA1, ctx.R4);
            Memory.Write32(tmpVA1 + 4u, ctx.R5);
            Memory.Write32(tmpVA1 + 8u, ctx.R6);
            Memory.Write32(tmpVA1 + 12u, ctx.R7);
            Memory.Write32(tmpVA1 + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpVA1, 5);
            ctx.R13 = tmpVA0 - 20u;
            // Keeping the first two arguments in R5/R6, and R2 in R7 below, lets the method pass
            // them again to sub_8037C44 and sub_8037CC4 after callees have overwritten R0–R3.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            uint tmpVB0;
            tmpVB0 = ctx.R2;
            uint tmpVB1;
            tmpVB1 = 0u;
            uint tmpVB2;
            tmpVB2 = tmpVB0 + tmpVB1;
            ctx.C = tmpVB2 < tmpVB0;
            ctx.V = (int)((tmpVB0 ^ tmpVB2) & (tmpVB1 ^ tmpVB2)) < 0;
            ctx.R7 = tmpVB2;
            uint tmpVC0;
            tmpVC0 = 0u;
            ctx.N = (int)tmpVC0 < 0;
            ctx.Z = tmpVC0 == 0u;
            // R4 starts at 0, and the same zero is stored to the counter word before any helper
            // runs, so every call starts counting from zero.
            ctx.R4 = tmpVC0;
            ctx.R0 = 33745992u;
            Memory.Write32(ctx.R0, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link register gets the address after the call with bit 0 set, as a Thumb
            // branch-with-link would, before control passes to the callee.
            ctx.R14 = 0x8037D77u | 1;
            Funcs.sub_800D494(ctx);
            // If the callee is unwinding, execution continues here only when TryResumeAt accepts
            // this return point. Otherwise the method leaves at once without running its epilogue.
            // Every later call follows the same pattern.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037D76)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            uint tmpVD0;
            tmpVD0 = ctx.R6;
            uint tmpVD1;
            tmpVD1 = 0u;
            uint tmpVD2;
            tmpVD2 = tmpVD0 + tmpVD1;
            ctx.N = (int)tmpVD2 < 0;
            ctx.Z = tmpVD2 == 0u;
            ctx.C = tmpVD2 < tmpVD0;
            ctx.V = (int)((tmpVD0 ^ tmpVD2) & (tmpVD1 ^ tmpVD2)) < 0;
            ctx.R1 = tmpVD2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037D7Fu | 1;
            Funcs.sub_8037C44(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037D7E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The first pass enters the loop body directly, so the counter is only checked before
            // repeat passes.
            goto L_LoopBody;
            L_LoopCheck:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Exit test on the previous pass's result: R4-3 is compared unsigned with 2, so
            // ReturnOne is taken exactly for R4 in 3..5. For R4=5, 5-3=2 sets Z. For R4=6, 3
            // leaves C set and Z clear. For R4=0 or 1 the subtraction wraps to a huge value and
            // also falls through.
            ctx.R0 = ctx.R4 - 3u;
            uint tmpV00;
            tmpV00 = ctx.R0;
            uint tmpV01;
            tmpV01 = 2u;
            uint tmpV02;
            tmpV02 = tmpV00 - tmpV01;
            ctx.N = (int)tmpV02 < 0;
            ctx.Z = tmpV02 == 0u;
            ctx.C = tmpV00 >= tmpV01;
            ctx.V = (int)((tmpV00 ^ tmpV01) & (tmpV00 ^ tmpV02)) < 0;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnOne;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R1 = 33745992u;
            // Otherwise the counter is read. The branch below is a signed greater-than test (Z
            // clear and N equal to V), so a count of 100 or more returns 15. A count of 99 gives
            // zero, is not greater, and is incremented to 100 for one more pass.
            ctx.R0 = Loads.Word(ctx.R1, 3692747802u);
            uint tmpV10;
            tmpV10 = ctx.R0;
            uint tmpV11;
            tmpV11 = 99u;
            uint tmpV12;
            tmpV12 = tmpV10 - tmpV11;
            ctx.N = (int)tmpV12 < 0;
            ctx.Z = tmpV12 == 0u;
            ctx.C = tmpV10 >= tmpV11;
            ctx.V = (int)((tmpV10 ^ tmpV11) & (tmpV10 ^ tmpV12)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnFifteen;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint tmpV20;
            tmpV20 = ctx.R0;
            uint tmpV21;
            tmpV21 = 1u;
            uint tmpV22;
            tmpV22 = tmpV20 + tmpV21;
            ctx.N = (int)tmpV22 < 0;
            ctx.Z = tmpV22 == 0u;
            ctx.C = tmpV22 < tmpV20;
            ctx.V = (int)((tmpV20 ^ tmpV22) & (tmpV21 ^ tmpV22)) < 0;
            ctx.R0 = tmpV22;
            // The incremented count is stored back before the next pass. If nothing else writes
            // that word, the body runs at most 101 times: once with the count at 0 and once after
            // each increment from 1 to 100.
            Memory.Write32(ctx.R1, ctx.R0);
            L_LoopBody:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037D9Bu | 1;
            // Each pass calls sub_80373C4 and then sub_800D33C. The R0 of sub_800D33C becomes the
            // pass result in R4 and is held there across sub_800D570.
            Funcs.sub_80373C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037D9A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037D9Fu | 1;
            Funcs.sub_800D33C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037D9E)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint tmpV30;
            tmpV30 = ctx.R0;
            uint tmpV31;
            tmpV31 = 0u;
            uint tmpV32;
            tmpV32 = tmpV30 + tmpV31;
            ctx.N = (int)tmpV32 < 0;
            ctx.Z = tmpV32 == 0u;
            ctx.C = tmpV32 < tmpV30;
            ctx.V = (int)((tmpV30 ^ tmpV32) & (tmpV31 ^ tmpV32)) < 0;
            ctx.R4 = tmpV32;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037DA5u | 1;
            Funcs.sub_800D570(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DA4)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmpV40;
            tmpV40 = ctx.R4;
            uint tmpV41;
            tmpV41 = 2u;
            uint tmpV42;
            tmpV42 = tmpV40 - tmpV41;
            ctx.N = (int)tmpV42 < 0;
            ctx.Z = tmpV42 == 0u;
            ctx.C = tmpV40 >= tmpV41;
            ctx.V = (int)((tmpV40 ^ tmpV41) & (tmpV40 ^ tmpV42)) < 0;
            // Any result other than 2 goes back to the exit test. A result of 2 leaves the loop to
            // consult sub_800D600.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_LoopCheck;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037DADu | 1;
            Funcs.sub_800D600(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DAC)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_800D600's result, so the test
            // below looks at that byte alone. For example, 0x100 counts as zero and leads to the
            // result 5.
            ctx.R0 = ctx.R0 << 24;
            uint tmpV50;
            tmpV50 = ctx.R0;
            uint tmpV51;
            tmpV51 = 0u;
            uint tmpV52;
            tmpV52 = tmpV50 - tmpV51;
            ctx.N = (int)tmpV52 < 0;
            ctx.Z = tmpV52 == 0u;
            ctx.C = tmpV50 >= tmpV51;
            ctx.V = (int)((tmpV50 ^ tmpV51) & (tmpV50 ^ tmpV52)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_SetFive;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A nonzero low byte gives the result 0 and skips the two calls that the other exits
            // make.
            ctx.R4 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Finish;
            L_ReturnOne:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Result in 3..5: after sub_800D520 and sub_800D510 the method returns 1 straight
            // through the epilogue, bypassing sub_8037CC4.
            ctx.R14 = 0x8037DC1u | 1;
            Funcs.sub_800D520(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DC0)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037DC5u | 1;
            Funcs.sub_800D510(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DC4)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmpVE0;
            tmpVE0 = 1u;
            ctx.N = (int)tmpVE0 < 0;
            ctx.Z = tmpVE0 == 0u;
            ctx.R0 = tmpVE0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Epilogue;
            L_ReturnFifteen:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Counter exhausted: the same two calls run, then 15 is returned, again without
            // sub_8037CC4.
            ctx.R14 = 0x8037DCDu | 1;
            Funcs.sub_800D520(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DCC)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037DD1u | 1;
            Funcs.sub_800D510(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DD0)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmpVF0;
            tmpVF0 = 15u;
            ctx.N = (int)tmpVF0 < 0;
            ctx.Z = tmpVF0 == 0u;
            ctx.R0 = tmpVF0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Epilogue;
            L_SetFive:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Zero low byte from sub_800D600: the two calls run, then R4 becomes 5 and control
            // falls into the shared finish path.
            ctx.R14 = 0x8037DD9u | 1;
            Funcs.sub_800D520(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DD8)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037DDDu | 1;
            Funcs.sub_800D510(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DDC)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 5u;
            L_Finish:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The three saved arguments are reloaded into R0–R2 for sub_8037CC4. Afterwards R4,
            // which is 0 or 5 here, is copied to R0 as the returned value.
            ctx.R0 = ctx.R5;
            ctx.R1 = ctx.R6;
            uint tmpV60;
            tmpV60 = ctx.R7;
            uint tmpV61;
            tmpV61 = 0u;
            uint tmpV62;
            tmpV62 = tmpV60 + tmpV61;
            ctx.N = (int)tmpV62 < 0;
            ctx.Z = tmpV62 == 0u;
            ctx.C = tmpV62 < tmpV60;
            ctx.V = (int)((tmpV60 ^ tmpV62) & (tmpV61 ^ tmpV62)) < 0;
            ctx.R2 = tmpV62;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037DE9u | 1;
            Funcs.sub_8037CC4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037DE8)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint tmpV70;
            tmpV70 = ctx.R4;
            uint tmpV71;
            tmpV71 = 0u;
            uint tmpV72;
            tmpV72 = tmpV70 + tmpV71;
            ctx.N = (int)tmpV72 < 0;
            ctx.Z = tmpV72 == 0u;
            ctx.C = tmpV72 < tmpV70;
            ctx.V = (int)((tmpV70 ^ tmpV72) & (tmpV71 ^ tmpV72)) < 0;
            ctx.R0 = tmpV72;
            L_Epilogue:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint tmpV80;
            tmpV80 = ctx.R13;
            uint tmpV81;
            tmpV81 = tmpV80;
            ctx.R4 = Memory.Read32(tmpV81, 1191724808u);
            ctx.R5 = Memory.Read32(tmpV81 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(tmpV81 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(tmpV81 + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpV81, 4);
            ctx.R13 = tmpV80 + 16u;
            uint tmpV90;
            tmpV90 = ctx.R13;
            uint tmpV91;
            tmpV91 = tmpV90;
            ctx.R1 = Memory.Read32(tmpV91, 3037771024u);
            ctx.R13 = tmpV90 + 4u;
            uint tmpV100;
            tmpV100 = ctx.R1;
            // A popped target equal to the caller's return address ends with a C# return. A target
            // from 0x8037D66 up to but not including 0x8037DF0 lies inside this method and raises
            // JumpError. Any other target is dispatched through IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpV100, (tmpV100 & 1u) != 0u);
            if ((tmpV100 & ~1u) == retAddr) { return; }
            if (((tmpV100 & ~1u) - 0x8037D66u) < 0x8Au) {
                throw Recomp.JumpError("sub_8037D64", 0x8037DEEu, tmpV100);
            }
            Recomp.IndirectJump(ctx, tmpV100);
        }
    }
}
