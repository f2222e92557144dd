/*
 * Emulates a run of small guest routines that all work on the shared RecompContext registers and
 * flags and on the global Cycles counter from Scheduler. Each routine first adds its fetch cycles
 * and runs HandleEvents once Cycles reaches NextEvent. It then ends by jumping to a return value:
 * when that value with bit 0 cleared equals R14 as it was on entry, the C# method just returns to
 * its caller, and otherwise Recomp.IndirectJump takes over. The nullsub routines do only that
 * return. The sub_ routines push R14 (and sometimes R4) on the guest stack at R13, set argument
 * registers, call another Funcs routine, then pop the saved R14 into R0 and jump through it.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Touches no register but R14's target and no memory. Its cost is one fetch plus the jump
        /// cycles, followed by the return protocol described below.
        /// </summary>
        public static void nullsub_75 (RecompContext ctx)
        {
            // Bit 0 of a link value only marks the instruction set, so it is masked off to leave a
            // plain address for the exit comparison. For example, an R14 of 0x08000101 is saved as
            // 0x08000100.
            uint _saved_pc = ctx.R14 & 4294967294u;
            // Cycles are charged before the event check, so an event that falls due during this
            // fetch is handled before the routine returns.
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // R14 is read again after HandleEvents, so the jump goes wherever R14 points at that
            // moment, not to the masked copy taken at entry.
            uint _t = ctx.R14;
            // The second argument passes bit 0 of the target, so JumpCycles can charge according
            // to the instruction set the jump lands in.
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            // Equal addresses mean the jump lands back at the caller, which the C# return already
            // reproduces. Only a different target is handed to IndirectJump, and that comparison
            // ignores bit 0 on both sides.
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        /// <summary>
        /// Body identical to nullsub_75, so the same cycle cost and return rules apply.
        /// </summary>
        public static void nullsub_76 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_77 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_78 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_79 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_80 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        /// <summary>
        /// Pushes R14, calls sub_804151C with R1 = 33 and R2 = 1, leaves R0 as the caller passed
        /// it, then returns through the popped link value.
        /// </summary>
        public static void sub_8041D38 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var _sp = ctx.R13;
            // The store comes before R13 is lowered, so the saved R14 sits at the new top of
            // stack. The pop below reads it from there.
            Memory.Write32(_sp + unchecked((uint)(-4)), ctx.R14);
            ctx.R13 = _sp + unchecked((uint)(-4));
            ctx.R1 = 33u;
            // R2 is loaded through _t so that N and Z are set as a flag-setting move would set
            // them. With the value 1, N and Z both come out false.
            var _t = 1u;
            ctx.N = (int)_t < 0;
            ctx.Z = _t == 0;
            ctx.R2 = _t;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The callee's own exit check compares against this value. It is the address right
            // after the call, with bit 0 set.
            ctx.R14 = 134487363u;
            Funcs.sub_804151C(ctx);
            // The resume address is the R14 value above with bit 0 cleared. While unwinding, the
            // routine stops here unless TryResumeAt accepts that address, which skips the pop and
            // the jump. When not unwinding, execution simply continues.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487362u)) return;
            Cycles += (1+CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            var _sp1 = ctx.R13;
            _sp = _sp1;
            // The saved R14 is popped into R0, so whatever sub_804151C left in R0 is overwritten.
            // The jump below goes through R0.
            ctx.R0 = Memory.Read32(_sp, 0u);
            ctx.R13 = _sp1 + 4;
            var _t1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t1, (_t1 & 1u) != 0u);
            if ((_t1 & 4294967294u) != _saved_pc)
            {
                // The unsigned subtraction makes one comparison cover both bounds. It throws only
                // for targets in [134487354, 134487366): 134487360 gives 6, which is below 12, and
                // throws. 134487350 wraps to a value near 2^32 and falls through to IndirectJump.
                if ((_t1 & ~1u) - 134487354u < 12u) throw Recomp.JumpError("sub_8041D38", 134487364u, _t1);
                Recomp.IndirectJump(ctx, _t1);
            }
        }
        /// <summary>
        /// Pushes R14, sets R1 = 401 and calls sub_80421C0. R0 and R2 are passed through exactly as
        /// the caller left them.
        /// </summary>
        public static void sub_8041D48 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += (1+CPUTiming.ROMFetch(1, 2, 2, 1, 0));
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var _sp = ctx.R13;
            Memory.Write32(_sp + unchecked((uint)(-4)), ctx.R14);
            ctx.R13 = _sp + unchecked((uint)(-4));
            ctx.R1 = 401u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487377u;
            Funcs.sub_80421C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487376u)) return;
            Cycles += (1+CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            var _sp1 = ctx.R13;
            _sp = _sp1;
            // As in the routines above, R0 ends up holding the popped return value rather than any
            // result from sub_80421C0.
            ctx.R0 = Memory.Read32(_sp, 26280337u);
            ctx.R13 = _sp1 + 4;
            var _t = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc)
            {
                // Targets whose masked address lies within 14 bytes starting at 134487370 throw
                // JumpError. Everything else goes to IndirectJump.
                if ((_t & ~1u) - 134487370u < 14u) throw Recomp.JumpError("sub_8041D48", 134487378u, _t);
                Recomp.IndirectJump(ctx, _t);
            }
        }
        public static void nullsub_81 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        /// <summary>
        /// Saves R4 and R14, keeps the incoming R0 in R4, and calls sub_8042768 with R0 unchanged.
        /// If the low byte of that call's R0 is non-zero, it calls sub_803ED30 with arguments read
        /// through R4. It then restores R4 and returns through the popped R14.
        /// </summary>
        public static void sub_8041D5C (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _orig = ctx.R13;
            uint _sp = _orig;
            _sp = _sp + unchecked((uint)(-8));
            Memory.Write32(_sp, ctx.R4);
            Memory.Write32(_sp + 4, ctx.R14);
            // The two stores are consecutive words, so the amount that SequentialSaving gives for
            // them is taken back off Cycles.
            Cycles -= CPUTiming.SequentialSaving(_sp, 2);
            ctx.R13 = _orig + unchecked((uint)(-8));
            var _t = ctx.R0;
            // This copies R0 into R4 by adding zero, so N and Z follow R0. C and V always come out
            // false, because the sum equals dst16 and dst16 ^ tmp32 is 0.
            uint dst16 = _t; uint src16 = 0u;
            uint tmp32 = dst16 + src16;
            ctx.N = (int)tmp32 < 0;
            ctx.Z = tmp32 == 0;
            ctx.C = tmp32 < dst16;
            ctx.V = ((int)((dst16 ^ tmp32) & (src16 ^ tmp32))) < 0;
            ctx.R4 = tmp32;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487397u;
            Funcs.sub_8042768(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487396u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the callee's R0. A returned 0x100
            // becomes 0 and sets Z, so the branch skips the call; a returned 0x01 becomes
            // 0x01000000 and takes the call.
            ctx.R0 = ctx.R0 << 24;
            _t = ctx.R0;
            tmp32 = _t - 0u;
            ctx.N = (int)tmp32 < 0;
            ctx.Z = tmp32 == 0;
            ctx.C = _t >= 0u;
            ctx.V = ((int)((_t ^ 0u) & (_t ^ tmp32))) < 0;
            if (ctx.Z)
            {
                // With Z set, only the fetch cycles are charged and sub_803ED30 is not called.
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else
            {
                Cycles += (2+CPUTiming.ROMFetch(6, 0, 2, 0, 2));
                // R4 still holds the R0 the caller passed in, and R4 is not changed by sub_8042768
                // in this code path. The word at offset 112 from it is the base for the byte read.
                ctx.R0 = Word(ctx.R4 + 112, 4784201u);
                ctx.R1 = 137u;
                // 137 shifted left once is 274. That offset is added to the loaded word, and the
                // single byte at the result becomes R0.
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 570499585u);
                // R1 gets the caller's R0 through the same add-zero copy, which clears C and V. R3
                // = 11 is loaded with N and Z cleared, as a flag-setting move would leave them.
                dst16 = ctx.R4; src16 = 0u;
                tmp32 = dst16 + src16;
                ctx.C = tmp32 < dst16;
                ctx.V = ((int)((dst16 ^ tmp32) & (src16 ^ tmp32))) < 0;
                ctx.R1 = tmp32;
                ctx.R2 = 1u;
                tmp32 = 11u;
                ctx.N = (int)tmp32 < 0;
                ctx.Z = tmp32 == 0;
                ctx.R3 = tmp32;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134487423u;
                Funcs.sub_803ED30(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487422u)) return;
            }
            // Both branches meet here. The stack is popped as two words, first into R4 and then
            // into R0, in the same order they were pushed.
            Cycles += (2+CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            var _sp1 = ctx.R13;
            _sp = _sp1;
            ctx.R4 = Memory.Read32(_sp, 1191200512u);
            ctx.R13 = _sp1 + 4;
            var _sp2 = ctx.R13;
            _sp = _sp2;
            ctx.R0 = Memory.Read32(_sp, 3036722432u);
            ctx.R13 = _sp2 + 4;
            var _t1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t1, (_t1 & 1u) != 0u);
            if ((_t1 & 4294967294u) != _saved_pc)
            {
                // The masked target is checked against a 38-byte window starting at 134487390. A
                // target in that window throws JumpError; any other target goes to IndirectJump.
                if ((_t1 & ~1u) - 134487390u < 38u) throw Recomp.JumpError("sub_8041D5C", 134487426u, _t1);
                Recomp.IndirectJump(ctx, _t1);
            }
        }
        /// <summary>
        /// Same shape as sub_8041D48, but with R1 = 415 for sub_80421C0. Its throw window is 14
        /// bytes starting at 134487430.
        /// </summary>
        public static void sub_8041D84 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += (1+CPUTiming.ROMFetch(1, 2, 2, 1, 0));
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var _sp = ctx.R13;
            Memory.Write32(_sp + unchecked((uint)(-4)), ctx.R14);
            ctx.R13 = _sp + unchecked((uint)(-4));
            ctx.R1 = 415u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487437u;
            Funcs.sub_80421C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487436u)) return;
            Cycles += (1+CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            var _sp1 = ctx.R13;
            _sp = _sp1;
            ctx.R0 = Memory.Read32(_sp, 27197855u);
            ctx.R13 = _sp1 + 4;
            var _t = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc)
            {
                if ((_t & ~1u) - 134487430u < 14u) throw Recomp.JumpError("sub_8041D84", 134487438u, _t);
                Recomp.IndirectJump(ctx, _t);
            }
        }
        public static void nullsub_82 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_83 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        /// <summary>
        /// Same shape as sub_8041D38 with R1 = 305. Its exit rejects masked targets in the 18 bytes
        /// starting at 134487454.
        /// </summary>
        public static void sub_8041D9C (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += (1+CPUTiming.ROMFetch(3, 2, 1, 1, 0));
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var _sp = ctx.R13;
            Memory.Write32(_sp + unchecked((uint)(-4)), ctx.R14);
            ctx.R13 = _sp + unchecked((uint)(-4));
            ctx.R1 = 305u;
            var _t = 1u;
            ctx.N = (int)_t < 0;
            ctx.Z = _t == 0;
            ctx.R2 = _t;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487463u;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487462u)) return;
            Cycles += (1+CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            var _sp1 = ctx.R13;
            _sp = _sp1;
            ctx.R0 = Memory.Read32(_sp, 0u);
            ctx.R13 = _sp1 + 4;
            var _t1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t1, (_t1 & 1u) != 0u);
            if ((_t1 & 4294967294u) != _saved_pc)
            {
                if ((_t1 & ~1u) - 134487454u < 18u) throw Recomp.JumpError("sub_8041D9C", 134487464u, _t1);
                Recomp.IndirectJump(ctx, _t1);
            }
        }
        /// <summary>
        /// Calls sub_804151C with R1 = 48 and R2 = 1, the same values as the second call in
        /// sub_8041D00. Here the first argument is the caller's R0.
        /// </summary>
        public static void sub_8041DB0 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var _sp = ctx.R13;
            Memory.Write32(_sp + unchecked((uint)(-4)), ctx.R14);
            ctx.R13 = _sp + unchecked((uint)(-4));
            ctx.R1 = 48u;
            var _t = 1u;
            ctx.N = (int)_t < 0;
            ctx.Z = _t == 0;
            ctx.R2 = _t;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134487483u;
            Funcs.sub_804151C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134487482u)) return;
            Cycles += (1+CPUTiming.ROMFetch(0, 0, 1, 0, 1));
            var _sp1 = ctx.R13;
            _sp = _sp1;
            ctx.R0 = Memory.Read32(_sp, 0u);
            ctx.R13 = _sp1 + 4;
            var _t1 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(_t1, (_t1 & 1u) != 0u);
            if ((_t1 & 4294967294u) != _saved_pc)
            {
                if ((_t1 & ~1u) - 134487474u < 12u) throw Recomp.JumpError("sub_8041DB0", 134487484u, _t1);
                Recomp.IndirectJump(ctx, _t1);
            }
        }
        public static void nullsub_84 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_85 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        /// <summary>
        /// Also a return-only routine, with the same cost and exit check as nullsub_75.
        /// </summary>
        public static void nullsub_204 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_86 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        public static void nullsub_87 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
        /// <summary>
        /// Last return-only routine here. As in every nullsub above, the only state it changes is
        /// Cycles, plus whatever HandleEvents or IndirectJump do.
        /// </summary>
        public static void nullsub_88 (RecompContext ctx)
        {
            uint _saved_pc = ctx.R14 & 4294967294u;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint _t = ctx.R14;
            Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0u);
            if ((_t & 4294967294u) != _saved_pc) { Recomp.IndirectJump(ctx, _t); }
        }
    }
} // partial class Funcs
