/*
 * Passes two 20-byte stack buffers to sub_800D670, once with R0 = 0 and once with R0 = 1, then
 * copies the last word of each buffer into two consecutive words at a fixed address. It returns 1
 * in R0 only when both buffers match the string at a second fixed address under strcmp and their
 * two last words form one of ten accepted pairs; otherwise it returns 0. Each step adds its cost
 * to Scheduler.Cycles, and pending events are serviced once that count reaches
 * Scheduler.NextEvent. After every call, an unwind check may leave the method early. R4–R6 and the
 * return address are saved on entry and restored at the end, where control returns either directly
 * or through Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Reads only SP (R13) and the return address (R14) on entry. The result is left in R0,
        /// while R1, R2 and R3 come back overwritten, R1 holding the popped return address.
        /// </summary>
        public static void sub_8037A48(RecompContext ctx)
        {
            // Bit 0 is cleared so the final comparison against the popped return address ignores
            // that bit.
            uint _savedLR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            // The four registers go at SP-16, SP-12, SP-8 and SP-4 in ascending order, matching
            // the three reads and one extra pop in the epilogue.
            uint _addr_0_2785652380 = _sp - 16;
            Write32(_addr_0_2785652380, ctx.R4);
            Write32(_addr_0_2785652380 + 4, ctx.R5);
            Write32(_addr_0_2785652380 + 8, ctx.R6);
            Write32(_addr_0_2785652380 + 12, ctx.R14);
            // The four stores hit consecutive words, so the sequential-access discount is taken
            // back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_0_2785652380, 4);
            ctx.R13 = _sp - 16;
            // The 40-byte frame holds two 20-byte buffers, the first at SP and the second at
            // SP+20; SP+16 and SP+36 are the last word of each.
            ctx.R13 -= 40;
            // R6 starts as the success value 1 and is cleared only when no accepted pair matches.
            ctx.R6 = 0x1u;
            ctx.R0 = 0x0u;
            // The first call gets R0 = 0, R1 = base of the first buffer and R2 = 20.
            ctx.R1 = ctx.R13;
            ctx.R2 = 20;
            // Moving 20 sets N and Z as a flag-setting move would; 20 gives N = false and Z =
            // false.
            ctx.N = (int)(ctx.R2) < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set; the resume address 134445656 checked
            // after the call is the same value with bit 0 cleared.
            ctx.R14 = 134445657;
            sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445656)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 keeps the second buffer's base so later code can load its last word at R4+16 and
            // pass it to strcmp.
            ctx.R4 = ctx.R13 + 20;
            ctx.R0 = 0x1u;
            uint _L0_1191968696 = ctx.R4;
            uint _L1_1191968696 = 0x0u;
            uint _NUM_1191968696 = _L0_1191968696 + _L1_1191968696;
            // Adding zero leaves R4 unchanged, so C and V always come out false here.
            ctx.C = _NUM_1191968696 < _L0_1191968696;
            ctx.V = ((_L0_1191968696 ^ _NUM_1191968696) & (_L1_1191968696 ^ _NUM_1191968696)) >> 31 != 0;
            ctx.R1 = _NUM_1191968696;
            ctx.R2 = 20;
            ctx.N = (int)(ctx.R2) < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134445669;
            sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445668)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R1 and R2 both hold the fixed destination address; R0 starts one word above it.
            ctx.R1 = 33745984;
            ctx.R3 = 0x8u;
            ctx.R2 = ctx.R1;
            ctx.R0 = ctx.R2 + 4;
            // Trace: the first pass stores 8 at R1+4 and R0 becomes R1, so R0-R1 = 0 and the loop
            // continues; the second pass stores 8 at R1, R0 becomes R1-4 and the loop ends.
            // Exactly two words are written.
            while(true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // The event check sits inside the loop so a long run of iterations still services
                // scheduled events.
                if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Write32(ctx.R0, ctx.R3);
                ctx.R0 -= 4;
                {uint _ = ctx.R0; uint _d = ctx.R1; uint _r = _ - _d; ctx.N = (int)(_r) < 0; ctx.V = ((_ ^ _d) & (_ ^ _r)) >> 31 != 0;}
                // N differing from V means R0 is signed-less-than R1, i.e. the pointer has moved
                // below the start address.
                if(ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 1, 4, 1);
            // Both words just set to 8 are overwritten at once: the first gets the first buffer's
            // last word, the second gets the second buffer's last word.
            ctx.R0 = Loads.Word(ctx.R13 + 16, 1763731744);
            Write32(ctx.R2, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 16, 1292651788);
            Write32(ctx.R2 + 4, ctx.R0);
            // R5 holds the fixed string address and is used as the second strcmp argument in both
            // comparisons.
            ctx.R5 = 135163472;
            ctx.R0 = ctx.R13;
            uint _L0_1232126439 = ctx.R5;
            uint _L1_1232126439 = 0x0u;
            uint _NUM_1232126439 = _L0_1232126439 + _L1_1232126439;
            ctx.N = (int)(_NUM_1232126439) < 0;
            ctx.Z = _NUM_1232126439 == 0;
            ctx.C = _NUM_1232126439 < _L0_1232126439;
            ctx.V = ((_L0_1232126439 ^ _NUM_1232126439) & (_L1_1232126439 ^ _NUM_1232126439)) >> 31 != 0;
            ctx.R1 = _NUM_1232126439;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134445703;
            strcmp(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445702)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _result32 = ctx.R0;ctx.Z = _result32 == 0;}
            // The strcmp result is folded to 0 for equal and 1 for any difference.
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x1u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte: a result of 1 becomes 0x01000000 and
            // sets Z false, while 0 stays 0 and sets Z true.
            ctx.R0 <<= 24;
            {uint _L0 = ctx.R0;uint _L1 = 0x0u;uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;ctx.C = _L0 >= _L1;ctx.V = ((_L0 ^ _L1) & (_L0 ^ _result32)) >> 31 != 0;}
            // A mismatch on the first buffer skips the second comparison and falls through to the
            // path that returns 0.
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Only reached when the first buffer matched; the same check is now run on the
                // second buffer.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                uint _L0_1587477251 = ctx.R5;
                uint _L1_1587477251 = 0x0u;
                uint _NUM_1587477251 = _L0_1587477251 + _L1_1587477251;
                ctx.N = (int)(_NUM_1587477251) < 0;
                ctx.Z = _NUM_1587477251 == 0;
                ctx.C = _NUM_1587477251 < _L0_1587477251;
                ctx.V = ((_L0_1587477251 ^ _NUM_1587477251) & (_L1_1587477251 ^ _NUM_1587477251)) >> 31 != 0;
                ctx.R1 = _NUM_1587477251;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134445723;
                strcmp(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134445722)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {uint _result32 = ctx.R0;ctx.Z = _result32 == 0;}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                {uint _L0 = ctx.R0;uint _L1 = 0x0u;uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;ctx.C = _L0 >= _L1;ctx.V = ((_L0 ^ _L1) & (_L0 ^ _result32)) >> 31 != 0;}
                // Both buffers must match the fixed string before the pair table at L0 is
                // consulted.
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            // Either buffer differing gives a result of 0, with N and Z set from it before jumping
            // to the shared epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x0u;
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
        // R1 holds the first buffer's last word and is checked against the second buffer's last
        // word. The accepted pairs are (0,1), (1,0), (2,3), (3,2), (9,10), (10,9), (4,5), (5,4),
        // (6,7) and (7,6); the first match jumps to L1 with R6 still 1.
        L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R13 + 16, 3506622722);
            {uint _result32 = ctx.R1;ctx.Z = _result32 == 0;}
            // When R1 differs from the tested value, the second word is not loaded and the next
            // pair is tried; R1 is reused unchanged by every test below.
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3492663341);
                {uint _L0 = ctx.R0;uint _L1 = 0x1u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x1u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3492335656);
                {uint _result32 = ctx.R0;ctx.Z = _result32 == 0;}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x2u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // For example, a first word of 2 with a second word of 3 matches here and returns
                // 1, while 2 with 2 matches no pair.
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3492007971);
                {uint _L0 = ctx.R0;uint _L1 = 0x3u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x3u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3491680286);
                {uint _L0 = ctx.R0;uint _L1 = 0x2u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x9u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3491352601);
                {uint _L0 = ctx.R0;uint _L1 = 0xau;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0xau;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3491024916);
                {uint _L0 = ctx.R0;uint _L1 = 0x9u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x4u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3490697231);
                {uint _L0 = ctx.R0;uint _L1 = 0x5u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x5u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3490369546);
                {uint _L0 = ctx.R0;uint _L1 = 0x4u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x6u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3490041861);
                {uint _L0 = ctx.R0;uint _L1 = 0x7u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {uint _L0 = ctx.R1;uint _L1 = 0x7u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 16, 3489714176);
                {uint _L0 = ctx.R0;uint _L1 = 0x6u;{uint _result32 = _L0 - _L1;ctx.Z = (_result32) == 0;}}
                if(ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
            }
            // No pair matched, so the result becomes 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R6 = 0x0u;
        L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Copying R6 into R0 through an add of zero also sets N and Z from the result.
            uint _L0_1886897141 = ctx.R6;
            uint _L1_1886897141 = 0x0u;
            uint _NUM_1886897141 = _L0_1886897141 + _L1_1886897141;
            ctx.N = (int)(_NUM_1886897141) < 0;
            ctx.Z = _NUM_1886897141 == 0;
            ctx.C = _NUM_1886897141 < _L0_1886897141;
            ctx.V = ((_L0_1886897141 ^ _NUM_1886897141) & (_L1_1886897141 ^ _NUM_1886897141)) >> 31 != 0;
            ctx.R0 = _NUM_1886897141;
        L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releasing the 40-byte frame puts SP at the saved R4, R5, R6 and return-address
            // words.
            ctx.R13 = ctx.R13 + 40;
            uint _addr_1191724808 = ctx.R13;
            ctx.R4 = Read32(_addr_1191724808, 1191724808);
            ctx.R5 = Read32(_addr_1191724808 + 4, 1191724808);
            ctx.R6 = Read32(_addr_1191724808 + 8, 1191724808);
            // The three restoring reads are consecutive words, so the sequential-access discount
            // is subtracted.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_1191724808, 3);
            ctx.R13 = ctx.R13 + 12;
            uint _addr_0 = ctx.R13;
            // The saved return address is popped into R1, so R1 does not survive the call.
            ctx.R1 = Read32(_addr_0, 0);
            ctx.R13 = ctx.R13 + 4;
            uint _jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1) != 0);
            // When the popped address, with bit 0 cleared, equals the R14 seen on entry, the
            // method simply returns to its C# caller.
            if ((_jumpTarget & ~1u) != _savedLR)
            {
                // The unsigned subtraction tests whether the target lies in [134445642, 134445642
                // + 0xDC). A target below the start wraps to a large value and fails the test. A
                // target inside the range raises an error naming this method instead of being
                // dispatched.
                if ((_jumpTarget & ~1u) - 134445642u < 0xDCu)
                    throw Recomp.JumpError("sub_8037A48", 134445860u, _jumpTarget);
                // Any other differing address is handed to the indirect-jump dispatcher along with
                // the current register state.
                Recomp.IndirectJump(ctx, _jumpTarget);
            }
        }
    }
}
