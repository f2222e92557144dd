/*
 * Returns in R0 whether entry R1+1 of an 8-byte entry table starting 280 bytes past the address in
 * R0 has bit 1 set in its byte 0. The result is 1 when the bit is set and the index is at most 3
 * in a signed compare, and 0 otherwise. When the bit is set, a loop goes on through later entries
 * while their bit 1 is set, stopping after three steps or past index 3. R4–R7 are saved on the
 * stack on entry and restored before the return jump.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Numerics;
using System.Runtime;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void IsMoveLinked(RecompContext ctx) {
            // Return address with bit 0 cleared, compared by the final jump.
            uint function_base = ctx.R14 & ~1U;
            Cycles += ROMFetch(6, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            {
                // Saves R4–R7 and R14 as five words below R13.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_ - 20U;
                Write32(_v1_, ctx.R4);
                Write32(_v1_ + 4U, ctx.R5);
                Write32(_v1_ + 8U, ctx.R6);
                Write32(_v1_ + 12U, ctx.R7);
                Write32(_v1_ + 16U, ctx.R14);
                Cycles -= SequentialSaving(_v1_, 5);
                ctx.R13 = _v0_ - 20U;
            }
            // R3 keeps the table base, R2 the index to test (R1+1), R5 the result flag and R4 a
            // step counter; because the check below is signed, an R1 of -1 tests index 0.
            ctx.R3 = ctx.R0;
            ctx.R2 = ctx.R1;
            ctx.R5 = 0U;
            ctx.R2 = ctx.R2 + 1U;
            ctx.R4 = 0U;
            {
                uint _v1_ = ctx.R2;
                uint _v2_ = 3U;
                uint _v3_ = _v1_ - _v2_;
                ctx.N = (int)(_v3_) < 0;
                ctx.Z = _v3_ == 0U;
                ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
            }
            // Indexes above 3 skip the test and leave R5 at 0, so R0 ends as 0.
            if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                Cycles += 1 + ROMFetch(8, 0, 1, 0, 1);
                // The entry address is base + 280 + index*8, e.g. R1 = 0 reads byte 0 at base+288.
                ctx.R0 = ctx.R2 << 3;
                ctx.R6 = 140U;
                ctx.R6 = ctx.R6 << 1;
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R0 = ctx.R3 + ctx.R0;
                ctx.R1 = Read8(ctx.R0, 1074282504U);
                ctx.R0 = 2U;
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint _testres_ = ctx.R0;
                    ctx.Z = _testres_ == 0U;
                }
                // A clear bit 1 leaves the result at 0; a set bit makes R5 1 and points R3 at the
                // next entry.
                if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R5 = 1U;
                    ctx.R2 = ctx.R2 + 1U;
                    ctx.R7 = 2U;
                    ctx.R0 = ctx.R2 << 3;
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R3 = ctx.R0 + ctx.R3;
                    while (true) {
                        Cycles += ROMFetch(3, 0, 0, 0, 0); if (Cycles >= NextEvent) HandleEvents(ctx);
                        // The walk ends after three counted steps, when the index passes 3, or at
                        // the first entry whose bit 1 is clear.
                        ctx.R4 = ctx.R4 + 1U;
                        {
                            uint _v1_ = ctx.R4;
                            uint _v2_ = 3U;
                            uint _v3_ = _v1_ - _v2_;
                            ctx.N = (int)(_v3_) < 0;
                            ctx.Z = _v3_ == 0U;
                            ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); break; }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _v1_ = ctx.R2;
                            uint _v2_ = 3U;
                            uint _v3_ = _v1_ - _v2_;
                            ctx.N = (int)(_v3_) < 0;
                            ctx.Z = _v3_ == 0U;
                            ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); break; }
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Read8(ctx.R3, 1074282504U);
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 & ctx.R1; {
                            uint _testres_ = ctx.R0;
                            ctx.Z = _testres_ == 0U;
                        }
                        if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); break; }
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = 1U;
                        ctx.R3 = ctx.R3 + 8U;
                        ctx.R2 = ctx.R2 + 1U;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Turns R5 into the 0 or 1 result in R0, with N and Z set from it.
                uint _v1_ = ctx.R5;
                uint _v2_ = 0U;
                uint _v3_ = _v1_ - _v2_;
                ctx.Z = _v3_ == 0U;
                ctx.C = _v1_ >= _v2_;
                ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1U;
                {
                    uint _testres_ = ctx.R0;
                    ctx.N = (int)(_testres_) < 0;
                    ctx.Z = _testres_ == 0U;
                    ctx.R0 = _testres_;
                }
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0U;
                {
                    uint _testres_ = ctx.R0;
                    ctx.N = (int)(_testres_) < 0;
                    ctx.Z = _testres_ == 0U;
                    ctx.R0 = _testres_;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4–R7; the return address is then popped into R1, not R0, so the result
                // in R0 survives.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_;
                ctx.R4 = Read32(_v1_, 1191724808U);
                ctx.R5 = Read32(_v1_ + 4U, 1191724808U);
                ctx.R6 = Read32(_v1_ + 8U, 1191724808U);
                ctx.R7 = Read32(_v1_ + 12U, 1191724808U);
                Cycles -= SequentialSaving(_v1_, 4);
                ctx.R13 = _v0_ + 16U;
            }
            {
                // Returns when the target equals function_base, throws JumpError for targets in
                // the 90 bytes from 134626774, and otherwise uses IndirectJump.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_;
                ctx.R1 = Read32(_v1_, 3052451312U);
                ctx.R13 = _v0_ + 4U;
            }
            {uint _tmp_ = ctx.R1; Cycles += JumpCycles(_tmp_, (_tmp_ & 1) != 0); if ((_tmp_ & ~1U) != function_base) { if ((_tmp_ & ~1U) - 134626774U < 90U) throw JumpError("IsMoveLinked", 134626862U, _tmp_); IndirectJump(ctx, _tmp_); }}
        }
    }
}
