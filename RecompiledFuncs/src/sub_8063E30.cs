/*
 * Clears bit 1 in byte 0 of consecutive 8-byte entries at the address in R0, starting at index
 * R1+1. It stops at the first entry whose bit is already clear or after index 7. It then calls
 * unk_FixLinkedMovesSetEnabled8 with that same base address. The entries here start at offset 0
 * from the base and run to index 7. R4–R7 are saved on entry and restored before the return jump.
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
        public static void sub_8063E30(RecompContext ctx) {
            // Return address with bit 0 cleared, used by the final jump to detect a plain return.
            uint function_base = ctx.R14 & ~1U;
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            {
                // Saves R4–R7 and R14 as five words and lowers R13 by 20.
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
            // R5 keeps the base for the later call, R1 becomes the first index and R4 counts
            // cleared entries; an index above 7 in a signed compare skips the loop.
            ctx.R5 = ctx.R0;
            ctx.R1 = ctx.R1 + 1U;
            ctx.R4 = 0U;
            {
                uint _v1_ = ctx.R1;
                uint _v2_ = 7U;
                uint _v3_ = _v1_ - _v2_;
                ctx.N = (int)(_v3_) < 0;
                ctx.Z = _v3_ == 0U;
                ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
            }
            if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R7 is the test mask 2, R6 the mask 253 that clears only bit 1, and R3 = base +
                // index*8, e.g. R1 = 2 starts at base+24.
                ctx.R7 = 2U;
                ctx.R6 = 253U;
                ctx.R0 = ctx.R1 << 3;
                ctx.R3 = ctx.R0 + ctx.R5;
                while (true) {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                    // Stops at the first entry whose bit 1 is already clear; otherwise writes the
                    // byte back without bit 1 and moves R3 on by 8.
                    ctx.R2 = Read8(ctx.R3, 1074806800U);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 & ctx.R2; {
                        uint _testres_ = ctx.R0;
                        ctx.Z = _testres_ == 0U;
                    }
                    if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); break; }
                    Cycles += ROMFetch(6, 1, 1, 0, 0);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    Write8(ctx.R3, (byte)(ctx.R0));
                    ctx.R3 = ctx.R3 + 8U;
                    ctx.R1 = ctx.R1 + 1U;
                    ctx.R4 = ctx.R4 + 1U;
                    {
                        // Ends once R4 or the index passes 7, e.g. R1 = 0 clears at most entries 1
                        // through 7.
                        uint _v1_ = ctx.R4;
                        uint _v2_ = 7U;
                        uint _v3_ = _v1_ - _v2_;
                        ctx.N = (int)(_v3_) < 0;
                        ctx.Z = _v3_ == 0U;
                        ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); break; }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _v1_ = ctx.R1;
                        uint _v2_ = 7U;
                        uint _v3_ = _v1_ - _v2_;
                        ctx.N = (int)(_v3_) < 0;
                        ctx.Z = _v3_ == 0U;
                        ctx.V = (int)((_v1_ ^ _v2_) & (_v1_ ^ _v3_)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) { break; }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // R0 = base, with flags set from adding 0, is the argument to
                // unk_FixLinkedMovesSetEnabled8; an unwind that cannot resume here returns at
                // once.
                uint _a = ctx.R5;
                uint _b = 0U;
                uint _r = _a + _b;
                ctx.N = (int)_r < 0;
                ctx.Z = _r == 0U;
                ctx.C = _r < _a;
                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                ctx.R0 = _r;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134626921; unk_FixLinkedMovesSetEnabled8(ctx); if (IsUnwinding && !TryResumeAt(134626920)) return;
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4–R7, then pops the return address into R0.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_;
                ctx.R4 = Read32(_v1_, 1191200512U);
                ctx.R5 = Read32(_v1_ + 4U, 1191200512U);
                ctx.R6 = Read32(_v1_ + 8U, 1191200512U);
                ctx.R7 = Read32(_v1_ + 12U, 1191200512U);
                Cycles -= SequentialSaving(_v1_, 4);
                ctx.R13 = _v0_ + 16U;
            }
            {
                // Returns when the popped target equals function_base, throws JumpError for
                // targets in the 60 bytes from 134626866, and otherwise uses IndirectJump.
                uint _v0_ = ctx.R13;
                uint _v1_ = _v0_;
                ctx.R0 = Read32(_v1_, 0U);
                ctx.R13 = _v0_ + 4U;
            }
            {uint _tmp_ = ctx.R0; Cycles += JumpCycles(_tmp_, (_tmp_ & 1) != 0); if ((_tmp_ & ~1U) != function_base) { if ((_tmp_ & ~1U) - 134626866U < 60U) throw JumpError("sub_8063E30", 134626924U, _tmp_); IndirectJump(ctx, _tmp_); }}
        }
    }
}
