/*
 * Runs a set of guest routines against a RecompContext register file, guest Memory and a cycle
 * Scheduler. Each routine pushes its working registers and R14 onto the guest stack at R13 and
 * loads arguments into R0-R2. It then calls WriteBits, ReadBits or another routine here, adding
 * ROMFetch cycles as it goes and calling Recomp.HandleEvents once Cycles reaches NextEvent. The
 * three Moves routines call their matching Move routine four times, at positions 8 apart, and
 * WritePoke2MovesBits then makes one more WriteBits call. Unless an unwind cuts it short, each
 * routine ends by popping the saved return address and then returning, throwing JumpError or
 * passing the target to Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using System;
using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        // WritePoke1MoveBits
        public static void WritePoke1MoveBits(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. The exit code compares the popped
            // target against it to tell a plain return from any other jump.
            uint _ra = ctx.R14 & ~(uint)1;
            // The fetch cost is charged first, and pending scheduler events are serviced before
            // any guest memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 as three words at R13-12, R13-8 and R13-4. SequentialSaving
            // then takes back cycles for the sequential burst, and R13 is moved only after all
            // three writes.
            uint sp = ctx.R13;
            sp -= 12;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32((uint)(sp + 4), ctx.R5);
            Memory.Write32((uint)(sp + 8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            // The incoming R0 is kept in R4 and the incoming R1 in R5, so both outlast the three
            // calls; R0-R2 are reloaded before each call.
            ctx.R4 = ctx.R0;
            {
                // An add of zero used as a register copy: R5 gets R1, and because the addend is
                // zero, C and V always come out false. N and Z are cleared on the next line.
                uint __a = ctx.R1, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R5 = __r;
            }
            ctx.N = false; ctx.Z = false;
            // First call: R0 and R1 are still the incoming values, and R2 = 4.
            ctx.R2 = 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return point with bit 0 set; the unwind check below uses the same
            // address with bit 0 clear.
            ctx.R14 = 0x80940C5;
            Funcs.WriteBits(ctx);
            // While an unwind is in progress, this frame carries on only if TryResumeAt accepts
            // its return point. Otherwise it returns at once, leaving the pushed words in place
            // and R13 lowered.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80940C4))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Second call: R1 = incoming R1 + 2, R0 = incoming R0 again, and R2 = 9.
            ctx.R1 = ctx.R5 + 2U;
            {
                uint __a = ctx.R4, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R0 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80940CF;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80940CE))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Third call: R5 advances to incoming R1 + 4 and is passed as R1 with R2 = 7. For an
            // incoming R1 of 10, the three calls see 10, 12 and 14.
            ctx.R5 = ctx.R5 + 4U;
            ctx.R0 = ctx.R4;
            {
                uint __a = ctx.R5, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R1 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80940DB;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80940DA))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5 from the two lowest words, then the saved R14 into R0, which leaves
            // R13 at its value on entry.
            uint __rd = ctx.R13;
            ctx.R4 = Memory.Read32(__rd, 0x47004700);
            ctx.R5 = Memory.Read32((uint)(__rd + 4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__rd, 2);
            ctx.R13 = __rd + 8;
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0xB530B530);
                ctx.R13 = __sp + 4;
            }
            {
                uint __t = ctx.R0;
                // Jump cost depends on bit 0 of the target; a target matching _ra ends the call as
                // a normal return.
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                if ((__t & ~(uint)1) == _ra) return;
                // The unsigned subtraction makes this a range test. A target of 0x80940C4 gives
                // 10, which is below 38, so it throws. A target of 0x80940B0 wraps to a huge value
                // and goes on to IndirectJump.
                if ((__t & ~(uint)1) - 0x80940BA < 38)
                    throw Recomp.JumpError("WritePoke1MoveBits", 0x80940DE, __t);
                Recomp.IndirectJump(ctx, __t);
            }
        }
        // ReadPoke1MoveBits
        public static void ReadPoke1MoveBits(RecompContext ctx) {
            // Same frame, arguments and exit as WritePoke1MoveBits, but all three calls go to
            // ReadBits. Only the return points and the 38-byte window at 0x80940E2 differ.
            uint _ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 12;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32((uint)(sp + 4), ctx.R5);
            Memory.Write32((uint)(sp + 8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            // R4 and R5 keep the incoming R0 and R1 across the calls to ReadBits, as in the write
            // routine.
            ctx.R4 = ctx.R0;
            {
                uint __a = ctx.R1, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R5 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80940ED;
            Funcs.ReadBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80940EC))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Second and third calls pass incoming R1 + 2 with R2 = 9, then incoming R1 + 4 with
            // R2 = 7.
            ctx.R1 = ctx.R5 + 2U;
            {
                uint __a = ctx.R4, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R0 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80940F7;
            Funcs.ReadBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80940F6))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R5 = ctx.R5 + 4U;
            ctx.R0 = ctx.R4;
            {
                uint __a = ctx.R5, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R1 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094103;
            Funcs.ReadBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094102))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5, then the return address into R0.
            uint __rd = ctx.R13;
            ctx.R4 = Memory.Read32(__rd, 0x47004700);
            ctx.R5 = Memory.Read32((uint)(__rd + 4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__rd, 2);
            ctx.R13 = __rd + 8;
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0xB570B570);
                ctx.R13 = __sp + 4;
            }
            {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                if ((__t & ~(uint)1) == _ra) return;
                // Targets from 0x80940E2 up to 37 bytes past it raise JumpError; anything lower
                // wraps and misses the test.
                if ((__t & ~(uint)1) - 0x80940E2 < 38)
                    throw Recomp.JumpError("ReadPoke1MoveBits", 0x8094106, __t);
                Recomp.IndirectJump(ctx, __t);
            }
        }
        // WritePoke1MovesBits
        public static void WritePoke1MovesBits(RecompContext ctx) {
            // _ra is the caller's return address without bit 0, checked against the popped target
            // at exit.
            uint _ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 (16 bytes); all three working registers are rewritten by
            // the loop.
            uint sp = ctx.R13;
            sp -= 16;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32((uint)(sp + 4), ctx.R5);
            Memory.Write32((uint)(sp + 8), ctx.R6);
            Memory.Write32((uint)(sp + 12), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            // R6 keeps the incoming R0, R4 is the running position starting at the incoming R1,
            // and R5 is the pass counter starting at 3.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = 0x3;
            // The body runs with R5 = 3, 2, 1, 0 before its decrement, so WritePoke1MoveBits is
            // called four times. R1 is start, start+8, start+16 and start+24 (e.g. 0, 8, 16, 24).
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Events are checked on every pass, so pending scheduler work is handled before
                // each call.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R6;
                {
                    // Copies R4 into R1 as the call's second argument; with a zero addend, only N
                    // and Z depend on the value.
                    uint __a = ctx.R4, __b = 0, __r = __a + __b;
                    ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                    ctx.R1 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8094119;
                Funcs.WritePoke1MoveBits(ctx);
                // If an unwind stops here, the frame returns mid-loop without restoring R4-R6 or
                // R13.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094118))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 8U;
                ctx.R5 = ctx.R5 - 1;
                {
                    // Compares R5 with zero. V is always false and N is the sign bit, so N == V
                    // holds while R5 is zero or positive as a signed value. The loop ends when the
                    // decrement takes R5 from 0 to 0xFFFFFFFF.
                    uint __a = ctx.R5, __b = 0, __r = __a - __b;
                    ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((__a ^ __b) & (__a ^ __r)) >> 31 != 0;
                }
                if (!(ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Pops R4-R6 (12 bytes), then the saved R14 into R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint __rd = ctx.R13;
            ctx.R4 = Memory.Read32(__rd, 0x47004700);
            ctx.R5 = Memory.Read32((uint)(__rd + 4), 0x47004700);
            ctx.R6 = Memory.Read32((uint)(__rd + 8), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__rd, 3);
            ctx.R13 = __rd + 12;
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0);
                ctx.R13 = __sp + 4;
            }
            {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                if ((__t & ~(uint)1) == _ra) return;
                // A 28-byte window from 0x809410A raises JumpError; other targets that are not _ra
                // go to IndirectJump.
                if ((__t & ~(uint)1) - 0x809410A < 28)
                    throw Recomp.JumpError("WritePoke1MovesBits", 0x8094124, __t);
                Recomp.IndirectJump(ctx, __t);
            }
        }
        // ReadPoke1MovesBits
        public static void ReadPoke1MovesBits(RecompContext ctx) {
            // Mirrors WritePoke1MovesBits: four passes 8 apart, calling ReadPoke1MoveBits with R0
            // = incoming R0.
            uint _ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            sp -= 16;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32((uint)(sp + 4), ctx.R5);
            Memory.Write32((uint)(sp + 8), ctx.R6);
            Memory.Write32((uint)(sp + 12), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp;
            // R6 holds the incoming R0 across the loop, R4 the running position, and R5 the count
            // down from 3.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = 0x3;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R6;
                {
                    uint __a = ctx.R4, __b = 0, __r = __a + __b;
                    ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                    ctx.R1 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8094139;
                Funcs.ReadPoke1MoveBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094138))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Advance by 8 and count down; the sign test below ends the loop after the fourth
                // pass.
                ctx.R4 = ctx.R4 + 8U;
                ctx.R5 = ctx.R5 - 1;
                {
                    uint __a = ctx.R5, __b = 0, __r = __a - __b;
                    ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((__a ^ __b) & (__a ^ __r)) >> 31 != 0;
                }
                if (!(ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4-R6, then pops the return address into R0.
            uint __rd = ctx.R13;
            ctx.R4 = Memory.Read32(__rd, 0x47004700);
            ctx.R5 = Memory.Read32((uint)(__rd + 4), 0x47004700);
            ctx.R6 = Memory.Read32((uint)(__rd + 8), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__rd, 3);
            ctx.R13 = __rd + 12;
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0);
                ctx.R13 = __sp + 4;
            }
            {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                if ((__t & ~(uint)1) == _ra) return;
                // Unsigned window test over the 28 bytes from 0x809412A.
                if ((__t & ~(uint)1) - 0x809412A < 28)
                    throw Recomp.JumpError("ReadPoke1MovesBits", 0x8094144, __t);
                Recomp.IndirectJump(ctx, __t);
            }
        }


        // WritePoke2MoveBits
        public static void WritePoke2MoveBits(RecompContext ctx) {
            // _ra is the caller's return address without bit 0, checked against the popped target
            // at exit.
            uint _ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 (12 bytes) at R13-12 upward.
            uint sp = ctx.R13;
            sp -= 12;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32((uint)(sp + 4), ctx.R5);
            Memory.Write32((uint)(sp + 8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            // The roles are swapped from WritePoke1MoveBits: R5 keeps the incoming R0, and R4
            // keeps the incoming R1 (via the zero-add copy below).
            ctx.R5 = ctx.R0;
            {
                uint __a = ctx.R1, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R4 = __r;
            }
            ctx.N = false; ctx.Z = false;
            // First of five WriteBits calls: R1 = incoming R1, R2 = 4.
            ctx.R2 = 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094155;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094154))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The next calls use R4 + 1, R4 + 2 and R4 + 4 with R2 = 1, 9 and 7. R4 itself does
            // not change until the last call.
            ctx.R1 = ctx.R4 + 1U;
            {
                uint __a = ctx.R5, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R0 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809415F;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809415E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R4 + 2U;
            {
                uint __a = ctx.R5, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R0 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094169;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094168))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R4 + 4U;
            {
                uint __a = ctx.R5, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R0 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8094173;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094172))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 moves to incoming R1 + 5 for the last call, with R2 = 7. For an incoming R1 of
            // 16, the five calls see 16, 17, 18, 20 and 21.
            ctx.R4 = ctx.R4 + 5U;
            ctx.R0 = ctx.R5;
            {
                uint __a = ctx.R4, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R1 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809417F;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809417E))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5, then the saved R14 into R0.
            uint __rd = ctx.R13;
            ctx.R4 = Memory.Read32(__rd, 0x47004700);
            ctx.R5 = Memory.Read32((uint)(__rd + 4), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__rd, 2);
            ctx.R13 = __rd + 8;
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0xB5F0B5F0);
                ctx.R13 = __sp + 4;
            }
            {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                if ((__t & ~(uint)1) == _ra) return;
                // The window here spans 58 bytes from 0x809414A, covering this longer routine's
                // return points.
                if ((__t & ~(uint)1) - 0x809414A < 58)
                    throw Recomp.JumpError("WritePoke2MoveBits", 0x8094182, __t);
                Recomp.IndirectJump(ctx, __t);
            }
        }
        // WritePoke2MovesBits
        public static void WritePoke2MovesBits(RecompContext ctx) {
            // _ra is the caller's return address without bit 0, checked against the popped target
            // at exit.
            uint _ra = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4-R7 and R14 (20 bytes), one more register than the other Moves routines.
            uint sp = ctx.R13;
            sp -= 20;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32((uint)(sp + 4), ctx.R5);
            Memory.Write32((uint)(sp + 8), ctx.R6);
            Memory.Write32((uint)(sp + 12), ctx.R7);
            Memory.Write32((uint)(sp + 16), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // R6 keeps the incoming R0, R7 keeps the incoming R1 unchanged for the final call, R4
            // starts as the running position, and R5 counts down from 3.
            ctx.R6 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R4 = ctx.R7;
            ctx.R5 = 0x3;
            // Four passes call WritePoke2MoveBits at start, start+8, start+16 and start+24.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R6;
                {
                    uint __a = ctx.R4, __b = 0, __r = __a + __b;
                    ctx.N = (__r & 0x80000000) != 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                    ctx.R1 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8094197;
                Funcs.WritePoke2MoveBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094196))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 8U;
                ctx.R5 = ctx.R5 - 1;
                {
                    // Only N and V are updated by this compare, but the exit rule is the same:
                    // stop once R5 goes negative.
                    uint __a = ctx.R5, __b = 0, __r = __a - __b;
                    ctx.N = (__r & 0x80000000) != 0; ctx.V = ((__a ^ __b) & (__a ^ __r)) >> 31 != 0;
                }
                if (!(ctx.N == ctx.V)) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // After the loop, R1 = incoming R1 + 32, the position just past the four 8-wide steps,
            // taken from R7 rather than R4. With R0 = incoming R0 and R2 = 8, a start of 0 puts
            // this call at 32.
            ctx.R1 = ctx.R7;
            ctx.R1 = ctx.R1 + 32;
            {
                uint __a = ctx.R6, __b = 0, __r = __a + __b;
                ctx.C = __r < __a; ctx.V = ((__a ^ __r) & (__b ^ __r)) >> 31 != 0;
                ctx.R0 = __r;
            }
            ctx.N = false; ctx.Z = false;
            ctx.R2 = 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80941AB;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80941AA))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4-R7 (16 bytes), then the return address into R0.
            uint __rd = ctx.R13;
            ctx.R4 = Memory.Read32(__rd, 0x47004700);
            ctx.R5 = Memory.Read32((uint)(__rd + 4), 0x47004700);
            ctx.R6 = Memory.Read32((uint)(__rd + 8), 0x47004700);
            ctx.R7 = Memory.Read32((uint)(__rd + 12), 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__rd, 4);
            ctx.R13 = __rd + 16;
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0xB530B530);
                ctx.R13 = __sp + 4;
            }
            {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                if ((__t & ~(uint)1) == _ra) return;
                // Targets within 42 bytes of 0x8094186 raise JumpError; other targets that are not
                // _ra go to IndirectJump.
                if ((__t & ~(uint)1) - 0x8094186 < 42)
                    throw Recomp.JumpError("WritePoke2MovesBits", 0x80941AE, __t);
                Recomp.IndirectJump(ctx, __t);
            }
        }
    }
}
