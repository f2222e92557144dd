/*
 * Runs one guest Thumb routine on the shared RecompContext registers, taking a pointer in r0 that
 * stays in r6 and a second pointer, loaded from offset 112 of it, that stays in r8. It gets a
 * four-byte record pointer from sub_8044D90 and either logs a message and returns early, or builds
 * a local copy of that record, updates or clears the source, and passes the copy to
 * HandleCurvedProjectileThrow or HandleStraightProjectileThrow. Every callee reads and writes the
 * same ctx registers and the guest stack at ctx.R13, so arguments go into r0-r3, plus [sp+0] for a
 * fifth, right before each call, and results come back in r0. Scheduler.Cycles is charged block by
 * block, and pending events are handled on entry and at the top of the eight-pass loop. After
 * every call the routine returns at once if unwinding is in progress and TryResumeAt refuses the
 * resume address. On normal exit it restores r4-r10 and leaves through the saved return address.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80671A0(RecompContext ctx)
        {
            // Holds the caller's return address with the Thumb bit cleared. At exit the popped
            // return address is compared with it, and only a different value leads to the
            // JumpError or IndirectJump handling.
            uint function_84e_load_target;
            function_84e_load_target = (ctx.R14 & ~1u);
            // The entry cost is charged before any guest state changes. If Scheduler.Cycles has
            // already reached Scheduler.NextEvent, Recomp.HandleEvents runs here, before the first
            // push.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* push {r4, r5, r6, r7, lr} */
            ctx.R13 = ctx.R13 - 20;
            // The first push stores r4, r5, r6, r7 and lr in ascending order from the new stack
            // pointer. The pop sequence at the end reads the same slots in the same order, so the
            // two must stay matched.
            Memory.Write32(ctx.R13 +  0, ctx.R4);
            Memory.Write32(ctx.R13 +  4, ctx.R5);
            Memory.Write32(ctx.R13 +  8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            // The charge for the five-word block store is reduced by CPUTiming.SequentialSaving
            // for that address and count. The same adjustment follows each later multi-register
            // transfer.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // A Thumb push can only name r0-r7 and lr, so r8, r9 and r10 are first copied into
            // r5-r7. The second push then saves them, and at exit they come back through r3-r5
            // into r8-r10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            /* push {r5, r6, r7} */
            ctx.R13 = ctx.R13 - 12;
            // These three words sit directly below the first five, so 32 bytes of caller state are
            // saved in total before the local area is reserved.
            Memory.Write32(ctx.R13 +  0, ctx.R5);
            Memory.Write32(ctx.R13 +  4, ctx.R6);
            Memory.Write32(ctx.R13 +  8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            /* sub sp, sp, 20 */
            ctx.R13 = ctx.R13 - 20;
            // r6 keeps the incoming r0 pointer for the whole routine, and most callees get it back
            // as their first argument through "add r0, r6, 0". With the 20-byte local area
            // reserved, [sp+0] holds the fifth argument for the throw calls, [sp+4] the four-byte
            // record copy, [sp+8] the buffer given to sub_8083904, [sp+12] a word built later and
            // reached through r9, and [sp+16] the value r6+4.
            ctx.R6 = ctx.R0;
            /* ldr r0, [r6, 112] */
            ctx.R0 = Loads.Word(ctx.R6 + 112, 472914992u);
            /* mov r8, r0 */
            ctx.R8 = ctx.R0;
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            // Adding zero leaves r0 equal to r6, so r0 < r6 is false and C is cleared. (r6 ^ r0)
            // is zero, so V is cleared too. Every "add rX, rY, 0" in this routine follows the same
            // pattern.
            ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            /* mov r1, 0 */
            ctx.R1 = 0;
            /* mov r2, 9 */
            ctx.R2 = 9;
            // A move only updates N and Z. Here r2 = 9 gives N false and Z false, and C and V keep
            // the values set just above.
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_8044D90 */
            ctx.R14 = 0x80671bdu;
            // R14 gets the resume address with its low bit set to mark Thumb state. The check
            // after the call passes the same address with that bit cleared.
            RecompiledFuncs.Funcs.sub_8044D90(ctx);
            // When an unwind is in progress and TryResumeAt declines this address, the routine
            // returns straight away, skipping the epilogue and leaving guest registers and stack
            // as the callee left them. The same guard follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80671bcu)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // r4 takes the result of sub_8044D90(r6, 0, 9) and is used as a pointer from here on:
            // bytes 0, 1 and 2 at r4 are read, and later possibly cleared or decremented.
            ctx.R4 = ctx.R0;
            /* mov r0, r8 */
            ctx.R0 = ctx.R8;
            /* add r0, 72 */
            ctx.R0 = ctx.R0 + 72;
            /* ldrb r0, [r0] */
            ctx.R0 = Memory.Read8(ctx.R0, 3507474703u);
            /* cmp r0, 129 */
            {
                // Only a byte of exactly 129 at r8+72 enters the first bit-3 test. Any other
                // value, such as 128 or 130, skips it and goes to the category checks.
                uint diff = ctx.R0 - 129u;
                ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = ctx.R0 >= 129u; ctx.V = (int)((ctx.R0 ^ 129u) & (ctx.R0 ^ diff)) < 0;
            }
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_1;
            }
            // With the byte equal to 129, bit 3 (mask 8) of record byte 0 decides the outcome. If
            // it is clear, control joins the category checks. If it is set, control goes to the
            // sub_8045BF8 call and the early message.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            /* ldrb r1, [r4] */
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            /* mov r0, 8 */
            ctx.R0 = 8;
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* cmp r0, 0 */
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // The first argument to sub_8045BF8 is a fixed address, and the second, in r1, is the
            // record pointer from r4.
            ctx.R0 = 33742424;
            /* add r1, r4, 0 */
            ctx.R1 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_8045BF8 */
            ctx.R14 = 0x80671dbu;
            RecompiledFuncs.Funcs.sub_8045BF8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80671dau)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // r0 is loaded with the address whose word supplies the message id. The shared message
            // block loads that word, so both bit-3 paths log the same message.
            ctx.R0 = 135236576;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_5;
            // GetItemCategory is called twice on record byte 2. The first result is tested for a
            // zero low byte, the second for a low byte of 1, so the second bit-3 test runs only
            // for 0 or 1. For example, a result of 3 falls through to the
            // ShouldMonsterRunAwayAndShowEffect check.
            L_sub_80671A0_1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            /* ldrb r0, [r4, 2] */
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4243717361u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x80671efu;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80671eeu)) { return; }
            // The shift by 24 keeps only the low byte of the returned value, so only bits 0-7
            // decide the branch. A return of 0x100, for example, counts as zero.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            /* ldrb r0, [r4, 2] */
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4243324139u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x80671fbu;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80671fau)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 24 */
            ctx.R0 = ctx.R0 >> 24;
            /* cmp r0, 1 */
            ctx.Z = (ctx.R0 - 1u) == 0u;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_3;
            }
            // This second bit-3 test is the same as the one in the 129 path. A set bit leads to
            // the same sub_8045BF8 call and message address, and a clear bit continues to
            // ShouldMonsterRunAwayAndShowEffect.
            L_sub_80671A0_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            /* ldrb r1, [r4] */
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            /* mov r0, 8 */
            ctx.R0 = 8;
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* cmp r0, 0 */
            ctx.Z = ctx.R0 == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_3;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 33742424;
            /* add r1, r4, 0 */
            ctx.R1 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_8045BF8 */
            ctx.R14 = 0x8067215u;
            RecompiledFuncs.Funcs.sub_8045BF8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067214u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135236576;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_5;
            // ShouldMonsterRunAwayAndShowEffect(r6, 1) is checked next. A nonzero low byte in its
            // result selects a different message address and ends the routine through the shared
            // message block. A zero low byte continues to the record copy.
            L_sub_80671A0_3:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            /* mov r1, 1 */
            ctx.R1 = 1;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl ShouldMonsterRunAwayAndShowEffect */
            ctx.R14 = 0x8067229u;
            RecompiledFuncs.Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067228u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.Z = ctx.R0 == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_6;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 135264108;
            // Three paths reach this shared early exit, each with a different message address in
            // r0. It loads the id word from that address, calls
            // LogMessageByIdWithPopupCheckUser_Async(r6, id), waits with
            // DungeonWaitFrames_Async(20, 76), then jumps to the epilogue without touching the
            // record.
            L_sub_80671A0_5:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            /* ldr r1, [r0] */
            ctx.R1 = Loads.Word(ctx.R0, 4159436779u);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl LogMessageByIdWithPopupCheckUser_Async */
            ctx.R14 = 0x8067239u;
            RecompiledFuncs.Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067238u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* mov r0, 20 */
            ctx.R0 = 20;
            /* mov r1, 76 */
            ctx.R1 = 76;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl DungeonWaitFrames_Async */
            ctx.R14 = 0x8067241u;
            RecompiledFuncs.Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067240u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_30;
            // The record word is copied to [sp+4], and bit 4 of its byte 0 is cleared with mask
            // 239. For example, byte 0 = 0x18 becomes 0x08. The 0xFFFFFF00 mask keeps bytes 1-3 of
            // the copy exactly as in the record.
            L_sub_80671A0_6:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 5, 1, 4);
            /* ldr r2, [r4] */
            ctx.R2 = Loads.Word(ctx.R4, 569319919u);
            /* str r2, [r13, 4] */
            Memory.Write32(ctx.R13 +  4, ctx.R2);
            /* mov r1, 239 */
            ctx.R1 = 239;
            /* add r0, r13, 4 */
            ctx.R0 = ctx.R13 + 4;
            /* ldrb r0, [r0] */
            ctx.R0 = Memory.Read8(ctx.R0, 1226459418u);
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* mov r1, -256 */
            ctx.R1 = 0xffffff00u;
            /* and r2, r1 */
            ctx.R2 = ctx.R2 & ctx.R1;
            /* orr r2, r0 */
            ctx.R2 = ctx.R2 | ctx.R0;
            /* str r2, [r13, 4] */
            Memory.Write32(ctx.R13 +  4, ctx.R2);
            /* mov r0, r8 */
            ctx.R0 = ctx.R8;
            /* add r0, 72 */
            ctx.R0 = ctx.R0 + 72;
            /* ldrb r1, [r0] */
            ctx.R1 = Memory.Read8(ctx.R0, 696265088u);
            /* mov r5, r0 */
            ctx.R5 = ctx.R0;
            /* cmp r1, 128 */
            {
                // r5 keeps r8+72 so the same byte can be read again later. Only a value of exactly
                // 128 runs RemoveGroundItem.
                uint diff = ctx.R1 - 128u;
                ctx.Z = diff == 0u; ctx.V = (int)((ctx.R1 ^ 128u) & (ctx.R1 ^ diff)) < 0;
            }
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_7;
            }
            // When the byte is 128, r4 is set to zero, so it no longer holds the record pointer.
            // RemoveGroundItem is then called with r0 = r8+76 and r1 = 1.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* mov r4, 0 */
            ctx.R4 = 0;
            /* add r0, 4 */
            {
                // The add sets C on unsigned carry out and V when both operands have the same sign
                // and the sum's sign differs. For a pointer near the top of the address space, for
                // example, adding 4 sets C.
                uint sum = ctx.R0 + 4u;
                ctx.C = sum < ctx.R0; ctx.V = (int)((ctx.R0 ^ sum) & (4u ^ sum)) < 0;
                ctx.R0 = sum;
            }
            /* mov r1, 1 */
            ctx.R1 = 1;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl RemoveGroundItem */
            ctx.R14 = 0x8067273u;
            RecompiledFuncs.Funcs.RemoveGroundItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067272u)) { return; }
            // r7 starts at 1 and is cleared only in the byte-1 check below. The shift pair (word
            // >> 16, then << 24 >> 24) isolates byte 2 of the local copy. For example, 0x00AB0C05
            // gives 0xAB.
            L_sub_80671A0_7:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            /* mov r7, 1 */
            ctx.R7 = 1;
            /* ldr r0, [r13, 4] */
            ctx.R0 = Loads.Word(ctx.R13 + 4, 100664832u);
            /* lsr r0, r0, 16 */
            ctx.R0 = ctx.R0 >> 16;
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 24 */
            ctx.C = (ctx.R0 & 0x00800000u) != 0u; ctx.R0 = ctx.R0 >> 24;
            // The C set just above is bit 23 of the value before the final shift, which is the
            // last bit that shift drops. N and Z then follow from the isolated byte.
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x8067281u;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067280u)) { return; }
            // As in the earlier checks, a low byte of 0 from the first GetItemCategory call, or of
            // 1 from the second, leads to the byte-1 check. Any other result keeps r7 at 1 and
            // skips that check.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.Z = ctx.R0 == 0u; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_8;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            /* ldr r0, [r13, 4] */
            ctx.R0 = Loads.Word(ctx.R13 + 4, 100664832u);
            /* lsr r0, r0, 16 */
            ctx.R0 = ctx.R0 >> 16;
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 24 */
            ctx.C = (ctx.R0 & 0x00800000u) != 0u; ctx.R0 = ctx.R0 >> 24;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x8067293u;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067292u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 24 */
            ctx.R0 = ctx.R0 >> 24;
            /* cmp r0, 1 */
            ctx.Z = (ctx.R0 - 1u) == 0u;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_9;
            }
            // Byte 1 of the copy is isolated with >> 8, << 24, >> 24. For example, 0x00AB0C05
            // gives 0x0C.
            L_sub_80671A0_8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            /* ldr r0, [r13, 4] */
            ctx.R0 = Loads.Word(ctx.R13 + 4, 100664832u);
            /* lsr r0, r0, 8 */
            ctx.R0 = ctx.R0 >> 8;
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 24 */
            ctx.R0 = ctx.R0 >> 24;
            /* cmp r0, 1 */
            ctx.Z = (ctx.R0 - 1u) == 0u; ctx.C = ctx.R0 >= 1u;
            /* bls */
            if (!ctx.C || ctx.Z) {
                // "bls" is taken when C is clear or Z is set, which here means byte 1 is 0 or 1,
                // and r7 stays 1. Any larger value, such as 3, clears r7, so r7 = 0 implies byte 1
                // of the copy is at least 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                /* mov r7, 0 */
                ctx.R7 = 0;
            }
            // With r7 nonzero, a byte of 128 at r5 skips straight to the HasHeldItem(r6, 41)
            // check. Otherwise bytes 2, 1 and 0 at r4 are zeroed, and FillInventoryGaps is called
            // with r0 still 0.
            L_sub_80671A0_9:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r7, 0 */
            ctx.Z = ctx.R7 == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_10;
            }
            // This reads the byte at r8+72 again through r5 instead of reusing the earlier value,
            // so any change made by calls in between is seen here.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            /* ldrb r0, [r5] */
            ctx.R0 = Memory.Read8(ctx.R5, 3491876897u);
            /* cmp r0, 128 */
            {
                uint diff = ctx.R0 - 128u;
                ctx.Z = diff == 0u; ctx.C = ctx.R0 >= 128u; ctx.V = (int)((ctx.R0 ^ 128u) & (ctx.R0 ^ diff)) < 0;
            }
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_12;
            }
            // The three bytes are written from offset 2 down to offset 0, all with the value 0
            // held in r0.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 2, 0);
            /* mov r0, 0 */
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            /* strb r0, [r4, 2] */
            Memory.Write8(ctx.R4 +  2, (byte)ctx.R0);
            /* strb r0, [r4, 1] */
            Memory.Write8(ctx.R4 +  1, (byte)ctx.R0);
            /* strb r0, [r4, 0] */
            Memory.Write8(ctx.R4 +  0, (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl FillInventoryGaps */
            ctx.R14 = 0x80672bfu;
            RecompiledFuncs.Funcs.FillInventoryGaps(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80672beu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_12;
            // This path is reached only with r7 = 0, so byte 1 of the local copy is at least 2. A
            // byte other than 128 at r5 leads to the in-place decrement of record byte 1, and 128
            // leads to the local decrement and SpawnItem.
            L_sub_80671A0_10:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            /* ldrb r0, [r5] */
            ctx.R0 = Memory.Read8(ctx.R5, 3507671314u);
            /* cmp r0, 128 */
            ctx.Z = (ctx.R0 - 128u) == 0u;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_11;
            }
            // Byte 1 of the local copy is reduced by one. (word >> 8) - 1 is shifted left 24 and
            // right 16, which leaves only the new low byte and places it at bits 8-15. Because
            // byte 1 is at least 2 here, for example 5 becoming 4, the result never wraps below 1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 2, 3, 0, 2);
            /* ldr r2, [r13, 4] */
            ctx.R2 = Loads.Word(ctx.R13 + 4, 939603969u);
            /* lsr r0, r2, 8 */
            ctx.R0 = ctx.R2 >> 8;
            /* sub r0, 1 */
            ctx.R0 = ctx.R0 - 1;
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 16 */
            ctx.R0 = ctx.R0 >> 16;
            // The 0xFFFF00FF mask clears only bits 8-15 of the copy before the new byte 1 is
            // merged in, so bytes 0, 2 and 3 are unchanged.
            ctx.R1 = 0xffff00ffu;
            /* and r2, r1 */
            ctx.R2 = ctx.R2 & ctx.R1;
            /* orr r2, r0 */
            ctx.R2 = ctx.R2 | ctx.R0;
            /* str r2, [r13, 4] */
            Memory.Write32(ctx.R13 +  4, ctx.R2);
            /* mov r0, r8 */
            ctx.R0 = ctx.R8;
            /* add r0, 76 */
            {
                // SpawnItem receives r8+76 in r0, the address of the updated copy at [sp+4] in r1,
                // and 1 in r2.
                uint sum = ctx.R0 + 76u;
                ctx.C = sum < ctx.R0; ctx.V = (int)((ctx.R0 ^ sum) & (76u ^ sum)) < 0;
                ctx.R0 = sum;
            }
            /* add r1, r13, 4 */
            ctx.R1 = ctx.R13 + 4;
            /* mov r2, 1 */
            ctx.R2 = 1;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl SpawnItem */
            ctx.R14 = 0x80672e9u;
            RecompiledFuncs.Funcs.SpawnItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80672e8u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_12;
            // Byte 1 of the record itself, not the copy, is reduced by one and written back with
            // Write8. Only the low 8 bits of the 32-bit subtraction are stored.
            L_sub_80671A0_11:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
            /* ldrb r0, [r4, 1] */
            ctx.R0 = Memory.Read8(ctx.R4 + 1, 1885368416u);
            /* sub r0, 1 */
            ctx.R0 = ctx.R0 - 1;
            /* strb r0, [r4, 1] */
            Memory.Write8(ctx.R4 +  1, (byte)ctx.R0);
            // HasHeldItem(r6, 41) is checked next. A nonzero low byte stores the low byte of
            // DungeonRandInt(8) at r8+70, and a zero leaves that byte as it was. The byte is used
            // later as the loop's starting value and as an argument to
            // HandleStraightProjectileThrow and sub_806CE68.
            L_sub_80671A0_12:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            /* mov r1, 41 */
            ctx.R1 = 41;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl HasHeldItem */
            ctx.R14 = 0x80672ffu;
            RecompiledFuncs.Funcs.HasHeldItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80672feu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_13;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* mov r0, 8 */
            ctx.R0 = 8;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl DungeonRandInt */
            ctx.R14 = 0x806730bu;
            RecompiledFuncs.Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806730au)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            /* mov r1, r8 */
            ctx.R1 = ctx.R8;
            /* add r1, 70 */
            ctx.R1 = ctx.R1 + 70;
            /* strb r0, [r1] */
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // ShouldDisplayEntity(r6) decides whether the eight-pass loop runs. Its result is
            // shifted into r0's top byte before the registers below are prepared, and the compare
            // happens only afterwards.
            L_sub_80671A0_13:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl ShouldDisplayEntity */
            ctx.R14 = 0x8067317u;
            RecompiledFuncs.Funcs.ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067316u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            // r10 = r8+224, [sp+16] = r6+4 and r9 = sp+12 are all set before the branch, so both
            // outcomes have them. The switch on the byte at r8+224 and both throw calls rely on
            // these values.
            ctx.R1 = 224;
            /* add r1, r8 */
            ctx.R1 = ctx.R1 + ctx.R8;
            /* mov r10, r1 */
            ctx.R10 = ctx.R1;
            /* add r1, r6, 4 */
            ctx.R1 = ctx.R6 + 4;
            /* str r1, [r13, 16] */
            Memory.Write32(ctx.R13 + 16, ctx.R1);
            /* add r1, r13, 12 */
            ctx.R1 = ctx.R13 + 12;
            /* mov r9, r1 */
            ctx.R9 = ctx.R1;
            /* cmp r0, 0 */
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_15;
            }
            // r4 takes the byte at r8+70 as the loop's starting value. sub_80421C0 is called with
            // r6 and 356. A Thumb "mov" immediate cannot exceed 255, so 356 is built as 178 << 1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            /* mov r0, r8 */
            ctx.R0 = ctx.R8;
            /* add r0, 70 */
            ctx.R0 = ctx.R0 + 70;
            /* ldrb r4, [r0] */
            ctx.R4 = Memory.Read8(ctx.R0, 4784201u);
            /* mov r1, 178 */
            ctx.R1 = 178;
            /* lsl r1, r1, 1 */
            ctx.R1 = ctx.R1 << 1;
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_80421C0 */
            ctx.R14 = 0x806733bu;
            RecompiledFuncs.Funcs.sub_80421C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806733au)) { return; }
            // r7 = 7 is the mask that keeps r4 in 0..7, and r5 = 7 is the pass counter.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* mov r7, 7 */
            ctx.R7 = 7;
            /* mov r5, 7 */
            ctx.R5 = 7;
            L_sub_80671A0_14:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            // Pending events are checked at the top of every pass, because each pass includes
            // DungeonWaitFrames_Async and the loop runs several times.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* sub r4, 1 */
            ctx.R4 = ctx.R4 - 1;
            /* and r4, r7 */
            ctx.R4 = ctx.R4 & ctx.R7;
            /* mov r0, r6 */
            ctx.R0 = ctx.R6;
            /* mov r1, 0 */
            ctx.R1 = 0;
            /* add r2, r4, 0 */
            ctx.R2 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u; ctx.C = ctx.R2 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R2) & (0u ^ ctx.R2)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_806CDD4 */
            ctx.R14 = 0x806734du;
            RecompiledFuncs.Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806734cu)) { return; }
            // Each pass first sets r4 = (r4 - 1) & 7 and calls sub_806CDD4(r6, 0, r4), then calls
            // DungeonWaitFrames_Async(2, 21). Starting from 2, r4 takes the values 1, 0, 7, 6, 5,
            // 4, 3, 2, so after the loop it matches its starting value again.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* mov r0, 2 */
            ctx.R0 = 2;
            /* mov r1, 21 */
            ctx.R1 = 21;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl DungeonWaitFrames_Async */
            ctx.R14 = 0x8067355u;
            RecompiledFuncs.Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067354u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* sub r5, 1 */
            ctx.R5 = ctx.R5 - 1;
            /* cmp r5, 0 */
            ctx.N = (int)ctx.R5 < 0; ctx.V = false;
            /* bge */
            if (ctx.N == ctx.V) {
                // "bge" here is N == V with V forced false, so the loop repeats while r5 is
                // non-negative as a signed value. r5 goes 6, 5, ..., 0 and then -1, which gives
                // exactly eight passes.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_14;
            }
            // After the loop, the byte at r8+358 is set to 4. The offset is built as 179 << 1 for
            // the same immediate-range reason as 356.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
            /* mov r1, 179 */
            ctx.R1 = 179;
            /* lsl r1, r1, 1 */
            ctx.C = (ctx.R1 & 0x80000000u) != 0u; ctx.R1 = ctx.R1 << 1;
            /* add r1, r8 */
            ctx.R1 = ctx.R1 + ctx.R8;
            /* mov r0, 4 */
            ctx.R0 = 4;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            /* strb r0, [r1] */
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // From here on, r4 points at the local copy at [sp+4]. When the copy's byte 2 gives a
            // category low byte of 0, or a second call gives 1, byte 1 of the copy is overwritten
            // with 1. Any other result keeps it as computed above.
            L_sub_80671A0_15:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            /* add r4, r13, 4 */
            ctx.R4 = ctx.R13 + 4;
            /* ldrb r0, [r4, 2] */
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4231199794u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x806736du;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806736cu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_16;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            /* ldrb r0, [r4, 2] */
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4230806572u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x8067379u;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067378u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 24 */
            ctx.R0 = ctx.R0 >> 24;
            /* cmp r0, 1 */
            ctx.Z = (ctx.R0 - 1u) == 0u;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_17;
            }
            L_sub_80671A0_16:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* mov r0, 1 */
            ctx.R0 = 1;
            /* strb r0, [r4, 1] */
            Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
            // sub_8045C08 gets a fixed address and the copy's address. SetMessageArgument_2 then
            // gets a different fixed address, r8 and 0. Both calls run on every path that reaches
            // this point.
            L_sub_80671A0_17:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 33742424;
            /* add r4, r13, 4 */
            ctx.R4 = ctx.R13 + 4;
            /* add r1, r4, 0 */
            ctx.R1 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = ctx.R1 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_8045C08 */
            ctx.R14 = 0x806738fu;
            RecompiledFuncs.Funcs.sub_8045C08(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806738eu)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 33742744;
            /* mov r1, r8 */
            ctx.R1 = ctx.R8;
            /* mov r2, 0 */
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl SetMessageArgument_2 */
            ctx.R14 = 0x8067399u;
            RecompiledFuncs.Funcs.SetMessageArgument_2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8067398u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            /* ldrb r0, [r4, 2] */
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 4229561369u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x806739fu;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806739eu)) { return; }
            // A nonzero category low byte selects the message address 135237316, and zero selects
            // 135237320. Both then load the id word and call
            // LogMessageByIdWithPopupCheckUser_Async with r6.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.Z = ctx.R0 == 0u;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_18;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135237320;
            /* ldr r1, [r0] */
            ctx.R1 = Loads.Word(ctx.R0, 4159371242u);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl LogMessageByIdWithPopupCheckUser_Async */
            ctx.R14 = 0x80673afu;
            RecompiledFuncs.Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80673aeu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_19;
            L_sub_80671A0_18:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 135237316;
            /* ldr r1, [r0] */
            ctx.R1 = Loads.Word(ctx.R0, 4159371242u);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl LogMessageByIdWithPopupCheckUser_Async */
            ctx.R14 = 0x80673c7u;
            RecompiledFuncs.Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80673c6u)) { return; }
            // GetItemCategory is called again on the copy's byte 2, and its low byte is passed
            // with r6 to sub_8042208.
            L_sub_80671A0_19:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            /* add r0, r13, 4 */
            ctx.R0 = ctx.R13 + 4;
            /* ldrb r0, [r0, 2] */
            ctx.R0 = Memory.Read8(ctx.R0 + 2, 4227988481u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x80673cfu;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80673ceu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            /* mov r1, r0 */
            ctx.R1 = ctx.R0;
            /* lsl r1, r1, 24 */
            ctx.R1 = ctx.R1 << 24;
            /* lsr r1, r1, 24 */
            ctx.R1 = ctx.R1 >> 24;
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_8042208 */
            ctx.R14 = 0x80673dbu;
            RecompiledFuncs.Funcs.sub_8042208(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80673dau)) { return; }
            // HasHeldItem(r6, 39) sets byte 1 of the word at [sp+12]. A nonzero low byte makes it
            // 1 (128 << 1 = 0x100), and zero makes it 0. The 0xFFFF00FF mask leaves the other
            // three bytes as they were.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            /* mov r1, 39 */
            ctx.R1 = 39;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl HasHeldItem */
            ctx.R14 = 0x80673e3u;
            RecompiledFuncs.Funcs.HasHeldItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80673e2u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.Z = ctx.R0 == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_20;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            ctx.R0 = 0xffff00ffu;
            /* ldr r1, [r13, 12] */
            ctx.R1 = Loads.Word(ctx.R13 + 12, 545267840u);
            /* and r1, r0 */
            ctx.R1 = ctx.R1 & ctx.R0;
            /* mov r0, 128 */
            ctx.R0 = 128;
            /* lsl r0, r0, 1 */
            ctx.R0 = ctx.R0 << 1;
            /* orr r1, r0 */
            ctx.R1 = ctx.R1 | ctx.R0;
            /* str r1, [r13, 12] */
            Memory.Write32(ctx.R13 + 12, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_21;
            L_sub_80671A0_20:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
            ctx.R1 = 0xffff00ffu;
            /* ldr r0, [r13, 12] */
            ctx.R0 = Loads.Word(ctx.R13 + 12, 2416152579u);
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* str r0, [r13, 12] */
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            // The byte at r10 (r8+224) selects how byte 0 and the upper halfword of [sp+12] are
            // set. A value of 1 goes to the byte-0-clear case, 2 to the byte-0-set case and 0 to
            // the 0x000A case, while any other value skips straight to HasHeldItem(r6, 15) and
            // leaves the word unchanged.
            L_sub_80671A0_21:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            /* mov r1, r10 */
            ctx.R1 = ctx.R10;
            /* ldrb r0, [r1] */
            ctx.R0 = Memory.Read8(ctx.R1, 3491221527u);
            /* cmp r0, 1 */
            ctx.Z = (ctx.R0 - 1u) == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_24;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r0, 1 */
            {
                uint diff = ctx.R0 - 1u;
                ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ diff)) < 0;
            }
            /* bgt */
            if (!ctx.Z && ctx.N == ctx.V) {
                // "bgt" is signed, but r0 is a zero-extended byte, so it behaves like an unsigned
                // compare here. Values 2 to 255 go on to the test for exactly 2.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_22;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r0, 0 */
            ctx.Z = ctx.R0 == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_23;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_28;
            L_sub_80671A0_22:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r0, 2 */
            ctx.Z = (ctx.R0 - 2u) == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_25;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_28;
            // For a selector of 0, byte 0 is cleared, byte 1 is kept, and the upper halfword
            // becomes 0x000A (160 << 12 = 0xA0000). For example, 0x12340156 becomes 0x000A0100.
            L_sub_80671A0_23:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 1, 2);
            /* mov r1, -256 */
            ctx.R1 = 0xffffff00u;
            /* ldr r0, [r13, 12] */
            ctx.R0 = Loads.Word(ctx.R13 + 12, 1224952067u);
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 65535;
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* mov r1, 160 */
            ctx.R1 = 160;
            /* lsl r1, r1, 12 */
            ctx.R1 = ctx.R1 << 12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_27;
            // For a selector of 1, byte 0 is cleared, and then the shared step sets the upper
            // halfword.
            L_sub_80671A0_24:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            /* mov r1, -256 */
            ctx.R1 = 0xffffff00u;
            /* ldr r0, [r13, 12] */
            ctx.R0 = Loads.Word(ctx.R13 + 12, 3758546950u);
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_26;
            // For a selector of 2, byte 0 is set to 1 before the shared step.
            L_sub_80671A0_25:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            /* mov r1, -256 */
            ctx.R1 = 0xffffff00u;
            /* ldr r0, [r13, 12] */
            ctx.R0 = Loads.Word(ctx.R13 + 12, 553722113u);
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* mov r1, 1 */
            ctx.R1 = 1;
            /* orr r0, r1 */
            ctx.R0 = ctx.R0 | ctx.R1;
            // The 65535 mask drops the old upper halfword, and 198 << 15 = 0x630000 sets it to
            // 0x0063. For example, selector 2 with 0x12340156 gives 0x00630101, and selector 1
            // gives 0x00630100.
            L_sub_80671A0_26:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = 65535;
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* mov r1, 198 */
            ctx.R1 = 198;
            /* lsl r1, r1, 15 */
            ctx.R1 = ctx.R1 << 15;
            // Both the 0x000A and 0x0063 cases end here: the chosen upper halfword is ORed in and
            // the word is stored back to [sp+12].
            L_sub_80671A0_27:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* orr r0, r1 */
            ctx.R0 = ctx.R0 | ctx.R1;
            /* str r0, [r13, 12] */
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            // HasHeldItem(r6, 15) is checked last. A nonzero low byte forces the same value as
            // selector 2: byte 0 = 1 and upper halfword 0x0063, with byte 1 kept. This overrides
            // whatever the switch chose.
            L_sub_80671A0_28:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            /* mov r1, 15 */
            ctx.R1 = 15;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl HasHeldItem */
            ctx.R14 = 0x806746bu;
            RecompiledFuncs.Funcs.HasHeldItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806746au)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_29;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 2, 1, 2);
            /* mov r1, -256 */
            ctx.R1 = 0xffffff00u;
            /* ldr r0, [r13, 12] */
            ctx.R0 = Loads.Word(ctx.R13 + 12, 553722113u);
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* mov r1, 1 */
            ctx.R1 = 1;
            /* orr r0, r1 */
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.R1 = 65535;
            /* and r0, r1 */
            ctx.R0 = ctx.R0 & ctx.R1;
            /* mov r1, 198 */
            ctx.R1 = 198;
            /* lsl r1, r1, 15 */
            ctx.C = (ctx.R1 & 0x00020000u) != 0u; ctx.R1 = ctx.R1 << 15;
            /* orr r0, r1 */
            ctx.R0 = ctx.R0 | ctx.R1;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u;
            /* str r0, [r13, 12] */
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            // A category low byte of exactly 1 for the copy's byte 2 selects the curved throw.
            // Every other value, including 0, selects the straight throw.
            L_sub_80671A0_29:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            /* add r0, r13, 4 */
            ctx.R0 = ctx.R13 + 4;
            /* ldrb r0, [r0, 2] */
            ctx.R0 = Memory.Read8(ctx.R0 + 2, 4221696929u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl GetItemCategory */
            ctx.R14 = 0x806748fu;
            RecompiledFuncs.Funcs.GetItemCategory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806748eu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* lsr r0, r0, 24 */
            ctx.R0 = ctx.R0 >> 24;
            /* cmp r0, 1 */
            ctx.Z = (ctx.R0 - 1u) == 0u;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_31;
            }
            // sub_8083904 receives the buffer at [sp+8] in r0 and r6 in r1. The same buffer
            // address is kept in r4 so it can become the fourth argument of the curved throw.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* add r4, r13, 8 */
            ctx.R4 = ctx.R13 + 8;
            /* mov r0, r4 */
            ctx.R0 = ctx.R4;
            /* add r1, r6, 0 */
            ctx.R1 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = ctx.R1 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_8083904 */
            ctx.R14 = 0x80674a1u;
            RecompiledFuncs.Funcs.sub_8083904(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80674a0u)) { return; }
            // HandleCurvedProjectileThrow receives r6, the copy at [sp+4], r6+4 read back from
            // [sp+16], the buffer at [sp+8], and the [sp+12] word's address (r9) stored at [sp+0]
            // as the fifth argument.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            /* mov r0, r9 */
            ctx.R0 = ctx.R9;
            /* str r0, [r13, 0] */
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            /* mov r0, r6 */
            ctx.R0 = ctx.R6;
            /* add r1, r13, 4 */
            ctx.R1 = ctx.R13 + 4;
            /* ldr r2, [r13, 16] */
            ctx.R2 = Loads.Word(ctx.R13 + 16, 4158715872u);
            /* add r3, r4, 0 */
            ctx.R3 = ctx.R4 + 0u;
            ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0u; ctx.C = ctx.R3 < ctx.R4; ctx.V = (int)((ctx.R4 ^ ctx.R3) & (0u ^ ctx.R3)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl HandleCurvedProjectileThrow */
            ctx.R14 = 0x80674b1u;
            RecompiledFuncs.Funcs.HandleCurvedProjectileThrow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80674b0u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_sub_80671A0_32;
            // HandleStraightProjectileThrow receives r6, the copy at [sp+4], r6+4 from [sp+16],
            // and the byte at r8+70 in r3. As in the curved call, the fifth argument at [sp+0] is
            // the [sp+12] word's address.
            L_sub_80671A0_31:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 4, 0, 2);
            /* mov r0, r8 */
            ctx.R0 = ctx.R8;
            /* add r0, 70 */
            ctx.R0 = ctx.R0 + 70;
            /* ldrb r3, [r0] */
            ctx.R3 = Memory.Read8(ctx.R0, 2432733440u);
            /* mov r1, r9 */
            ctx.R1 = ctx.R9;
            /* str r1, [r13, 0] */
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            /* add r1, r13, 4 */
            ctx.R1 = ctx.R13 + 4;
            /* ldr r2, [r13, 16] */
            ctx.R2 = Loads.Word(ctx.R13 + 16, 4267769440u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl HandleStraightProjectileThrow */
            ctx.R14 = 0x80674d1u;
            RecompiledFuncs.Funcs.HandleStraightProjectileThrow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80674d0u)) { return; }
            // After either throw, EntityIsValid(r6) is checked. A zero low byte skips the next two
            // calls and goes to the epilogue.
            L_sub_80671A0_32:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl EntityIsValid */
            ctx.R14 = 0x80674d7u;
            RecompiledFuncs.Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80674d6u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, 24 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, 0 */
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_sub_80671A0_30;
            }
            // sub_806CE68 receives r6 and the byte at r8+70, which is the loop's starting value or
            // the DungeonRandInt result.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            /* mov r0, r8 */
            ctx.R0 = ctx.R8;
            /* add r0, 70 */
            ctx.R0 = ctx.R0 + 70;
            /* ldrb r1, [r0] */
            ctx.R1 = Memory.Read8(ctx.R0, 4026920965u);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_806CE68 */
            ctx.R14 = 0x80674e9u;
            RecompiledFuncs.Funcs.sub_806CE68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80674e8u)) { return; }
            // The second argument to TriggerMonsterHouse_Async is a byte read through a pointer:
            // the word at a fixed address plus 14856, read as a single byte.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
            ctx.R0 = 33797144;
            /* ldr r0, [r0] */
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 14856;
            /* add r0, r1 */
            ctx.R0 = ctx.R0 + ctx.R1;
            /* ldrb r1, [r0] */
            ctx.R1 = Memory.Read8(ctx.R0, 4027838483u);
            /* add r0, r6, 0 */
            ctx.R0 = ctx.R6 + 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = ctx.R0 < ctx.R6; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0u ^ ctx.R0)) < 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl TriggerMonsterHouse_Async */
            ctx.R14 = 0x80674f9u;
            RecompiledFuncs.Funcs.TriggerMonsterHouse_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80674f8u)) { return; }
            // Both the early-message path and the finished throw path exit here. Releasing the 20
            // local bytes first makes the next three pops read the r8-r10 slots, which were pushed
            // last.
            L_sub_80671A0_30:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            /* add sp, sp, 20 */
            ctx.R13 = ctx.R13 + 20;
            /* pop {r3, r4, r5} */
            ctx.R3 = Memory.Read32(ctx.R13 + 0, 1184974497u);
            ctx.R4 = Memory.Read32(ctx.R13 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(ctx.R13 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // The r3-r5 values popped just above are the saved r8-r10 and are moved back into
            // place next. r3 is left holding the old r8 value.
            ctx.R13 = ctx.R13 + 12;
            /* mov r8, r3 */
            ctx.R8 = ctx.R3;
            /* mov r9, r4 */
            ctx.R9 = ctx.R4;
            /* mov r10, r5 */
            ctx.R10 = ctx.R5;
            /* pop {r4, r5, r6, r7} */
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(ctx.R13 + 12, 1191200512u);
            // r4-r7 come back from the first push. The word after them is the saved lr, which is
            // popped into r0, not pc.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            /* pop {r0} */
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 3021517848u);
            // Once r0 is popped, the stack pointer is 52 bytes above its value after the 20-byte
            // local area was reserved, which is its value on entry.
            ctx.R13 = ctx.R13 + 4;
            /* bx r0 */
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
            // When the popped address, with its Thumb bit cleared, equals the address saved on
            // entry, the plain C# return hands control back to the caller.
            if ((ctx.R0 & ~1u) != function_84e_load_target) {
                // Any other target is checked against this routine's own range [0x80671A2,
                // 0x8067510). Unsigned subtraction makes lower targets wrap to large values:
                // 0x80671A0, for example, fails the test and goes to IndirectJump.
                if (((ctx.R0 & ~1u) - 0x80671a2u) < 0x36eu) {
                    throw Recomp.JumpError("sub_80671A0", 0x8067506u, ctx.R0);
                }
                // Targets outside that range are dispatched through Recomp.IndirectJump with the
                // full value of r0, including its Thumb bit.
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
