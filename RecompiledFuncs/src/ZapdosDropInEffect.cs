/*
 * Three routines run guest Thumb code against a RecompContext register file. Each one adds
 * instruction fetch cycles to Scheduler.Cycles and runs Recomp.HandleEvents whenever the total
 * reaches Scheduler.NextEvent. Each keeps its saved registers on the guest stack in Memory through
 * R13 and passes arguments in R0 to R3, plus one stacked word, to other Funcs routines.
 * ZapdosDropInEffect writes fields of a block reached through the word at R0+112 and counts a
 * value down over 41 frames. ZapdosScreenFlash repeats a background colour ramp a number of times
 * set by its argument, then fades; sub_80877E8 runs a fixed chain of calls. Every method stops
 * after a call when Recomp.IsUnwinding is set and TryResumeAt refuses the resume point, and ends
 * by jumping to its saved R14, using Recomp.IndirectJump when that target differs from the entry
 * return address.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Entry R0 is a pointer whose word at offset 112 holds a base address; R4 and R5 are used
        /// across calls, so they are pushed with R14 and restored before the final jump.
        /// </summary>
        public static unsafe void ZapdosDropInEffect(RecompContext ctx) {
            // Return address with the Thumb bit cleared; at the end it is compared with the popped
            // R14 to choose between a plain return and an indirect jump.
            uint _returnAddr = ctx.R14 & ~1u;

            // This block's cycles are added first; if the total has reached NextEvent,
            // HandleEvents runs before any register or memory effect of the block.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 4, 5, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Push {R4, R5, LR}: the three words go to sp-12, sp-8 and sp-4 in register order, and
            // only afterwards is R13 lowered to match.
            uint __sp = ctx.R13;
            __sp -= 12;
            Memory.Write32(__sp, ctx.R4);
            Memory.Write32(__sp + 4, ctx.R5);
            Memory.Write32(__sp + 8, ctx.R14);
            // Cycles that SequentialSaving reports for the three consecutive stores are taken back
            // off the total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 3);
            ctx.R13 = ctx.R13 - 12;
            // R5 keeps the entry pointer, because R0 is overwritten by every load and call below.
            ctx.R5 = ctx.R0;
            // The base word at R5+112 is reloaded before each write because R0 does not keep it;
            // 174<<1 gives offset 348, which receives byte 1.
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x490049u);
            ctx.R1 = 174;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R2 = 0;
            ctx.R1 = 1;
            Memory.Write8((uint)ctx.R0, (byte)(ctx.R1));
            // Same base; offset 175<<1 = 350 receives byte 0 from R2.
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x490049u);
            ctx.R1 = 175;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write8((uint)ctx.R0, (byte)(ctx.R2));
            // R1 still holds 350, so adding 22 gives offset 372; the 32-bit value 200 is stored
            // there, and the loop below overwrites it every frame.
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x18401840u);
            ctx.R1 = ctx.R1 + 22;
            {
                var __add_r = ctx.R0;
                var __add_w = ctx.R1;
                var __add_v = __add_r + __add_w;
                // Only V is recomputed: it is set when both operands share a sign that the sum
                // does not have.
                ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                ctx.R0 = __add_v;
            }
            ctx.R1 = 200;
            Memory.Write32((uint)ctx.R0, (uint)ctx.R1);
            // 245<<1 = 490 is passed in R0 to PlaySoundEffect; N, Z and C come from the shift, as
            // the flag-setting shift requires.
            ctx.R0 = 245;
            var __r_v = ((uint)ctx.R0) << 1;
            var __c_v = ((uint)(((uint)(ctx.R0)) >> (32 - ((1 & 31)))));
            ctx.N = (int)__r_v < 0;
            ctx.Z = __r_v == 0;
            ctx.C = __c_v != 0;
            ctx.R0 = __r_v;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set for Thumb; the resume check below uses
            // the same address with bit 0 cleared.
            ctx.R14 = 0x8087733u;
            Funcs.PlaySoundEffect(ctx);
            // If the callee left the runtime unwinding and resumption here is refused, the method
            // leaves at once without popping the stack or restoring R4 and R5.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087732u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R4 is the countdown: 200, 195, ..., 0. The body runs 41 times, and the loop ends
            // when R4 reaches -5.
            ctx.R4 = 200;
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Each frame reloads the base and writes R4<<8 to offset 186<<1 = 372. For R4 =
                // 200 that is 51200, and the value drops by 1280 per frame to 0 on the last pass.
                ctx.R0 = Loads.Word(ctx.R5 + 112, 0x490049u);
                ctx.R1 = 186;
                ctx.R1 = ctx.R1 << 1;
                {
                    var __add_r = ctx.R0;
                    var __add_w = ctx.R1;
                    var __add_v = __add_r + __add_w;
                    ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                    ctx.R0 = __add_v;
                }
                var __s_v = ((uint)ctx.R4);
                var __s_r = (uint)(((uint)(ctx.R4)) << (((8 & 31))));
                // C receives the last bit shifted out, which is bit 24 of R4; that bit is zero for
                // every value from 0 to 200 used here.
                ctx.C = ((uint)(__s_v << (int)(((8 & 31) - 1))) & (1u << 31)) >> 31 != 0;
                ctx.R1 = __s_r;
                Memory.Write32((uint)ctx.R0, (uint)ctx.R1);
                // 70 is passed in R0 to DungeonRunFrameActions once per countdown step.
                ctx.R0 = 70;
                {
                    var __mov_nz = ((uint)ctx.R0);
                    ctx.N = (int)__mov_nz < 0;
                    ctx.Z = __mov_nz == 0;
                    ctx.R0 = __mov_nz;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8087747u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087746u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 drops by 5 and is compared with 0; N != V means R4 is negative in signed
                // terms, so the last pass is the one with R4 = 0.
                ctx.R4 = ctx.R4 - 5;
                var __lhs_v = ctx.R4;
                uint __rhs_v = (uint)((uint)0);
                uint __cmp_res = (uint)(__lhs_v - __rhs_v);
                ctx.N = (int)__cmp_res < 0;
                ctx.C = __lhs_v >= __rhs_v;
                ctx.V = (((__lhs_v ^ __rhs_v) & (__lhs_v ^ __cmp_res)) & 0x80000000u) != 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                // Cycles for the taken backward branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // After the countdown, DungeonWaitFrames_Async receives R0 = 30 and R1 = 70.
            ctx.R0 = 30;
            {
                var __mov_nz = ((uint)70);
                ctx.N = (int)__mov_nz < 0;
                ctx.Z = __mov_nz == 0;
                ctx.R1 = __mov_nz;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087755u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087754u)) {
                return;
            }
            // Pop {R4, R5} restores the caller's values; the saved R14 is then popped into R0 and
            // used as the jump target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _pop_addr_4 = ctx.R13;
            ctx.R4 = Memory.Read32(_pop_addr_4, 0x47004700u);
            ctx.R5 = Memory.Read32(_pop_addr_4 + 4u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_addr_4, 2);
            ctx.R13 = ctx.R13 + 8;
            uint _pop_addr_5 = ctx.R13;
            ctx.R0 = Memory.Read32(_pop_addr_5, 0x0);
            ctx.R13 = ctx.R13 + 4;
            uint _jump_r0_1 = ctx.R0;
            // A target equal to the entry return address is a normal return; any other target is
            // dispatched rather than returned from.
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump_r0_1, (_jump_r0_1 & 1u) != 0);
            if ((_jump_r0_1 & ~1u) != _returnAddr) {
                // Targets inside the span that holds this method's own resume addresses raise a
                // JumpError naming the method; all other targets go to IndirectJump.
                if ((_jump_r0_1 & ~1u) is >= 0x8087706u and <= 0x8087759u) {
                    throw Recomp.JumpError(nameof(ZapdosDropInEffect), 0x8087758u, _jump_r0_1);
                }
                Recomp.IndirectJump(ctx, _jump_r0_1);
            }
        }
        /// <summary>
        /// R0 sets the repeat count, compared as a signed value: 3 or more runs two 250-to-200
        /// ramps, 2 runs one, and 1 or less runs none. Every case then does a 250-to-0 fade and
        /// calls sub_8085EB0.
        /// </summary>
        public static unsafe void ZapdosScreenFlash(RecompContext ctx) {
            uint _returnAddr = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Push {R4, R5, LR} works as in the routine above.
            uint __sp = ctx.R13;
            __sp -= 12;
            Memory.Write32(__sp, ctx.R4);
            Memory.Write32(__sp + 4, ctx.R5);
            Memory.Write32(__sp + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 3);
            ctx.R13 = ctx.R13 - 12;
            // Four more bytes at the new R13 hold the stacked argument for SetDungeonBGColorRGB;
            // they are released before the pops at the end.
            ctx.R13 = ctx.R13 - 4;
            {
                // R5 = R0 through an add of zero, which updates only V; R5 keeps the repeat count
                // across the calls.
                var __add_r = ctx.R0;
                var __add_w = 0u;
                var __add_v = __add_r + __add_w;
                ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                ctx.R5 = __add_v;
            }
            // 251<<1 = 502 is passed in R0 to PlaySoundEffect.
            ctx.R0 = 251;
            var __r_v = ((uint)ctx.R0) << 1;
            var __c_v = ((uint)(((uint)(ctx.R0)) >> (32 - ((1 & 31)))));
            ctx.N = (int)__r_v < 0;
            ctx.Z = __r_v == 0;
            ctx.C = __c_v != 0;
            ctx.R0 = __r_v;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808776Bu;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808776Au)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // A signed R5 <= 2 (Z set, or N != V) skips the first ramp.
                var __cmp_a = ((uint)ctx.R5);
                var __cmp_b = ((uint)2);
                var __cmp_r = (uint)(__cmp_a - __cmp_b);
                ctx.N = (int)__cmp_r < 0;
                ctx.Z = __cmp_r == 0;
                ctx.V = (((__cmp_a ^ __cmp_b) & (__cmp_a ^ __cmp_r)) & 0x80000000u) != 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 takes the values 250, 240, 230, 220, 210 and 200, six frames in all; the loop
                // stops once R4 falls to 199 or below.
                ctx.R4 = 250;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // R2 = R4 / 2 rounded toward zero: the sign bit is added before the arithmetic
                    // shift, so 250 gives 125.
                    ctx.R2 = (uint)((uint)(ctx.R4) >> 31);
                    ctx.R2 = ctx.R4 + ctx.R2;
                    ctx.R2 = (uint)(((int)(ctx.R2)) >> ((1 & 31)));
                    // The fifth argument, 1, goes into the stack word reserved at R13; the call
                    // also receives R0 = R1 = R4, R2 = R4/2 and R3 = 1.
                    ctx.R0 = 1;
                    Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
                    ctx.R0 = ctx.R4;
                    {
                        var __add_r = ctx.R0;
                        var __add_w = 0u;
                        var __add_v = __add_r + __add_w;
                        ctx.C = __add_v < __add_r;
                        ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                        ctx.R1 = __add_v;
                    }
                    {
                        var __mov_nz = ((uint)1);
                        ctx.N = (int)__mov_nz < 0;
                        ctx.Z = __mov_nz == 0;
                        ctx.R3 = __mov_nz;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8087785u;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087784u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // 70 is passed to DungeonRunFrameActions once per ramp step.
                        var __mov_nz = ((uint)70);
                        ctx.N = (int)__mov_nz < 0;
                        ctx.Z = __mov_nz == 0;
                        ctx.R0 = __mov_nz;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808778Bu;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808778Au)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop breaks when R4 <= 199 as a signed value; with steps of 10 from 250,
                    // that happens at 190.
                    ctx.R4 = ctx.R4 - 10;
                    var __lhs_v = ctx.R4;
                    uint __rhs_v = (uint)(199);
                    uint __cmp_res = (uint)(__lhs_v - __rhs_v);
                    ctx.N = (int)__cmp_res < 0;
                    ctx.Z = __cmp_res == 0;
                    ctx.V = (((__lhs_v ^ __rhs_v) & (__lhs_v ^ __cmp_res)) & 0x80000000u) != 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // A signed R5 <= 1 skips the second ramp, which uses the same values and argument
                // layout as the first, with its own resume addresses.
                var __cmp_a = ((uint)ctx.R5);
                var __cmp_b = ((uint)1);
                var __cmp_r = (uint)(__cmp_a - __cmp_b);
                ctx.N = (int)__cmp_r < 0;
                ctx.Z = __cmp_r == 0;
                ctx.V = (((__cmp_a ^ __cmp_b) & (__cmp_a ^ __cmp_r)) & 0x80000000u) != 0;
            }
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Second ramp: R4 again runs from 250 down to 200 in steps of 10.
                ctx.R4 = 250;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R2 = (uint)((uint)(ctx.R4) >> 31);
                    ctx.R2 = ctx.R4 + ctx.R2;
                    ctx.R2 = (uint)(((int)(ctx.R2)) >> ((1 & 31)));
                    ctx.R0 = 1;
                    Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
                    ctx.R0 = ctx.R4;
                    {
                        var __add_r = ctx.R0;
                        var __add_w = 0u;
                        var __add_v = __add_r + __add_w;
                        ctx.C = __add_v < __add_r;
                        ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                        ctx.R1 = __add_v;
                    }
                    {
                        var __mov_nz = ((uint)1);
                        ctx.N = (int)__mov_nz < 0;
                        ctx.Z = __mov_nz == 0;
                        ctx.R3 = __mov_nz;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80877ABu;
                    Funcs.SetDungeonBGColorRGB(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877AAu)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        var __mov_nz = ((uint)70);
                        ctx.N = (int)__mov_nz < 0;
                        ctx.Z = __mov_nz == 0;
                        ctx.R0 = __mov_nz;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80877B1u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877B0u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 10;
                    var __lhs_v = ctx.R4;
                    uint __rhs_v = (uint)(199);
                    uint __cmp_res = (uint)(__lhs_v - __rhs_v);
                    ctx.N = (int)__cmp_res < 0;
                    ctx.Z = __cmp_res == 0;
                    ctx.V = (((__lhs_v ^ __rhs_v) & (__lhs_v ^ __cmp_res)) & 0x80000000u) != 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Fade: R4 runs 250, 240, ..., 0, which is 26 frames, and the loop ends when R4 turns
            // negative at -10.
            ctx.R4 = 250;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // R2 = R4 / 4 rounded toward zero: 3 is added only when R4 is negative, before the
                // arithmetic shift by 2; 250 gives 62.
                ctx.R2 = ctx.R4;
                {
                    var __cmp_a = ((uint)ctx.R4);
                    var __cmp_b = ((uint)0);
                    var __cmp_r = (uint)(__cmp_a - __cmp_b);
                    ctx.N = (int)__cmp_r < 0;
                    ctx.V = (((__cmp_a ^ __cmp_b) & (__cmp_a ^ __cmp_r)) & 0x80000000u) != 0;
                }
                // N == V means R4 >= 0 as a signed value, so the bias is left out.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = ctx.R4 + 3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R2 = (uint)(((int)(ctx.R2)) >> ((2 & 31)));
                ctx.R0 = 1;
                // The stacked argument is 1 again, with R0 = R1 = R4, R2 = R4/4 and R3 = 1.
                Memory.Write32((uint)ctx.R13, (uint)ctx.R0);
                ctx.R0 = ctx.R4;
                {
                    var __add_r = ctx.R0;
                    var __add_w = 0u;
                    var __add_v = __add_r + __add_w;
                    ctx.C = __add_v < __add_r;
                    ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                    ctx.R1 = __add_v;
                }
                {
                    var __mov_nz = ((uint)1);
                    ctx.N = (int)__mov_nz < 0;
                    ctx.Z = __mov_nz == 0;
                    ctx.R3 = __mov_nz;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80877D1u;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877D0u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var __mov_nz = ((uint)70);
                    ctx.N = (int)__mov_nz < 0;
                    ctx.Z = __mov_nz == 0;
                    ctx.R0 = __mov_nz;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80877D7u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877D6u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop ends once R4 is negative, so the last pass runs with R4 = 0.
                ctx.R4 = ctx.R4 - 10;
                var __lhs_v = ctx.R4;
                uint __rhs_v = (uint)((uint)0);
                uint __cmp_res = (uint)(__lhs_v - __rhs_v);
                ctx.N = (int)__cmp_res < 0;
                ctx.Z = __cmp_res == 0;
                ctx.C = __lhs_v >= __rhs_v;
                ctx.V = (((__lhs_v ^ __rhs_v) & (__lhs_v ^ __cmp_res)) & 0x80000000u) != 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80877E1u;
            // No argument registers are loaded for this call after the fade.
            Funcs.sub_8085EB0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877E0u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The four-byte argument slot is released first, so the pops read the words saved at
            // entry.
            ctx.R13 = ctx.R13 + 4;
            uint _pop_addr_6 = ctx.R13;
            ctx.R4 = Memory.Read32(_pop_addr_6, 0x47004700u);
            ctx.R5 = Memory.Read32(_pop_addr_6 + 4u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_addr_6, 2);
            ctx.R13 = ctx.R13 + 8;
            uint _pop_addr_7 = ctx.R13;
            // The saved R14 becomes the jump target.
            ctx.R0 = Memory.Read32(_pop_addr_7, 0xB570B570u);
            ctx.R13 = ctx.R13 + 4;
            uint _jump_r0_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump_r0_1, (_jump_r0_1 & 1u) != 0);
            // Same dispatch as in the routine above: the entry return address returns normally, a
            // target in this method's span throws, and any other target goes to IndirectJump.
            if ((_jump_r0_1 & ~1u) != _returnAddr) {
                if ((_jump_r0_1 & ~1u) is >= 0x808775Eu and <= 0x80877E7u) {
                    throw Recomp.JumpError(nameof(ZapdosScreenFlash), 0x80877E6u, _jump_r0_1);
                }
                Recomp.IndirectJump(ctx, _jump_r0_1);
            }
        }
        /// <summary>
        /// Saves R4, R5 and R6 with R14 because each holds a value across calls: R6 keeps
        /// CutsceneGetLeader's result, R5 keeps the entity for behaviour 9, and R4 keeps a code
        /// address.
        /// </summary>
        public static unsafe void sub_80877E8(RecompContext ctx) {
            uint _returnAddr = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Push {R4, R5, R6, LR}: four words are written upward from sp-16.
            uint __sp = ctx.R13;
            __sp -= 16;
            Memory.Write32(__sp, ctx.R4);
            Memory.Write32(__sp + 4, ctx.R5);
            Memory.Write32(__sp + 8, ctx.R6);
            Memory.Write32(__sp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
            ctx.R13 = ctx.R13 - 16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80877EFu;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877EEu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // R6 keeps CutsceneGetLeader's result; near the end it is read as a structure at
                // offsets 4 and 6.
                var __add_r = ctx.R0;
                var __add_w = 0u;
                var __add_v = __add_r + __add_w;
                ctx.C = __add_v < __add_r;
                ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                ctx.R6 = __add_v;
            }
            {
                // GetEntityFromMonsterBehavior is passed 9, and its result is copied to R5.
                var __mov_nz = ((uint)9);
                ctx.N = (int)__mov_nz < 0;
                ctx.Z = __mov_nz == 0;
                ctx.R0 = __mov_nz;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80877F7u;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877F6u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                var __add_r = ctx.R0;
                var __add_w = 0u;
                var __add_v = __add_r + __add_w;
                ctx.C = __add_v < __add_r;
                ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                ctx.R5 = __add_v;
            }
            {
                // 38 is passed in R0 to DungeonStartNewBGM.
                var __mov_nz = ((uint)38);
                ctx.N = (int)__mov_nz < 0;
                ctx.Z = __mov_nz == 0;
                ctx.R0 = __mov_nz;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80877FFu;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80877FEu)) {
                return;
            }
            // No argument registers are loaded for sub_8085374 or sub_80854D4.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087803u;
            Funcs.sub_8085374(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087802u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087807u;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087806u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // 6 is passed in R0 to sub_8085930.
                var __mov_nz = ((uint)6);
                ctx.N = (int)__mov_nz < 0;
                ctx.Z = __mov_nz == 0;
                ctx.R0 = __mov_nz;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808780Du;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808780Cu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 gets an odd code address, so the target runs as Thumb. The address is passed in
            // R0 to sub_80855E4, and _call_via_r4 later branches to it; that relies on R4
            // surviving the calls in between as a callee-saved register.
            ctx.R4 = 0x8086A3Du;
            {
                var __add_r = ctx.R4;
                var __add_w = 0u;
                var __add_v = __add_r + __add_w;
                ctx.N = (int)__add_v < 0;
                ctx.Z = __add_v == 0;
                ctx.C = __add_v < __add_r;
                ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                ctx.R0 = __add_v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087815u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087814u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                // SetFacingDirection receives the entity from R5 in R0 and 0 in R1.
                var __add_r = ctx.R5;
                var __add_w = 0u;
                var __add_v = __add_r + __add_w;
                ctx.C = __add_v < __add_r;
                ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                ctx.R0 = __add_v;
            }
            {
                var __mov_nz = ((uint)0);
                ctx.N = (int)__mov_nz < 0;
                ctx.Z = __mov_nz == 0;
                ctx.R1 = __mov_nz;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808781Du;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808781Cu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // _call_via_r4 receives the entity in R0 and branches to the address held in R4.
                var __add_r = ctx.R5;
                var __add_w = 0u;
                var __add_v = __add_r + __add_w;
                ctx.N = (int)__add_v < 0;
                ctx.Z = __add_v == 0;
                ctx.C = __add_v < __add_r;
                ctx.V = ((__add_r ^ __add_v) & (__add_w ^ __add_v)) >> 31 != 0;
                ctx.R0 = __add_v;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087823u;
            Funcs._call_via_r4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087822u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            // R0 = signed halfword at R6+4 minus 3, and R1 = signed halfword at R6+6 minus 2. For
            // halfwords 10 and 20 these are 7 and 18, passed to sub_8085860.
            ctx.R1 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x22062206u);
            ctx.R0 = ctx.R0 - 3;
            ctx.R2 = 6;
            ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 0xF7FEF7FEu);
            {
                var __sub_a = ((uint)ctx.R1);
                var __sub_b = ((uint)2);
                var __sub_r = (uint)(__sub_a - __sub_b);
                ctx.N = (int)__sub_r < 0;
                ctx.Z = __sub_r == 0;
                ctx.C = __sub_a >= __sub_b;
                ctx.V = (((__sub_a ^ __sub_b) & (__sub_a ^ __sub_r)) & 0x80000000u) != 0;
                ctx.R1 = __sub_r;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8087833u;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8087832u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // CopyMonsterNameToBuffer receives the fixed address 0x202E038 in R0 and 146 in R1.
            ctx.R0 = 0x202E038u;
            {
                var __mov_nz = ((uint)146);
                ctx.N = (int)__mov_nz < 0;
                ctx.Z = __mov_nz == 0;
                ctx.R1 = __mov_nz;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808783Bu;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808783Au)) {
                return;
            }
            // Pop {R4, R5, R6} restores the caller's values; the saved R14 is then popped into R0
            // and used as the jump target, with the same dispatch as the other two methods.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _pop_addr_8 = ctx.R13;
            ctx.R4 = Memory.Read32(_pop_addr_8, 0x47004700u);
            ctx.R5 = Memory.Read32(_pop_addr_8 + 4u, 0x47004700u);
            ctx.R6 = Memory.Read32(_pop_addr_8 + 8u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_addr_8, 3);
            ctx.R13 = ctx.R13 + 12;
            uint _pop_addr_9 = ctx.R13;
            ctx.R0 = Memory.Read32(_pop_addr_9, 0x6A3D6A3Du);
            ctx.R13 = ctx.R13 + 4;
            uint _jump_r0_1 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump_r0_1, (_jump_r0_1 & 1u) != 0);
            if ((_jump_r0_1 & ~1u) != _returnAddr) {
                if ((_jump_r0_1 & ~1u) is >= 0x80877EAu and <= 0x8087847u) {
                    throw Recomp.JumpError(nameof(sub_80877E8), 0x808783Eu, _jump_r0_1);
                }
                Recomp.IndirectJump(ctx, _jump_r0_1);
            }
        }
    }
}
