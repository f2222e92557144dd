/*
 * Runs five emulated routines that share one frame convention. Each routine pushes its saved
 * registers and the return address onto the stack at R13, charges cycles to Scheduler, and passes
 * arguments to callees in R0–R2 with R14 set to the return address plus one. After every call it
 * checks IsUnwinding and leaves early if TryResumeAt rejects the resume point. At the end it pops
 * R4 where it was saved, then pops the return address into R0 and either returns normally to the
 * C# caller or dispatches through IndirectJump. sub_80891F0 ties the others together: it passes
 * the entry addresses of sub_80891B0, sub_808919C and sub_80891D0, each plus one, to sub_80855E4.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes the pointer from CutsceneGetLeader and passes it to sub_8086448. It then
            /// waits, runs CutsceneLookAroundEffect_Async on the pointer, and waits again. Finally
            /// it passes the pointer plus 12 to ShiftCameraToPosition. The pointer is kept in R4
            /// across these calls, so R4 is saved on entry and restored before returning.
            /// </summary>
            public static void sub_8089168(RecompContext ctx) {
                // The caller's return address without bit 0. At the end, a popped address equal to
                // this one means an ordinary return, so the method simply falls out instead of
                // jumping.
                uint tailTarget = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                // Pending scheduler events are handled once the cycle count reaches NextEvent.
                // This check happens before the frame is pushed, so events see the caller's stack.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // Pushes R4 at [R13] and R14 at [R13+4]. The pops near the end read them back in
                // that order and must stay in step with this layout.
                ctx.R13 = ctx.R13 - 8;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                // Takes back part of the cost of the two-word store, as computed by
                // SequentialSaving, from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set (0x808916F). The matching TryResumeAt below
                // uses the same address with that bit cleared (0x808916E).
                ctx.R14 = 0x808916F;
                CutsceneGetLeader(ctx);
                // While unwinding, the method returns at once if the resume point is not accepted.
                // The pushed frame is then left on the emulated stack and is not popped here.
                if (IsUnwinding && !TryResumeAt(0x808916E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Copies the result in R0 into R4 by adding zero. N and Z follow the value, while
                // C and V always come out false because adding 0 can neither carry nor overflow.
                uint t1_8089168 = ctx.R0;
                uint t0_8089168 = 0;
                uint t2_8089168 = t1_8089168 + t0_8089168;
                ctx.N = (int)(t2_8089168) < 0;
                ctx.Z = t2_8089168 == 0;
                ctx.C = t2_8089168 < t1_8089168;
                ctx.V = ((t1_8089168 ^ t2_8089168) & (t0_8089168 ^ t2_8089168)) >> 31 != 0;
                ctx.R4 = t2_8089168;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8089175;
                // R0 still holds the CutsceneGetLeader result at this point, so sub_8086448
                // receives the same pointer that was stored in R4.
                sub_8086448(ctx);
                if (IsUnwinding && !TryResumeAt(0x8089174)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The arguments for DungeonWaitFrames_Async are R0 = 10 and R1 = 70. The flags are
                // set only from the value moved into R1.
                ctx.R0 = 10;
                uint t3_8089168 = 70;
                ctx.N = (int)(t3_8089168) < 0;
                ctx.Z = t3_8089168 == 0;
                ctx.R1 = t3_8089168;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808917D;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808917C)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t4_8089168 = ctx.R4;
                uint t5_8089168 = 0;
                uint t6_8089168 = t4_8089168 + t5_8089168;
                ctx.N = (int)(t6_8089168) < 0;
                ctx.Z = t6_8089168 == 0;
                ctx.C = t6_8089168 < t4_8089168;
                ctx.V = ((t4_8089168 ^ t6_8089168) & (t5_8089168 ^ t6_8089168)) >> 31 != 0;
                // R0 is reloaded from R4, because the wait call above is free to overwrite R0.
                ctx.R0 = t6_8089168;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8089183;
                CutsceneLookAroundEffect_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x8089182)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 10;
                uint t7_8089168 = 70;
                ctx.N = (int)(t7_8089168) < 0;
                ctx.Z = t7_8089168 == 0;
                ctx.R1 = t7_8089168;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808918B;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x808918A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R4 now holds the pointer plus 12, with no flags set. The R0 copy below sets only
                // C and V, and N and Z come from the move of 0x10 into R1.
                ctx.R4 = ctx.R4 + 0xC;
                uint t8_8089168 = ctx.R4;
                uint t9_8089168 = 0;
                uint t10_8089168 = t8_8089168 + t9_8089168;
                ctx.C = t10_8089168 < t8_8089168;
                ctx.V = ((t8_8089168 ^ t10_8089168) & (t9_8089168 ^ t10_8089168)) >> 31 != 0;
                ctx.R0 = t10_8089168;
                uint t11_8089168 = 0x10;
                ctx.N = (int)(t11_8089168) < 0;
                ctx.Z = t11_8089168 == 0;
                ctx.R1 = t11_8089168;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8089195;
                ShiftCameraToPosition(ctx);
                if (IsUnwinding && !TryResumeAt(0x8089194)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint t12_8089168 = ctx.R13;
                // Restores R4 from [R13]. The second argument passed to Read32 is used as given.
                ctx.R4 = Memory.Read32(t12_8089168 + 0, 1191200512u);
                ctx.R13 = ctx.R13 + 4;
                uint t13_8089168 = ctx.R13;
                // Pops the return address saved on entry into R0 rather than into a PC, so the
                // code below can decide how to leave.
                ctx.R0 = Memory.Read32(t13_8089168 + 0, 0u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Any other address is treated as a jump. Addresses inside this routine raise
                // JumpError, and all others are dispatched through IndirectJump.
                if ((ctx.R0 & ~ 1u) != tailTarget) {
                    // The unsigned subtraction tests the range [0x808916A, 0x808919A). For
                    // example, 0x8089170 gives 6 < 48 and throws, while 0x8089168 wraps to a huge
                    // value and goes to IndirectJump.
                    if ((ctx.R0 & ~ 1u) - 0x808916Au < 48)
                    {
                        throw JumpError("sub_8089168", 0x8089198, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
            /// <summary>
            /// Calls IncreaseEntityPixelPos with R0 passed through unchanged, R1 = 0 and R2 = -512.
            /// It saves only R14, because it keeps nothing across the call.
            /// </summary>
            public static void sub_808919C(RecompContext ctx) {
                uint tailTarget = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 4;
                Memory.Write32(ctx.R13 + 0, ctx.R14);
                // 0xFFFFFE00 is -512 as a signed 32-bit value. It is loaded without touching the
                // flags, and N and Z come from the zero moved into R1.
                uint t1_808919C = 0xFFFFFE00;
                ctx.R2 = t1_808919C;
                uint t2_808919C = 0;
                ctx.N = (int)(t2_808919C) < 0;
                ctx.Z = t2_808919C == 0;
                ctx.R1 = t2_808919C;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80891A7;
                IncreaseEntityPixelPos(ctx);
                if (IsUnwinding && !TryResumeAt(0x80891A6)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint t3_808919C = ctx.R13;
                // Pops the only saved word, the return address, into R0.
                ctx.R0 = Memory.Read32(t3_808919C + 0, 0u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~ 1u) != tailTarget) {
                    // Any address from 0x808919E up to, but not including, 0x80891B0 lands inside
                    // this routine and throws.
                    if ((ctx.R0 & ~ 1u) - 0x808919Eu < 18)
                    {
                        throw JumpError("sub_808919C", 0x80891A8, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
            /// <summary>
            /// Calls sub_806CDD4 with R0 passed through, R1 = 0 and R2 = 4. It then reads the word
            /// at offset 112 of the same R0 object and writes the byte 1 at that word plus 351.
            /// </summary>
            public static void sub_80891B0(RecompContext ctx) {
                uint tailTarget = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 8;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                // The object pointer is kept in R4 so it survives the call. C and V are cleared as
                // a side effect of adding zero.
                uint t1_80891B0 = ctx.R0;
                uint t0_80891B0 = 0;
                uint t2_80891B0 = t1_80891B0 + t0_80891B0;
                ctx.C = t2_80891B0 < t1_80891B0;
                ctx.V = ((t1_80891B0 ^ t2_80891B0) & (t0_80891B0 ^ t2_80891B0)) >> 31 != 0;
                ctx.R4 = t2_80891B0;
                uint t3_80891B0 = 0;
                ctx.N = (int)(t3_80891B0) < 0;
                ctx.Z = t3_80891B0 == 0;
                ctx.R1 = t3_80891B0;
                // After this move, N and Z reflect the 4 loaded into R2, not the earlier zero in
                // R1.
                uint t4_80891B0 = 4;
                ctx.N = (int)(t4_80891B0) < 0;
                ctx.Z = t4_80891B0 == 0;
                ctx.R2 = t4_80891B0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80891BD;
                sub_806CDD4(ctx);
                if (IsUnwinding && !TryResumeAt(0x80891BC)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
                // The call's result in R0 is discarded and replaced by the word at R4+112. For
                // example, if that word is 0x3000000, the byte is stored at 0x300015F.
                ctx.R0 = Loads.Word(ctx.R4 + 112, 411113601u);
                ctx.R2 = 351;
                uint t7_80891B0 = ctx.R0;
                uint t8_80891B0 = ctx.R2;
                uint t9_80891B0 = t7_80891B0 + t8_80891B0;
                ctx.C = t9_80891B0 < t7_80891B0;
                ctx.V = ((t7_80891B0 ^ t9_80891B0) & (t8_80891B0 ^ t9_80891B0)) >> 31 != 0;
                ctx.R1 = t9_80891B0;
                uint t10_80891B0 = 1;
                ctx.N = (int)(t10_80891B0) < 0;
                ctx.Z = t10_80891B0 == 0;
                ctx.R0 = t10_80891B0;
                // Stores only the low byte of R0, so just one byte at the computed address
                // changes.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                uint t11_80891B0 = ctx.R13;
                ctx.R4 = Memory.Read32(t11_80891B0 + 0, 1191200512u);
                ctx.R13 = ctx.R13 + 4;
                uint t12_80891B0 = ctx.R13;
                ctx.R0 = Memory.Read32(t12_80891B0 + 0, 23003487u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~ 1u) != tailTarget) {
                    // The same range test as the other routines, here covering [0x80891B2,
                    // 0x80891D0).
                    if ((ctx.R0 & ~ 1u) - 0x80891B2u < 30)
                    {
                        throw JumpError("sub_80891B0", 0x80891CA, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
            /// <summary>
            /// Matches sub_80891B0 step for step, except that it passes R1 = 7 to sub_806CDD4 and
            /// writes the byte 0 instead of 1 at [word at +112] + 351.
            /// </summary>
            public static void sub_80891D0(RecompContext ctx) {
                uint tailTarget = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 8;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                uint t1_80891D0 = ctx.R0;
                uint t0_80891D0 = 0;
                uint t2_80891D0 = t1_80891D0 + t0_80891D0;
                ctx.C = t2_80891D0 < t1_80891D0;
                ctx.V = ((t1_80891D0 ^ t2_80891D0) & (t0_80891D0 ^ t2_80891D0)) >> 31 != 0;
                ctx.R4 = t2_80891D0;
                uint t3_80891D0 = 7;
                ctx.N = (int)(t3_80891D0) < 0;
                ctx.Z = t3_80891D0 == 0;
                ctx.R1 = t3_80891D0;
                uint t4_80891D0 = 4;
                ctx.N = (int)(t4_80891D0) < 0;
                ctx.Z = t4_80891D0 == 0;
                ctx.R2 = t4_80891D0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80891DD;
                sub_806CDD4(ctx);
                if (IsUnwinding && !TryResumeAt(0x80891DC)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 112, 411113601u);
                ctx.R2 = 351;
                uint t7_80891D0 = ctx.R0;
                uint t8_80891D0 = ctx.R2;
                uint t9_80891D0 = t7_80891D0 + t8_80891D0;
                ctx.C = t9_80891D0 < t7_80891D0;
                ctx.V = ((t7_80891D0 ^ t9_80891D0) & (t8_80891D0 ^ t9_80891D0)) >> 31 != 0;
                ctx.R1 = t9_80891D0;
                uint t10_80891D0 = 0;
                ctx.N = (int)(t10_80891D0) < 0;
                ctx.Z = t10_80891D0 == 0;
                ctx.R0 = t10_80891D0;
                // Writes a byte of 0 at the computed address, where sub_80891B0 writes 1.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                uint t11_80891D0 = ctx.R13;
                ctx.R4 = Memory.Read32(t11_80891D0 + 0, 1191200512u);
                ctx.R13 = ctx.R13 + 4;
                uint t12_80891D0 = ctx.R13;
                ctx.R0 = Memory.Read32(t12_80891D0 + 0, 23003487u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~ 1u) != tailTarget) {
                    if ((ctx.R0 & ~ 1u) - 0x80891D2u < 30)
                    {
                        throw JumpError("sub_80891D0", 0x80891EA, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
            /// <summary>
            /// Passes 0x80891B1 to sub_80855E4 once. It then repeats a pair of calls 48 times:
            /// sub_80855E4 with 0x808919D, then DungeonRunFrameActions with 70. It finishes by
            /// passing 0x80891D1 to sub_80855E4.
            /// </summary>
            public static void sub_80891F0(RecompContext ctx) {
                uint tailTarget = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 8;
                Memory.Write32(ctx.R13 + 0, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                // 0x80891B1 is the entry address of sub_80891B0 with bit 0 set, handed over in R0
                // as the argument.
                uint t1_80891F0 = 0x80891B1;
                ctx.R0 = t1_80891F0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80891F9;
                sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(0x80891F8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 is the loop counter. It starts at 47 and is decremented before the test, so
                // the body runs for the values 47 down to 0, which is 48 passes.
                uint t3_80891F0 = 47;
                ctx.N = (int)(t3_80891F0) < 0;
                ctx.Z = t3_80891F0 == 0;
                ctx.R4 = t3_80891F0;
                // Each pass begins with its own event check, so scheduler events are serviced
                // between iterations as well as at entry.
                do
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    // 0x808919D is the entry address of sub_808919C with bit 0 set.
                    uint t5_80891F0 = 0x808919D;
                    ctx.R0 = t5_80891F0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8089201;
                    sub_80855E4(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8089200)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint t7_80891F0 = 70;
                    ctx.N = (int)(t7_80891F0) < 0;
                    ctx.Z = t7_80891F0 == 0;
                    ctx.R0 = t7_80891F0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8089207;
                    DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8089206)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The counter is decremented without setting flags. The compare that follows
                    // sets them.
                    ctx.R4 = ctx.R4 - 1;
                    uint t10_80891F0 = ctx.R4;
                    uint t11_80891F0 = 0;
                    uint t12_80891F0 = t10_80891F0 - t11_80891F0;
                    ctx.N = (int)(t12_80891F0) < 0;
                    ctx.Z = t12_80891F0 == 0;
                    ctx.C = t10_80891F0 >= t11_80891F0;
                    ctx.V = ((t10_80891F0 ^ t11_80891F0) & (t10_80891F0 ^ t12_80891F0)) >> 31 != 0;
                    // Comparing with zero gives V = 0 every time, so N != V reduces to N. The loop
                    // exits on the first pass where the counter turns negative: 0 becomes -1,
                    // which gives 0xFFFFFFFF.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                while (true);
                // 0x80891D1 is the entry address of sub_80891D0 with bit 0 set.
                uint t14_80891F0 = 0x80891D1;
                ctx.R0 = t14_80891F0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8089213;
                sub_80855E4(ctx);
                if (IsUnwinding && !TryResumeAt(0x8089212)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                // Restores R4, which served as the loop counter, to the caller's value.
                uint t16_80891F0 = ctx.R13;
                ctx.R4 = Memory.Read32(t16_80891F0 + 0, 1191200512u);
                ctx.R13 = ctx.R13 + 4;
                uint t17_80891F0 = ctx.R13;
                ctx.R0 = Memory.Read32(t17_80891F0 + 0, 2444333489u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~ 1u) != tailTarget) {
                    // This routine's own range is [0x80891F2, 0x8089224), 50 bytes long.
                    if ((ctx.R0 & ~ 1u) - 0x80891F2u < 50) {
                        throw JumpError("sub_80891F0", 0x8089216, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
            /// <summary>
            /// Reads two words from the object in R0, at offsets 16 and 12, using signed
            /// comparisons. Depending on their values, it makes at most one IncreaseEntityPixelPos
            /// call with R1 and R2 chosen from the bands of the word at +12. When the word at +16
            /// is not above 36864, no call is made.
            /// </summary>
            public static void sub_8089224(RecompContext ctx) {
                uint tailTarget = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R13 = ctx.R13 - 4;
                Memory.Write32(ctx.R13 + 0, ctx.R14);
                // R3 keeps the object pointer, because R0 and R1 are reused as scratch registers
                // for the comparisons.
                ctx.R3 = ctx.R0;
                // The threshold 144 << 8 is 36864. Only the Z, N and V flags are tested, so the
                // comparison is signed.
                ctx.R1 = Loads.Word(ctx.R3 + 16, 33554944u);
                ctx.R0 = 144;
                ctx.R0 = ctx.R0 << 8;
                uint t1_8089224 = ctx.R1;
                uint t2_8089224 = ctx.R0;
                uint t3_8089224 = t1_8089224 - t2_8089224;
                ctx.N = (int)(t3_8089224) < 0;
                ctx.Z = t3_8089224 == 0;
                ctx.C = t1_8089224 >= t2_8089224;
                ctx.V = ((t1_8089224 ^ t2_8089224) & (t1_8089224 ^ t3_8089224)) >> 31 != 0;
                // This is a signed greater-than. For example, 36864 itself, or any value with bit
                // 31 set, skips to the plain return at the else branch.
                if (!(ctx.Z || ctx.N != ctx.V))
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // The word at +12 selects the band. The first threshold is 58367.
                    ctx.R1 = Loads.Word(ctx.R3 + 12, 1115767425u);
                    ctx.R0 = 58367;
                    uint t5_8089224 = ctx.R1;
                    uint t6_8089224 = ctx.R0;
                    uint t7_8089224 = t5_8089224 - t6_8089224;
                    ctx.N = (int)(t7_8089224) < 0;
                    ctx.Z = t7_8089224 == 0;
                    ctx.V = ((t5_8089224 ^ t6_8089224) & (t5_8089224 ^ t7_8089224)) >> 31 != 0;
                    int moveKind;
                    // This branch is taken when the word at +12 is at most 58367, signed.
                    if (!(!ctx.Z && ctx.N == ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The second threshold is 180 << 8 = 46080. A value at or below it takes
                        // kind 0, and a value in 46081..58367 takes kind 1 with R1 = -512.
                        ctx.R0 = 180;
                        ctx.R0 = ctx.R0 << 8;
                        uint t9_8089224 = ctx.R1;
                        uint t10_8089224 = ctx.R0;
                        uint t11_8089224 = t9_8089224 - t10_8089224;
                        ctx.N = (int)(t11_8089224) < 0;
                        ctx.Z = t11_8089224 == 0;
                        ctx.V = ((t9_8089224 ^ t10_8089224) & (t9_8089224 ^ t11_8089224)) >> 31 != 0;
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            moveKind = 0;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // For kind 1, R1 keeps this -512 as the first offset. The kind 1 block
                            // then sets R2 to 0.
                            ctx.R1 = 0xFFFFFE00;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            moveKind = 1;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Both cycle charges apply on this path, because it passes through two
                        // branch points before reaching this compare.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        // A value in 58368..64511 falls to kind 0. Anything above 64511 is
                        // compared against the next threshold.
                        ctx.R0 = 64511;
                        uint t15_8089224 = ctx.R1;
                        uint t16_8089224 = ctx.R0;
                        uint t17_8089224 = t15_8089224 - t16_8089224;
                        ctx.N = (int)(t17_8089224) < 0;
                        ctx.Z = t17_8089224 == 0;
                        ctx.V = ((t15_8089224 ^ t16_8089224) & (t15_8089224 ^ t17_8089224)) >> 31 != 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // 138 << 9 = 70656. A value above it takes kind 2, and a value in
                            // 64512..70656 takes kind 1 with R1 = 128 << 2 = 512.
                            ctx.R0 = 138;
                            ctx.R0 = ctx.R0 << 9;
                            uint t23_8089224 = ctx.R1;
                            uint t24_8089224 = ctx.R0;
                            uint t25_8089224 = t23_8089224 - t24_8089224;
                            ctx.N = (int)(t25_8089224) < 0;
                            ctx.Z = t25_8089224 == 0;
                            ctx.V = ((t23_8089224 ^ t24_8089224) & (t23_8089224 ^ t25_8089224)) >> 31 != 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                moveKind = 2;
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R1 = 128;
                                ctx.R1 = ctx.R1 << 2;
                                moveKind = 1;
                            }
                        } else {
                            moveKind = 0;
                        }
                    }
                    // Kinds 0 and 2 both pass R1 = 0 and R2 = -512. Kind 1 passes R1 = ±512 and R2
                    // = 0. For example, a word of 50000 at +12 gives kind 1 with R1 = -512, and
                    // 66000 gives kind 1 with R1 = 512.
                    if (moveKind == 0)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // R2 is loaded before R0 and R1. The flags end up set from the zero moved
                        // into R1.
                        ctx.R2 = 0xFFFFFE00;
                        uint t19_8089224 = ctx.R3;
                        uint t20_8089224 = 0;
                        uint t21_8089224 = t19_8089224 + t20_8089224;
                        ctx.C = t21_8089224 < t19_8089224;
                        ctx.V = ((t19_8089224 ^ t21_8089224) & (t20_8089224 ^ t21_8089224)) >> 31 != 0;
                        ctx.R0 = t21_8089224;
                        uint t22_8089224 = 0;
                        ctx.N = (int)(t22_8089224) < 0;
                        ctx.Z = t22_8089224 == 0;
                        ctx.R1 = t22_8089224;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8089261;
                        IncreaseEntityPixelPos(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8089260)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else if (moveKind == 1)
                    {
                        // R1 is left as set during band selection, so this block must run only
                        // after one of the two kind 1 assignments.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        uint t13_8089224 = ctx.R3;
                        uint t14_8089224 = 0;
                        uint t26_8089224 = t13_8089224 + t14_8089224;
                        ctx.C = t26_8089224 < t13_8089224;
                        ctx.V = ((t13_8089224 ^ t26_8089224) & (t14_8089224 ^ t26_8089224)) >> 31 != 0;
                        ctx.R0 = t26_8089224;
                        uint t27_8089224 = 0;
                        ctx.N = (int)(t27_8089224) < 0;
                        ctx.Z = t27_8089224 == 0;
                        ctx.R2 = t27_8089224;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8089281;
                        IncreaseEntityPixelPos(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8089280)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Passes the same arguments as kind 0, but uses its own return address
                        // (0x808928D), so the resume point differs.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R2 = 0xFFFFFE00;
                        uint t28_8089224 = ctx.R3;
                        uint t29_8089224 = 0;
                        uint t30_8089224 = t28_8089224 + t29_8089224;
                        ctx.C = t30_8089224 < t28_8089224;
                        ctx.V = ((t28_8089224 ^ t30_8089224) & (t29_8089224 ^ t30_8089224)) >> 31 != 0;
                        ctx.R0 = t30_8089224;
                        uint t31_8089224 = 0;
                        ctx.N = (int)(t31_8089224) < 0;
                        ctx.Z = t31_8089224 == 0;
                        ctx.R1 = t31_8089224;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808928D;
                        IncreaseEntityPixelPos(ctx);
                        if (IsUnwinding && !TryResumeAt(0x808928C)) return;
                    }
                }
                else
                {
                    // When the +16 test fails, only the branch cost is charged, and control goes
                    // straight to the shared return.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint t32_8089224 = ctx.R13;
                // Pops the saved return address into R0. R4 was never pushed, because this routine
                // does not use it.
                ctx.R0 = Memory.Read32(t32_8089224 + 0, 4261477888u);
                ctx.R13 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~ 1u) != tailTarget) {
                    // This range, [0x8089226, 0x8089294), covers all three call sites and their
                    // resume addresses.
                    if ((ctx.R0 & ~ 1u) - 0x8089226u < 110)
                    {
                        throw JumpError("sub_8089224", 0x808928E, ctx.R0);
                    }
                    IndirectJump(ctx, ctx.R0);
                    return;
                }
            }
        }
    }
}
