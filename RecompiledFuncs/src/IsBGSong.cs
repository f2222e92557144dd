/*
 * Emulates a set of small guest CPU routines against a shared RecompContext register file, mostly
 * sound-id range tests and music-player table lookups. Each routine adds cycles to
 * Scheduler.Cycles and runs pending events once that count reaches Scheduler.NextEvent. It then
 * computes its result into R0, updating the N/Z/C/V flags the way the guest would, and returns
 * through an address taken from R14 or popped from the stack at R13. If that address differs from
 * the caller's R14, control goes through IndirectJump, unless the address falls inside a fixed
 * per-routine window, which throws JumpError. WaitForNextFrameAndAdvanceRNG increments a memory
 * counter that sub_800CB50 reads back.
 */
namespace RecompiledFuncs {
using System;
using static LibRecomp.Recomp;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 in R0 when the unsigned R0 is at most 128, else 0. For example, 128 sets C and
        /// Z, so the branch is skipped and 1 is returned, while 129 returns 0.
        /// </summary>
        public static void IsBGSong(RecompContext ctx) {
        // Bit 0 is cleared so the exit check compares addresses only; the bit itself is still
        // passed to JumpCycles at exit.
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
        // Events are checked only here at entry; cycles added later in the body are seen by a
        // later check.
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        // Pushes the return address by writing it to R13-4 and lowering R13. The pop at the end
        // must read from that same R13, so the stack stays balanced only if nothing in between
        // moves R13.
        uint _d = ctx.R13; Memory.Write32(_d - 4, ctx.R14); ctx.R13 = _d - 4;
        uint _a0 = ctx.R0, _t0 = 128;
        uint _s0 = unchecked(_a0 - _t0);
        // V is set on signed-subtraction overflow: the operands differ in sign and the result's
        // sign differs from the first operand's.
        ctx.Z = _s0 == 0; ctx.C = _a0 >= _t0; ctx.V = ((int)((_a0 ^ _t0) & (_a0 ^ _s0)) < 0);
        // This is an unsigned "higher" test: C set with Z clear means R0 is strictly greater than
        // 128.
        if ((ctx.C && !ctx.Z)) {
            // The two paths add different fetch counts, so the cycles charged depend on which
            // result is returned.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _t1 = 0;
            ctx.N = ((int)_t1 < 0);
            ctx.Z = (_t1 == 0);
            ctx.R0 = _t1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _t2 = 1;
            ctx.N = ((int)_t2 < 0);
            ctx.Z = (_t2 == 0);
            ctx.R0 = _t2;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        uint _t3 = ctx.R13; uint _a1 = _t3;
        // Pops the pushed R14 into R1, so R1 leaves holding the return address rather than the
        // caller's value.
        ctx.R1 = Memory.Read32(_a1, 0xB500B500u);
        ctx.R13 = _t3 + 4;
        uint _r14 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        // A matching address returns straight to the C# caller; any other value is dispatched
        // dynamically.
        if ((_r14 & ~1u) != ra) {
            // The unsigned subtraction turns this into a single-compare window test. Targets from
            // 0x0800CA9E to 0x0800CAAB give 0 to 13 and throw. A lower target wraps to a huge
            // value and falls through to IndirectJump.
            if ((_r14 & ~1u) - 0x0800CA9Eu < 14) throw JumpError("IsBGSong", 0x0800CAAAu, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Returns 1 when R0 lies in 300..939, by subtracting 300 and comparing the result unsigned
    /// against 639. For example, 939 gives 639 (equal, so 1), 940 gives 640 (so 0), and 299 wraps
    /// to 0xFFFFFFFF (so 0).
    /// </summary>
    public static void IsSoundEffect(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 1, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _d = ctx.R13; Memory.Write32(_d - 4, ctx.R14); ctx.R13 = _d - 4;
        // R1 is only scratch here; the pop at the end overwrites it with the return address.
        ctx.R1 = unchecked((uint)(-300));
        ctx.R0 = unchecked(ctx.R0 + ctx.R1);
        ctx.R1 = 639;
        uint _a0 = ctx.R0, _t0 = ctx.R1;
        uint _s0 = unchecked(_a0 - _t0);
        ctx.Z = _s0 == 0; ctx.C = _a0 >= _t0; ctx.V = ((int)((_a0 ^ _t0) & (_a0 ^ _s0)) < 0);
        if ((ctx.C && !ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _t1 = 0;
            ctx.N = ((int)_t1 < 0);
            ctx.Z = (_t1 == 0);
            ctx.R0 = _t1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _t2 = 1;
            ctx.N = ((int)_t2 < 0);
            ctx.Z = (_t2 == 0);
            ctx.R0 = _t2;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        uint _t3 = ctx.R13; uint _a1 = _t3;
        ctx.R1 = Memory.Read32(_a1, 0u);
        ctx.R13 = _t3 + 4;
        uint _r14 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            // This window covers 28 addresses starting at 0x0800CAAE.
            if ((_r14 & ~1u) - 0x0800CAAEu < 28) throw JumpError("IsSoundEffect", 0x0800CAC8u, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Returns 1 when R0 lies in 200..219. For example, 219 becomes 19, compares equal and returns
    /// 1; 220 becomes 20 and returns 0; anything below 200 wraps high and returns 0.
    /// </summary>
    public static void IsFanfare(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _d = ctx.R13; Memory.Write32(_d - 4, ctx.R14); ctx.R13 = _d - 4;
        // R0 keeps the biased value only until the 0/1 result replaces it.
        ctx.R0 = unchecked(ctx.R0 - 200u);
        uint _a0 = ctx.R0, _t0 = 19;
        uint _s0 = unchecked(_a0 - _t0);
        ctx.Z = _s0 == 0; ctx.C = _a0 >= _t0; ctx.V = ((int)((_a0 ^ _t0) & (_a0 ^ _s0)) < 0);
        if ((ctx.C && !ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _t1 = 0;
            ctx.N = ((int)_t1 < 0);
            ctx.Z = (_t1 == 0);
            ctx.R0 = _t1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _t2 = 1;
            ctx.N = ((int)_t2 < 0);
            ctx.Z = (_t2 == 0);
            ctx.R0 = _t2;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        uint _t3 = ctx.R13; uint _a1 = _t3;
        ctx.R1 = Memory.Read32(_a1, 0u);
        ctx.R13 = _t3 + 4;
        uint _r14 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            if ((_r14 & ~1u) - 0x0800CACEu < 16) throw JumpError("IsFanfare", 0x0800CADCu, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Loads an unsigned halfword from a table with an 8-byte stride. It uses no stack frame and
    /// returns through R14 directly.
    /// </summary>
    public static void GetMusicPlayerIndex(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        // Shifting left 16 and then logically right 13 keeps the low 16 bits of R0 and multiplies
        // them by 8. For example, 0x10003 becomes 0x30000, then 0x18, which is index 3 times 8.
        ctx.R0 <<= 16;
        ctx.R1 = 0x9E866BC;
        ctx.R0 >>= 13;
        uint _a0 = ctx.R0, _t0 = ctx.R1;
        uint _s0 = unchecked(_a0 + _t0);
        // These flags come from the add but are not read later in this routine; they stay in ctx.
        ctx.N = ((int)_s0 < 0); ctx.Z = (_s0 == 0); ctx.C = _s0 < _a0; ctx.V = ((int)((_a0 ^ _s0) & (_t0 ^ _s0)) < 0);
        ctx.R0 = _s0;
        // The result is the halfword at offset 4 of the selected 8-byte entry.
        ctx.R0 = Loads.Halfword(ctx.R0 + 4, 0x66BC66BCu);
        uint _r14 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            if ((_r14 & ~1u) - 0x0800CAE2u < 14) throw JumpError("GetMusicPlayerIndex", 0x0800CAEAu, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Returns 1 in R0 when a halfword reached through a pointer table is nonzero, else 0.
    /// </summary>
    public static void IsMusicPlayerPlaying(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 3, 1, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _d = ctx.R13; Memory.Write32(_d - 4, ctx.R14); ctx.R13 = _d - 4;
        // The shift pair keeps only the low 16 bits, so index values above 0xFFFF wrap.
        ctx.R0 <<= 16;
        ctx.R0 >>= 16;
        ctx.R2 = 0x9E8665C;
        // (n*2 + n)*4 gives n*12, the table stride. For example, n = 2 gives 4, then 6, then 24
        // bytes past the base.
        ctx.R1 = ctx.R0 << 1;
        ctx.R1 = unchecked(ctx.R1 + ctx.R0);
        ctx.R1 <<= 2;
        ctx.R1 = unchecked(ctx.R1 + ctx.R2);
        // Two dependent loads: a word from the 12-byte entry is used as a pointer, and the
        // halfword at offset 4 behind it is tested.
        ctx.R0 = Loads.Word(ctx.R1, 0x28002800u);
        ctx.R0 = Loads.Halfword(ctx.R0 + 4, 0xD003D003u);
        uint _a0 = ctx.R0, _t0 = 0;
        uint _s0 = unchecked(_a0 - _t0);
        ctx.Z = _s0 == 0; ctx.C = _a0 >= _t0; ctx.V = ((int)((_a0 ^ _t0) & (_a0 ^ _s0)) < 0);
        // Only zero versus nonzero matters, so any nonzero halfword yields 1.
        if ((!ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint _t1 = 1;
            ctx.N = ((int)_t1 < 0);
            ctx.Z = (_t1 == 0);
            ctx.R0 = _t1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint _t2 = 0;
            ctx.N = ((int)_t2 < 0);
            ctx.Z = (_t2 == 0);
            ctx.R0 = _t2;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        uint _t3 = ctx.R13; uint _a1 = _t3;
        ctx.R1 = Memory.Read32(_a1, 0u);
        ctx.R13 = _t3 + 4;
        uint _r14 = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            if ((_r14 & ~1u) - 0x0800CAF2u < 36) throw JumpError("IsMusicPlayerPlaying", 0x0800CB14u, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Does no work beyond one fetch charge, the event check and the return through R14.
    /// </summary>
    public static void nullsub_20(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _r14 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Same empty body as nullsub_20.
    /// </summary>
    public static void nullsub_21(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _r14 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Calls sub_800BA5C, increments a 32-bit counter in memory, then calls Rand32Bit once or twice
    /// depending on a halfword in memory.
    /// </summary>
    public static void WaitForNextFrameAndAdvanceRNG(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _d = ctx.R13; Memory.Write32(_d - 4, ctx.R14); ctx.R13 = _d - 4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 is set to the address after the call with bit 0 set, so the callee's exit test
        // matches and returns here directly.
        ctx.R14 = 0x800CB27; sub_800BA5C(ctx);
        // If an unwind is in progress and cannot resume at this call site, the method returns at
        // once. The rest of the body is skipped and the unwind passes to its own caller.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CB26u)) return;
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 3, 1);
        ctx.R1 = 0x203B0B8;
        ctx.R0 = Loads.Word(ctx.R1, 0x60086008u);
        // The increment wraps to 0 after 0xFFFFFFFF.
        ctx.R0 = ctx.R0 + 1;
        Memory.Write32(ctx.R1, ctx.R0);
        ctx.R0 = 0x203B0BC;
        ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008u);
        ctx.R0 = 5;
        // Keeps bits 0 and 2. For example, a halfword of 0x0004 gives 4, which is nonzero, so
        // Rand32Bit runs twice; 0x0002 gives 0, so it runs once.
        ctx.R0 = ctx.R0 & ctx.R1;
        uint _a0 = ctx.R0, _t0 = 0;
        uint _s0 = unchecked(_a0 - _t0);
        ctx.N = ((int)_s0 < 0); ctx.Z = (_s0 == 0); ctx.C = _a0 >= _t0; ctx.V = ((int)((_a0 ^ _t0) & (_a0 ^ _s0)) < 0);
        // A zero mask skips the extra Rand32Bit call.
        if ((ctx.Z)) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800CB3F; Rand32Bit(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CB3Eu)) return;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // This call runs on both paths.
        ctx.R14 = 0x800CB43; Rand32Bit(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CB42u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        uint _t1 = ctx.R13; uint _a1 = _t1;
        // The pop lands in R0, so R0 holds the return address when this routine exits, not a value
        // left by Rand32Bit.
        ctx.R0 = Memory.Read32(_a1, 0u);
        ctx.R13 = _t1 + 4;
        uint _r14 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            if ((_r14 & ~1u) - 0x800CB22u < 46) throw JumpError("WaitForNextFrameAndAdvanceRNG", 0x800CB44u, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Returns in R0 the counter that WaitForNextFrameAndAdvanceRNG increments. It uses no stack
    /// frame.
    /// </summary>
    public static void sub_800CB50(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        ctx.R0 = 0x203B0B8;
        ctx.R0 = Loads.Word(ctx.R0, 0u);
        uint _r14 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            if ((_r14 & ~1u) - 0x800CB52u < 10) throw JumpError("sub_800CB50", 0x800CB54u, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Same empty body as nullsub_20.
    /// </summary>
    public static void nullsub_180(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _r14 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Wraps xxx_update_bg_sound_input in a push/pop frame. R0 leaves holding the popped return
    /// address.
    /// </summary>
    public static void xxx_call_update_bg_sound_input(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _d = ctx.R13; Memory.Write32(_d - 4, ctx.R14); ctx.R13 = _d - 4;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x800CB67; xxx_update_bg_sound_input(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CB66u)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
        uint _t1 = ctx.R13; uint _a1 = _t1;
        ctx.R0 = Memory.Read32(_a1, 0u);
        ctx.R13 = _t1 + 4;
        uint _r14 = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            if ((_r14 & ~1u) - 0x800CB62u < 8) throw JumpError("xxx_call_update_bg_sound_input", 0x800CB68u, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Same empty body as nullsub_20.
    /// </summary>
    public static void nullsub_181(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _r14 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            IndirectJump(ctx, _r14);
        }
    }
    /// <summary>
    /// Returns 0 in R0 with N clear and Z set, without touching memory or the stack.
    /// </summary>
    public static void sub_800CB70(RecompContext ctx) {
        uint ra = ctx.R14 & ~1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
        uint _t1 = 0;
        ctx.N = ((int)_t1 < 0);
        ctx.Z = (_t1 == 0);
        ctx.R0 = _t1;
        uint _r14 = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(_r14, (_r14 & 1u) != 0);
        if ((_r14 & ~1u) != ra) {
            // This window is 2 addresses wide, starting at 0x800CB72.
            if ((_r14 & ~1u) - 0x800CB72u < 2) throw JumpError("sub_800CB70", 0x800CB72u, _r14);
            IndirectJump(ctx, _r14);
        }
    }
    }
}
}
