/*
 * Runs a short Thumb routine that shows a message and then passes its two incoming arguments on to
 * DisplayDungeonLoggableMessageFalse_Async. The incoming R0 and R1 are parked in R4 and R5 so the
 * first call can use R0 and R2 for its own arguments. DisplayDungeonMessage_Async receives R0 = 0,
 * the incoming R1 unchanged and R2 = 1. Afterwards the parked values are moved back into R0 and R1
 * for the second call. R4, R5 and the return address are kept on the guest stack from entry until
 * the final jump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void DisplayDungeonLoggableMessage(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // target against it to choose between a plain return and an indirect jump.
            uint thumbTarget = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Push of R4, R5 and R14 to the words at SP-12, SP-8 and SP-4, with SP lowered by 12
            // after the stores.
            uint _savedSp_0x8053044 = ctx.R13;
            uint t0_0x8053044 = _savedSp_0x8053044 - 12;
            Memory.Write32(t0_0x8053044, ctx.R4);
            Memory.Write32(t0_0x8053044 + 4, ctx.R5);
            Memory.Write32(t0_0x8053044 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t0_0x8053044, 3);
            ctx.R13 = _savedSp_0x8053044 - 12;
            // R5 takes the incoming R0 and the add-zero block copies R1 into R4, leaving C and V
            // clear; both registers are relied on to survive the calls below.
            ctx.R5 = ctx.R0;
            {
                uint _lhs = ctx.R1;
                uint _rhs = 0;
                uint _result = _lhs + _rhs;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R4 = _result;
            }
            ctx.R0 = 0;
            {
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set for Thumb; TryResumeAt gets the same address with bit
            // 0 cleared, and a failed resume while unwinding ends this method at once.
            ctx.R14 = 0x8052903;
            DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8052902)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint _lhs = ctx.R4;
                uint _rhs = 0;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R1 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805290B;
            DisplayDungeonLoggableMessageFalse_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805290A)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _loadedSp_0x8053074 = ctx.R13;
            {
                uint t1_0x8053074 = _loadedSp_0x8053074;
                ctx.R4 = Memory.Read32(t1_0x8053074, 0x47004700);
                ctx.R5 = Memory.Read32(t1_0x8053074 + 4, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1_0x8053074, 2);
            }
            ctx.R13 = _loadedSp_0x8053074 + 8;
            _loadedSp_0x8053074 = ctx.R13;
            {
                uint t2_0x8053074 = _loadedSp_0x8053074;
                ctx.R0 = Memory.Read32(t2_0x8053074, 0xB5F0B5F0);
                ctx.R13 = _loadedSp_0x8053074 + 4;
                uint _thumbTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_thumbTarget, (_thumbTarget & 1u) != 0);
                // A target other than the entry return address is checked with one unsigned
                // compare: below 0x80528F6 the subtraction wraps to a large value, so only
                // 0x80528F6 up to 0x805290F throws (0x8052900 gives 0xA < 0x1A), and any other
                // target goes to IndirectJump.
                if ((_thumbTarget & ~1u) != thumbTarget) {
                    if (((_thumbTarget & ~1u) - 0x80528F6u) < 0x1Au) { throw Recomp.JumpError("DisplayDungeonLoggableMessage", 0x805290E, _thumbTarget); }
                    Recomp.IndirectJump(ctx, _thumbTarget);
                }
            }
        }
    }
};
