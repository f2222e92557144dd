using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Tests bit 14 of the word at R4+284. When the bit is clear, it only pushes and pops. When
        /// set, it calls sub_80A93F0 and then either sub_80A8750 or sub_80A86C8, and may first
        /// rewrite the halfword at R4+362 and the word at R4+364. R0 on entry is the object base
        /// and is held in R4 throughout.
        /// </summary>
        public static void sub_80AAF68(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared. The final pop is checked
            // against it to tell a plain return from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
            // Pending scheduler events are serviced only here at entry, after the first block's
            // cycles are charged, not between later blocks.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, lr}
            {
                uint rd = ctx.R13;
                uint address = rd - 8;
                Write32(address + 0, ctx.R4);
                Write32(address + 4, ctx.R14);
                // Adjusts the charge because the two pushed words go to adjacent stack addresses.
                // R4 sits at the lower address and LR above it, the order the pop reads them back.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
                ctx.R13 = rd - 8;
            }
            // mov r4, r0
            ctx.R4 = ctx.R0;
            // movs r1, #142
            ctx.R1 = 142;
            // lsls r1, r1, #1
            ctx.R1 <<= 1;
            // adds r0, r4, r1
            ctx.R0 = ctx.R4 + ctx.R1;
            // ldr r0, [r0]
            ctx.R0 = Word(ctx.R0, 29950409);
            // movs r1, #0x80
            ctx.R1 = 0x80;
            // lsls r1, r1, #7
            ctx.R1 <<= 7;
            // ands r0, r1
            ctx.R0 &= ctx.R1;
            // cmp r0, #0
            {
                // R0 is the word at R4+284 (142<<1) masked with 0x4000 (0x80<<7). Z set means bit
                // 14 is clear, and execution goes straight to the pop.
                uint rd = ctx.R0;
                uint rn = 0;
                uint result = rd - rn;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = rd >= rn;
                ctx.V = (rd >= 0x80000000 && rn < 0x80000000 && result < 0x80000000) ||
                        (rd < 0x80000000 && rn >= 0x80000000 && result >= 0x80000000);
            }
            // beq
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Bit 14 set. Arguments are the signed halfword at R4+0 in R0 and 1 in R1.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // movs r2, #0
                ctx.R2 = 0;
                // ldrsh r0, [r4, r2]
                ctx.R0 = SignedHalfword(ctx.R4 + ctx.R2, 4160681982);
                // movs r1, #1
                {
                    uint value = 1;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0;
                    ctx.R1 = value;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_80A93F0
                ctx.R14 = 0x80AAF88 | 1U;
                Funcs.sub_80A93F0(ctx);
                // If the callee started an unwind, execution continues here only when this return
                // address is the resume point. Otherwise it returns at once and the rest of the
                // body is skipped.
                if (IsUnwinding && !TryResumeAt(0x80AAF88)) return;
                // The shift by 24 keeps only the low byte of the call result, so a result of 0x100
                // counts as zero and takes the else branch.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0, r0, #24
                ctx.R0 <<= 24;
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // beq
                if (!ctx.Z)
                {
                    // Nonzero low byte. R1 gets the signed halfword at R4+456 (228<<1).
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // movs r1, #228
                    ctx.R1 = 228;
                    // lsls r1, r1, #1
                    ctx.R1 <<= 1;
                    // adds r0, r4, r1
                    ctx.R0 = ctx.R4 + ctx.R1;
                    // movs r2, #0
                    ctx.R2 = 0;
                    // ldrsh r1, [r0, r2]
                    ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 3506753796);
                    // cmp r1, #0
                    ctx.Z = ctx.R1 == 0;
                    // The two stores below run unless this becomes true, and that happens only
                    // when the halfword at R4+456 equals 438.
                    bool skipStore = false;
                    // bne
                    if (ctx.Z)
                    {
                        // Halfword is zero, so R1 = R4+362 (181<<1) and R0 = 362+76 = 438. The
                        // value 438 is what gets stored.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // movs r0, #181
                        ctx.R0 = 181;
                        // lsls r0, r0, #1
                        ctx.R0 <<= 1;
                        // adds r1, r4, r0
                        ctx.R1 = ctx.R4 + ctx.R0;
                        // adds r0, #76
                        ctx.R0 += 76;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // movs r0, #219
                        ctx.R0 = 219;
                        // lsls r0, r0, #1
                        ctx.R0 <<= 1;
                        // cmp r1, r0
                        {
                            // Compares against 438 (219<<1). Only Z and V are updated; N and C
                            // keep their earlier values.
                            uint rd = ctx.R1;
                            uint rn = ctx.R0;
                            uint result = rd - rn;
                            ctx.Z = result == 0;
                            ctx.V = (rd >= 0x80000000 && rn < 0x80000000 && result < 0x80000000) ||
                                    (rd < 0x80000000 && rn >= 0x80000000 && result >= 0x80000000);
                        }
                        // beq
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipStore = true;
                        }
                        else
                        {
                            // Any nonzero value other than 438 gives R1 = R4+(438−76) = R4+362 and
                            // R0 = 362+86 = 448, so 448 is stored.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // subs r0, #76
                            ctx.R0 -= 76;
                            // adds r1, r4, r0
                            ctx.R1 = ctx.R4 + ctx.R0;
                            // adds r0, #86
                            ctx.R0 += 86;
                        }
                    }
                    // Both paths that reach here leave the halfword address in R1 and its value in
                    // R0. After that store, the word at R4+364 (182<<1) is set to −1.
                    if (!skipStore)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 1, 0, 0);
                        // strh r0, [r1]
                        Write16(ctx.R1, (ushort)ctx.R0);
                        // movs r2, #182
                        ctx.R2 = 182;
                        // lsls r2, r2, #1
                        ctx.R2 <<= 1;
                        // adds r1, r4, r2
                        ctx.R1 = ctx.R4 + ctx.R2;
                        // movs r0, #1
                        ctx.R0 = 1;
                        // negs r0, r0
                        {
                            // Negating 1 gives 0xFFFFFFFF. Only V is written by this step.
                            uint value = ctx.R0;
                            uint result = 0u - value;
                            ctx.V = value >= 0x80000000 && result >= 0x80000000;
                            ctx.R0 = result;
                        }
                        // str r0, [r1]
                        Write32(ctx.R1, ctx.R0);
                    }
                    // Arguments for sub_80A8750 are the signed halfword at R4+0 and 128<<17 =
                    // 0x01000000.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // movs r1, #0
                    ctx.R1 = 0;
                    // ldrsh r0, [r4, r1]
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 71894089);
                    // movs r1, #128
                    ctx.R1 = 128;
                    // lsls r1, r1, #17
                    {
                        uint result = ctx.R1 << 17;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        // For a shift by 17, carry is the last bit shifted out, bit 15 of the
                        // source. 128 has that bit clear, so C ends false.
                        ctx.C = (ctx.R1 & 0x8000) != 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_80A8750
                    ctx.R14 = 0x80AAFCE | 1U;
                    Funcs.sub_80A8750(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80AAFCE)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Low byte zero. This branch stores only when the halfword at R4+456 equals
                    // 438, the opposite of the other branch, which skips on 438.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                    // movs r2, #228
                    ctx.R2 = 228;
                    // lsls r2, r2, #1
                    ctx.R2 <<= 1;
                    // adds r0, r4, r2
                    ctx.R0 = ctx.R4 + ctx.R2;
                    // movs r2, #0
                    ctx.R2 = 0;
                    // ldrsh r1, [r0, r2]
                    ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 4194368);
                    // movs r0, #219
                    ctx.R0 = 219;
                    // lsls r0, r0, #1
                    ctx.R0 <<= 1;
                    // cmp r1, r0
                    {
                        uint rd = ctx.R1;
                        uint rn = ctx.R0;
                        uint result = rd - rn;
                        ctx.Z = result == 0;
                        ctx.V = (rd >= 0x80000000 && rn < 0x80000000 && result < 0x80000000) ||
                                (rd < 0x80000000 && rn >= 0x80000000 && result >= 0x80000000);
                    }
                    // bne
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Equal to 438, so R0 = 438−76 = 362 and R1 = R4+362. Then 362+86 = 448 is
                        // written there and −1 goes to R4+364.
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 1, 0, 0);
                        // subs r0, #76
                        ctx.R0 -= 76;
                        // adds r1, r4, r0
                        ctx.R1 = ctx.R4 + ctx.R0;
                        // adds r0, #86
                        ctx.R0 += 86;
                        // strh r0, [r1]
                        Write16(ctx.R1, (ushort)ctx.R0);
                        // movs r2, #182
                        ctx.R2 = 182;
                        // lsls r2, r2, #1
                        ctx.R2 <<= 1;
                        // adds r1, r4, r2
                        ctx.R1 = ctx.R4 + ctx.R2;
                        // movs r0, #1
                        ctx.R0 = 1;
                        // negs r0, r0
                        {
                            uint value = ctx.R0;
                            uint result = 0u - value;
                            ctx.V = value >= 0x80000000 && result >= 0x80000000;
                            ctx.R0 = result;
                        }
                        // str r0, [r1]
                        Write32(ctx.R1, ctx.R0);
                    }
                    // Same arguments as the other branch, but the call goes to sub_80A86C8.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // movs r1, #0
                    ctx.R1 = 0;
                    // ldrsh r0, [r4, r1]
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 71894089);
                    // movs r1, #128
                    ctx.R1 = 128;
                    // lsls r1, r1, #17
                    {
                        uint result = ctx.R1 << 17;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = (ctx.R1 & 0x8000) != 0;
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_80A86C8
                    ctx.R14 = 0x80AB002 | 1U;
                    Funcs.sub_80A86C8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80AB002)) return;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, pc}
            ctx.R4 = Read32(ctx.R13, 1191200512);
            // R4 comes back from the lower stacked word, mirroring the push.
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 553656576);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped address equal to the entry LR, ignoring bit 0, is a normal return. Any
            // other address goes to IndirectJump.
            if ((target & ~1U) != returnAddress)
            {
                // A target inside this routine's own address range cannot be entered partway
                // through, so it raises JumpError naming the pop address.
                if ((target & ~1U) >= 0x80AAF6A && (target & ~1U) < 0x80AB008)
                {
                    throw JumpError(nameof(sub_80AAF68), 0x80AB006, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Returns the signed halfword at offset 0 of the object in R0, sign-extended; 0xFFFF comes
        /// back as 0xFFFFFFFF. R1 is left 0 and Z set.
        /// </summary>
        public static void CallbackLivesGetIndex(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // movs r1, #0
            {
                uint value = 0;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            // ldrsh r0, [r0, r1]
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0);
            // bx lr
            uint target = ctx.R14;
            // Bit 0 of the target selects Thumb state, which changes the refill cost charged.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != returnAddress)
            {
                if ((target & ~1U) >= 0x80AB00A && (target & ~1U) < 0x80AB00E)
                {
                    throw JumpError(nameof(CallbackLivesGetIndex), 0x80AB00C, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Copies the words at R0+12 and R0+16 into R1[0] and R1[4]. R2 and R3 are overwritten, and
        /// R0 is returned unchanged.
        /// </summary>
        public static void CallbackLivesGetSize(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // ldr r2, [r0, #12]
            ctx.R2 = Word(ctx.R0 + 12, 1611292682);
            // ldr r3, [r0, #16]
            ctx.R3 = Word(ctx.R0 + 16, 1615552587);
            // str r2, [r1]
            Write32(ctx.R1 + 0, ctx.R2);
            // str r3, [r1, #4]
            Write32(ctx.R1 + 4, ctx.R3);
            // bx lr
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != returnAddress)
            {
                if ((target & ~1U) >= 0x80AB012 && (target & ~1U) < 0x80AB01A)
                {
                    throw JumpError(nameof(CallbackLivesGetSize), 0x80AB018, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// R0 is the object and R1 points to an x,y pair or is 0. Each axis stores centre minus and
        /// centre plus the word at +20 (x) or +24 (y). With x = 100 and [+20] = 8, +324 gets 92 and
        /// +332 gets 108.
        /// </summary>
        public static void CallbackLivesSetHitboxPos(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, lr}
            {
                uint rd = ctx.R13;
                uint address = rd - 8;
                Write32(address + 0, ctx.R4);
                Write32(address + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
                ctx.R13 = rd - 8;
            }
            // mov r3, r0
            ctx.R3 = ctx.R0;
            // mov r4, r1
            ctx.R4 = ctx.R1;
            // cmp r4, #0
            ctx.Z = ctx.R4 == 0;
            // beq
            if (!ctx.Z)
            {
                // Non-null pair: min x goes to +324 (162<<1), max x to +332 (166<<1), min y to
                // +328 (164<<1) and max y to +336 (168<<1).
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 4, 8, 2, 4);
                // movs r0, #162
                ctx.R0 = 162;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r1, [r4]
                ctx.R1 = Word(ctx.R4, 436738568);
                // ldr r0, [r3, #20]
                ctx.R0 = Word(ctx.R3 + 20, 1611685904);
                // subs r0, r1, r0
                ctx.R0 = ctx.R1 - ctx.R0;
                // str r0, [r2]
                Write32(ctx.R2, ctx.R0);
                // movs r0, #166
                ctx.R0 = 166;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r0, [r3, #20]
                ctx.R0 = Word(ctx.R3 + 20, 1611751441);
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // str r1, [r2]
                Write32(ctx.R2, ctx.R1);
                // movs r0, #164
                ctx.R0 = 164;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r1, [r4, #4]
                ctx.R1 = Word(ctx.R4 + 4, 436738568);
                // ldr r0, [r3, #24]
                ctx.R0 = Word(ctx.R3 + 24, 1611685904);
                // subs r0, r1, r0
                ctx.R0 = ctx.R1 - ctx.R0;
                // str r0, [r2]
                Write32(ctx.R2, ctx.R0);
                // movs r0, #168
                ctx.R0 = 168;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r0, [r3, #24]
                ctx.R0 = Word(ctx.R3 + 24, 1611751441);
                // adds r1, r1, r0
                {
                    // Only this last add sets flags; the earlier adds and subtracts leave N, Z, C
                    // and V as they were.
                    uint rd = ctx.R1;
                    uint rn = ctx.R0;
                    uint result = rd + rn;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < rd;
                    ctx.V = (int)((rd ^ result) & (rn ^ result)) < 0;
                    ctx.R1 = result;
                }
                // str r1, [r2]
                Write32(ctx.R2, ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Null pointer: the centre is taken from the object's own words at +32 and +36
                // instead, with the same four offsets.
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(17, 5, 11, 5, 6);
                // movs r0, #162
                ctx.R0 = 162;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r0, [r3, #32]
                ctx.R0 = Word(ctx.R3 + 32, 440408640);
                // ldr r1, [r3, #20]
                ctx.R1 = Word(ctx.R3 + 20, 1611685904);
                // subs r0, r0, r1
                ctx.R0 = ctx.R0 - ctx.R1;
                // str r0, [r2]
                Write32(ctx.R2, ctx.R0);
                // movs r0, #166
                ctx.R0 = 166;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r0, [r3, #32]
                ctx.R0 = Word(ctx.R3 + 32, 406853696);
                // ldr r1, [r3, #20]
                ctx.R1 = Word(ctx.R3 + 20, 1611685904);
                // adds r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // str r0, [r2]
                Write32(ctx.R2, ctx.R0);
                // movs r0, #164
                ctx.R0 = 164;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r0, [r3, #36]
                ctx.R0 = Word(ctx.R3 + 36, 440408640);
                // ldr r1, [r3, #24]
                ctx.R1 = Word(ctx.R3 + 24, 1611685904);
                // subs r0, r0, r1
                ctx.R0 = ctx.R0 - ctx.R1;
                // str r0, [r2]
                Write32(ctx.R2, ctx.R0);
                // movs r0, #168
                ctx.R0 = 168;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // ldr r0, [r3, #36]
                ctx.R0 = Word(ctx.R3 + 36, 406853696);
                // ldr r1, [r3, #24]
                ctx.R1 = Word(ctx.R3 + 24, 1611685904);
                // adds r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // str r0, [r2]
                Write32(ctx.R2, ctx.R0);
                // movs r2, #170
                ctx.R2 = 170;
                // lsls r2, r2, #1
                ctx.R2 <<= 1;
                // adds r1, r3, r2
                ctx.R1 = ctx.R3 + ctx.R2;
                // adds r2, #4
                ctx.R2 += 4;
                // adds r0, r3, r2
                ctx.R0 = ctx.R3 + ctx.R2;
                // str r4, [r0]
                Write32(ctx.R0, ctx.R4);
                // str r4, [r1]
                Write32(ctx.R1, ctx.R4);
                // movs r0, #161
                ctx.R0 = 161;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                // adds r2, r3, r0
                ctx.R2 = ctx.R3 + ctx.R0;
                // movs r1, #0
                ctx.R1 = 0;
                // ldrsb r1, [r2, r1]
                ctx.R1 = (uint)(sbyte)Read8(ctx.R2 + ctx.R1, 1444435480);
                // movs r0, #28
                ctx.R0 = 28;
                // ldrsb r0, [r3, r0]
                ctx.R0 = (uint)(sbyte)Read8(ctx.R3 + ctx.R0, 3489976324);
                // cmp r1, r0
                {
                    // R4 is 0 here, so the words at +340 and +344 were just zeroed. This compares
                    // the signed byte at +322 (161<<1) with the signed byte at +28.
                    uint rd = ctx.R1;
                    uint rn = ctx.R0;
                    uint result = rd - rn;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = rd >= rn;
                    ctx.V = (rd >= 0x80000000 && rn < 0x80000000 && result < 0x80000000) ||
                            (rd < 0x80000000 && rn >= 0x80000000 && result >= 0x80000000);
                }
                // beq
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // The bytes differ, so the byte at +348 (174<<1) is set to 1. This routine
                    // only ever sets it and never clears it.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                    // movs r0, #174
                    ctx.R0 = 174;
                    // lsls r0, r0, #1
                    ctx.R0 <<= 1;
                    // adds r1, r3, r0
                    {
                        uint rd = ctx.R3;
                        uint rn = ctx.R0;
                        uint result = rd + rn;
                        ctx.C = result < rd;
                        ctx.V = (int)((rd ^ result) & (rn ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    // movs r0, #1
                    {
                        uint value = 1;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0;
                        ctx.R0 = value;
                    }
                    // strb r0, [r1]
                    Write8(ctx.R1, (byte)ctx.R0);
                }
                // Runs whether or not they differed: +322 is overwritten with the current byte at
                // +28, so the next call compares against this value.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                // ldrb r0, [r3, #28]
                ctx.R0 = Read8(ctx.R3 + 28, 3155213328);
                // strb r0, [r2]
                Write8(ctx.R2, (byte)ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, pc}
            ctx.R4 = Read32(ctx.R13, 1191200512);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 3037771024);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != returnAddress)
            {
                if ((target & ~1U) >= 0x80AB01E && (target & ~1U) < 0x80AB0C8)
                {
                    throw JumpError(nameof(CallbackLivesSetHitboxPos), 0x80AB0C6, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Copies the pair at R1 to object +40/+44 and the pair at R2 to +48/+52. R4 is pushed only
        /// because it serves as scratch.
        /// </summary>
        public static void CallbackLivesSetPositionBounds(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(0, 1, 1, 10, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, lr}
            {
                uint rd = ctx.R13;
                uint address = rd - 8;
                Write32(address + 0, ctx.R4);
                Write32(address + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
                ctx.R13 = rd - 8;
            }
            // ldr r3, [r1]
            ctx.R3 = Word(ctx.R1, 1652777603);
            // ldr r4, [r1, #4]
            ctx.R4 = Word(ctx.R1 + 4, 1657037508);
            // str r3, [r0, #40]
            Write32(ctx.R0 + 40, ctx.R3);
            // str r4, [r0, #44]
            Write32(ctx.R0 + 44, ctx.R4);
            // ldr r1, [r2]
            ctx.R1 = Word(ctx.R2, 1661035265);
            // ldr r2, [r2, #4]
            ctx.R2 = Word(ctx.R2 + 4, 1665295170);
            // str r1, [r0, #48]
            Write32(ctx.R0 + 48, ctx.R1);
            // str r2, [r0, #52]
            Write32(ctx.R0 + 52, ctx.R2);
            // pop {r4, pc}
            ctx.R4 = Read32(ctx.R13, 1191200512);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 469965827);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != returnAddress)
            {
                if ((target & ~1U) >= 0x80AB0CA && (target & ~1U) < 0x80AB0E0)
                {
                    throw JumpError(nameof(CallbackLivesSetPositionBounds), 0x80AB0DE, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Writes x = [+324] + [+20] and y = [+328] + [+24] into R1[0] and R1[4]. This undoes the
        /// subtraction in CallbackLivesSetHitboxPos while +20 and +24 are unchanged, e.g. 92+8 =
        /// 100.
        /// </summary>
        public static void CallbackLivesGetHitboxCenter(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 4, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // mov r3, r0
            ctx.R3 = ctx.R0;
            // movs r2, #162
            ctx.R2 = 162;
            // lsls r2, r2, #1
            ctx.R2 <<= 1;
            // adds r0, r3, r2
            ctx.R0 = ctx.R3 + ctx.R2;
            // ldr r0, [r0]
            ctx.R0 = Word(ctx.R0, 411048064);
            // ldr r2, [r3, #20]
            ctx.R2 = Word(ctx.R3 + 20, 1611161608);
            // adds r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // str r0, [r1]
            Write32(ctx.R1, ctx.R0);
            // movs r2, #164
            ctx.R2 = 164;
            // lsls r2, r2, #1
            ctx.R2 <<= 1;
            // adds r0, r3, r2
            ctx.R0 = ctx.R3 + ctx.R2;
            // ldr r0, [r0]
            ctx.R0 = Word(ctx.R0, 411048064);
            // ldr r2, [r3, #24]
            ctx.R2 = Word(ctx.R3 + 24, 1615355976);
            // adds r0, r0, r2
            {
                uint rd = ctx.R0;
                uint rn = ctx.R2;
                uint result = rd + rn;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < rd;
                ctx.V = (int)((rd ^ result) & (rn ^ result)) < 0;
                ctx.R0 = result;
            }
            // str r0, [r1, #4]
            Write32(ctx.R1 + 4, ctx.R0);
            // bx lr
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != returnAddress)
            {
                if ((target & ~1U) >= 0x80AB0E2 && (target & ~1U) < 0x80AB100)
                {
                    throw JumpError(nameof(CallbackLivesGetHitboxCenter), 0x80AB0FE, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Passes R0–R3 through untouched to sub_80A9F20. The return address is popped into R1, so
        /// the callee's R0 result comes back unchanged.
        /// </summary>
        public static void CallbackLivesMoveReal(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {lr}
            {
                uint rd = ctx.R13;
                uint address = rd - 4;
                Write32(address + 0, ctx.R14);
                ctx.R13 = rd - 4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_80A9F20
            ctx.R14 = 0x80AB106 | 1U;
            Funcs.sub_80A9F20(ctx);
            if (IsUnwinding && !TryResumeAt(0x80AB106)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            ctx.R1 = Read32(ctx.R13, 0);
            ctx.R13 += 4;
            // bx r1
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != returnAddress)
            {
                if ((target & ~1U) >= 0x80AB102 && (target & ~1U) < 0x80AB10A)
                {
                    throw JumpError(nameof(CallbackLivesMoveReal), 0x80AB108, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Stores the word at object +340 (170&lt;&lt;1) to *R1 and the word at +344 (172&lt;&lt;1)
        /// to *R2. The null-pointer path of CallbackLivesSetHitboxPos zeroes both.
        /// </summary>
        public static void CallbackLivesGetPosHeightAndUnk(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1U;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // push {r4, lr}
            {
                uint rd = ctx.R13;
                uint address = rd - 8;
                Write32(address + 0, ctx.R4);
                Write32(address + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 2);
                ctx.R13 = rd - 8;
            }
            // mov r3, r0
            ctx.R3 = ctx.R0;
            // movs r4, #170
            ctx.R4 = 170;
            // lsls r4, r4, #1
            ctx.R4 <<= 1;
            // adds r0, r3, r4
            ctx.R0 = ctx.R3 + ctx.R4;
            // ldr r0, [r0]
            ctx.R0 = Word(ctx.R0, 564928940);
            // str r0, [r1]
            Write32(ctx.R1, ctx.R0);
            // movs r1, #172
            ctx.R1 = 172;
            // lsls r1, r1, #1
            ctx.R1 <<= 1;
            // adds r0, r3, r1
            {
                uint rd = ctx.R3;
                uint rn = ctx.R1;
                uint result = rd + rn;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < rd;
                ctx.V = (int)((rd ^ result) & (rn ^ result)) < 0;
                ctx.R0 = result;
            }
            // ldr r0, [r0]
            ctx.R0 = Word(ctx.R0, 3155213328);
            // str r0, [r2]
            Write32(ctx.R2, ctx.R0);
            // pop {r4, pc}
            ctx.R4 = Read32(ctx.R13, 1191200512);
            ctx.R13 += 4;
            ctx.R0 = Read32(ctx.R13, 0);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != returnAddress)
            {
                if ((target & ~1U) >= 0x80AB10E && (target & ~1U) < 0x80AB12A)
                {
                    throw JumpError(nameof(CallbackLivesGetPosHeightAndUnk), 0x80AB128, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
