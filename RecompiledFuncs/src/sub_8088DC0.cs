/*
 * Runs three routines against a shared RecompContext of emulated registers and N/Z/C/V flags,
 * reading and writing memory through Memory and Loads and adding each step's cost to
 * Scheduler.Cycles. sub_8088DC0 and sub_8088E5C share one shape. Each saves R4–R6, R8 and the link
 * value on the stack pointed to by R13, then keeps CutsceneGetLeader's result and two
 * GetEntityFromMonsterBehavior results (keys 11 and 12). It runs a fixed series of helper calls on
 * them and passes two halfwords read from the leader to sub_8085860. It fills two buffers with
 * CopyMonsterNameToBuffer, then restores registers and jumps to the saved address. sub_8088E5C
 * skips sub_8085374 and uses two HandleFaint_Async calls in place of the _call_via_r4 and
 * sub_806CDD4 steps. sub_8088EE8 only wraps sub_8086854; every call in all three sets R14 first
 * and checks Recomp.IsUnwinding afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            /// <summary>
            /// Arguments and results travel only in ctx registers: R13 is the stack pointer and R14
            /// holds the return address on entry. The stack is balanced, with 20 bytes pushed in
            /// the prologue and the same 20 popped before the final jump.
            /// </summary>
            public static void sub_8088DC0(RecompContext ctx) {
                // unchecked lets the 32-bit register arithmetic wrap instead of throwing. For
                // example, R13 - 16 near zero or a halfword field minus 3 going below zero simply
                // wraps.
                unchecked {
                    uint ra = ctx.R14;

                    #pragma warning disable CS0162, CS0164
                    // ra keeps the entry link value with bit 0 (the Thumb state bit) cleared, so
                    // the closing jump can tell a plain return to this method's caller from a jump
                    // anywhere else.
                    ra = ctx.R14 & ~1U;
                    // The entry fetch cost is added before the event check. Pending scheduler
                    // events are serviced in this method only here at entry, not between the later
                    // calls.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                    }
                    // t0–t2 are scratch values for computing flags and carry nothing from one step
                    // to the next.
                    uint t0, t1, t2;
                    // Pushes R4, R5, R6 and the link value as one 16-byte block, lowest register
                    // at the lowest address, matching the order the epilogue reads them back.
                    ctx.R13 = ctx.R13 - 16;
                    Memory.Write32(ctx.R13, ctx.R4); Memory.Write32(ctx.R13 + 4, ctx.R5); Memory.Write32(ctx.R13 + 8, ctx.R6); Memory.Write32(ctx.R13 + 12, ctx.R14);
                    // The four stores form one back-to-back burst starting at R13, so a
                    // sequential-access amount for them is taken back off the cycle count.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                    // R8 cannot go in the same push as the low registers, so it is copied into the
                    // already saved R6 and pushed on its own; the epilogue pops this word first.
                    ctx.R6 = ctx.R8;
                    ctx.R13 = ctx.R13 - 4;
                    Memory.Write32(ctx.R13, ctx.R6);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Before each call R14 gets the address just past the call with bit 0 set, so
                    // 0x8088dcb | 1 stays 0x8088dcb. The resume check below uses the same address
                    // with bit 0 clear, 0x8088dca.
                    ctx.R14 = (uint)(0x8088dcb | 1);
                    CutsceneGetLeader(ctx);
                    // While an unwind is in progress, execution goes on past this call only if
                    // TryResumeAt accepts this return point. Otherwise the method returns at once,
                    // leaving registers and the stack as the helper left them.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088dca)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // The R0 result of CutsceneGetLeader is held in R8 for the rest of the method
                    // and is read only near the end, as the base for two halfword loads.
                    ctx.R8 = ctx.R0;
                    // Passes 11 in R0 to GetEntityFromMonsterBehavior. The move also sets N and Z
                    // from the constant, so both end up clear.
                    ctx.R0 = 11;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088dd3 | 1);
                    GetEntityFromMonsterBehavior(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088dd2)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Copies R0 into R5 as an add of zero. Since t1 equals t0, C and V always come
                    // out false. N and Z are left to the following move of 12 into R0, which sets
                    // them.
                    t0 = ctx.R0;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R5 = t1;
                    ctx.R0 = 12;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088ddb | 1);
                    GetEntityFromMonsterBehavior(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088dda)) {
                        return;
                    }
                    // The second entity (key 12) goes to R6, this time with N and Z taken from the
                    // value itself. R5 and R6 are read again after several later calls, so the
                    // method depends on those calls keeping them.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    t0 = ctx.R0;
                    t1 = t0 + 0;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R6 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088de1 | 1);
                    // sub_80867F4 receives whatever R0 holds, which is the second entity just
                    // copied to R6.
                    sub_80867F4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088de0)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // sub_8086838 gets R0 = 0, R1 = 1 and R2 = 0. N and Z follow R2, so Z ends
                    // set.
                    ctx.R0 = 0;
                    ctx.R1 = 1;
                    ctx.R2 = 0;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088deb | 1);
                    sub_8086838(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088dea)) {
                        return;
                    }
                    // Nothing is set up between these two calls. sub_8085374 and sub_80854D4 each
                    // get whatever the previous call left in R0–R3.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088def | 1);
                    sub_8085374(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088dee)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088df3 | 1);
                    sub_80854D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088df2)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // sub_8085930 gets 4 in R0, with N and Z cleared by the move.
                    ctx.R0 = 4;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088df9 | 1);
                    sub_8085930(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088df8)) {
                        return;
                    }
                    // The constant 0x8086a3d is put in R4 and copied to R0 as the argument to
                    // sub_80855E4. R4 is not loaded again before the two _call_via_r4 calls that
                    // follow.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R4 = 0x8086a3d;
                    t0 = ctx.R4;
                    t1 = t0 + 0;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e01 | 1);
                    sub_80855E4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e00)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The first entity from R5 is passed in R0 to _call_via_r4, with N and Z set
                    // from its value and C and V cleared.
                    t0 = ctx.R5;
                    t1 = t0 + 0;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e07 | 1);
                    _call_via_r4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e06)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // sub_806CDD4 gets the first entity, 14 and 0 in R0–R2.
                    t0 = ctx.R5;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    ctx.R1 = 14;
                    ctx.R2 = 0;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e11 | 1);
                    sub_806CDD4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e10)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The same _call_via_r4 then sub_806CDD4 pair repeats for the second entity
                    // held in R6.
                    t0 = ctx.R6;
                    t1 = t0 + 0;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e17 | 1);
                    _call_via_r4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e16)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    t0 = ctx.R6;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    ctx.R1 = 14;
                    ctx.R2 = 0;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e21 | 1);
                    sub_806CDD4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e20)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    // Reads two signed 16-bit fields of the leader at offsets 4 and 6 into R0 and
                    // R1. Each is sign-extended, so a stored 0xFFFE becomes 0xFFFFFFFE (−2).
                    ctx.R1 = ctx.R8;
                    ctx.R2 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x5EC95EC9);
                    ctx.R3 = 6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xF7FCF7FC);
                    // R1 becomes the offset-6 field minus 3 with full subtract flags. For a field
                    // of 2, t2 = 0xFFFFFFFF, giving N set, Z clear, C clear (a borrow, since 2 <
                    // 3) and V clear. For a field of 3 the result is 0, with Z and C set.
                    t0 = ctx.R1;
                    t1 = 3;
                    t2 = t0 - t1;
                    ctx.N = (int)t2 < 0;
                    ctx.Z = t2 == 0;
                    ctx.C = t0 >= t1;
                    ctx.V = (int)((t0 ^ t1) & (t0 ^ t2)) < 0;
                    ctx.R1 = t2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e31 | 1);
                    // sub_8085860 takes the offset-4 field in R0 and the offset-6 field minus 3 in
                    // R1.
                    sub_8085860(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e30)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                    // R4 = 0x202e038 is the first destination passed in R0 to
                    // CopyMonsterNameToBuffer, along with 411 in R1. R4 is also kept as the base
                    // for the second call.
                    ctx.R4 = 0x202e038;
                    ctx.R1 = 411;
                    t0 = ctx.R4;
                    t1 = t0 + 0;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e3b | 1);
                    CopyMonsterNameToBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e3a)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // The second call uses R4 + 80 = 0x202e088 in R0 and 65 in R1, so it relies on
                    // R4 surviving the first call.
                    ctx.R4 = ctx.R4 + 80;
                    t0 = ctx.R4;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    ctx.R1 = 65;
                    ctx.N = ((int)(ctx.R1) < 0);
                    ctx.Z = (ctx.R1 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e45 | 1);
                    CopyMonsterNameToBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e44)) {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                    // The epilogue pops in reverse order. The saved R8 copy comes off first,
                    // through R3, then R4–R6 from the 16-byte block, with a sequential refund for
                    // that three-word read.
                    ctx.R3 = Memory.Read32(ctx.R13, 0xBC70BC70);
                    ctx.R13 = ctx.R13 + 4;
                    ctx.R8 = ctx.R3;
                    ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
                    ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
                    ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                    ctx.R13 = ctx.R13 + 12;
                    // The saved link value is popped into R0, so R0 leaves this method holding
                    // that address rather than any helper result.
                    ctx.R0 = Memory.Read32(ctx.R13, 0);
                    ctx.R13 = ctx.R13 + 4;
                    var t3 = ctx.R0;
                    // If the popped address, bit 0 cleared, equals ra, the method just returns to
                    // its C# caller. Otherwise the unsigned test (t3 & ~1) − 0x8088dc2 < 154
                    // catches targets from 0x8088dc2 to 0x8088e5b and throws JumpError. Addresses
                    // below 0x8088dc2 wrap to large values and, like those above the range, go to
                    // Recomp.IndirectJump.
                    Scheduler.Cycles += CPUTiming.JumpCycles(t3, (t3 & 1) != 0);
                    if ((t3 & ~1U) != ra) {
                        if ((t3 & ~1U) - 0x8088dc2 < 154) throw Recomp.JumpError("sub_8088DC0", 0x8088e4c, t3);
                        Recomp.IndirectJump(ctx, t3);
                    }
                    #pragma warning restore CS0162, CS0164
                }
            }

            /// <summary>
            /// Uses the same 20-byte frame and register save order as sub_8088DC0, and the same
            /// unwind check after every call.
            /// </summary>
            public static void sub_8088E5C(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;

                    #pragma warning disable CS0162, CS0164
                    // ra is the entry link value with bit 0 cleared, compared with the popped
                    // address at the end. The entry event check runs once, before the prologue.
                    ra = ctx.R14 & ~1U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                    }
                    uint t0, t1;
                    ctx.R13 = ctx.R13 - 16;
                    Memory.Write32(ctx.R13, ctx.R4); Memory.Write32(ctx.R13 + 4, ctx.R5); Memory.Write32(ctx.R13 + 8, ctx.R6); Memory.Write32(ctx.R13 + 12, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                    // R8 is saved through R6, as in sub_8088DC0, and R8 then receives the leader
                    // returned by CutsceneGetLeader.
                    ctx.R6 = ctx.R8;
                    ctx.R13 = ctx.R13 - 4;
                    Memory.Write32(ctx.R13, ctx.R6);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e67 | 1);
                    CutsceneGetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e66)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R8 = ctx.R0;
                    ctx.R0 = 11;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e6f | 1);
                    GetEntityFromMonsterBehavior(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e6e)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R5 gets the key-11 entity with C and V cleared by the add of zero. The move
                    // of 12 that follows supplies N and Z.
                    t0 = ctx.R0;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R5 = t1;
                    ctx.R0 = 12;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e77 | 1);
                    GetEntityFromMonsterBehavior(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e76)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    t0 = ctx.R0;
                    t1 = t0 + 0;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R6 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e7d | 1);
                    sub_80867F4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e7c)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.R1 = 1;
                    ctx.R2 = 0;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e87 | 1);
                    sub_8086838(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e86)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e8b | 1);
                    // sub_80854D4 follows sub_8086838 directly with the registers that call left
                    // behind; sub_8085374 is not called here.
                    sub_80854D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e8a)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 4;
                    ctx.N = ((int)(ctx.R0) < 0);
                    ctx.Z = (ctx.R0 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e91 | 1);
                    sub_8085930(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e90)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // 0x8086a3d goes straight into R0, leaving R4 untouched because R4 is set to a
                    // new value right after this call.
                    ctx.R0 = 0x8086a3d;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088e97 | 1);
                    sub_80855E4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088e96)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    // R4 = 135 << 2 = 540. It stays in R4 across the first HandleFaint_Async call
                    // and is passed again as R1 to the second.
                    ctx.R4 = 135;
                    ctx.R4 = ctx.R4 << 2;
                    // HandleFaint_Async gets the first entity in R0, 540 in R1 and 0 in R2. The
                    // add of zero clears C and V, and N and Z follow R2.
                    ctx.R0 = ctx.R5;
                    t0 = ctx.R4;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R1 = t1;
                    ctx.R2 = 0;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088ea5 | 1);
                    HandleFaint_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088ea4)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Same call for the second entity from R6, again with 540 and 0.
                    ctx.R0 = ctx.R6;
                    t0 = ctx.R4;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R1 = t1;
                    ctx.R2 = 0;
                    ctx.N = ((int)(ctx.R2) < 0);
                    ctx.Z = (ctx.R2 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088eaf | 1);
                    HandleFaint_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088eae)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    ctx.R1 = ctx.R8;
                    ctx.R2 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x5EC95EC9);
                    ctx.R3 = 6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0xF7FCF7FC);
                    // Same offset-6 minus 3 step as in sub_8088DC0 with the constant written
                    // inline. For a field of 0, R1 = 0xFFFFFFFD with N set and C clear.
                    t0 = ctx.R1;
                    t1 = t0 - 3;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t0 >= 3;
                    ctx.V = (int)((t0 ^ 3) & (t0 ^ t1)) < 0;
                    ctx.R1 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088ebf | 1);
                    sub_8085860(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088ebe)) {
                        return;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                    // Fills the buffers at 0x202e038 (with 411) and then 0x202e088 (with 65), in
                    // the same way as the other method.
                    ctx.R4 = 0x202e038;
                    ctx.R1 = 411;
                    t0 = ctx.R4;
                    t1 = t0 + 0;
                    ctx.N = (int)t1 < 0;
                    ctx.Z = t1 == 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088ec9 | 1);
                    CopyMonsterNameToBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088ec8)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 80;
                    t0 = ctx.R4;
                    t1 = t0 + 0;
                    ctx.C = t1 < t0;
                    ctx.V = (int)((t0 ^ t1) & t1) < 0;
                    ctx.R0 = t1;
                    ctx.R1 = 65;
                    ctx.N = ((int)(ctx.R1) < 0);
                    ctx.Z = (ctx.R1 == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088ed3 | 1);
                    CopyMonsterNameToBuffer(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088ed2)) {
                        return;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                    // Restores R8 through R3, then R4–R6, and pops the saved link value into R0,
                    // giving the same 20-byte unwind of the frame.
                    ctx.R3 = Memory.Read32(ctx.R13, 0xBC70BC70);
                    ctx.R13 = ctx.R13 + 4;
                    ctx.R8 = ctx.R3;
                    ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
                    ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
                    ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                    ctx.R13 = ctx.R13 + 12;
                    ctx.R0 = Memory.Read32(ctx.R13, 0x6A3D6A3D);
                    ctx.R13 = ctx.R13 + 4;
                    var t3 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(t3, (t3 & 1) != 0);
                    // Targets from 0x8088e5e to 0x8088ee7 (0x8088e5e + 138 = 0x8088ee8) throw
                    // JumpError. Any other target that is not ra goes to Recomp.IndirectJump.
                    if ((t3 & ~1U) != ra) {
                        if ((t3 & ~1U) - 0x8088e5e < 138) throw Recomp.JumpError("sub_8088E5C", 0x8088eda, t3);
                        Recomp.IndirectJump(ctx, t3);
                    }
                    #pragma warning restore CS0162, CS0164
                }
            }

            /// <summary>
            /// Saves only the link value (4 bytes) and calls sub_8086854 with the registers it
            /// received. It then returns through the popped address, so R0 on exit holds that
            /// address.
            /// </summary>
            public static void sub_8088EE8(RecompContext ctx) {
                unchecked {
                    uint ra = ctx.R14;

                    #pragma warning disable CS0162, CS0164
                    ra = ctx.R14 & ~1U;
                    // Entry cost and the one event check, done before the single push.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                    }
                    ctx.R13 = ctx.R13 - 4;
                    Memory.Write32(ctx.R13, ctx.R14);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x8088eef | 1);
                    sub_8086854(ctx);
                    // During an unwind this method stops here unless 0x8088eee is accepted as the
                    // resume point.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8088eee)) {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // Pops the saved link value into R0 and rebalances R13 to its value on entry.
                    ctx.R0 = Memory.Read32(ctx.R13, 0);
                    ctx.R13 = ctx.R13 + 4;
                    var t1 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(t1, (t1 & 1) != 0);
                    // A target equal to ra is a plain return. Targets from 0x8088eea to 0x8088ef1
                    // throw JumpError, and anything else goes to Recomp.IndirectJump.
                    if ((t1 & ~1U) != ra) {
                        if ((t1 & ~1U) - 0x8088eea < 8) throw Recomp.JumpError("sub_8088EE8", 0x8088ef0, t1);
                        Recomp.IndirectJump(ctx, t1);
                    }
                    #pragma warning restore CS0162, CS0164
                }
            }
        }
    }
}
