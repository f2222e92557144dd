/*
 * Each method here reproduces one Thumb routine, one step per instruction, against a RecompContext
 * that holds the ARM registers and the N, Z, C and V flags. Each one also charges the routine's
 * fetch and memory cycles to AGBModern.Scheduler. Every method follows the same shape: it saves
 * callee-saved registers on the emulated stack in AGBModern.Memory, passes arguments in R0–R3 and
 * at [sp], calls other routines through Funcs with R14 set to a Thumb return address, restores the
 * registers, and finally hands control to the popped return address. Results come back in R0.
 * Callers depend on R4–R8 and R13 being restored on exit.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {

    /// <summary>
    /// Takes a mover context in R0 and forwards R0–R2 unchanged to HandleDamagingMove, with R3 set
    /// to 256. The incoming R3 goes at [sp] as the fifth argument. Returns 1 in R0 when that call
    /// returns nonzero and 0 otherwise. When the move lands and RollSecondaryEffect returns a
    /// nonzero low byte, it also stores 1 to the byte at 0x0202F219.
    /// </summary>
    public static void OutrageMoveAction(RecompContext ctx) {
        // Masking bit 0 drops the Thumb marker from the caller's link value, so the check at the
        // end can compare plain addresses.
        var return_addr = ctx.R14 & 0xFFFFFFFE;
        // The whole entry block is charged up front. Pending scheduler events are then serviced
        // once, before any register or memory effect, and are not checked again inside this
        // method.
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // push {r4, r5, r6, lr}
        var var_R13 = ctx.R13;
        // The push writes r4, r5, r6 and lr upward from sp−16, the lowest register at the lowest
        // address. The pop at the end reads them back at the same offsets.
        var push_base = var_R13 - 0x10;
        AGBModern.Memory.Write32(push_base + 0x0, ctx.R4);
        AGBModern.Memory.Write32(push_base + 0x4, ctx.R5);
        AGBModern.Memory.Write32(push_base + 0x8, ctx.R6);
        AGBModern.Memory.Write32(push_base + 0xC, ctx.R14);
        // The four stores are consecutive words, so SequentialSaving takes back the cycles the
        // sequential accesses save, after every store has been issued.
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base, 4);
        ctx.R13 = var_R13 - 0x10;

        // sub sp, #4
        ctx.R13 = ctx.R13 - 4;
        // mov r5, r0
        ctx.R5 = ctx.R0;
        // movs r6, #0
        ctx.R6 = 0U;
        // movs r4, #0x80
        ctx.R4 = 128U;
        // lsls r4, r4, #1
        ctx.R4 = ctx.R4 << 1;
        // str r3, [sp]
        AGBModern.Memory.Write32(ctx.R13, ctx.R3);
        // adds r3, r4, #0
        {
            // An add of zero can never carry or overflow, but all four flags are still set from
            // the result. With 256 in R4, N, Z, C and V all end up false.
            var num1 = ctx.R4;
            var num2 = 0U;
            var sum = num1 + num2;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < num1;
            ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
            ctx.R3 = sum;
        }
        // The branch-and-link is charged before the call, so the callee's own timing adds to a
        // total that already includes it.
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl HandleDamagingMove
        ctx.R14 = 0x080588CC | 1;
        // R14 carries the address after the call with bit 0 set, marking Thumb state. That is how
        // the callee's return reaches its own return_addr check.
        RecompiledFuncs.Funcs.HandleDamagingMove(ctx);
        // If the callee left an unwind in progress, this method carries on only when
        // Recomp.TryResumeAt accepts this return point. Otherwise it returns at once, without
        // popping its frame or setting R0.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080588CC)) return;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0, #0
        ctx.Z = ctx.R0 == 0;
        // beq
        if (ctx.Z) {
            // The two arms charge different amounts because a taken and a not-taken conditional
            // branch cost different fetches.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // movs r6, #1
            ctx.R6 = 1U;
            // adds r0, r5, #0
            {
                // Only C and V are computed here. The next instruction, movs, overwrites N and Z,
                // so setting them here would have no visible effect.
                var num1 = ctx.R5;
                var num2 = 0U;
                var sum = num1 + num2;
                ctx.C = sum < num1;
                ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
                ctx.R0 = sum;
            }
            // movs r1, #0
            ctx.N = false;
            // movs of zero sets Z and clears N, and leaves C and V as the previous add set them.
            ctx.Z = true;
            ctx.R1 = 0U;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RollSecondaryEffect
            ctx.R14 = 0x080588DA | 1;
            // RollSecondaryEffect receives the saved context in R0 and 0 in R1. R2 and R3 still
            // hold whatever HandleDamagingMove left in them.
            RecompiledFuncs.Funcs.RollSecondaryEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080588DA)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            ctx.Z = ctx.R0 == 0;
            // beq
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Only the low byte of the result counts: shifting left by 24 discards the upper
                // 24 bits. For example, 0x00000100 becomes 0 and skips the store, while 0x00000001
                // takes this arm.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                // ldr r0, =0x0202F219
                ctx.R0 = 0x0202F219;
                // strb r6, [r0]
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R6);
            }
        }
        // Both branch outcomes meet here. R6 is 0 if HandleDamagingMove returned 0, and 1
        // otherwise.
        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        // adds r0, r6, #0
        {
            // Copying R6 through an add of zero both moves the 0 or 1 result into R0 and sets N
            // and Z from it.
            var num1 = ctx.R6;
            var num2 = 0U;
            var sum = num1 + num2;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < num1;
            ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
            ctx.R0 = sum;
        }
        // add sp, #4
        ctx.R13 = ctx.R13 + 4;
        // pop {r4, r5, r6}
        var pop_base = ctx.R13;
        // The saved r4–r6 are reloaded from the same three slots that the push at entry filled.
        // The extra word from "sub sp, #4" was released first, so pop_base lines up with them.
        ctx.R4 = AGBModern.Memory.Read32(pop_base + 0x0, 1191724808);
        ctx.R5 = AGBModern.Memory.Read32(pop_base + 0x4, 1191724808);
        ctx.R6 = AGBModern.Memory.Read32(pop_base + 0x8, 1191724808);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_base, 3);
        ctx.R13 = pop_base + 0xC;
        // pop {r1}
        var ret_base = ctx.R13;
        // The saved lr is popped into R1 rather than PC, so the result already placed in R0
        // survives the return.
        ctx.R1 = AGBModern.Memory.Read32(ret_base + 0x0, 0);
        ctx.R13 = ret_base + 0x4;
        var target = ctx.R1;
        // Bit 0 of the target selects whether the jump is charged as a Thumb or an ARM branch.
        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
        // bx r1
        if ((target & ~1U) != return_addr) {
        // When the popped address is not the caller's return point, unsigned subtraction tests
        // whether it falls inside this routine's own 0x3A-byte span. Addresses below the start
        // wrap to huge values and fail the test. For example, 0x080588C1 masks to 0x080588C0,
        // which is 6 past the start, so this throws. Any target outside the span is passed to
        // Recomp.IndirectJump instead.
        if ((target & ~1U) - 0x080588BAU < 0x3AU) throw Recomp.JumpError("OutrageMoveAction", 0x080588EC, target);
        else Recomp.IndirectJump(ctx, target);
        }
    }

    /// <summary>
    /// Takes four arguments. R0, R1 and R2 are kept in r6, r5 and r8 across calls, and the incoming
    /// R3 is kept in r4. The routine first calls GetWeight on a halfword reached through R1's
    /// structure, then calls HandleDamagingMove with the weight as R3 and the saved R3 at [sp]. It
    /// returns 1 in R0 if that call's result is nonzero, and 0 if it is zero.
    /// </summary>
    public static void LowKickMoveAction(RecompContext ctx) {
        var return_addr = ctx.R14 & 0xFFFFFFFE;
        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 5, 0, 2);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // push {r4, r5, r6, lr}
        var var_R13 = ctx.R13;
        var push_base = var_R13 - 0x10;
        AGBModern.Memory.Write32(push_base + 0x0, ctx.R4);
        AGBModern.Memory.Write32(push_base + 0x4, ctx.R5);
        AGBModern.Memory.Write32(push_base + 0x8, ctx.R6);
        AGBModern.Memory.Write32(push_base + 0xC, ctx.R14);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base, 4);
        ctx.R13 = var_R13 - 0x10;

        // mov r6, r8
        ctx.R6 = ctx.R8;
        // push {r6}
        var saved_sp = ctx.R13;
        // Thumb push can only name low registers, so r8 is copied into r6 first and saved from
        // there. This makes room to use r8 as a callee-saved holder for the third argument.
        AGBModern.Memory.Write32(saved_sp - 4, ctx.R6);
        ctx.R13 = saved_sp - 4;
        // sub sp, #4
        ctx.R13 = ctx.R13 - 4;
        // mov r6, r0
        ctx.R6 = ctx.R0;
        // mov r5, r1
        ctx.R5 = ctx.R1;
        // mov r8, r2
        ctx.R8 = ctx.R2;
        // adds r4, r3, #0
        {
            // Only C and V are set. The movs that follows redefines N and Z before anything reads
            // them.
            var num1 = ctx.R3;
            var num2 = 0U;
            var sum = num1 + num2;
            ctx.C = sum < num1;
            ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
            ctx.R4 = sum;
        }
        // ldr r0, [r5, #0x70]
        ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 0x70, 1581276736);
        // movs r1, #4
        ctx.N = false;
        ctx.Z = false;
        ctx.R1 = 4U;
        // ldrsh r0, [r0, r1]
        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 4181063989);
        // At this point R0 holds a signed halfword, sign-extended. It is read at offset 4 of the
        // structure whose address is stored at offset 0x70 of the second argument, and that value
        // is GetWeight's only input.
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl GetWeight
        ctx.R14 = 0x0805890E | 1;
        // GetWeight's return value becomes HandleDamagingMove's R3. Meanwhile the original fourth
        // argument, kept in r4, is stored at [sp] so the callee sees it as its fifth argument.
        RecompiledFuncs.Funcs.GetWeight(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805890E)) return;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
        // mov r3, r0
        ctx.R3 = ctx.R0;
        // str r4, [sp]
        AGBModern.Memory.Write32(ctx.R13, ctx.R4);
        // mov r0, r6
        ctx.R0 = ctx.R6;
        // adds r1, r5, #0
        {
            var num1 = ctx.R5;
            var num2 = 0U;
            var sum = num1 + num2;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < num1;
            ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
            ctx.R1 = sum;
        }
        // mov r2, r8
        ctx.R2 = ctx.R8;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl HandleDamagingMove
        ctx.R14 = 0x0805891C | 1;
        // The arguments are restored from the callee-saved copies, because GetWeight may have
        // changed R0–R3: R0 from r6, R1 from r5, R2 from r8.
        RecompiledFuncs.Funcs.HandleDamagingMove(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805891C)) return;
        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
        // mov r1, r0
        ctx.R1 = ctx.R0;
        // rsbs r0, r1, #0
        {
            // Together with the orrs and lsrs below, this turns any nonzero value into 1 and zero
            // into 0. For x = 5: −5 is 0xFFFFFFFB, OR 5 gives 0xFFFFFFFF, and shifting right by 31
            // gives 1. For x = 0 every step stays 0. For x = 0x80000000 the value already has its
            // top bit set, so the result is also 1.
            var num1 = 0U;
            var num2 = ctx.R1;
            var result = num1 - num2;
            ctx.V = (int)((num1 ^ num2) & (num1 ^ result)) < 0;
            ctx.R0 = result;
        }
        // orrs r0, r1
        ctx.R0 = ctx.R0 | ctx.R1;
        // lsrs r0, r0, #0x1f
        {
            // For a logical right shift by 31 the last bit shifted out is bit 30, and that bit
            // becomes the carry. N is always false here, because the result is 0 or 1.
            var shifted = ctx.R0 >> 31;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0;
            ctx.C = (ctx.R0 & 0x40000000U) != 0;
            ctx.R0 = shifted;
        }
        // add sp, #4
        ctx.R13 = ctx.R13 + 4;
        // pop {r3}
        var high_base = ctx.R13;
        // The saved r8 is popped through r3 and moved back, the reverse of the entry sequence. It
        // has to come off before the low registers, since it was pushed after them.
        ctx.R3 = AGBModern.Memory.Read32(high_base + 0x0, 3161504880);
        ctx.R13 = high_base + 0x4;
        // mov r8, r3
        ctx.R8 = ctx.R3;
        // pop {r4, r5, r6}
        var pop_base = ctx.R13;
        ctx.R4 = AGBModern.Memory.Read32(pop_base + 0x0, 1191724808);
        ctx.R5 = AGBModern.Memory.Read32(pop_base + 0x4, 1191724808);
        ctx.R6 = AGBModern.Memory.Read32(pop_base + 0x8, 1191724808);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_base, 3);
        ctx.R13 = pop_base + 0xC;
        // pop {r1}
        var ret_base = ctx.R13;
        ctx.R1 = AGBModern.Memory.Read32(ret_base + 0x0, 3052451312);
        ctx.R13 = ret_base + 0x4;
        var target = ctx.R1;
        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
        // bx r1
        if ((target & ~1U) != return_addr) {
        // Same return check as in the other methods, against this routine's 0x3A-byte span
        // starting at 0x080588F6.
        if ((target & ~1U) - 0x080588F6U < 0x3AU) throw Recomp.JumpError("LowKickMoveAction", 0x0805892E, target);
        else Recomp.IndirectJump(ctx, target);
        }
    }

    /// <summary>
    /// Calls HandleDamagingMove with R3 = 256 and the incoming R3 at [sp], and returns 0 or 1 in R0
    /// via r8. On a hit, RollSecondaryEffect runs with R1 taken from a ROM halfword. If that roll's
    /// low byte is nonzero, the routine calls BoostSpeed, BoostOffensiveStat twice and
    /// BoostDefensiveStat twice on the same context, passing a table word in R2 for each stat call.
    /// It then sets one flag byte if that byte is still zero.
    /// </summary>
    public static void AncientPowerMoveAction(RecompContext ctx) {
        var return_addr = ctx.R14 & 0xFFFFFFFE;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 3, 3, 0, 0);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // push {r4, r5, r6, r7, lr}
        var var_R13 = ctx.R13;
        var push_base = var_R13 - 0x14;
        AGBModern.Memory.Write32(push_base + 0x0, ctx.R4);
        AGBModern.Memory.Write32(push_base + 0x4, ctx.R5);
        AGBModern.Memory.Write32(push_base + 0x8, ctx.R6);
        AGBModern.Memory.Write32(push_base + 0xC, ctx.R7);
        AGBModern.Memory.Write32(push_base + 0x10, ctx.R14);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base, 5);
        ctx.R13 = var_R13 - 0x14;

        // mov r7, r8
        ctx.R7 = ctx.R8;
        // push {r7}
        var saved_sp = ctx.R13;
        AGBModern.Memory.Write32(saved_sp - 4, ctx.R7);
        ctx.R13 = saved_sp - 4;
        // sub sp, #4
        ctx.R13 = ctx.R13 - 4;
        // mov r7, r0
        ctx.R7 = ctx.R0;
        // movs r0, #0
        ctx.R0 = 0U;
        // mov r8, r0
        ctx.R8 = ctx.R0;
        // movs r4, #0x80
        ctx.R4 = 128U;
        // lsls r4, r4, #1
        ctx.R4 = ctx.R4 << 1;
        // str r3, [sp]
        AGBModern.Memory.Write32(ctx.R13, ctx.R3);
        // mov r0, r7
        ctx.R0 = ctx.R7;
        // adds r3, r4, #0
        {
            // All four flags are derived from 256, and the call that follows overwrites them.
            var num1 = ctx.R4;
            var num2 = 0U;
            var sum = num1 + num2;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < num1;
            ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
            ctx.R3 = sum;
        }
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl HandleDamagingMove
        ctx.R14 = 0x0805894C | 1;
        RecompiledFuncs.Funcs.HandleDamagingMove(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805894C)) return;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0, #0
        var lhsValue = ctx.R0;
        var rhsValue = 0U;
        // This is a full cmp with zero, so C always comes out true and V always false. Only Z
        // drives the branch below.
        var diff = lhsValue - rhsValue;
        ctx.N = (int)diff < 0;
        ctx.Z = diff == 0;
        ctx.C = lhsValue >= rhsValue;
        ctx.V = (int)((lhsValue ^ rhsValue) & (lhsValue ^ diff)) < 0;
        // beq
        if (ctx.Z) {
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            // The result register r8 becomes 1 as soon as HandleDamagingMove returns nonzero,
            // whether or not the secondary effect then succeeds.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // movs r2, #1
            ctx.R2 = 1U;
            // mov r8, r2
            ctx.R8 = ctx.R2;
            // ldr r0, =0x080F4DD6
            ctx.R0 = 0x080F4DD6;
            // movs r2, #0
            ctx.R2 = 0U;
            // ldrsh r1, [r0, r2]
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 4160681982);
            // adds r0, r7, #0
            {
                var num1 = ctx.R7;
                var num2 = 0U;
                var sum = num1 + num2;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < num1;
                ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
                ctx.R0 = sum;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RollSecondaryEffect
            ctx.R14 = 0x08058960 | 1;
            // RollSecondaryEffect receives the context again in R0. R1 is the signed halfword read
            // from 0x080F4DD6. R2 and R3 still hold 0 and the sign-extended halfword value,
            // because the ldrsh used R0 + R2 with R2 = 0.
            RecompiledFuncs.Funcs.RollSecondaryEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058960)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            var lhsValue_1 = ctx.R0;
            var rhsValue_1 = 0U;
            var diff_1 = lhsValue_1 - rhsValue_1;
            ctx.N = (int)diff_1 < 0;
            ctx.Z = diff_1 == 0;
            ctx.C = lhsValue_1 >= rhsValue_1;
            ctx.V = (int)((lhsValue_1 ^ rhsValue_1) & (lhsValue_1 ^ diff_1)) < 0;
            // beq
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // ldr r6, [r7, #0x70]
                ctx.R6 = LibRecomp.Loads.Word(ctx.R7 + 0x70, 473504825);
                // mov r0, r7
                ctx.R0 = ctx.R7;
                // adds r1, r7, #0
                {
                    var num1 = ctx.R7;
                    var num2 = 0U;
                    var sum = num1 + num2;
                    ctx.C = sum < num1;
                    ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                // movs r2, #0
                ctx.R2 = 0U;
                // movs r3, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R3 = 1U;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl BoostSpeed
                ctx.R14 = 0x08058974 | 1;
                // BoostSpeed gets the context as both R0 and R1, 0 in R2, and 1 in R3.
                RecompiledFuncs.Funcs.BoostSpeed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058974)) return;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                // ldr r0, =0x08106A4C
                ctx.R0 = 0x08106A4C;
                // ldr r5, [r0]
                ctx.R5 = LibRecomp.Loads.Word(ctx.R0, 473504825);
                // mov r0, r7
                ctx.R0 = ctx.R7;
                // mov r1, r7
                ctx.R1 = ctx.R7;
                // adds r2, r5, #0
                {
                    // r5 and r4 each hold a word loaded from a ROM table. Because both are
                    // callee-saved, each value loaded once can be reused for both the offensive
                    // and the defensive boost calls below.
                    var num1 = ctx.R5;
                    var num2 = 0U;
                    var sum = num1 + num2;
                    ctx.C = sum < num1;
                    ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
                    ctx.R2 = sum;
                }
                // movs r3, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R3 = 1U;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl BoostOffensiveStat
                ctx.R14 = 0x08058984 | 1;
                // In the first stat call R2 comes from the word at 0x08106A4C. The second call
                // uses the word at 0x08106A50. Both pass 1 in R3.
                RecompiledFuncs.Funcs.BoostOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058984)) return;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                // ldr r0, =0x08106A50
                ctx.R0 = 0x08106A50;
                // ldr r4, [r0]
                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 473504825);
                // mov r0, r7
                ctx.R0 = ctx.R7;
                // mov r1, r7
                ctx.R1 = ctx.R7;
                // adds r2, r4, #0
                {
                    var num1 = ctx.R4;
                    var num2 = 0U;
                    var sum = num1 + num2;
                    ctx.C = sum < num1;
                    ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
                    ctx.R2 = sum;
                }
                // movs r3, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R3 = 1U;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl BoostOffensiveStat
                ctx.R14 = 0x08058994 | 1;
                // The second offensive boost uses r4's table value, and is otherwise the same as
                // the first.
                RecompiledFuncs.Funcs.BoostOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058994)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // mov r0, r7
                ctx.R0 = ctx.R7;
                // mov r1, r7
                ctx.R1 = ctx.R7;
                // adds r2, r5, #0
                {
                    var num1 = ctx.R5;
                    var num2 = 0U;
                    var sum = num1 + num2;
                    ctx.C = sum < num1;
                    ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
                    ctx.R2 = sum;
                }
                // movs r3, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R3 = 1U;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl BoostDefensiveStat
                ctx.R14 = 0x080589A0 | 1;
                // The defensive boosts reuse r5 and then r4, in the same order as the offensive
                // ones, with the context again as both R0 and R1.
                RecompiledFuncs.Funcs.BoostDefensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080589A0)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // mov r0, r7
                ctx.R0 = ctx.R7;
                // mov r1, r7
                ctx.R1 = ctx.R7;
                // adds r2, r4, #0
                {
                    var num1 = ctx.R4;
                    var num2 = 0U;
                    var sum = num1 + num2;
                    ctx.C = sum < num1;
                    ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
                    ctx.R2 = sum;
                }
                // movs r3, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R3 = 1U;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl BoostDefensiveStat
                ctx.R14 = 0x080589AC | 1;
                // After this last boost, R0–R3 are scratch. Only the callee-saved r4–r8 still
                // matter.
                RecompiledFuncs.Funcs.BoostDefensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080589AC)) return;
                // Adding 251 to the pointer loaded from offset 0x70 gives the address of the flag
                // byte read below.
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // adds r6, #0xfb
                ctx.R6 = ctx.R6 + 251;
                // ldrb r0, [r6]
                ctx.R0 = AGBModern.Memory.Read8(ctx.R6, 3506557185);
                // cmp r0, #0
                var lhsValue_2 = ctx.R0;
                var rhsValue_2 = 0U;
                var diff_2 = lhsValue_2 - rhsValue_2;
                ctx.N = (int)diff_2 < 0;
                ctx.Z = diff_2 == 0;
                ctx.C = lhsValue_2 >= rhsValue_2;
                ctx.V = (int)((lhsValue_2 ^ rhsValue_2) & (lhsValue_2 ^ diff_2)) < 0;
                // bne
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // mov r0, r8
                    ctx.R0 = ctx.R8;
                    // strb r0, [r6]
                    AGBModern.Memory.Write8(ctx.R6, (byte)ctx.R0);
                }
            }
        }
        // r8 is copied to R0 before the pops, because the pop through r3 replaces r8 with the
        // caller's saved value.
        AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
        // mov r0, r8
        ctx.R0 = ctx.R8;
        // add sp, #4
        ctx.R13 = ctx.R13 + 4;
        // pop {r3}
        var high_base = ctx.R13;
        ctx.R3 = AGBModern.Memory.Read32(high_base + 0x0, 3169893616);
        ctx.R13 = high_base + 0x4;
        // mov r8, r3
        ctx.R8 = ctx.R3;
        // pop {r4, r5, r6, r7}
        var pop_base = ctx.R13;
        ctx.R4 = AGBModern.Memory.Read32(pop_base + 0x0, 1191724808);
        ctx.R5 = AGBModern.Memory.Read32(pop_base + 0x4, 1191724808);
        ctx.R6 = AGBModern.Memory.Read32(pop_base + 0x8, 1191724808);
        ctx.R7 = AGBModern.Memory.Read32(pop_base + 0xC, 1191724808);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_base, 4);
        ctx.R13 = pop_base + 0x10;
        // pop {r1}
        var ret_base = ctx.R13;
        ctx.R1 = AGBModern.Memory.Read32(ret_base + 0x0, 0);
        ctx.R13 = ret_base + 0x4;
        var target = ctx.R1;
        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
        // bx r1
        if ((target & ~1U) != return_addr) {
        // This routine's span is 0xA2 bytes starting at 0x08058932. Any target inside it that is
        // not the caller's return point throws.
        if ((target & ~1U) - 0x08058932U < 0xA2U) throw Recomp.JumpError("AncientPowerMoveAction", 0x080589C4, target);
        else Recomp.IndirectJump(ctx, target);
        }
    }

    /// <summary>
    /// Keeps R0 and R1 in r5 and r6, then asks GetApparentWeather for a value whose low byte
    /// indexes a ROM halfword table. It calls HealTargetHP with that halfword in R2, 0 in R3 and 1
    /// at [sp]. After the call it sets R0 to 1.
    /// </summary>
    public static void SynthesisMoveAction(RecompContext ctx) {
        var return_addr = ctx.R14 & 0xFFFFFFFE;
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 0, 1);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // push {r4, r5, r6, lr}
        var var_R13 = ctx.R13;
        var push_base = var_R13 - 0x10;
        AGBModern.Memory.Write32(push_base + 0x0, ctx.R4);
        AGBModern.Memory.Write32(push_base + 0x4, ctx.R5);
        AGBModern.Memory.Write32(push_base + 0x8, ctx.R6);
        AGBModern.Memory.Write32(push_base + 0xC, ctx.R14);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base, 4);
        ctx.R13 = var_R13 - 0x10;

        // sub sp, #4
        ctx.R13 = ctx.R13 - 4;
        // mov r5, r0
        ctx.R5 = ctx.R0;
        // adds r6, r1, #0
        {
            // R1 is saved into callee-saved r6 so it survives GetApparentWeather. N and Z are set
            // from it, but the call that follows overwrites them.
            var num1 = ctx.R1;
            var num2 = 0U;
            var sum = num1 + num2;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < num1;
            ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
            ctx.R6 = sum;
        }
        // ldr r4, =0x080F500A
        ctx.R4 = 0x080F500A;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl GetApparentWeather
        ctx.R14 = 0x080589E2 | 1;
        RecompiledFuncs.Funcs.GetApparentWeather(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080589E2)) return;
        // Shifting left 24 and then right 23 keeps the low byte and doubles it, producing a byte
        // offset into halfword entries. For example, a result of 3 becomes 6, so the halfword at
        // 0x080F5010 is loaded into R2.
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
        // lsls r0, r0, #0x18
        ctx.R0 = ctx.R0 << 24;
        // lsrs r0, r0, #0x17
        ctx.R0 = ctx.R0 >> 23;
        // adds r0, r0, r4
        ctx.R0 = ctx.R0 + ctx.R4;
        // movs r1, #0
        ctx.R1 = 0U;
        // ldrsh r2, [r0, r1]
        ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 2415955968);
        // movs r0, #1
        ctx.R0 = 1U;
        // str r0, [sp]
        AGBModern.Memory.Write32(ctx.R13, ctx.R0);
        // mov r0, r5
        ctx.R0 = ctx.R5;
        // adds r1, r6, #0
        {
            // Only C and V are set here. The movs r3, #0 that follows sets Z and clears N.
            var num1 = ctx.R6;
            var num2 = 0U;
            var sum = num1 + num2;
            ctx.C = sum < num1;
            ctx.V = (int)((num1 ^ sum) & (num2 ^ sum)) < 0;
            ctx.R1 = sum;
        }
        // movs r3, #0
        ctx.N = false;
        ctx.Z = true;
        ctx.R3 = 0U;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl HealTargetHP
        ctx.R14 = 0x080589FA | 1;
        // HealTargetHP receives the original R0 and R1, the table halfword in R2, 0 in R3, and the
        // word 1 stored at [sp].
        RecompiledFuncs.Funcs.HealTargetHP(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080589FA)) return;
        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        // movs r0, #1
        ctx.N = false;
        ctx.Z = false;
        // HealTargetHP's return value is discarded.
        ctx.R0 = 1U;
        // add sp, #4
        ctx.R13 = ctx.R13 + 4;
        // pop {r4, r5, r6}
        var pop_base = ctx.R13;
        ctx.R4 = AGBModern.Memory.Read32(pop_base + 0x0, 1191724808);
        ctx.R5 = AGBModern.Memory.Read32(pop_base + 0x4, 1191724808);
        ctx.R6 = AGBModern.Memory.Read32(pop_base + 0x8, 1191724808);
        AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_base, 3);
        ctx.R13 = pop_base + 0xC;
        // pop {r1}
        var ret_base = ctx.R13;
        ctx.R1 = AGBModern.Memory.Read32(ret_base + 0x0, 1342853130);
        ctx.R13 = ret_base + 0x4;
        var target = ctx.R1;
        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
        // bx r1
        if ((target & ~1U) != return_addr) {
        // The return check here covers a 0x32-byte span from 0x080589D6.
        if ((target & ~1U) - 0x080589D6U < 0x32U) throw Recomp.JumpError("SynthesisMoveAction", 0x08058A02, target);
        else Recomp.IndirectJump(ctx, target);
        }
    }

    /// <summary>
    /// Passes the caller's R0 and R1 straight to BoostSpeed, with R2 = 0 and R3 = 1, then returns 1
    /// in R0. Only lr is saved, because no callee-saved register is used.
    /// </summary>
    public static void AgilityMoveAction(RecompContext ctx) {
        var return_addr = ctx.R14 & 0xFFFFFFFE;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        // push {lr}
        var var_R13 = ctx.R13;
        // lr is the only register pushed, so the single word at sp is the return address that is
        // popped into R1 at the end.
        AGBModern.Memory.Write32(var_R13 - 4, ctx.R14);
        ctx.R13 = var_R13 - 4;

        // movs r2, #0
        ctx.R2 = 0U;
        // movs r3, #1
        ctx.N = false;
        ctx.Z = false;
        ctx.R3 = 1U;
        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl BoostSpeed
        ctx.R14 = 0x08058A12 | 1;
        // R0 and R1 reach BoostSpeed exactly as the caller supplied them, because nothing before
        // the call changes them.
        RecompiledFuncs.Funcs.BoostSpeed(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058A12)) return;
        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
        // movs r0, #1
        ctx.N = false;
        ctx.Z = false;
        ctx.R0 = 1U;
        // pop {r1}
        var ret_base = ctx.R13;
        // The return address is popped into R1 so that the 1 already in R0 is kept as the result.
        ctx.R1 = AGBModern.Memory.Read32(ret_base + 0x0, 3044062576);
        ctx.R13 = ret_base + 0x4;
        var target = ctx.R1;
        AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0);
        // bx r1
        if ((target & ~1U) != return_addr) {
        // The return check covers this routine's 0x0E-byte span from 0x08058A0A. A target in that
        // span other than the caller's return point throws.
        if ((target & ~1U) - 0x08058A0AU < 0x0EU) throw Recomp.JumpError("AgilityMoveAction", 0x08058A16, target);
        else Recomp.IndirectJump(ctx, target);
        }
    }
    }
}
