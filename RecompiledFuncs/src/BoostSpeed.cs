/*
 * Applies a speed boost to the entity passed in R1 and reports the outcome, with R0 and R2 as
 * further inputs and the low byte of R3 as a flag. It checks the entity with EntityIsValid, reads
 * a stage from CalcSpeedStage before and after trying to store a turn count in one of five byte
 * slots, then shows a message through TryDisplayDungeonLoggableMessage3_Async. It ends with
 * UpdateStatusIconFlags before returning. Cycles are charged per block, and HandleEvents runs
 * whenever Cycles reach NextEvent. Each call may end the method early while unwinding.
 */
namespace RecompiledFuncs;

using Mem = AGBModern.Memory;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;
using static LibRecomp.RecompMacros;
using static System.Math;
using static System.MathF;

public static partial class Funcs {
    public static partial class Original {
        public static void BoostSpeed(RecompContext ctx) {
            // The return target is kept here and also pushed with R14 below. JumpReg gets both at
            // the end.
            uint savedR14 = SaveR14(ctx);
            Cycles += ROMFetch(9, 2, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            Push(ref ctx.R13, [ctx.R4, ctx.R5, ctx.R6, ctx.R7, ctx.R14]);
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            // R6 and R7 now hold R8 and R9, so this push saves the caller's R8 and R9. The first
            // pop at exit restores them.
            Push(ref ctx.R13, [ctx.R6, ctx.R7]);
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R4 = ctx.R2;
            // Only the low byte of the fourth argument is kept in R9. It decides later whether a
            // message is shown when the stage is already 4.
            ctx.R3 = unchecked((byte)ctx.R3);
            ctx.R9 = ctx.R3;
            ctx.R0 = Sum(ctx.R5, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707499;
            Funcs.EntityIsValid(ctx);
            // After each call, the method goes on only if TryResumeAt accepts an address one less
            // than the value put in R14. Otherwise it returns at once without restoring registers.
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707498)) return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result. For example, 0x100
            // becomes 0 and counts as invalid. An invalid entity skips everything, including
            // UpdateStatusIconFlags.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = Cmp(ctx.R0, 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // A nonzero third argument is used as the turn count as given. Zero asks
            // CalculateStatusTurns for one, which is stored plus 1.
            ctx.Z = Cmp(ctx.R4, 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_done_calling_invalid_types;
            }
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R1 = 135220800;
            ctx.R0 = Sum(ctx.R5, 0);
            ctx.R2 = Sum(0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707519;
            Funcs.CalculateStatusTurns(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707518)) return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = Sum(ctx.R0, 1);
            l_done_calling_invalid_types:
            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            // R6 points to the entity's data block, read from offset 112. The slot scan and the
            // final writes use offsets from it.
            ctx.R6 = Loads.Word(ctx.R5 + 112u, 472456233u);
            ctx.R0 = 33742744;
            ctx.R1 = Sum(ctx.R5, 0);
            ctx.R2 = Sum(0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707533;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707532)) return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Sum(ctx.R5, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707539;
            Funcs.CalcSpeedStage(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707538)) return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R7 = ctx.R0;
            // A stage other than 4 goes to the slot search. At 4, a message is shown only when the
            // R9 flag is nonzero. Otherwise the method goes straight to UpdateStatusIconFlags.
            ctx.Z = Cmp(ctx.R7, 4);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_all_boosted;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            ctx.Z = Cmp(ctx.R0, 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_stuck_end;
            }
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135250616;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto l_display_cant_boost_message;
            l_all_boosted:
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // The scan starts at R6 + 264 (132 << 1) with index R2 = 0.
            ctx.R2 = 0;
            ctx.R0 = Sum(132, 0);
            ctx.R0 = (uint)(s2i(ctx.R0) << 1);
            ctx.R1 = Sum(ctx.R6, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto l_probably_308E3776;
            l_find_slot_loop:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R2 = Sum(ctx.R2, 1);
            ctx.N = (int)(ctx.R2 - 4) < 0;
            ctx.Z = ctx.R2 == 4;
            ctx.V = (int)((ctx.R2 ^ 4) & (ctx.R2 ^ (ctx.R2 - 4))) < 0;
            // This branch is a signed R2 > 4 test. Indices 0 to 4 are checked, so five bytes are
            // looked at, and the loop leaves when R2 reaches 5 with no write.
            if (!ctx.Z && ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_remove_and_find_str;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = (uint)(s2i(Sum(132, 0)) << 1);
            ctx.R0 = Sum(ctx.R6, ctx.R1);
            ctx.R1 = Sum(ctx.R0, ctx.R2);
            l_probably_308E3776:
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // A zero byte marks a free slot. Nonzero bytes are passed over.
            ctx.R0 = Mem.Read8(ctx.R1, 3522548213u);
            ctx.Z = Cmp(ctx.R0, 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_find_slot_loop;
            }
            Cycles += ROMFetch(0, 1, 0, 0, 0);
            // The first free slot gets the low byte of the turn count held in R4.
            Mem.Write8(unchecked((uint)s2i(ctx.R1)), unchecked((byte)ctx.R4));
            l_remove_and_find_str:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Sum(ctx.R5, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707607;
            Funcs.CalcSpeedStage(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707606)) return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            // A stage equal to the one read before the scan picks the fixed message at 135250584.
            // A different stage goes on to the effect and the stage-based message.
            ctx.Z = Cmp(ctx.R7, ctx.R4);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_could_not_boost;
            }
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135250584;
            l_display_cant_boost_message:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The message word is read from the address in R0, which is one of two fixed
            // addresses. The first argument is passed back as R0 and the entity as R1.
            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
            ctx.R0 = ctx.R8;
            ctx.R1 = Sum(ctx.R5, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707625;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707624)) return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto l_stuck_end;
            l_could_not_boost:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Sum(ctx.R5, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707639;
            Funcs.PlaySpeedUpEffect(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707638)) return;
            }
            Cycles += 2 + ROMFetch(5, 1, 2, 0, 2);
            ctx.R1 = 135242020;
            // The new stage times 4 indexes a word table at 135242020. For example, stage 5 reads
            // the word at 135242040.
            ctx.R0 = (uint)(s2i(ctx.R4) << 2);
            ctx.R0 = Sum(ctx.R0, ctx.R1);
            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
            ctx.R0 = ctx.R8;
            ctx.R1 = Sum(ctx.R5, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707655;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707654)) return;
            }
            Cycles += ROMFetch(6, 2, 1, 0, 0);
            ctx.R1 = Sum(ctx.R6, 248);
            ctx.R2 = Sum(0, 0);
            ctx.R0 = Sum(1, 0);
            // Byte 1 is written at R6 + 248 and byte 0 at R6 + 328 (164 << 1), only on the path
            // where the stage changed.
            Mem.Write8(unchecked((uint)s2i(ctx.R1)), unchecked((byte)ctx.R0));
            ctx.R1 = Sum(164, 0);
            ctx.R1 = (uint)(s2i(ctx.R1) << 1);
            ctx.R0 = Sum(ctx.R6, ctx.R1);
            Mem.Write8(unchecked((uint)s2i(ctx.R0)), unchecked((byte)ctx.R2));
            l_stuck_end:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Sum(ctx.R5, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134707679;
            Funcs.UpdateStatusIconFlags(ctx);
            if (IsUnwinding) {
                if (!Recomp.TryResumeAt(134707678)) return;
            }
            l_return:
            Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
            // The pops run in reverse push order: first the saved R8 and R9, then R4 to R7, then
            // the pushed R14 into R0 for the jump.
            Pop(ref ctx.R13, out ctx.R3, out ctx.R4);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            Pop(ref ctx.R13, out ctx.R4, out ctx.R5, out ctx.R6, out ctx.R7);
            Pop(ref ctx.R13, out ctx.R0);
            JumpReg(ctx, ctx.R0, savedR14);
        }
    }
}
