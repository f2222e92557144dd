/*
 * Lowers one indexed halfword counter of an entity by one, unless something blocks it, and logs
 * the outcome, working on the emulated registers in ctx. R0 is kept in R7 for the message calls,
 * R1 is the entity, R2 the counter index, and the low byte of R3 sets whether a blocked drop is
 * announced. An invalid entity ends the method at once. After copying one of two strings into
 * 0x0202DE58, the code asks IsProtectedFromStatDrops and then AbilityIsActive with 0x1e whether to
 * stop. If neither blocks, it fills placeholders, plays the effect, decrements a nonzero counter
 * and shows a message, then refreshes status icons.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
#pragma warning disable CS8625, CS0429, CS1717, CS0164
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void LowerHitChanceStat(RecompContext ctx) {
                // The caller's return address with bit 0 cleared is kept for the return check in
                // the epilogue.
                uint t7 = ctx.R14 & ~1U;
                // push {r4-r7, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                // This is the only event check in the method; cycles added later are not compared
                // with NextEvent here.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint t0 = ctx.R13;
                // R4–R7 and LR are pushed ascending from R13−20, with LR at offset 16, matching
                // the reload in the epilogue.
                uint t1 = t0 - 20;
                Write32(t1, ctx.R4);
                Write32(t1 + 4, ctx.R5);
                Write32(t1 + 8, ctx.R6);
                Write32(t1 + 12, ctx.R7);
                Write32(t1 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
                ctx.R13 = t0 - 20;
                // mov r7, r0
                ctx.R7 = ctx.R0;
                // mov r5, r1
                ctx.R5 = ctx.R1;
                // mov r6, r2
                ctx.R6 = ctx.R2;
                // lsl r3, r3, #0x18
                ctx.R3 = ctx.R3 << 24;
                // lsr r4, r3, #0x18
                ctx.R4 = ctx.R3 >> 24;
                // add r0, r5, #0
                uint t2 = ctx.R5;
                // R4 now holds only the low byte of the incoming R3, so 0x1FF becomes 0xFF. Adding
                // zero then copies the entity into R0 with C and V forced false.
                uint t3 = 0;
                uint t4 = t2 + t3;
                ctx.N = (int)t4 < 0;
                ctx.Z = t4 == 0;
                ctx.C = t4 < t2;
                ctx.V = (int)((t2 ^ t4) & (t3 ^ t4)) < 0;
                ctx.R0 = t4;
                // bl EntityIsValid
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with bit 0 set; the resume address passed to TryResumeAt below is
                // the same address with bit 0 clear.
                ctx.R14 = 0x080775EFU;
                Funcs.EntityIsValid(ctx);
                // While unwinding, a failed resume returns at once without the epilogue, so the
                // pushed registers and R13 are not restored by this method.
                if (IsUnwinding && !TryResumeAt(0x080775EEU)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;
                // After the shift only the low byte of the result counts, so a result of 0x100
                // reads as false.
                uint t5 = ctx.R0;
                uint t6 = 0;
                uint t8 = t5 - t6;
                ctx.N = (int)t8 < 0;
                ctx.Z = t8 == 0;
                ctx.C = t5 >= t6;
                ctx.V = (int)((t5 ^ t6) & (t5 ^ t8)) < 0;
                // Invalid entity: no strings, no messages and no counter change, only a branch
                // fetch before the epilogue.
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r6, #0
                uint t9 = ctx.R6;
                uint t10 = 0;
                uint t11 = t9 - t10;
                ctx.N = (int)t11 < 0;
                ctx.Z = t11 == 0;
                ctx.C = t9 >= t10;
                ctx.V = (int)((t9 ^ t10) & (t9 ^ t11)) < 0;
                // Index 0 copies the string pointed to by the word at 0x080FC084 into 0x0202DE58;
                // any other index uses the word at 0x080FC090.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 0x0202DE58U;
                    ctx.R1 = 0x080FC084U;
                    ctx.R1 = Word(ctx.R1, 0xF93FF93FU);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077617U;
                    Funcs.strcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08077616U)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 0x0202DE58U;
                    ctx.R1 = 0x080FC090U;
                    ctx.R1 = Word(ctx.R1, 0xF949F949U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077603U;
                    Funcs.strcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08077602U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // add r0, r7, #0
                // add r1, r5, #0
                // add r2, r4, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // IsProtectedFromStatDrops gets R7, the entity and the low byte kept in R4, in
                // that order.
                ctx.R0 = ctx.R7;
                ctx.R1 = ctx.R5;
                uint t12 = ctx.R4;
                uint t13 = 0;
                uint t14 = t12 + t13;
                ctx.N = (int)t14 < 0;
                ctx.Z = t14 == 0;
                ctx.C = t14 < t12;
                ctx.V = (int)((t12 ^ t14) & (t13 ^ t14)) < 0;
                ctx.R2 = t14;
                // bl IsProtectedFromStatDrops
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077621U;
                Funcs.IsProtectedFromStatDrops(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077620U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;
                uint t15 = ctx.R0;
                uint t16 = 0;
                uint t17 = t15 - t16;
                ctx.N = (int)t17 < 0;
                ctx.Z = t17 == 0;
                ctx.C = t15 >= t16;
                ctx.V = (int)((t15 ^ t16) & (t15 ^ t17)) < 0;
                // A nonzero low byte skips everything left. The dropBlocked check sits inside the
                // else arm, so neither the drop nor any message is reached.
                if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // AbilityIsActive gets the entity and 0x1e.
                uint t18 = ctx.R5;
                uint t19 = 0;
                uint t20 = t18 + t19;
                ctx.C = t20 < t18;
                ctx.V = (int)((t18 ^ t20) & (t19 ^ t20)) < 0;
                ctx.R0 = t20;
                uint t21 = 0x1e;
                ctx.N = (int)t21 < 0;
                ctx.Z = t21 == 0;
                ctx.R1 = t21;
                // bl AbilityIsActive
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807762FU;
                Funcs.AbilityIsActive(ctx);
                if (IsUnwinding && !TryResumeAt(0x0807762EU)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;
                uint t22 = ctx.R0;
                ctx.Z = t22 == 0;
                // Set only when the ability check stops the drop, so that the counter update below
                // is skipped.
                bool dropBlocked = false;
                // Ability inactive, because the low byte is zero: the drop goes ahead.
                if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t23 = ctx.R6;
                ctx.Z = t23 == 0;
                // With the ability active, only index 0 is blocked; a nonzero index still lets the
                // drop go ahead.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                dropBlocked = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r4, #0
                uint t24 = ctx.R4;
                uint t25 = 0;
                uint t26 = t24 - t25;
                ctx.N = (int)t26 < 0;
                ctx.Z = t26 == 0;
                ctx.C = t24 >= t25;
                ctx.V = (int)((t24 ^ t25) & (t24 ^ t26)) < 0;
                // R4 decides whether the block is announced. If it is 0, the block is silent.
                // Otherwise placeholders are filled and the message whose pointer is stored at
                // 0x080FCA64 is shown.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202DF98U;
                uint t27 = ctx.R5;
                uint t28 = 0;
                uint t29 = t27 + t28;
                ctx.C = t29 < t27;
                ctx.V = (int)((t27 ^ t29) & (t28 ^ t29)) < 0;
                ctx.R1 = t29;
                uint t30 = 0;
                ctx.N = (int)t30 < 0;
                ctx.Z = t30 == 0;
                ctx.R2 = t30;
                // bl SubstitutePlaceholderStringTags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077647U;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077646U)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FCA64U;
                ctx.R2 = Word(ctx.R0, 0x1C291C29U);
                ctx.R0 = ctx.R7;
                uint t31 = ctx.R5;
                uint t32 = 0;
                uint t33 = t31 + t32;
                ctx.N = (int)t33 < 0;
                ctx.Z = t33 == 0;
                ctx.C = t33 < t31;
                ctx.V = (int)((t31 ^ t33) & (t32 ^ t33)) < 0;
                ctx.R1 = t33;
                // bl TryDisplayDungeonLoggableMessage3_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077653U;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077652U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                }
                // Reached when neither IsProtectedFromStatDrops nor the ability check stopped the
                // drop.
                if (!dropBlocked) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R4 no longer needs the R3 byte, so it is reused for the word at entity+112. This
                // relies on R4–R7 surviving the calls below, as the ARM calling convention
                // requires.
                ctx.R4 = Word(ctx.R5 + 112U, 0x1C291C29U);
                ctx.R0 = 0x0202DF98U;
                uint t34 = ctx.R5;
                uint t35 = 0;
                uint t36 = t34 + t35;
                ctx.C = t36 < t34;
                ctx.V = (int)((t34 ^ t36) & (t35 ^ t36)) < 0;
                ctx.R1 = t36;
                uint t37 = 0;
                ctx.N = (int)t37 < 0;
                ctx.Z = t37 == 0;
                ctx.R2 = t37;
                // bl SubstitutePlaceholderStringTags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077671U;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077670U)) {
                    return;
                }
                // add r0, r5, #0
                // add r1, r6, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Arguments for PlayHitChanceDownEffect: the entity, then the counter index.
                ctx.R0 = ctx.R5;
                uint t38 = ctx.R6;
                uint t39 = 0;
                uint t40 = t38 + t39;
                ctx.N = (int)t40 < 0;
                ctx.Z = t40 == 0;
                ctx.C = t40 < t38;
                ctx.V = (int)((t38 ^ t40) & (t39 ^ t40)) < 0;
                ctx.R1 = t40;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077679U;
                Funcs.PlayHitChanceDownEffect(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077678U)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // R4 is moved forward by 0x24, and the counter address is R4 + 2 × index; for
                // example, index 2 gives base+0x28. R2 reads the halfword unsigned and R0 reads it
                // signed.
                ctx.R0 = ctx.R6 << 1;
                ctx.R4 = ctx.R4 + 0x24U;
                ctx.R1 = ctx.R4 + ctx.R0;
                ctx.R2 = Halfword(ctx.R1, 0x5EC85EC8U);
                ctx.R3 = 0;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 0xD00DD00DU);
                uint t41 = ctx.R0;
                ctx.Z = t41 == 0;
                // A stored 0 is left as is and gets the message from 0x080FC1F0. Any nonzero
                // value, including a negative one, is decremented in the else arm.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FC1F0U;
                    ctx.R2 = Word(ctx.R0, 0x1C291C29U);
                    ctx.R0 = ctx.R7;
                    uint t45 = ctx.R5;
                    uint t46 = 0;
                    uint t47 = t45 + t46;
                    ctx.N = (int)t47 < 0;
                    ctx.Z = t47 == 0;
                    ctx.C = t47 < t45;
                    ctx.V = (int)((t45 ^ t47) & (t46 ^ t47)) < 0;
                    ctx.R1 = t47;
                    // bl TryDisplayDungeonLoggableMessage3_Async
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080776B1U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080776B0U)) {
                        return;
                    }
                } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
                // sub r0, r2, #1
                ctx.R0 = ctx.R2 - 1U;
                Write16(ctx.R1 + 0U, (ushort)ctx.R0);
                // After a decrement, the message pointer is read from the word at 0x080FC1A4.
                ctx.R0 = 0x080FC1A4U;
                ctx.R2 = Word(ctx.R0, 0x1C291C29U);
                ctx.R0 = ctx.R7;
                uint t42 = ctx.R5;
                uint t43 = 0;
                uint t44 = t42 + t43;
                ctx.N = (int)t44 < 0;
                ctx.Z = t44 == 0;
                ctx.C = t44 < t42;
                ctx.V = (int)((t42 ^ t44) & (t43 ^ t44)) < 0;
                ctx.R1 = t44;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077699U;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077698U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both arms end here, so UpdateStatusIconFlags runs on the entity whether or not
                // the counter changed.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t48 = ctx.R5;
                uint t49 = 0;
                uint t50 = t48 + t49;
                ctx.N = (int)t50 < 0;
                ctx.Z = t50 == 0;
                ctx.C = t50 < t48;
                ctx.V = (int)((t48 ^ t50) & (t49 ^ t50)) < 0;
                ctx.R0 = t50;
                // bl UpdateStatusIconFlags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080776B7U;
                Funcs.UpdateStatusIconFlags(ctx);
                if (IsUnwinding && !TryResumeAt(0x080776B6U)) {
                    return;
                }
                }
                }
                }
                // Every path that did not unwind ends here: R4–R7 come back from the stack, R13
                // rises by 16, then the return address is popped into R0 and R13 rises by 4 more.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint t79 = ctx.R13;
                uint t7a = t79;
                ctx.R4 = Read32(t7a, 0x47004700U);
                ctx.R5 = Read32(t7a + 4, 0x47004700U);
                ctx.R6 = Read32(t7a + 8, 0x47004700U);
                ctx.R7 = Read32(t7a + 12, 0x47004700U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t7a, 4);
                ctx.R13 = t79 + 16;
                uint t7c = ctx.R13;
                uint t7d = t7c;
                ctx.R0 = Read32(t7d, 0xC1F0C1F0U);
                ctx.R13 = t7c + 4;
                uint t7e = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t7e, (t7e & 1) != 0);
                // A return to the caller's address ends the method normally. A target inside this
                // method's own range throws JumpError, and any other target goes to IndirectJump.
                if ((t7e & ~1U) != t7) {
                    if ((t7e & ~1U) >= 0x080775DEU && (t7e & ~1U) < 0x080776C0U) {
                        throw JumpError("LowerHitChanceStat", 0x080776BAU, t7e);
                    }
                    IndirectJump(ctx, t7e);
                }
            }
        }
    }
}
