/*
 * Raises one indexed halfword counter of an entity by one, capped at 20, and shows a dungeon log
 * message, all on the emulated registers in ctx. R0 is kept in R7 and passed on as the first
 * argument of the message call. R1 is the entity and R2 the counter index. If EntityIsValid
 * reports false, nothing else happens. Otherwise the code fills placeholder strings, plays the
 * effect, copies one of two strings into the buffer at 0x0202DE58, updates the counter or leaves
 * it at the cap, picks the matching message, and refreshes status icons.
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
            public static void BoostHitChanceStat(RecompContext ctx) {
                // The caller's return address with bit 0 cleared is kept so the epilogue can tell
                // a plain return from any other jump.
                uint t7 = ctx.R14 & ~1U;
                // push {r4-r7, lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // This is the only event check in the method; cycles added later are not checked
                // against NextEvent here.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint t0 = ctx.R13;
                // R4–R7 and LR are stored ascending from R13−20, with LR at offset 16; the
                // epilogue reads them back in this same layout.
                uint t1 = t0 - 20;
                Write32(t1, ctx.R4);
                Write32(t1 + 4, ctx.R5);
                Write32(t1 + 8, ctx.R6);
                Write32(t1 + 12, ctx.R7);
                Write32(t1 + 16, ctx.R14);
                // The SequentialSaving result for this five-word burst is taken off the cycle
                // count charged so far.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
                ctx.R13 = t0 - 20;
                // mov r7, r0
                ctx.R7 = ctx.R0;
                // mov r4, r1
                ctx.R4 = ctx.R1;
                // mov r5, r2
                ctx.R5 = ctx.R2;
                // add r0, r4, #0
                uint t2 = ctx.R4;
                // Adding zero copies R4 into R0. C and V always end false and N/Z follow R4; no
                // test here reads these flags before they are set again.
                uint t3 = 0;
                uint t4 = t2 + t3;
                ctx.N = (int)t4 < 0;
                ctx.Z = t4 == 0;
                ctx.C = t4 < t2;
                ctx.V = (int)((t2 ^ t4) & (t3 ^ t4)) < 0;
                ctx.R0 = t4;
                // bl EntityIsValid
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set, and TryResumeAt is given the same
                // address with bit 0 clear; every call in this method follows this pattern.
                ctx.R14 = 0x0807754FU;
                Funcs.EntityIsValid(ctx);
                // While unwinding, a failed resume makes the method return at once, skipping the
                // epilogue, so R4–R7 and R13 are not restored by this method.
                if (IsUnwinding && !TryResumeAt(0x0807754EU)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;
                // After the shift only the low byte of the result counts: 0x100 becomes 0 and is
                // treated as false, while 0x01 becomes 0x01000000 and is treated as true.
                uint t5 = ctx.R0;
                uint t6 = 0;
                uint t8 = t5 - t6;
                ctx.N = (int)t8 < 0;
                ctx.Z = t8 == 0;
                ctx.C = t5 >= t6;
                ctx.V = (int)((t5 ^ t6) & (t5 ^ t8)) < 0;
                // Invalid entity: only a branch fetch is charged, and control goes straight to the
                // epilogue.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // R6 keeps the word at entity+112 across the calls below. This relies on callees
                // preserving R4–R7, as the ARM calling convention requires.
                ctx.R6 = Word(ctx.R4 + 112U, 0x1C211C21U);
                // Arguments for SubstitutePlaceholderStringTags: the fixed buffer address, the
                // entity in R1 and 0 in R2.
                ctx.R0 = 0x0202DF98U;
                uint t9 = ctx.R4;
                uint t10 = 0;
                uint t11 = t9 + t10;
                ctx.C = t11 < t9;
                ctx.V = (int)((t9 ^ t11) & (t10 ^ t11)) < 0;
                ctx.R1 = t11;
                uint t12 = 0;
                ctx.N = (int)t12 < 0;
                ctx.Z = t12 == 0;
                ctx.R2 = t12;
                // bl SubstitutePlaceholderStringTags
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077561U;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077560U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Arguments for PlayHitChanceUpEffect: the entity, then the counter index.
                ctx.R0 = ctx.R4;
                uint t13 = ctx.R5;
                uint t14 = 0;
                uint t15 = t13 + t14;
                ctx.N = (int)t15 < 0;
                ctx.Z = t15 == 0;
                ctx.C = t15 < t13;
                ctx.V = (int)((t13 ^ t15) & (t14 ^ t15)) < 0;
                ctx.R1 = t15;
                // bl PlayHitChanceUpEffect
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08077569U;
                Funcs.PlayHitChanceUpEffect(ctx);
                if (IsUnwinding && !TryResumeAt(0x08077568U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r5, #0
                uint t16 = ctx.R5;
                uint t17 = 0;
                uint t18 = t16 - t17;
                ctx.N = (int)t18 < 0;
                ctx.Z = t18 == 0;
                ctx.C = t16 >= t17;
                ctx.V = (int)((t16 ^ t17) & (t16 ^ t18)) < 0;
                // Index 0 selects the string pointer stored at 0x080FC084, and any other index the
                // one at 0x080FC090. strcpy copies that string into 0x0202DE58, and both arms
                // rejoin at the counter update.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 0x0202DE58U;
                    ctx.R1 = 0x080FC084U;
                    ctx.R1 = Word(ctx.R1, 0xF983F983U);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807758FU;
                    Funcs.strcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0807758EU)) {
                        return;
                    }
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                    ctx.R0 = 0x0202DE58U;
                    ctx.R1 = 0x080FC090U;
                    ctx.R1 = Word(ctx.R1, 0xF98FF98FU);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08077577U;
                    Funcs.strcpy(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08077576U)) {
                        return;
                    }
                    // These extra fetch costs model the branch over the other arm.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                // The counter address is R6 + 0x24 + 2 × index; for example, index 1 gives
                // R6+0x26. R2 gets the halfword unsigned and R0 gets the same halfword signed.
                ctx.R0 = ctx.R5 << 1;
                ctx.R1 = ctx.R6;
                ctx.R1 = ctx.R1 + 0x24U;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = Halfword(ctx.R1, 0x5EC85EC8U);
                ctx.R3 = 0;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 0xDC0FDC0FU);
                // cmp r0, #0x13
                uint t19 = ctx.R0;
                uint t20 = 0x13;
                uint t21 = t19 - t20;
                ctx.N = (int)t21 < 0;
                ctx.Z = t21 == 0;
                ctx.V = (int)((t19 ^ t20) & (t19 ^ t21)) < 0;
                // Signed greater-than test against 19, using !Z and N == V. A value of 20 takes
                // this arm and is not written back, while a value of 19 goes to the else arm and
                // becomes 20.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x080FC218U;
                    // The message pointer comes from the word at 0x080FC218; the message call
                    // takes R7 in R0 and the entity in R1.
                    ctx.R2 = Word(ctx.R0, 0x1C211C21U);
                    ctx.R0 = ctx.R7;
                    uint t22 = ctx.R4;
                    uint t23 = 0;
                    uint t24 = t22 + t23;
                    ctx.N = (int)t24 < 0;
                    ctx.Z = t24 == 0;
                    ctx.C = t24 < t22;
                    ctx.V = (int)((t22 ^ t24) & (t23 ^ t24)) < 0;
                    ctx.R1 = t24;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080775CDU;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080775CCU)) {
                        return;
                    }
                } else {
                    // The increment uses the unsigned copy, and only the low 16 bits are stored. A
                    // signed −1 (0xFFFF) therefore becomes 0, not 0x10000.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
                    // add r0, r2, #1
                    ctx.R0 = ctx.R2 + 1U;
                    // strh r0, [r1, #0]
                    Write16(ctx.R1 + 0U, (ushort)ctx.R0);
                    // Below the cap, the message pointer is read from the word at 0x080FC1C4
                    // instead.
                    ctx.R0 = 0x080FC1C4U;
                    ctx.R2 = Word(ctx.R0, 0x1C211C21U);
                    ctx.R0 = ctx.R7;
                    uint t25 = ctx.R4;
                    uint t26 = 0;
                    uint t27 = t25 + t26;
                    ctx.N = (int)t27 < 0;
                    ctx.Z = t27 == 0;
                    ctx.C = t27 < t25;
                    ctx.V = (int)((t25 ^ t27) & (t26 ^ t27)) < 0;
                    ctx.R1 = t27;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080775B1U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080775B0U)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // add r0, r4, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Both arms end here, so UpdateStatusIconFlags runs on the entity whether or not
                // the counter changed.
                uint t28 = ctx.R4;
                uint t29 = 0;
                uint t30 = t28 + t29;
                ctx.N = (int)t30 < 0;
                ctx.Z = t30 == 0;
                ctx.C = t30 < t28;
                ctx.V = (int)((t28 ^ t30) & (t29 ^ t30)) < 0;
                // bl UpdateStatusIconFlags
                ctx.R0 = t30;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080775D3U;
                Funcs.UpdateStatusIconFlags(ctx);
                if (IsUnwinding && !TryResumeAt(0x080775D2U)) {
                    return;
                }
                }
                // The epilogue reloads R4–R7, moves R13 up by 16, then pops the return address
                // into R0 and moves R13 up by 4 more, undoing the 20-byte push.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint r1f = ctx.R13;
                uint r20 = r1f;
                ctx.R4 = Read32(r20, 0x47004700U);
                ctx.R5 = Read32(r20 + 4, 0x47004700U);
                ctx.R6 = Read32(r20 + 8, 0x47004700U);
                ctx.R7 = Read32(r20 + 12, 0x47004700U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r20, 4);
                ctx.R13 = r1f + 16;
                uint r22 = ctx.R13;
                uint r23 = r22;
                ctx.R0 = Read32(r23, 0xC218C218U);
                ctx.R13 = r22 + 4;
                uint r24 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r24, (r24 & 1) != 0);
                // If the popped address matches the caller's, the method simply returns. A target
                // inside this method's own address range throws JumpError, and any other target
                // goes to IndirectJump.
                if ((r24 & ~1U) != t7) {
                    if ((r24 & ~1U) >= 0x08077542U && (r24 & ~1U) < 0x080775DCU) {
                        throw JumpError("BoostHitChanceStat", 0x080775D6U, r24);
                    }
                    IndirectJump(ctx, r24);
                }
            }
        }
    }
}
