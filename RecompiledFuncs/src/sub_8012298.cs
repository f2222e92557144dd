/*
 * Five routines. Four of them push R14, run a chain of calls, pop the saved word into R0 and jump
 * to it, while nullsub_33 only charges cycles and returns. sub_8012298 runs ResetAdventureInfo and
 * then sub_80122A8, and sub_80122C4 runs sub_80122A8 alone. sub_80122A8 runs sub_80122D0,
 * sub_80122F4, InitializePlayerData and sub_8012240. sub_80122D0 calls sub_8011C28 with 0,
 * sub_8011C40 with 0 − 1, ResetNumAdventures, and ResetPlayTime with a loaded word. After every
 * call, an unwind that cannot resume at that call's return point ends the caller early.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8012298(RecompContext ctx) {
            // Compared with the popped word at exit; mismatches from 134292122 to 134292133 throw.
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134292127 is the resume address 134292126 with bit 0 set.
            ctx.R14 = 134292127;
            {
                Funcs.ResetAdventureInfo(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292126U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292131;
            {
                Funcs.sub_80122A8(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292130U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                // Saved R14 returns in R0, discarding whatever sub_80122A8 left there.
                ctx.R0 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 4294967294U) != return_address) {
                if ((ctx.R0 & 4294967294U) - 134292122U < 12U) {
                    throw Recomp.JumpError("sub_8012298", 134292132U, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Calls the same three routines as sub_8012284 in the same order, then sub_8012240, whose
        /// 0-or-2 result in R0 is overwritten when the saved word is popped into R0.
        /// </summary>
        public static void sub_80122A8(RecompContext ctx) {
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292143;
            {
                Funcs.sub_80122D0(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292142U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292147;
            {
                Funcs.sub_80122F4(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292146U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292151;
            {
                Funcs.InitializePlayerData(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292150U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292155;
            {
                Funcs.sub_8012240(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292154U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                ctx.R0 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 4294967294U) != return_address) {
                // Mismatched targets from 134292138 to 134292157 throw.
                if ((ctx.R0 & 4294967294U) - 134292138U < 20U) {
                    throw Recomp.JumpError("sub_80122A8", 134292156U, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Touches only Scheduler.Cycles: no push, no calls, and it returns by jumping to R14; with
        /// no in-range error check, a mismatched R14 goes to IndirectJump.
        /// </summary>
        public static void nullsub_33(RecompContext ctx) {
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if ((ctx.R14 & 4294967294U) != return_address) {
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }

        /// <summary>
        /// Wraps sub_80122A8 with its own R14 save; mismatched targets from 134292166 to 134292173
        /// throw.
        /// </summary>
        public static void sub_80122C4(RecompContext ctx) {
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292171;
            {
                Funcs.sub_80122A8(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292170U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                ctx.R0 = Memory.Read32(ctx.R13, 0);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 4294967294U) != return_address) {
                if ((ctx.R0 & 4294967294U) - 134292166U < 8U) {
                    throw Recomp.JumpError("sub_80122C4", 134292172U, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        public static void sub_80122D0(RecompContext ctx) {
            uint return_address = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            {
                // sub_8011C28 receives R0 = 0; this move also sets N false and Z true.
                uint _result = unchecked((uint)0);
                ctx.N = _result >= 0x80000000;
                bool _ = _result == 0;
                ctx.Z = _;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292185;
            {
                Funcs.sub_8011C28(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292184U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0 − 1 wraps to 4294967295: N true, Z false, C false since 0 < 1, and V false because
            // 0 ^ 1 is below 0x80000000.
            ctx.R0 = unchecked((uint)1);
            {
                uint _op1 = unchecked((uint)0);
                uint _op2 = ctx.R0;
                uint _result = unchecked(_op1 - _op2);
                ctx.N = _result >= 0x80000000;
                bool _ = _result == 0;
                ctx.Z = _;
                bool __ = _op1 >= _op2;
                ctx.C = __;
                bool ___ = (_op1 ^ _op2) >= 0x80000000 && (_op1 ^ _result) >= 0x80000000;
                ctx.V = ___;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292193;
            {
                Funcs.sub_8011C40(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292192U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292197;
            {
                // ResetNumAdventures gets whatever sub_8011C40 left in R0 to R2.
                Funcs.ResetNumAdventures(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292196U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // ResetPlayTime's only prepared argument is the word Loads.Word yields for this fixed
            // value.
            ctx.R0 = 33797244U;
            {
                ctx.R0 = Loads.Word(ctx.R0, 4267638366U);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134292205;
            {
                Funcs.ResetPlayTime(ctx);
            }
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134292204U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                // Pops the saved R14 into R0; mismatched targets from 134292178 to 134292211
                // throw, others go to IndirectJump.
                ctx.R0 = Memory.Read32(ctx.R13, 3028071548);
                ctx.R13 += 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 4294967294U) != return_address) {
                if ((ctx.R0 & 4294967294U) - 134292178U < 34U) {
                    throw Recomp.JumpError("sub_80122D0", 134292206U, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
