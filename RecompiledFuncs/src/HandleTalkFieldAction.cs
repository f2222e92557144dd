/*
 * Two routines emulate ARM Thumb functions step by step against a shared RecompContext register
 * set, adding each step's cost to Scheduler.Cycles. Each routine saves R4 and the link register on
 * the emulated stack, calls a helper, and then calls sub_8067558 with arguments in R0 to R2.
 * HandleTalkFieldAction passes its incoming R0, sub_806773C's result and -1. sub_806752C passes
 * GetLeader's result, a word read from a table and 0. Both then pop the saved link value and
 * return normally when it matches the entry return address; otherwise they jump indirectly.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

        public static void HandleTalkFieldAction(RecompContext ctx) {
            // The return address is captured with the Thumb bit cleared so the final pop can be
            // compared with it.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced only here at entry, once the accumulated
            // cycles reach the next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Stack allocation 8 bytes
            // PUSH R14, R4
            {
                // R4 goes in the lower slot and R14 above it, and R13 drops by 8; the closing pop
                // reads them back in that order.
                uint sp = ctx.R13 - 8u;
                Write32(sp, ctx.R4);
                Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
            }
            // ADD R4, R0, 0x0
            {
                // Keeps the incoming R0 in R4 across the call; adding zero can never carry or
                // overflow, so C and V always end false.
                uint a = ctx.R0;
                uint b = 0u;
                uint result = a + b;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R4 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address plus one for Thumb state, and TryResumeAt gets
            // the same address without that bit.
            ctx.R14 = 134640921u;
            Funcs.sub_806773C(ctx);
            // If unwinding is in progress and TryResumeAt declines, the function returns at once
            // with the stack still lowered.
            if (Recomp.IsUnwinding && !TryResumeAt(134640920)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // MOV R1, R0
            ctx.R1 = ctx.R0;
            // MOV R2, 0x1
            ctx.R2 = 1u;
            // NEG R2, R2
            ctx.R2 = 0u - ctx.R2;
            // ADD R0, R4, 0x0
            {
                // R2 now holds 0 - 1, which is -1, and R1 holds sub_806773C's result; R0 gets back
                // the saved input.
                uint a = ctx.R4;
                uint b = 0u;
                uint result = a + b;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134640933u;
            Funcs.sub_8067558(ctx);
            if (Recomp.IsUnwinding && !TryResumeAt(134640932)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Stack de-allocation 8 bytes
            // POP R4, R0
            {
                uint sp = ctx.R13;
                // The saved link value is popped into R0, replacing whatever R0 held after
                // sub_8067558.
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R13 = sp + 4;
            }
            {
                uint sp = ctx.R13;
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            uint jumpDest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpDest, (jumpDest & 1u) != 0u);
            if ((jumpDest & ~1u) != returnAddress) {
                // Unsigned wraparound turns this into one range test. For example, 134640920 gives
                // 6, which is below 24, so it throws. Targets below 134640914 wrap to huge values
                // and go to IndirectJump instead.
                if ((jumpDest & ~1u) - 134640914 < 24u) {
                    throw JumpError("HandleTalkFieldAction", 134640936, jumpDest);
                }
                IndirectJump(ctx, jumpDest);
            }
        }

        /// <summary>
        /// 0806752c
        /// </summary>
        public static void sub_806752C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 4, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Stack allocation 8 bytes
            // PUSH R14, R4
            {
                uint sp = ctx.R13 - 8u;
                Write32(sp, ctx.R4);
                Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
            }
            // LDR R1, =0x203b418
            ctx.R1 = 33797144u; // 0x203b418
            // LDR R1, [R1]
            ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 8388736u); // [0x203b418]
            // LDRB R0, [R0, 0x4]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 4u, 1241991687u); // [R0+0x4]
            // LSL R0, R0, 2
            ctx.R0 = ctx.R0 << 2;
            // LDR R2, =0x1357c
            ctx.R2 = 79228u; // 0x1357c
            // ADD R1, R1, R2
            ctx.R1 = ctx.R1 + ctx.R2;
            // ADD R1, R1, R0
            {
                // R1 is the word at 0x203b418 plus 0x1357c, and R0 is the byte at R0+4 times four.
                // For example, a byte of 3 reaches offset 0x13588, whose word is loaded into R4.
                uint a = ctx.R1;
                uint b = ctx.R0;
                uint result = a + b;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0u;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }
            // LDR R4, [R1]
            ctx.R4 = LibRecomp.Loads.Word(ctx.R1, 4167039071u); // [R1]
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134640963u;
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !TryResumeAt(134640962)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // MOV R1, R4
            {
                // This MOV sets only C and V, both false, as an add of zero; the MOV R2 lines then
                // set N false and Z true.
                uint a = ctx.R4;
                uint b = 0u;
                uint result = a + b;
                ctx.C = result < a;
                ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                ctx.R1 = result;
            }
            // MOV R2, 0x0
            ctx.N = 0 < 0;
            ctx.Z = 0 == 0u;
            ctx.R2 = 0u;
            // sub_8067558 receives GetLeader's R0, the table word in R1 and zero in R2.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134640971u;
            Funcs.sub_8067558(ctx);
            if (Recomp.IsUnwinding && !TryResumeAt(134640970)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Stack de-allocation 8 bytes
            // POP R4, R0
            {
                uint sp = ctx.R13;
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R13 = sp + 4;
            }
            {
                uint sp = ctx.R13;
                // The pop follows the same order: R4 first, then the saved link value into R0.
                ctx.R0 = Memory.Read32(sp, 3021517848u);
                ctx.R13 = sp + 4;
            }
            uint jumpDest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpDest, (jumpDest & 1u) != 0u);
            if ((jumpDest & ~1u) != returnAddress) {
                // This is the same wraparound check, here covering the 42 bytes from 134640942.
                if ((jumpDest & ~1u) - 134640942 < 42u) {
                    throw JumpError("sub_806752C", 134640974, jumpDest);
                }
                IndirectJump(ctx, jumpDest);
            }
        }
    }
}
