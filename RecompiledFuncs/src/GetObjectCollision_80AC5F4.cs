/*
 * Two ARM Thumb routines, written as steps over a RecompContext register file, that charge
 * estimated cycles to Scheduler as they run. TryMoveObjectRelative_80AC6AC takes an object in R0
 * and a point in R1. It builds a box from the point minus and plus the words at object offsets
 * 0x14 and 0x18, and returns 1 if the box breaks the limits stored at offsets 0x28 to 0x34.
 * Otherwise it passes the box to GetObjectCollision_80AC5F4. That routine turns the corners into
 * 2048-unit cells and, depending on flag bits at object offset 0x11C, asks
 * CheckMapCollision_80A585C and GetLivesCollision_80A92A0, returning 1, 4 or 0. Only a 0 result
 * makes TryMoveObjectRelative_80AC6AC store the box at object offsets 0x124 to 0x130.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void GetObjectCollision_80AC5F4(RecompContext ctx) {
                // Bit 0 (the Thumb state bit) is cleared so the final return check compares
                // addresses only.
                uint lr = ctx.R14 & ~1u;
                // The entry cost is charged first, and if the count has reached
                // Scheduler.NextEvent, pending events are handled before any register or memory
                // work.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4, r5, r6, r7, lr}
                uint pushBase = ctx.R13 - 20u;
                // r4 to r7 and lr are saved in ascending order below the current stack pointer;
                // R13 is lowered only after all five writes.
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R7);
                Memory.Write32(pushBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = pushBase;
                // mov r7, r8
                ctx.R7 = ctx.R8;
                // push {r7}
                Memory.Write32(ctx.R13 - 4u, ctx.R7);
                // The 16 local bytes reserved next hold the start cell x and y at sp[0] and sp[4],
                // and the width and height in cells at sp[8] and sp[12].
                ctx.R13 = ctx.R13 - 4u;
                // sub sp, #0x10
                ctx.R13 = ctx.R13 - 0x10;
                // mov r8, r0
                ctx.R8 = ctx.R0;
                // mov r5, r1
                ctx.R5 = ctx.R1;
                // mov r6, r2
                ctx.R6 = ctx.R2;
                // ldr r0, [r5]
                ctx.R0 = Word(ctx.R5, 3657554433u);
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                // Comparing with 0 cannot overflow, so V is false and N == V means the start x at
                // [r5] is non-negative. A negative value gets 0x7FF added before the arithmetic
                // shift by 11, so the shift truncates toward zero: -5000 becomes -2953 and then
                // -2, which is -2.44 truncated. 5000 shifts straight to 2.
                ctx.V = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R1 = 0x7FFu;
                    // add r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                // asr r0, #0xb
                ctx.R0 = (uint)((int)(ctx.R0) >> 0xb);
                // mov r12, r0
                ctx.R12 = ctx.R0;
                // str r0, [sp]
                Memory.Write32(ctx.R13, ctx.R0);
                // ldr r0, [r5, #4]
                ctx.R0 = Word(ctx.R5 + 4u, 3657554433u);
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                // The start y at [r5+4] goes through the same truncating divide by 2048; the
                // result stays in r4 for the height and is stored at sp[4].
                ctx.V = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R3 = 0x7FFu;
                    // add r0, r0, r3
                    ctx.R0 = ctx.R0 + ctx.R3;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                ctx.R4 = (uint)((int)(ctx.R0) >> 0xb);
                Memory.Write32(ctx.R13 + 4u, ctx.R4);
                // ldr r3, [r6]
                ctx.R3 = Word(ctx.R6, 671098880u);
                // The end x from [r6] is reduced by 1 before dividing, so the end edge is
                // exclusive: 4096 gives 4095 >> 11 = 1, the cell covering 2048 to 4095. For a
                // negative r0, adding 0x7FE to the raw value equals (value - 1) + 0x7FF, the same
                // truncation fix. An end of 0 gives 0x7FE >> 11 = 0.
                ctx.R0 = ctx.R3 - 1u;
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                ctx.V = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R7 = 0x7FEu;
                    // add r0, r3, r7
                    ctx.R0 = ctx.R3 + ctx.R7;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // asr r1, r0, #0xb
                ctx.R1 = (uint)((int)(ctx.R0) >> 0xb);
                // ldr r3, [r6, #4]
                ctx.R3 = Word(ctx.R6 + 4u, 671098880u);
                // The end y at [r6+4] is handled in the same exclusive way, leaving its cell in
                // r2.
                ctx.R0 = ctx.R3 - 1u;
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                ctx.V = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R7 = 0x7FEu;
                    // add r0, r3, r7
                    ctx.R0 = ctx.R3 + ctx.R7;
                }
                // Width and height in cells are end minus start plus one, stored at sp[8] and
                // sp[12]; a start of 0 and an end of 4096 give 1 - 0 + 1 = 2. r2 is left pointing
                // at sp+8 for the map check.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 2, 3, 0, 1);
                // asr r2, r0, #0xb
                ctx.R2 = (uint)((int)(ctx.R0) >> 0xb);
                // mov r3, r12
                ctx.R3 = ctx.R12;
                // sub r0, r1, r3
                ctx.R0 = ctx.R1 - ctx.R3;
                // add r0, #1
                ctx.R0 = ctx.R0 + 1;
                // str r0, [sp, #8]
                Memory.Write32(ctx.R13 + 8u, ctx.R0);
                // sub r0, r2, r4
                ctx.R0 = ctx.R2 - ctx.R4;
                // add r0, #1
                ctx.R0 = ctx.R0 + 1;
                // add r2, sp, #8
                ctx.R2 = ctx.R13 + 8;
                // str r0, [r2, #4]
                Memory.Write32(ctx.R2 + 4u, ctx.R0);
                // 0x8E << 1 = 0x11C, the flag word at that offset of the object held in r8 (the
                // incoming r0); bit 0 selects the map check.
                ctx.R0 = 0x8Eu;
                // lsl r0, #1
                ctx.R0 = ctx.R0 << 1;
                // add r0, r8
                ctx.R0 = ctx.R0 + ctx.R8;
                ctx.R0 = Word(ctx.R0, 1074282504u);
                // mov r1, #1
                ctx.R1 = 1;
                // and r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                bool resultReady = false;
                // With bit 0 clear, the map check is skipped and control falls through to the bit
                // 2 test.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // CheckMapCollision_80A585C gets r0 = sp (the start cell pair) and r1 = sp+8
                    // (the width and height pair).
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // mov r0, sp
                    ctx.R0 = ctx.R13;
                    // add r1, r2, #0
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = ctx.R2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x80a585c
                    ctx.R14 = 0x80AC665u;
                    Funcs.CheckMapCollision_80A585C(ctx);
                    // If an unwind is in progress and cannot resume at this call's return point
                    // 0x80AC664, the method returns at once, with its frame still pushed and no
                    // registers restored.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC664u)) {
                        return;
                    }
                    // Shifting left by 24 keeps only the low byte of the result, so 0x100 counts
                    // as no hit and 0x01 as a hit.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // lsl r0, #0x18
                    ctx.R0 = ctx.R0 << 24;
                    // cmp r0, #0
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // mov r0, #1
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R0 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // A hit ends with result 1, and resultReady makes control skip the bit 2
                        // check and go straight to the epilogue.
                        resultReady = true;
                    }
                }
                // Reached when bit 0 is clear or the map check found nothing. The flag word is
                // read again because r0 was overwritten; bit 2 (mask 4) selects the second check.
                if (!resultReady) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    ctx.R0 = 0x8Eu;
                    // lsl r0, #1
                    ctx.R0 = ctx.R0 << 1;
                    // add r0, r8
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = Word(ctx.R0, 1074282504u);
                    // mov r1, #4
                    ctx.R1 = 4;
                    // and r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    // cmp r0, #0
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // GetLivesCollision_80A92A0 is called with r0 = -1, r1 = 4 (left over from
                        // the mask), and r2 and r3 = the caller's raw corner pointers from r5 and
                        // r6, not the cell values.
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // mov r0, #1
                        ctx.R0 = 1;
                        // neg r0, r0
                        ctx.R0 = 0u-ctx.R0;
                        // mov r2, r5
                        ctx.R2 = ctx.R5;
                        // add r3, r6, #0
                        ctx.N = (int)ctx.R6 < 0;
                        ctx.Z = ctx.R6 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = ctx.R6;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // bl 0x80a92a0
                        ctx.R14 = 0x80AC695u;
                        Funcs.GetLivesCollision_80A92A0(ctx);
                        // This has the same unwind rule as the map check, with return point
                        // 0x80AC694.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC694u)) {
                            return;
                        }
                        // Shifting left by 16 puts bit 15 of the result in N. A low halfword that
                        // is negative as a signed 16-bit value, such as 0xFFFF, leaves resultReady
                        // false and yields 0; any other, such as 3, yields 4.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // lsl r0, #0x10
                        ctx.R0 = ctx.R0 << 16;
                        // cmp r0, #0
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // mov r0, #4
                            ctx.N = false;
                            ctx.Z = false;
                            ctx.R0 = 4;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            resultReady = true;
                        }
                    }
                    // Reached when bit 2 is clear or the halfword was negative, so the result is
                    // 0.
                    if (!resultReady) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // mov r0, #0
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R0 = 0;
                    }
                }
                // The epilogue drops the 16 local bytes, then pops in reverse order of the pushes:
                // the saved r8 through r3, then r4 to r7, then the saved lr into r1.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // add sp, #0x10
                ctx.R13 = ctx.R13 + 0x10;
                // pop {r3}
                uint popR3Base = ctx.R13;
                ctx.R3 = Memory.Read32(popR3Base, 3169893616u);
                ctx.R13 = popR3Base + 4u;
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // pop {r4, r5, r6, r7}
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;
                // pop {r1}
                uint popR1Base = ctx.R13;
                ctx.R1 = Memory.Read32(popR1Base, 3039868208u);
                ctx.R13 = popR1Base + 4u;
                // bx r1
                uint target = ctx.R1;
                // A target equal to lr returns by leaving the method; any other target goes to
                // Recomp.IndirectJump unless the check below rejects it.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != lr) {
                    // The unsigned subtraction makes this one test: only targets from 0x80AC5F6 to
                    // 0x80AC6AB pass, because lower ones wrap to large values. Such a jump into
                    // this routine's own body raises JumpError, naming 0x80AC6AA as the branch
                    // site.
                    if ((target & ~1u) - 0x80AC5F6u < 0xB6u) {
                        throw Recomp.JumpError("GetObjectCollision_80AC5F4", 0x80AC6AAu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            public static void TryMoveObjectRelative_80AC6AC(RecompContext ctx) {
                // Bit 0 is cleared for the final return check, as in GetObjectCollision_80AC5F4.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 5, 6, 5, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4, r5, lr}
                uint pushBase = ctx.R13 - 12u;
                // r4, r5 and lr are saved because r4 receives the word at object offset 0x14 and
                // r5 keeps the object across the call.
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                // The 16 local bytes below hold the box: sp[0] and sp[4] are the point at [r1]
                // minus the words at object offsets 0x14 and 0x18, and sp[8] and sp[12] are the
                // point plus them. A point of (1000, 500) with words (200, 100) gives (800, 400)
                // and (1200, 600).
                ctx.R13 = pushBase;
                // sub sp, #0x10
                ctx.R13 = ctx.R13 - 0x10;
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // ldr r2, [r1]
                ctx.R2 = Word(ctx.R1, 454040336u);
                // ldr r4, [r5, #0x14]
                ctx.R4 = Word(ctx.R5 + 0x14u, 2415955968u);
                // sub r0, r2, r4
                ctx.R0 = ctx.R2 - ctx.R4;
                // str r0, [sp]
                Memory.Write32(ctx.R13, ctx.R0);
                // ldr r3, [r1, #4]
                ctx.R3 = Word(ctx.R1 + 4u, 441981528u);
                // ldr r1, [r5, #0x18]
                ctx.R1 = Word(ctx.R5 + 0x18u, 2416021505u);
                // sub r0, r3, r1
                ctx.R0 = ctx.R3 - ctx.R1;
                // str r0, [sp, #4]
                Memory.Write32(ctx.R13 + 4u, ctx.R0);
                // add r2, r4
                ctx.R2 = ctx.R2 + ctx.R4;
                // str r2, [sp, #8]
                Memory.Write32(ctx.R13 + 8u, ctx.R2);
                // add r3, r1
                ctx.R3 = ctx.R3 + ctx.R1;
                // add r2, sp, #8
                ctx.R2 = ctx.R13 + 8;
                // str r3, [r2, #4]
                Memory.Write32(ctx.R2 + 4u, ctx.R3);
                // ldr r1, [r5, #0x28]
                ctx.R1 = Word(ctx.R5 + 0x28u, 1116226184u);
                // ldr r0, [sp]
                ctx.R0 = Word(ctx.R13, 3674921738u);
                // cmp r0, r1
                uint diff = ctx.R0 - ctx.R1;
                // V is the subtraction overflow, set when the operands differ in sign and the
                // result's sign differs from R0. With it, N != V means R0 < R1 as signed ints even
                // when the subtraction wraps.
                ctx.N = (int)diff < 0;
                ctx.C = ctx.R0 >= ctx.R1;
                ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ diff)) < 0;
                // The box is inside only if start x >= [obj+0x28], end x < [obj+0x30], start y >=
                // [obj+0x2C] and end y < [obj+0x34]; the first failing test leaves insideBounds
                // false.
                bool insideBounds = false;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // ldr r1, [r5, #0x30]
                    ctx.R1 = Word(ctx.R5 + 0x30u, 1116226184u);
                    // ldr r0, [sp, #8]
                    ctx.R0 = Word(ctx.R13 + 8u, 3657882118u);
                    // cmp r0, r1
                    diff = ctx.R0 - ctx.R1;
                    ctx.N = (int)diff < 0;
                    ctx.C = ctx.R0 >= ctx.R1;
                    ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ diff)) < 0;
                    // Here N == V means the end x is at or above the limit at 0x30, which fails.
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // ldr r1, [r5, #0x2c]
                        ctx.R1 = Word(ctx.R5 + 0x2Cu, 1116226184u);
                        // ldr r0, [sp, #4]
                        ctx.R0 = Word(ctx.R13 + 4u, 3674397442u);
                        // cmp r0, r1
                        diff = ctx.R0 - ctx.R1;
                        ctx.N = (int)diff < 0;
                        ctx.C = ctx.R0 >= ctx.R1;
                        ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ diff)) < 0;
                        if (ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // ldr r0, [r5, #0x34]
                            ctx.R0 = Word(ctx.R5 + 0x34u, 3674331905u);
                            // cmp r3, r0
                            diff = ctx.R3 - ctx.R0;
                            // The end y is still in r3 from building the box, so it is compared
                            // without reloading sp[12].
                            ctx.N = (int)diff < 0;
                            ctx.C = ctx.R3 >= ctx.R0;
                            ctx.V = (int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ diff)) < 0;
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                insideBounds = true;
                            }
                        }
                    }
                }
                // Out of bounds returns 1 without calling the collision check or writing to the
                // object.
                if (!insideBounds) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // mov r0, #1
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // GetObjectCollision_80AC5F4 receives r0 = the object, r1 = sp (start pair)
                    // and r2 = sp+8 (end pair); r2 was set while building the box and the bounds
                    // tests left it unchanged. The callee pushes its frame below sp, so these
                    // locals stay intact.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // add r0, r5, #0
                    ctx.N = (int)ctx.R5 < 0;
                    ctx.Z = ctx.R5 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R5;
                    // mov r1, sp
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl 0x80ac5f4
                    ctx.R14 = 0x80AC6F7u;
                    Funcs.GetObjectCollision_80AC5F4(ctx);
                    // If an unwind cannot resume at return point 0x80AC6F6, the method returns at
                    // once.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80AC6F6u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, #0
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    // A nonzero collision result is returned as it is, and the object's stored box
                    // is left unchanged.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Only with no collision is the box committed: the start pair goes to
                        // object offsets 0x124 (0x92 << 1) and 0x128, and the end pair to 0x12C
                        // (0x96 << 1) and 0x130. The result is then 0.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 0, 2, 6, 2);
                        // mov r0, #0x92
                        ctx.R0 = 0x92;
                        // lsl r0, #1
                        ctx.R0 = ctx.R0 << 1;
                        // add r2, r5, r0
                        ctx.R2 = ctx.R5 + ctx.R0;
                        // ldr r0, [sp]
                        ctx.R0 = Word(ctx.R13, 1611685904u);
                        // ldr r1, [sp, #4]
                        ctx.R1 = Word(ctx.R13 + 4u, 1615945809u);
                        // str r0, [r2]
                        Memory.Write32(ctx.R2, ctx.R0);
                        // str r1, [r2, #4]
                        Memory.Write32(ctx.R2 + 4u, ctx.R1);
                        // mov r0, #0x96
                        ctx.R0 = 0x96;
                        // lsl r0, #1
                        ctx.R0 = ctx.R0 << 1;
                        // add r2, r5, r0
                        uint sum = ctx.R5 + ctx.R0;
                        ctx.C = sum < ctx.R5;
                        ctx.V = (int)((ctx.R5 ^ sum) & (ctx.R0 ^ sum)) < 0;
                        ctx.R2 = sum;
                        // ldr r0, [sp, #8]
                        ctx.R0 = Word(ctx.R13 + 8u, 1611685904u);
                        // ldr r1, [sp, #0xc]
                        ctx.R1 = Word(ctx.R13 + 12u, 1615945809u);
                        // str r0, [r2]
                        Memory.Write32(ctx.R2, ctx.R0);
                        // str r1, [r2, #4]
                        Memory.Write32(ctx.R2 + 4u, ctx.R1);
                        // mov r0, #0
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R0 = 0;
                    }
                }
                // The epilogue drops the locals, restores r4 and r5, and pops the saved lr into
                // r1, leaving in r0 either 1 (out of bounds), the nonzero collision result, or 0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // add sp, #0x10
                ctx.R13 = ctx.R13 + 0x10;
                // pop {r4, r5}
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
                ctx.R13 = popBase + 8u;
                // pop {r1}
                uint popR1Base = ctx.R13;
                ctx.R1 = Memory.Read32(popR1Base, 3039868208u);
                ctx.R13 = popR1Base + 4u;
                // bx r1
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != lr) {
                    // Targets from 0x80AC6AE to 0x80AC71F lie inside this routine and raise
                    // JumpError with site 0x80AC71E; any other target that is not lr goes through
                    // Recomp.IndirectJump.
                    if ((target & ~1u) - 0x80AC6AEu < 0x72u) {
                        throw Recomp.JumpError("TryMoveObjectRelative_80AC6AC", 0x80AC71Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
