/*
 * Computes a bounding cell rectangle from two pairs of signed words, then runs the checks selected
 * by a flag word and returns a code for the first check that reports a hit. The pair at R1 is
 * divided by 2048 rounding toward zero to give the start cell. The pair at R2, each word first
 * reduced by one, gives the inclusive end cell. Start and size are kept in a 16-byte stack area
 * that the first two checks receive by pointer. Each flag bit at R0+0x11C enables one call in a
 * fixed order, and the result in R0 is 1, 4, 8, 0x10 or 0. Emulated cycles are charged to
 * Scheduler.Cycles throughout.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using AGBModern;
#pragma warning disable CS0219, CS0649

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80A9488(RecompContext ctx) {
            // Return address with the Thumb bit cleared; the epilogue compares the popped return
            // address against it to decide between a plain return and an indirect jump.
            uint returnAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1);
            // Runs due scheduler events before any work, so those events see the caller's register
            // state.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint addr;
            // Pushes R4–R7 and LR in ascending order, so LR sits 16 bytes above R4; the epilogue
            // pops in the same layout.
            addr = ctx.R13 - 20;
            Write32(addr + (0), ctx.R4);
            Write32(addr + (4), ctx.R5);
            Write32(addr + (8), ctx.R6);
            Write32(addr + (12), ctx.R7);
            Write32(addr + (16), ctx.R14);
            // The five-word store is charged as one sequential burst, so the estimated saving is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 -= 20;
            // R8 is callee-saved but Thumb push cannot name it, so it is moved through R7 and
            // pushed separately, below R4.
            ctx.R7 = ctx.R8;
            addr = ctx.R13 - 4;
            Write32(addr + (0), ctx.R7);
            ctx.R13 -= 4;
            // Reserves 16 bytes of locals: sp+0 and sp+4 hold the start cell, sp+8 and sp+12 the
            // width and height.
            ctx.R13 -= 16;
            // Inputs move to callee-saved registers so they survive the calls: R5 is the object
            // with the flags, R7 the start-pair pointer, R8 the end-pair pointer.
            ctx.R5 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R8 = ctx.R2;
            ctx.R0 = Loads.Word(ctx.R7 + (0), 0xda01da01);
            uint _297 = ctx.R0;
            uint _298 = 0;
            // Comparing with 0 never overflows, so V is false and N != V simply means the word is
            // negative.
            uint _299 = (_297 - _298);
            ctx.N = (int)(_299) < 0;
            ctx.V = ((((_297 ^ ((_298))) & ((_297 ^ (_299)))) & 0x80000000) != 0);
            if (!(ctx.N == ctx.V)) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // Adding 2047 before the arithmetic shift makes the divide by 2048 round toward
                // zero. For example, -1 becomes 2046 >> 11 = 0, while a plain shift would give -1.
                ctx.R1 = (0x7ff);
                ctx.R0 += ctx.R1;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            ctx.R0 = (uint)((int)(ctx.R0) >> 11);
            // The first start coordinate is kept in R12 as well as at sp+0, for the width
            // calculation below.
            ctx.R12 = ctx.R0;
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R7 + (4), 0xda01da01);
            uint _300 = ctx.R0;
            uint _301 = 0;
            uint _302 = (_300 - _301);
            ctx.N = (int)(_302) < 0;
            ctx.V = ((((_300 ^ ((_301))) & ((_300 ^ (_302)))) & 0x80000000) != 0);
            if (!(ctx.N == ctx.V)) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R3 = (0x7ff);
                ctx.R0 += ctx.R3;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            ctx.R4 = (uint)((int)(ctx.R0) >> 11);
            Write32(ctx.R13 + 4, ctx.R4);
            ctx.R6 = ctx.R8;
            // The end words are reduced by one before dividing, so an end exactly on a cell
            // boundary stays in the previous cell. For example, 0x2800 becomes 0x27FF >> 11 = 4.
            ctx.R3 = Loads.Word(ctx.R6 + (0), 0x28002800);
            ctx.R0 = (ctx.R3 - 1);
            uint _303 = ctx.R0;
            uint _304 = 0;
            uint _305 = (_303 - _304);
            ctx.N = (int)(_305) < 0;
            ctx.V = ((((_303 ^ ((_304))) & ((_303 ^ (_305)))) & 0x80000000) != 0);
            if (!(ctx.N == ctx.V)) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R6 = (0x7fe);
                // When negative, adding 0x7FE to the original word equals adding 0x7FF to the word
                // minus one, which keeps the rounding toward zero.
                ctx.R0 = (ctx.R3 + ctx.R6);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = (uint)((int)(ctx.R0) >> 11);
            ctx.R0 = ctx.R8;
            ctx.R3 = Loads.Word(ctx.R0 + (4), 0x28002800);
            ctx.R0 = (ctx.R3 - 1);
            uint _306 = ctx.R0;
            uint _307 = 0;
            uint _308 = (_306 - _307);
            ctx.N = (int)(_308) < 0;
            ctx.V = ((((_306 ^ ((_307))) & ((_306 ^ (_308)))) & 0x80000000) != 0);
            if (!(ctx.N == ctx.V)) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R6 = (0x7fe);
                ctx.R0 = (ctx.R3 + ctx.R6);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 2, 3, 0, 1);
            ctx.R2 = (uint)((int)(ctx.R0) >> 11);
            ctx.R3 = ctx.R12;
            // Width = end cell − start cell + 1, an inclusive count. For example, start 0x1800
            // gives 3 and end 0x2800 gives 4, so the width is 2.
            ctx.R0 = (ctx.R1 - ctx.R3);
            ctx.R0 += 1;
            Write32(ctx.R13 + 8, ctx.R0);
            ctx.R0 = (ctx.R2 - ctx.R4);
            ctx.R0 += 1;
            // R2, and then R4, point at the width/height pair; R4 is passed as the second pointer
            // argument to the first two checks.
            ctx.R2 = (ctx.R13 + 0x8);
            Write32(ctx.R2 + 4, ctx.R0);
            // 0x8E shifted left once is 0x11C, the offset of the flag word within the object in
            // R5. Each later check re-reads this word, so it is loaded again each time.
            ctx.R6 = (0x8e);
            ctx.R6 <<= 0x1;
            ctx.R0 = (ctx.R5 + ctx.R6);
            ctx.R0 = Loads.Word((uint)ctx.R0, 0x40084008);
            ctx.R1 = 0x1;
            ctx.R0 &= ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.Z = (ctx.R0 == 0);
            if (!(ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Bit 0 set: R0 points at the start pair and R1 at the size pair. R1 is copied
                // through an add of zero, which only refreshes the flags.
                ctx.R0 = ctx.R13;
                uint _309 = ctx.R4;
                uint _310 = 0x0;
                uint _311 = (_309 + _310);
                ctx.N = (int)(_311) < 0;
                ctx.Z = (_311 == 0);
                ctx.C = (_311 < _309);
                ctx.V = ((0x0 ^ _311) & (_309 ^ _311)) >> 31 != 0;
                ctx.R1 = _311;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // LR carries the resume address with the Thumb bit set. After the call, an unwind
                // that cannot resume here returns at once and skips the epilogue below.
                ctx.R14 = 0x80a94ff;
                Funcs.CheckMapCollision_80A585C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a94fe)) {
                    return ;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the callee's result is tested; any nonzero byte counts as a
                // hit and returns 1.
                ctx.R0 = ctx.R0 << 24;
                uint _312 = ctx.R0;
                uint _313 = 0;
                uint _314 = (_312 - _313);
                ctx.Z = (_314 == 0);
                ctx.C = (_312 >= _313);
                ctx.V = ((((_312 ^ ((_313))) & ((_312 ^ (_314)))) & 0x80000000) != 0);
                // A zero result from the bit 0 check falls through to the bit 1 check; it is not
                // returned.
                if (!(ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8D00;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R1 = (0x8e);
            ctx.R1 <<= 0x1;
            ctx.R0 = (ctx.R5 + ctx.R1);
            ctx.R0 = Loads.Word((uint)ctx.R0, 0x40084008);
            ctx.R1 = 0x2;
            ctx.R0 &= ctx.R1;
            ctx.Z = (ctx.R0 == 0);
            // Bit 1 clear skips straight to the bit 2 check.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A8D20;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            uint _315 = ctx.R4;
            uint _316 = 0x0;
            uint _317 = (_315 + _316);
            ctx.N = (int)(_317) < 0;
            ctx.Z = (_317 == 0);
            ctx.C = (_317 < _315);
            ctx.V = ((0x0 ^ _317) & (_315 ^ _317)) >> 31 != 0;
            ctx.R1 = _317;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a951d;
            // Takes the same two pointer arguments as the bit 0 check and also returns 1 on a
            // nonzero low byte.
            Funcs.sub_80A58C8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a951c)) {
                return ;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint _318 = ctx.R0;
            uint _319 = 0;
            uint _320 = (_318 - _319);
            ctx.Z = (_320 == 0);
            ctx.C = (_318 >= _319);
            ctx.V = ((((_318 ^ ((_319))) & ((_318 ^ (_320)))) & 0x80000000) != 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_080A8D20;
            }
            L_080A8D00:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Code 1 is shared by the bit 0 and bit 1 checks, so a caller cannot tell which of the
            // two hit.
            uint _321 = 0x1;
            ctx.N = (int)(_321) < 0;
            ctx.Z = (_321 == 0);
            ctx.R0 = _321;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_080A8DFC;
            L_080A8D20:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R3 = (0x8e);
            ctx.R3 <<= 0x1;
            ctx.R0 = (ctx.R5 + ctx.R3);
            ctx.R0 = Loads.Word((uint)ctx.R0, 0x40084008);
            ctx.R1 = 0x4;
            ctx.R0 &= ctx.R1;
            ctx.Z = (ctx.R0 == 0);
            if (!(ctx.Z)) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R6 = 0x0;
                // R6 is zero, so this is the signed halfword at the start of the object. R1 still
                // holds the mask value 4 from above, and R2 and R3 pass the original two pair
                // pointers.
                ctx.R0 = Loads.SignedHalfword((uint)(ctx.R5 + ((int)ctx.R6)), 0x46434643);
                uint _322 = ctx.R7;
                uint _323 = 0x0;
                uint _324 = (_322 + _323);
                ctx.N = (int)(_324) < 0;
                ctx.Z = (_324 == 0);
                ctx.C = (_324 < _322);
                ctx.V = ((0x0 ^ _324) & (_322 ^ _324)) >> 31 != 0;
                ctx.R2 = _324;
                ctx.R3 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80a954d;
                Funcs.GetLivesCollision_80A92A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a954c)) {
                    return ;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 16 keeps only the low halfword as a signed value. A negative
                // halfword means no hit and falls on to the next check; zero or positive returns
                // 4.
                ctx.R0 = ctx.R0 << 16;
                uint _325 = ctx.R0;
                uint _326 = 0;
                uint _327 = (_325 - _326);
                ctx.N = (int)(_327) < 0;
                ctx.C = (_325 >= _326);
                ctx.V = ((((_325 ^ ((_326))) & ((_325 ^ (_327)))) & 0x80000000) != 0);
                if (!(ctx.N == ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _328 = 0x4;
                    ctx.N = (int)(_328) < 0;
                    ctx.Z = (_328 == 0);
                    ctx.R0 = _328;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8DFC;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R1 = (0x8e);
            ctx.R1 <<= 0x1;
            ctx.R0 = (ctx.R5 + ctx.R1);
            ctx.R0 = Loads.Word((uint)ctx.R0, 0x40084008);
            ctx.R1 = 0x8;
            ctx.R0 &= ctx.R1;
            ctx.Z = (ctx.R0 == 0);
            if (!(ctx.Z)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Bit 3 check: R0 = 4, R1 and R2 are the original pair pointers. The result is
                // tested the same way, and a non-negative low halfword returns 8.
                ctx.R0 = 0x4;
                uint _329 = ctx.R7;
                uint _330 = 0x0;
                uint _331 = (_329 + _330);
                ctx.N = (int)(_331) < 0;
                ctx.Z = (_331 == 0);
                ctx.C = (_331 < _329);
                ctx.V = ((0x0 ^ _331) & (_329 ^ _331)) >> 31 != 0;
                ctx.R1 = _331;
                ctx.R2 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80a9571;
                Funcs.sub_80AC4C8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a9570)) {
                    return ;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 16;
                uint _332 = ctx.R0;
                uint _333 = 0;
                uint _334 = (_332 - _333);
                ctx.N = (int)(_334) < 0;
                ctx.C = (_332 >= _333);
                ctx.V = ((((_332 ^ ((_333))) & ((_332 ^ (_334)))) & 0x80000000) != 0);
                if (!(ctx.N == ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _335 = 0x8;
                    ctx.N = (int)(_335) < 0;
                    ctx.Z = (_335 == 0);
                    ctx.R0 = _335;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8DFC;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R3 = (0x8e);
            ctx.R3 <<= 0x1;
            ctx.R0 = (ctx.R5 + ctx.R3);
            ctx.R0 = Loads.Word((uint)ctx.R0, 0x40084008);
            ctx.R1 = 0x10;
            ctx.R0 &= ctx.R1;
            uint _336 = ctx.R0;
            uint _337 = 0x0;
            uint _338 = (_336 - _337);
            ctx.Z = (_338 == 0);
            ctx.C = (_336 >= _337);
            ctx.V = ((((_336 ^ ((_337))) & ((_336 ^ (_338)))) & 0x80000000) != 0);
            // Branches on the masked value directly; the flags computed just above do not affect
            // this test.
            if (!((ctx.R0 == 0))) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Bit 4 check: R0 = 0x40 with the same pair pointers. A non-negative low halfword
                // returns 0x10.
                ctx.R0 = 0x40;
                uint _339 = ctx.R7;
                uint _340 = 0x0;
                uint _341 = (_339 + _340);
                ctx.N = (int)(_341) < 0;
                ctx.Z = (_341 == 0);
                ctx.C = (_341 < _339);
                ctx.V = ((0x0 ^ _341) & (_339 ^ _341)) >> 31 != 0;
                ctx.R1 = _341;
                ctx.R2 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80a9595;
                Funcs.FindGroundEvent(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a9594)) {
                    return ;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 16;
                uint _342 = ctx.R0;
                uint _343 = 0;
                uint _344 = (_342 - _343);
                ctx.N = (int)(_344) < 0;
                ctx.C = (_342 >= _343);
                ctx.V = ((((_342 ^ ((_343))) & ((_342 ^ (_344)))) & 0x80000000) != 0);
                if (!(ctx.N == ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _345 = 0x10;
                    ctx.N = (int)(_345) < 0;
                    ctx.Z = (_345 == 0);
                    ctx.R0 = _345;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_080A8DFC;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Reached only when no enabled check reported a hit, or no flag bit 0–4 was set.
            uint _346 = 0;
            ctx.N = (int)(_346) < 0;
            ctx.Z = (_346 == 0);
            ctx.R0 = _346;
            L_080A8DFC:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Releases the 16 bytes of locals, then restores R8, R4–R7 and the return address in
            // the reverse of the prologue order. R0 is left untouched as the result.
            ctx.R13 += 16;
            uint _347 = ctx.R13;
            addr = _347;
            ctx.R3 = Read32(addr + (0), 0xbcf0bcf0);
            ctx.R13 += 4;
            ctx.R8 = ctx.R3;
            uint _348 = ctx.R13;
            addr = _348;
            ctx.R4 = Read32(addr + (0), 0x47084708);
            ctx.R5 = Read32(addr + (4), 0x47084708);
            ctx.R6 = Read32(addr + (8), 0x47084708);
            ctx.R7 = Read32(addr + (12), 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 += 16;
            uint _349 = ctx.R13;
            addr = _349;
            // The return address is popped into R1, so R1 does not keep any value across this
            // return.
            ctx.R1 = Read32(addr + (0), 0xb5f0b5f0);
            ctx.R13 += 4;
            uint _351 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_351, (_351 & 1u) != 0);
            // A popped address equal to the entry LR is a normal return to the caller. Anything
            // else is followed as an indirect jump, unless it falls inside this function's own
            // range, where it raises a jump error.
            if ((_351 & ~1u) != returnAddr) {
                if (((_351 & ~1u) - 0x80a948a) < 0x122) { // inlined jump error check
                    throw Recomp.JumpError("sub_80A9488", 0x080a95aa, _351);
                }
                Recomp.IndirectJump(ctx, _351);
            }
        }
    }
}
