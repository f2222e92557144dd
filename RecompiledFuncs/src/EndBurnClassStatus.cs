/*
 * Both methods run ARM Thumb routines against the RecompContext registers, AGBModern memory and
 * the scheduler's cycle counter. Each one saves its callee-saved registers on the emulated stack
 * and checks the entity in R1 with EntityIsValid. For a valid entity it reads a status byte
 * through a pointer held by the entity and uses that byte to pick a message from a jump table. It
 * then zeroes the byte and calls UpdateStatusIconFlags. Each call out first writes a return
 * address into R14 and then checks Recomp.IsUnwinding. Each method ends by popping the saved
 * return address and comparing it with the R14 value captured on entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Receives its arguments in R0 and R1 and keeps them in R5 and R4 across calls. R6 holds
        /// the word loaded from entity+112 and is the base address for the status byte at offset
        /// 172. R4 to R6 are saved in the prologue and restored before the return check.
        /// </summary>
        public static void EndBurnClassStatus(RecompContext ctx) {
            // Captures the caller's return address with bit 0 cleared, before any call overwrites
            // R14. The final pop is compared against this masked value to choose between a plain
            // return and an indirect jump.
            uint r14 = (ctx.R14 & 4294967294u);
            // The entry cost is charged first. Recomp.HandleEvents runs only once Cycles has
            // reached NextEvent, so due scheduler events are serviced before the body touches
            // registers or memory.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Emulates push {r4-r6, lr}. The four words go into the 16 bytes below R13 in
            // ascending order, and R13 is lowered only after all four writes. For example, with
            // R13 = 1000, R4 goes to 984, R5 to 988, R6 to 992 and R14 to 996, and R13 becomes
            // 984, which is the layout the pop at the end reads back.
            uint packTemp_fde6a080 = ctx.R13;
            uint addr_fde6a082;
            uint result_fde6a082;
            result_fde6a082 = ((packTemp_fde6a080 - 16u));
            addr_fde6a082 = result_fde6a082;
            AGBModern.Memory.Write32(addr_fde6a082, ctx.R4);
            AGBModern.Memory.Write32(addr_fde6a082 + 4u, ctx.R5);
            AGBModern.Memory.Write32(addr_fde6a082 + 8u, ctx.R6);
            AGBModern.Memory.Write32(addr_fde6a082 + 12u, (uint)(ctx.R14));
            //push {r4-r6, lr}
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_fde6a082, 4);
            ctx.R13 = (packTemp_fde6a080 - 16u);
            //mov r5, r0
            ctx.R5 = ctx.R0;
            //mov r4, r1
            ctx.R4 = ctx.R1;
            //adds r0, r4, #0x0
            uint packTemp_bb4c7a70 = ctx.R4;
            // Copies the entity pointer into R0 as the EntityIsValid argument. Because the addend
            // is 0, the result equals the input, so C and V always come out clear and only N and Z
            // reflect R4.
            uint result_bb4c7a71 = ((packTemp_bb4c7a70 + 0u));
            ctx.N = (result_bb4c7a71 >> 31) != 0;
            ctx.Z = (result_bb4c7a71 == 0u);
            ctx.C = result_bb4c7a71 < packTemp_bb4c7a70;
            ctx.V = ((packTemp_bb4c7a70 ^ result_bb4c7a71) & (0u ^ result_bb4c7a71)) >> 31 != 0u;
            ctx.R0 = (uint)(result_bb4c7a71);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd return address, and the resume check right after the call passes
            // that address minus one. Every call site below uses the same pairing.
            ctx.R14 = 134718109u;
            Funcs.EntityIsValid(ctx);
            // While an unwind is in progress, execution continues only if Recomp.TryResumeAt
            // accepts this call site. Otherwise the method returns at once, leaving registers and
            // the emulated stack unrestored.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718108u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            //lsls r0, r0, #24 (timings unknown)
            uint packShiftTemp_5f58cff7 = ((uint)(ctx.R0));
            // Keeps only the low byte of the EntityIsValid result. A result of 0x100 shifts to 0
            // and counts as invalid, while 0x01 becomes 0x01000000 and counts as valid.
            ctx.R0 = (uint)(packShiftTemp_5f58cff7 << 24);
            //cmp r0, #0x0
            uint packTemp_57a3774c = ((uint)(ctx.R0));
            uint result_57a3774d = (packTemp_57a3774c - 0u);
            ctx.N = (result_57a3774d >> 31) != 0;
            ctx.Z = (result_57a3774d == 0u);
            // Comparing against 0 always sets C and clears V, so only Z matters to the branch that
            // follows.
            ctx.C = packTemp_57a3774c >= 0u;
            ctx.V = ((packTemp_57a3774c ^ 0u) & (packTemp_57a3774c ^ result_57a3774d)) >> 31 != 0u;
            // An invalid entity skips the whole body, including the byte clear and the icon
            // update, and goes straight to the register restore.
            if (ctx.Z) {
                //beq .L0807A31A (timings unknown)
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // For a valid entity, R6 is loaded from entity+112 before anything else.
                // SubstitutePlaceholderStringTags then runs with R0 set to a fixed address, R1 to
                // the entity and R2 to 0.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                //ldr r6, [r4, #0x70]
                ctx.R6 = (uint)(Loads.Word((ctx.R4 + 112u), 471931937u));
                //ldr r0, =0x0202DF98
                ctx.R0 = 33742744u;
                //adds r1, r4, #0x0
                uint packTemp_ef1de8a7 = ctx.R4;
                uint result_ef1de8a8 = ((packTemp_ef1de8a7 + 0u));
                ctx.N = (result_ef1de8a8 >> 31) != 0;
                ctx.Z = (result_ef1de8a8 == 0u);
                ctx.C = result_ef1de8a8 < packTemp_ef1de8a7;
                ctx.V = ((packTemp_ef1de8a7 ^ result_ef1de8a8) & (0u ^ result_ef1de8a8)) >> 31 != 0u;
                ctx.R1 = (uint)(result_ef1de8a8);
                //movs r2, #0x0
                ctx.N = ((0u) >> 31) != 0;
                // movs r2, #0 sets Z and clears N, but leaves C and V as the preceding adds set
                // them.
                ctx.Z = (0u == 0u);
                ctx.R2 = (uint)(0u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // From here on, R0 to R2 are rebuilt before each later use. Only R4, R5 and R6
                // need to keep their values across the calls.
                ctx.R14 = 134718127u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718126u)) {
                    return;
                }
                // Reads the status byte at R6+172. L_0807A30C zeroes this same address on every
                // path that reaches it.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                //mov r0, r6
                ctx.R0 = ctx.R6;
                //adds r0, #0xac
                uint packTemp_fb660a42 = ((uint)(ctx.R0));
                uint result_fb660a43 = (packTemp_fb660a42 + 172u);
                ctx.N = (result_fb660a43 >> 31) != 0;
                ctx.Z = (result_fb660a43 == 0u);
                ctx.C = result_fb660a43 < packTemp_fb660a42;
                ctx.V = ((packTemp_fb660a42 ^ result_fb660a43) & (172u ^ result_fb660a43)) >> 31 != 0u;
                ctx.R0 = (uint)(result_fb660a43);
                //ldrb r0, [r0, #0x0]
                ctx.R0 = (uint)(AGBModern.Memory.Read8((ctx.R0 + 0u), 3626620969u));
                //cmp r0, #0x5
                uint packTemp_dbbb935b = ((uint)(ctx.R0));
                uint result_dbbb935c = (packTemp_dbbb935b - (uint)5);
                ctx.N = (result_dbbb935c >> 31) != 0;
                ctx.Z = (result_dbbb935c == 0u);
                ctx.C = packTemp_dbbb935b >= (uint)5;
                ctx.V = ((packTemp_dbbb935b ^ (uint)5) & (packTemp_dbbb935b ^ result_dbbb935c)) >> 31 != 0u;
                // The unsigned-higher test (C set and Z clear) sends bytes above 5 to the clear
                // step with no message. A byte of 6 gives 6−5 = 1, which sets C and clears Z. A
                // byte of 5 sets Z and stays on the table path, and bytes 0 to 4 leave C clear.
                if (ctx.C && !ctx.Z) {
                    //bhi .L0807A30C (timings unknown)
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0807A30C;
                }
                // Bytes 0 to 5 index 4-byte entries in a table at 134718156. For example, a byte
                // of 3 shifts to 12, giving entry address 134718168, and the word stored there is
                // the branch target.
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                //lsls r0, r0, #2 (timings unknown)
                uint packShiftTemp_0bfb0fd3 = ((uint)(ctx.R0));
                ctx.R0 = (uint)(packShiftTemp_0bfb0fd3 << 2);
                //ldr r1, =0x0807A2CC
                ctx.R1 = 134718156u;
                //adds r0, r0, r1
                uint packTemp_7b3a13ef = (ctx.R0);
                uint result_7b3a13f0 = (packTemp_7b3a13ef + ctx.R1);
                ctx.N = (result_7b3a13f0 >> 31) != 0;
                ctx.Z = (result_7b3a13f0 == 0u);
                ctx.C = result_7b3a13f0 < packTemp_7b3a13ef;
                ctx.V = ((packTemp_7b3a13ef ^ result_7b3a13f0) & (ctx.R1 ^ result_7b3a13f0)) >> 31 != 0u;
                ctx.R0 = (uint)(result_7b3a13f0);
                //ldr r0, [r0, #0x0]
                ctx.R0 = (uint)(Loads.Word(ctx.R0, 0u));
                uint packTemp_aff44c98 = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded target is masked off before matching, so an entry with that
                // bit set still reaches its label. Only four targets are accepted; any other word
                // throws SwitchError with this method's name and the table-branch site.
                switch (packTemp_aff44c98 & 4294967294u) {
                    case 134718180u:
                        goto L_0807A2E4;
                    case 134718188u:
                        goto L_0807A2EC;
                    case 134718208u:
                        goto L_0807A300;
                    case 134718220u:
                        goto L_0807A30C;
                    default:
                        throw Recomp.SwitchError("EndBurnClassStatus", 134718144u, packTemp_aff44c98);
                }
                // L_0807A2E4 and L_0807A2EC each point R0 at a different word and then share the
                // display step at L_0807A2F0. The first jumps over the second's load, and the
                // second falls through.
                L_0807A2E4:
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                //ldr r0, =0x080FA8A8
                ctx.R0 = 135243944u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0807A2F0;
                L_0807A2EC:
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                //ldr r0, =0x080FA868
                ctx.R0 = 135243880u;
                // Loads R2 from the chosen word and calls TryDisplayDungeonLoggableMessage3_Async
                // with R0 set to the method's first argument (kept in R5) and R1 set to the
                // entity.
                L_0807A2F0:
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = (uint)(Loads.Word(ctx.R0, 471931937u));
                //mov r0, r5
                ctx.R0 = ctx.R5;
                //adds r1, r4, #0x0
                uint packTemp_8bf2d3ee = ctx.R4;
                uint result_8bf2d3ef = ((packTemp_8bf2d3ee + 0u));
                ctx.N = (result_8bf2d3ef >> 31) != 0;
                ctx.Z = (result_8bf2d3ef == 0u);
                ctx.C = result_8bf2d3ef < packTemp_8bf2d3ee;
                ctx.V = ((packTemp_8bf2d3ee ^ result_8bf2d3ef) & (0u ^ result_8bf2d3ef)) >> 31 != 0u;
                ctx.R1 = (uint)(result_8bf2d3ef);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718201u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718200u)) {
                    return;
                }
                // After the message, control jumps to the common clear step.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0807A30C;
                // Makes the same display call as L_0807A2F0 with its own word, but falls through
                // into L_0807A30C instead of jumping there.
                L_0807A300:
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                //ldr r0, =0x080FA888
                ctx.R0 = 135243912u;
                //ldr r2, [r0, #0x0]
                ctx.R2 = (uint)(Loads.Word(ctx.R0, 471931937u));
                //mov r0, r5
                ctx.R0 = ctx.R5;
                //adds r1, r4, #0x0
                uint packTemp_a227f801 = ctx.R4;
                uint result_a227f802 = ((packTemp_a227f801 + 0u));
                ctx.N = (result_a227f802 >> 31) != 0;
                ctx.Z = (result_a227f802 == 0u);
                ctx.C = result_a227f802 < packTemp_a227f801;
                ctx.V = ((packTemp_a227f801 ^ result_a227f802) & (0u ^ result_a227f802)) >> 31 != 0u;
                ctx.R1 = (uint)(result_a227f802);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718221u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718220u)) {
                    return;
                }
                // Reached on every valid-entity path, including bytes above 5. It zeroes the
                // status byte at R6+172 and then calls UpdateStatusIconFlags with the entity in
                // R0.
                L_0807A30C:
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                //mov r1, r6
                ctx.R1 = ctx.R6;
                //adds r1, #0xac
                uint packTemp_1dbcb06d = ((uint)(ctx.R1));
                uint result_1dbcb06e = (packTemp_1dbcb06d + 172u);
                ctx.N = (result_1dbcb06e >> 31) != 0;
                ctx.Z = (result_1dbcb06e == 0u);
                ctx.C = result_1dbcb06e < packTemp_1dbcb06d;
                ctx.V = ((packTemp_1dbcb06d ^ result_1dbcb06e) & (172u ^ result_1dbcb06e)) >> 31 != 0u;
                ctx.R1 = (uint)(result_1dbcb06e);
                //movs r0, #0x0
                ctx.N = ((0u) >> 31) != 0;
                ctx.Z = (0u == 0u);
                ctx.R0 = (uint)(0u);
                //strb r0, [r1, #0x0]
                AGBModern.Memory.Write8((ctx.R1 + 0u), (byte)(ctx.R0));
                //adds r0, r4, #0x0
                uint packTemp_6a1c3e50 = ctx.R4;
                uint result_6a1c3e51 = ((packTemp_6a1c3e50 + 0u));
                ctx.N = (result_6a1c3e51 >> 31) != 0;
                ctx.Z = (result_6a1c3e51 == 0u);
                ctx.C = result_6a1c3e51 < packTemp_6a1c3e50;
                ctx.V = ((packTemp_6a1c3e50 ^ result_6a1c3e51) & (0u ^ result_6a1c3e51)) >> 31 != 0u;
                ctx.R0 = (uint)(result_6a1c3e51);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718235u;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718234u)) {
                    return;
                }
            }
            // Emulates pop {r4-r6} from the slots the prologue filled, reading upward from R13 and
            // then raising R13 by 12.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint packPointerTemp_ac5348b3 = ctx.R13;
            uint pointerAddr_ac5348b3;
            pointerAddr_ac5348b3 = (packPointerTemp_ac5348b3);
            ctx.R4 = AGBModern.Memory.Read32(pointerAddr_ac5348b3, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(pointerAddr_ac5348b3 + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(pointerAddr_ac5348b3 + 8u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pointerAddr_ac5348b3, 3);
            ctx.R13 = packPointerTemp_ac5348b3 + 12u;
            //pop {r4-r6}
            uint packPointerTemp_bdc4866b = ctx.R13;
            uint pointerAddr_bdc4866b;
            pointerAddr_bdc4866b = (packPointerTemp_bdc4866b);
            // The saved return address is popped into R0 rather than directly into the program
            // counter, so R0 holds that address when the method exits.
            ctx.R0 = AGBModern.Memory.Read32(pointerAddr_bdc4866b, 2827528328u);
            ctx.R13 = packPointerTemp_bdc4866b + 4u;
            uint packTemp_847f89e8 = ctx.R0;
            // JumpCycles receives the target along with whether its bit 0 is set, which tells
            // whether the jump stays in Thumb state.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(packTemp_847f89e8, (packTemp_847f89e8 & 1u) != 0);
            // When the popped address matches the masked entry R14, the method simply returns to
            // its C# caller. Any other address goes through the checks below.
            if ((packTemp_847f89e8 & 4294967294u) != r14) {
                // This unsigned subtraction tests a window of 146 addresses starting at 134718098,
                // which contains every resume address in this method. A target inside it throws
                // JumpError. A target below the start wraps to a large value and goes to
                // Recomp.IndirectJump. For example, 134718100 gives 2 and throws.
                if ((packTemp_847f89e8 & 4294967294u) - 134718098u < 146u) {
                    throw Recomp.JumpError("EndBurnClassStatus", 134718238u, packTemp_847f89e8);
                }
                Recomp.IndirectJump(ctx, packTemp_847f89e8);
            }
        }

        /// <summary>
        /// Uses the same argument convention as EndBurnClassStatus, but also saves R7 and uses it
        /// as a flag. The flag starts at 0 and only the L_0807A384 case sets it to 1. After the
        /// icon update, a nonzero flag causes sub_8042A74 to be called on the entity.
        /// </summary>
        public static void EndFrozenClassStatus(RecompContext ctx) {
            // Captures the caller's return address with bit 0 cleared, for comparison against the
            // popped value at the end.
            uint r14 = (ctx.R14 & 4294967294);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Emulates push {r4-r7, lr}. Five words are written upward from R13−20, with R4 lowest
            // and R14 highest, and R13 is lowered only after the writes.
            uint packTemp_5de21bc8 = ctx.R13;
            uint addr_5de21bca;
            uint result_5de21bca;
            result_5de21bca = ((packTemp_5de21bc8 - 20u));
            addr_5de21bca = result_5de21bca;
            AGBModern.Memory.Write32(addr_5de21bca, ctx.R4);
            AGBModern.Memory.Write32(addr_5de21bca + 4u, ctx.R5);
            AGBModern.Memory.Write32(addr_5de21bca + 8u, ctx.R6);
            AGBModern.Memory.Write32(addr_5de21bca + 12u, ctx.R7);
            AGBModern.Memory.Write32(addr_5de21bca + 16u, (uint)(ctx.R14));
            //push {r4-r7, lr}
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_5de21bca, 5);
            ctx.R13 = (packTemp_5de21bc8 - 20u);
            //mov r5, r0
            ctx.R5 = ctx.R0;
            //mov r4, r1
            ctx.R4 = ctx.R1;
            //movs r7, #0x0
            ctx.N = ((0u) >> 31) != 0;
            ctx.Z = (0u == 0u);
            // R7 starts at 0 so that the call at the end is skipped unless a case sets the flag.
            ctx.R7 = (uint)(0u);
            //adds r0, r4, #0x0
            uint packTemp_6f97ff48 = ctx.R4;
            uint result_6f97ff49 = ((packTemp_6f97ff48 + 0u));
            ctx.N = (result_6f97ff49 >> 31) != 0;
            ctx.Z = (result_6f97ff49 == 0u);
            ctx.C = result_6f97ff49 < packTemp_6f97ff48;
            ctx.V = ((packTemp_6f97ff48 ^ result_6f97ff49) & (0u ^ result_6f97ff49)) >> 31 != 0u;
            ctx.R0 = (uint)(result_6f97ff49);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718259u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718258u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            //lsls r0, r0, #24 (timings unknown)
            uint packShiftTemp_cb361440 = ((uint)(ctx.R0));
            ctx.R0 = (uint)(packShiftTemp_cb361440 << 24);
            //cmp r0, #0x0
            uint packTemp_0621462b = ((uint)(ctx.R0));
            uint result_0621462c = (packTemp_0621462b - 0u);
            ctx.N = (result_0621462c >> 31) != 0;
            ctx.Z = (result_0621462c == 0u);
            ctx.C = packTemp_0621462b >= 0u;
            ctx.V = ((packTemp_0621462b ^ 0u) & (packTemp_0621462b ^ result_0621462c)) >> 31 != 0u;
            // Unlike in EndBurnClassStatus, an invalid entity jumps directly to L_0807A3F4. That
            // bypasses the clear step, the icon update and the flag test.
            if (ctx.Z) {
                //beq .L0807A3F4 (timings unknown)
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0807A3F4;
            }
            // Uses the same setup as the burn handler: R6 is loaded from entity+112, then
            // SubstitutePlaceholderStringTags is called with a fixed R0, the entity in R1 and 0 in
            // R2.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            //ldr r6, [r4, #0x70]
            ctx.R6 = (uint)(Loads.Word((ctx.R4 + 112u), 471931937u));
            //ldr r0, =0x0202DF98
            ctx.R0 = 33742744u;
            //adds r1, r4, #0x0
            uint packTemp_4e3d0475 = ctx.R4;
            uint result_4e3d0476 = ((packTemp_4e3d0475 + 0u));
            ctx.N = (result_4e3d0476 >> 31) != 0;
            ctx.Z = (result_4e3d0476 == 0u);
            ctx.C = result_4e3d0476 < packTemp_4e3d0475;
            ctx.V = ((packTemp_4e3d0475 ^ result_4e3d0476) & (0u ^ result_4e3d0476)) >> 31 != 0u;
            ctx.R1 = (uint)(result_4e3d0476);
            //movs r2, #0x0
            ctx.N = ((0u) >> 31) != 0;
            ctx.Z = (0u == 0u);
            ctx.R2 = (uint)(0u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718277u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718276u)) {
                return;
            }
            // In this method the status byte sits at R6+176 rather than R6+172.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            //mov r0, r6
            ctx.R0 = ctx.R6;
            //adds r0, #0xb0
            uint packTemp_d9e1d2d1 = ((uint)(ctx.R0));
            uint result_d9e1d2d2 = (packTemp_d9e1d2d1 + 176u);
            ctx.N = (result_d9e1d2d2 >> 31) != 0;
            ctx.Z = (result_d9e1d2d2 == 0u);
            ctx.C = result_d9e1d2d2 < packTemp_d9e1d2d1;
            ctx.V = ((packTemp_d9e1d2d1 ^ result_d9e1d2d2) & (176u ^ result_d9e1d2d2)) >> 31 != 0u;
            ctx.R0 = (uint)(result_d9e1d2d2);
            //ldrb r0, [r0, #0x0]
            ctx.R0 = (uint)(AGBModern.Memory.Read8((ctx.R0 + 0u), 3628521542u));
            //cmp r0, #0x8
            uint packTemp_83cad933 = ((uint)(ctx.R0));
            uint result_83cad934 = (packTemp_83cad933 - (uint)8);
            ctx.N = (result_83cad934 >> 31) != 0;
            ctx.Z = (result_83cad934 == 0u);
            ctx.C = packTemp_83cad933 >= (uint)8;
            ctx.V = ((packTemp_83cad933 ^ (uint)8) & (packTemp_83cad933 ^ result_83cad934)) >> 31 != 0u;
            // Bytes above 8 skip the messages and go to the clear step. A byte of 9 gives 9−8 = 1,
            // which sets C with Z clear. A byte of 8 sets Z and stays on the table path.
            if (ctx.C && !ctx.Z) {
                //bhi .L0807A3DC (timings unknown)
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0807A3DC;
            }
            // Indexes a table of nine 4-byte entries at 134718304. For example, a byte of 8 shifts
            // to 32 and reads the word at 134718336.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            //lsls r0, r0, #2 (timings unknown)
            uint packShiftTemp_258aecae = ((uint)(ctx.R0));
            ctx.R0 = (uint)(packShiftTemp_258aecae << 2);
            //ldr r1, =0x0807A37C
            ctx.R1 = 134718304u;
            //adds r0, r0, r1
            uint packTemp_ce488754 = (ctx.R0);
            uint result_ce488755 = (packTemp_ce488754 + ctx.R1);
            ctx.N = (result_ce488755 >> 31) != 0;
            ctx.Z = (result_ce488755 == 0u);
            ctx.C = result_ce488755 < packTemp_ce488754;
            ctx.V = ((packTemp_ce488754 ^ result_ce488755) & (ctx.R1 ^ result_ce488755)) >> 31 != 0u;
            ctx.R0 = (uint)(result_ce488755);
            //ldr r0, [r0, #0x0]
            ctx.R0 = (uint)(Loads.Word(ctx.R0, 3751337880u));
            uint packTemp_d2093ebf = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Six targets are accepted after masking bit 0. Any other word throws SwitchError
            // naming this method.
            switch (packTemp_d2093ebf & 4294967294u) {
                case 134718340u:
                    goto L_0807A384;
                case 134718360u:
                    goto L_0807A398;
                case 134718368u:
                    goto L_0807A3A0;
                case 134718388u:
                    goto L_0807A3B4;
                case 134718416u:
                    goto L_0807A3D0;
                case 134718428u:
                    goto L_0807A3DC;
                default:
                    throw Recomp.SwitchError("EndFrozenClassStatus", 134718294u, packTemp_d2093ebf);
            }
            // Displays a message from its own word, using R5 and the entity as arguments. This is
            // the only case that sets R7, so only this message is followed by sub_8042A74 after
            // the icon update.
            L_0807A384:
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            //ldr r0, =0x080FA8BC
            ctx.R0 = 135243964u;
            //ldr r2, [r0, #0x0]
            ctx.R2 = (uint)(Loads.Word(ctx.R0, 471931937u));
            //mov r0, r5
            ctx.R0 = ctx.R5;
            //adds r1, r4, #0x0
            uint packTemp_3c71a0e5 = ctx.R4;
            uint result_3c71a0e6 = ((packTemp_3c71a0e5 + 0u));
            ctx.N = (result_3c71a0e6 >> 31) != 0;
            ctx.Z = (result_3c71a0e6 == 0u);
            ctx.C = result_3c71a0e6 < packTemp_3c71a0e5;
            ctx.V = ((packTemp_3c71a0e5 ^ result_3c71a0e6) & (0u ^ result_3c71a0e6)) >> 31 != 0u;
            ctx.R1 = (uint)(result_3c71a0e6);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718353u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718352u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            //movs r7, #0x1
            ctx.R7 = 1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0807A3DC;
            // L_0807A398 and L_0807A3A0 point R0 at different words and share the display call at
            // L_0807A3A4. The first reaches it by a jump and the second by falling through.
            L_0807A398:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            //ldr r0, =0x080FA820
            ctx.R0 = 135243808u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0807A3A4;
            L_0807A3A0:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            //ldr r0, =0x080FA824
            ctx.R0 = 135243812u;
            L_0807A3A4:
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Loads the message word and calls TryDisplayDungeonLoggableMessage3_Async with R5 and
            // the entity, then jumps to the clear step.
            ctx.R2 = (uint)(Loads.Word(ctx.R0, 471931937u));
            //mov r0, r5
            ctx.R0 = ctx.R5;
            //adds r1, r4, #0x0
            uint packTemp_33bfb82f = ctx.R4;
            uint result_33bfb830 = ((packTemp_33bfb82f + 0u));
            ctx.N = (result_33bfb830 >> 31) != 0;
            ctx.Z = (result_33bfb830 == 0u);
            ctx.C = result_33bfb830 < packTemp_33bfb82f;
            ctx.V = ((packTemp_33bfb82f ^ result_33bfb830) & (0u ^ result_33bfb830)) >> 31 != 0u;
            ctx.R1 = (uint)(result_33bfb830);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718381u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718380u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0807A3DC;
            // Displays a message, then passes the word at R6+156 in R0 to sub_8076CB4 before
            // jumping to the clear step.
            L_0807A3B4:
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            //ldr r0, =0x080FA81C
            ctx.R0 = 135243804u;
            //ldr r2, [r0, #0x0]
            ctx.R2 = (uint)(Loads.Word(ctx.R0, 471931937u));
            //mov r0, r5
            ctx.R0 = ctx.R5;
            //adds r1, r4, #0x0
            uint packTemp_7a5d4542 = ctx.R4;
            uint result_7a5d4543 = ((packTemp_7a5d4542 + 0u));
            ctx.N = (result_7a5d4543 >> 31) != 0;
            ctx.Z = (result_7a5d4543 == 0u);
            ctx.C = result_7a5d4543 < packTemp_7a5d4542;
            ctx.V = ((packTemp_7a5d4542 ^ result_7a5d4543) & (0u ^ result_7a5d4543)) >> 31 != 0u;
            ctx.R1 = (uint)(result_7a5d4543);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718401u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718400u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
            //mov r0, r6
            ctx.R0 = ctx.R6;
            //adds r0, #0x9c
            uint packTemp_ac08ff19 = ((uint)(ctx.R0));
            uint result_ac08ff1a = (packTemp_ac08ff19 + 156u);
            ctx.N = (result_ac08ff1a >> 31) != 0;
            ctx.Z = (result_ac08ff1a == 0u);
            ctx.C = result_ac08ff1a < packTemp_ac08ff19;
            ctx.V = ((packTemp_ac08ff19 ^ result_ac08ff1a) & (156u ^ result_ac08ff1a)) >> 31 != 0u;
            ctx.R0 = (uint)(result_ac08ff1a);
            //ldr r0, [r0, #0x0]
            ctx.R0 = (uint)(Loads.Word(ctx.R0, 4235590773u));
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718411u;
            Funcs.sub_8076CB4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718410u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0807A3DC;
            // Displays a message from its own word and falls through into L_0807A3DC.
            L_0807A3D0:
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            //ldr r0, =0x080FABF8
            ctx.R0 = 135244792u;
            //ldr r2, [r0, #0x0]
            ctx.R2 = (uint)(Loads.Word(ctx.R0, 471931937u));
            //mov r0, r5
            ctx.R0 = ctx.R5;
            //adds r1, r4, #0x0
            uint packTemp_3b2b8ffd = ctx.R4;
            uint result_3b2b8ffe = ((packTemp_3b2b8ffd + 0u));
            ctx.N = (result_3b2b8ffe >> 31) != 0;
            ctx.Z = (result_3b2b8ffe == 0u);
            ctx.C = result_3b2b8ffe < packTemp_3b2b8ffd;
            ctx.V = ((packTemp_3b2b8ffd ^ result_3b2b8ffe) & (0u ^ result_3b2b8ffe)) >> 31 != 0u;
            ctx.R1 = (uint)(result_3b2b8ffe);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718429u;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718428u)) {
                return;
            }
            // The common step for every valid-entity path. It zeroes the byte at R6+176 and then
            // calls UpdateStatusIconFlags with the entity.
            L_0807A3DC:
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            //mov r1, r6
            ctx.R1 = ctx.R6;
            //adds r1, #0xb0
            uint packTemp_173599af = ((uint)(ctx.R1));
            uint result_173599b0 = (packTemp_173599af + 176u);
            ctx.N = (result_173599b0 >> 31) != 0;
            ctx.Z = (result_173599b0 == 0u);
            ctx.C = result_173599b0 < packTemp_173599af;
            ctx.V = ((packTemp_173599af ^ result_173599b0) & (176u ^ result_173599b0)) >> 31 != 0u;
            ctx.R1 = (uint)(result_173599b0);
            //movs r0, #0x0
            ctx.N = ((0u) >> 31) != 0;
            ctx.Z = (0u == 0u);
            ctx.R0 = (uint)(0u);
            //strb r0, [r1, #0x0]
            AGBModern.Memory.Write8((ctx.R1 + 0u), (byte)(ctx.R0));
            //adds r0, r4, #0x0
            uint packTemp_5e0b7c21 = ctx.R4;
            uint result_5e0b7c22 = ((packTemp_5e0b7c21 + 0u));
            ctx.N = (result_5e0b7c22 >> 31) != 0;
            ctx.Z = (result_5e0b7c22 == 0u);
            ctx.C = result_5e0b7c22 < packTemp_5e0b7c21;
            ctx.V = ((packTemp_5e0b7c21 ^ result_5e0b7c22) & (0u ^ result_5e0b7c22)) >> 31 != 0u;
            ctx.R0 = (uint)(result_5e0b7c22);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718443u;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718442u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            //cmp r7, #0x0
            uint packTemp_f0e82814 = ((uint)(ctx.R7));
            uint result_f0e82815 = (packTemp_f0e82814 - 0u);
            ctx.N = (result_f0e82815 >> 31) != 0;
            ctx.Z = (result_f0e82815 == 0u);
            ctx.C = packTemp_f0e82814 >= 0u;
            ctx.V = ((packTemp_f0e82814 ^ 0u) & (packTemp_f0e82814 ^ result_f0e82815)) >> 31 != 0u;
            // Tests the R7 flag. If it is zero, control goes to the restore; if it is nonzero,
            // sub_8042A74 is called with the entity in R0.
            if (ctx.Z) {
                //beq .L0807A3F4 (timings unknown)
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0807A3F4;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            //adds r0, r4, #0x0
            uint packTemp_9d4f6a13 = ctx.R4;
            uint result_9d4f6a14 = ((packTemp_9d4f6a13 + 0u));
            ctx.N = (result_9d4f6a14 >> 31) != 0;
            ctx.Z = (result_9d4f6a14 == 0u);
            ctx.C = result_9d4f6a14 < packTemp_9d4f6a13;
            ctx.V = ((packTemp_9d4f6a13 ^ result_9d4f6a14) & (0u ^ result_9d4f6a14)) >> 31 != 0u;
            ctx.R0 = (uint)(result_9d4f6a14);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134718453u;
            Funcs.sub_8042A74(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718452u)) {
                return;
            }
            // Shared exit for the invalid-entity branch, the zero-flag branch and the path after
            // sub_8042A74. It pops R4 to R7 and raises R13 by 16.
            L_0807A3F4:
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint packPointerTemp_9b21f7db = ctx.R13;
            uint pointerAddr_9b21f7db;
            pointerAddr_9b21f7db = (packPointerTemp_9b21f7db);
            ctx.R4 = AGBModern.Memory.Read32(pointerAddr_9b21f7db, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(pointerAddr_9b21f7db + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(pointerAddr_9b21f7db + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(pointerAddr_9b21f7db + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pointerAddr_9b21f7db, 4);
            ctx.R13 = packPointerTemp_9b21f7db + 16u;
            //pop {r4-r7}
            uint packPointerTemp_87bb41d8 = ctx.R13;
            uint pointerAddr_87bb41d8;
            pointerAddr_87bb41d8 = (packPointerTemp_87bb41d8);
            // The return address is popped into R0, so R0 equals that address when the method
            // exits.
            ctx.R0 = AGBModern.Memory.Read32(pointerAddr_87bb41d8, 0u);
            ctx.R13 = packPointerTemp_87bb41d8 + 4u;
            uint packTemp_5935e7de = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(packTemp_5935e7de, (packTemp_5935e7de & 1u) != 0);
            if ((packTemp_5935e7de & 4294967294u) != r14) {
                // Checks a window of 218 addresses starting at 134718246, which covers every
                // resume address in this method. Targets inside it throw JumpError; others go to
                // Recomp.IndirectJump.
                if ((packTemp_5935e7de & 4294967294u) - 134718246u < 218u) {
                    throw Recomp.JumpError("EndFrozenClassStatus", 134718456u, packTemp_5935e7de);
                }
                Recomp.IndirectJump(ctx, packTemp_5935e7de);
            }
        }
    }
}
