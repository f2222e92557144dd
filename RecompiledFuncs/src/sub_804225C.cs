/*
 * Runs a guest ARM routine against the registers in ctx and the shared Cycles/NextEvent counters.
 * It saves R4–R8 and the return address, reserves one stack word, and takes a byte code from R2 to
 * choose what happens next. Unless the code is 0x11 or sub_803F428 returns zero, it packs two
 * scaled signed halfwords from the R1 structure into the stack word and passes that word to
 * sub_800E448. The handle that call returns is then polled through sub_800E9A8. Codes 4 and 8 each
 * run extra steps, and every path that gets this far ends in a wait loop of at most 1000 passes.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

#pragma warning disable CA1416

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Inputs come in ctx. R0 is kept in R8 for later use, R1 points at the structure whose
            /// halfwords at offsets 0 and 2 are read, and only the low byte of R2 matters. On exit
            /// R4–R8 and R13 are restored from the stack.
            /// </summary>
            public static void sub_804225C(RecompContext ctx) {
                // This is the return address with bit 0 cleared. The epilogue compares the popped
                // address with it to choose between a plain return and an indirect jump.
                uint lr = ctx.R14 & 0xfffffffe;
                // The entry fetches are charged first, and any scheduler events already due are
                // handled before the body runs.
                Cycles += ROMFetch(7, 2, 2, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                {
                    // R4–R7 and LR are pushed as five words below SP, lowest register at the
                    // lowest address, which matches the pop order in the epilogue.
                    uint sp_off0 = (uint)(sp - 0x14);
                    Write32(sp_off0 + 0x0, ctx.R4);
                    Write32(sp_off0 + 0x4, ctx.R5);
                    Write32(sp_off0 + 0x8, ctx.R6);
                    Write32(sp_off0 + 0xc, ctx.R7);
                    Write32(sp_off0 + 0x10, ctx.R14);
                }
                Cycles -= SequentialSaving(sp - 0x14, 5);
                ctx.R13 = sp - 0x14;
                // R8 is a high register, so it is copied into R7 and pushed from there. The
                // epilogue brings it back through R3.
                ctx.R7 = ctx.R8;
                sp = (ctx.R13 - 0x4);
                Write32(sp, ctx.R7);
                ctx.R13 = (ctx.R13 - 0x4);
                // This reserves one word for the packed value built below. R13 now points at that
                // word, and the epilogue releases it before popping anything else.
                ctx.R13 -= 4;
                // R8 keeps the first argument across calls and is later passed to sub_806CDD4. R5
                // keeps the structure pointer.
                ctx.R8 = ctx.R0;
                ctx.R5 = ctx.R1;
                // Shifting a uint left 24 and then right 24 zero-extends the low byte. For
                // example, R2 = 0x1234 gives 0x34 in both R4 and R7.
                ctx.R2 <<= 24;
                ctx.R4 = ctx.R2 >> 24;
                ctx.R7 = ctx.R4;
                // The byte code is compared with 0x11, and equality skips straight to the epilogue
                // with no calls made. N, C and V are set as the guest would set them, but only Z
                // decides this branch.
                uint r0 = ctx.R4;
                uint r1 = 0x11;
                uint r2 = r0 - r1;
                ctx.N = (int)(r2) < 0;
                ctx.Z = r2 == 0;
                ctx.C = (r0 >= r1);
                ctx.V = ((((r0 ^ r1) & (r0 ^ r2)) & 0x80000000) != 0);
                // The two arms charge different amounts: falling through costs one fetch, while
                // taking the branch also pays the refill at the target.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0) + ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804225C_000062;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Adding zero just copies R5 into R0 with flags set, so sub_803F428 receives the
                // structure pointer.
                uint r5 = ctx.R5;
                uint r1_1 = 0x0;
                uint r0_1 = r5 + r1_1;
                ctx.N = (int)(r0_1) < 0;
                ctx.Z = r0_1 == 0;
                ctx.C = (r0_1 < r5);
                ctx.V = ((((r5 ^ r0_1) & (r1_1 ^ r0_1)) & 0x80000000) != 0);
                ctx.R0 = r0_1;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // LR gets the return address with bit 0 set. If unwinding is active and
                // TryResumeAt fails for the matching even address, the method returns at once and
                // skips its own epilogue.
                ctx.R14 = (uint)(0x0804227B);
                Funcs.sub_803F428(ctx);
                if (IsUnwinding && !TryResumeAt(0x0804227A)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts, because the left shift by 24 drops the
                // rest. A result of 0x100 therefore counts as zero and leads to the epilogue.
                ctx.R0 <<= 24;
                uint r0_2 = ctx.R0;
                uint r1_2 = 0x0;
                uint r2_1 = r0_2 - r1_2;
                ctx.N = (int)(r2_1) < 0;
                ctx.Z = r2_1 == 0;
                ctx.C = (r0_2 >= r1_2);
                ctx.V = ((((r0_2 ^ r1_2) & (r0_2 ^ r2_1)) & 0x80000000) != 0);
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0) + ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804225C_000062;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The byte code goes to sub_800EF28 in R0. sub_800EF64 is then called with
                // whatever registers that call left.
                uint r4 = ctx.R4;
                uint r1_3 = 0x0;
                uint r0_4 = r4 + r1_3;
                ctx.N = (int)(r0_4) < 0;
                ctx.Z = r0_4 == 0;
                ctx.C = (r0_4 < r4);
                ctx.V = ((((r4 ^ r0_4) & (r1_3 ^ r0_4)) & 0x80000000) != 0);
                ctx.R0 = r0_4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(0x08042289);
                Funcs.sub_800EF28(ctx);
                if (IsUnwinding && !TryResumeAt(0x08042288)) {
                    return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(0x0804228D);
                Funcs.sub_800EF64(ctx);
                if (IsUnwinding && !TryResumeAt(0x0804228C)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // This wait uses R0 = 4 and R1 = 0x42 and happens before the packed word is built.
                ctx.R0 = 0x4;
                uint r1_4 = 0x42;
                ctx.N = (int)(r1_4) < 0;
                ctx.Z = r1_4 == 0;
                ctx.R1 = r1_4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(0x08042295);
                Funcs.DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08042294)) {
                    return;
                }
                // The signed halfword x at R5 becomes ((x*3) << 11) + 0xC00, then divided by 256,
                // which works out to x*24 + 12. For x = 2: 6 << 11 = 0x3000, adding 0xC00 gives
                // 0x3C00, and the result is 0x3C = 60.
                Cycles += 1 + ROMFetch(8, 0, 1, 0, 1);
                ctx.R0 = 0x0;
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 0x18401840);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 += ctx.R1;
                ctx.R0 <<= 11;
                ctx.R1 = 0xc0;
                ctx.R1 <<= 4;
                ctx.R0 += ctx.R1;
                uint r1_6 = 0x0;
                uint r0_14 = ctx.R0 - r1_6;
                ctx.N = (int)(r0_14) < 0;
                ctx.V = ((((ctx.R0 ^ r1_6) & (ctx.R0 ^ r0_14)) & 0x80000000) != 0);
                // N == V after the compare with zero means the sum is non-negative. A negative sum
                // gets 0xFF added so the shift behaves like signed division rounding toward zero.
                // For x = -1 the sum is -0xC00 and the result stays -12.
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 0xff;
                }
                Cycles += 3 + ROMFetch(11, 2, 3, 1, 2);
                // Shifting left 8 and then right 16 keeps bits 8–23, which is the quotient by 256
                // cut to 16 bits, so -12 becomes 0xFFF4. Only the low half of the stack word is
                // replaced and the upper half is kept.
                ctx.R0 <<= 8;
                ctx.R0 >>= 16;
                ctx.R1 = 0xffff0000;
                ctx.R2 = Word(ctx.R13, 0x43024302);
                ctx.R2 &= ctx.R1;
                ctx.R2 |= ctx.R0;
                Write32(ctx.R13, ctx.R2);
                ctx.R0 = 0x2;
                // The halfword y at R5+2 goes through the same steps but with 0x1000 added, giving
                // y*24 + 16. For example, y = 1 gives 3 << 11 = 0x1800, plus 0x1000 is 0x2800,
                // which is 40.
                ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 0x18401840);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 += ctx.R1;
                ctx.R0 <<= 11;
                ctx.R1 = 0x80;
                ctx.R1 <<= 5;
                ctx.R0 += ctx.R1;
                uint r1_7 = 0x0;
                uint r0_15 = ctx.R0 - r1_7;
                ctx.N = (int)(r0_15) < 0;
                ctx.V = ((((ctx.R0 ^ r1_7) & (ctx.R0 ^ r0_15)) & 0x80000000) != 0);
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 += 0xff;
                }
                Cycles += 1 + ROMFetch(8, 2, 2, 0, 1);
                ctx.R0 <<= 8;
                ctx.R0 >>= 16;
                // The second value moves into the upper half and is merged with R2, which still
                // holds the word just written. The stack word ends up as ((y*24+16) << 16) |
                // (x*24+12).
                ctx.R0 <<= 16;
                ctx.R1 = 0xffff;
                ctx.R2 &= ctx.R1;
                ctx.R2 |= ctx.R0;
                Write32(ctx.R13, ctx.R2);
                // sub_800E448 receives the byte code in R0 and a pointer to the packed word in R1.
                // Its return value is kept in R6 and polled later with sub_800E9A8.
                uint r1_8 = 0x0;
                uint r0_16 = ctx.R4 + r1_8;
                ctx.N = (int)(r0_16) < 0;
                ctx.Z = r0_16 == 0;
                ctx.C = (r0_16 < ctx.R4);
                ctx.V = ((((ctx.R4 ^ r0_16) & (r1_8 ^ r0_16)) & 0x80000000) != 0);
                ctx.R0 = r0_16;
                ctx.R1 = ctx.R13;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(0x080422E5);
                Funcs.sub_800E448(ctx);
                if (IsUnwinding && !TryResumeAt(0x080422E4)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R0;
                uint r4_1 = ctx.R4;
                uint r1_9 = 0x4;
                uint r0_17 = r4_1 - r1_9;
                ctx.Z = r0_17 == 0;
                ctx.C = (r4_1 >= r1_9);
                ctx.V = ((((r4_1 ^ r1_9) & (r4_1 ^ r0_17)) & 0x80000000) != 0);
                // For code 4, sub_80421C0 is called with R0 = 0 and R1 = 0x193, then a wait runs
                // with 0x28 and 0x33, and control joins the final loop.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                    ctx.R1 = 0x193;
                    uint r0_18 = 0x0;
                    ctx.N = (int)(r0_18) < 0;
                    ctx.Z = r0_18 == 0;
                    ctx.R0 = r0_18;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x080422F3);
                    Funcs.sub_80421C0(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080422F2)) {
                        return;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x28;
                    uint r1_10 = 0x33;
                    ctx.N = (int)(r1_10) < 0;
                    ctx.Z = r1_10 == 0;
                    ctx.R1 = r1_10;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x080422FB);
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(0x080422FA)) {
                        return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804233e_000216;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // R7 was set from the byte code at entry, and the value 8 selects the branch that
                // steps a three-bit counter.
                uint r7 = ctx.R7;
                uint r1_11 = 0x8;
                uint r0_20 = r7 - r1_11;
                ctx.Z = r0_20 == 0;
                ctx.C = (r7 >= r1_11);
                ctx.V = ((((r7 ^ r1_11) & (r7 ^ r0_20)) & 0x80000000) != 0);
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The code 8 branch loads a pointer from R8+0x70 into R7 and the byte at
                    // offset 0x46 of that block into R4. R5 starts at 0 and counts passes in steps
                    // of 2.
                    Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                    ctx.R0 = ctx.R8;
                    ctx.R7 = Word(ctx.R0 + 0x70, 0x30463046);
                    ctx.R0 = ctx.R7;
                    ctx.R0 += 0x46;
                    ctx.R4 = Read8(ctx.R0, 0xE000E000);
                    ctx.R5 = 0x0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_00804234_000083;
L_00804234_000031:;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // Each new pass of the loop first services scheduler events that have come
                    // due.
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R5 += 0x2;
L_00804234_000083:;
                    // The pass runs while R5 <= 999 as a signed value. Stepping by 2 from 0, that
                    // allows at most 500 passes, with R5 = 0, 2, …, 998.
                    Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = 0x3e7;
                    uint r1_12 = ctx.R5;
                    uint r0_21 = ctx.R0;
                    uint r2_2 = r1_12 - r0_21;
                    ctx.N = (int)(r2_2) < 0;
                    ctx.Z = r2_2 == 0;
                    ctx.V = ((((r1_12 ^ r0_21) & (r1_12 ^ r2_2)) & 0x80000000) != 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(8, 0, 0, 0, 0);
                        // The counter is decremented modulo 8, so 0 wraps to 7. R8, 0 and the new
                        // counter are then passed to sub_806CDD4.
                        ctx.R4 -= 0x1;
                        ctx.R0 = 0x7;
                        ctx.R4 &= ctx.R0;
                        ctx.R0 = ctx.R8;
                        ctx.R1 = 0x0;
                        uint r4_2 = ctx.R4;
                        uint r1_13 = 0x0;
                        uint r0_23 = r4_2 + r1_13;
                        ctx.N = (int)(r0_23) < 0;
                        ctx.Z = r0_23 == 0;
                        ctx.C = (r0_23 < r4_2);
                        ctx.V = ((((r4_2 ^ r0_23) & (r1_13 ^ r0_23)) & 0x80000000) != 0);
                        ctx.R2 = r0_23;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x08042333);
                        Funcs.sub_806CDD4(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08042332)) {
                            return;
                        }
                        // After a wait with 2 and 0x33, sub_800E9A8 is asked about the handle in
                        // R6. A nonzero low byte repeats the loop, and zero ends it.
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x2;
                        uint r1_14 = 0x33;
                        ctx.N = (int)(r1_14) < 0;
                        ctx.Z = r1_14 == 0;
                        ctx.R1 = r1_14;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0804233b);
                        Funcs.DungeonWaitFrames_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0804233a)) {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint r6 = ctx.R6;
                        uint r1_15 = 0x0;
                        uint r0_24 = r6 + r1_15;
                        ctx.N = (int)(r0_24) < 0;
                        ctx.Z = r0_24 == 0;
                        ctx.C = (r0_24 < r6);
                        ctx.V = ((((r6 ^ r0_24) & (r1_15 ^ r0_24)) & 0x80000000) != 0);
                        ctx.R0 = r0_24;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x08042341);
                        Funcs.sub_800E9A8(ctx);
                        if (IsUnwinding && !TryResumeAt(0x08042340)) {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        uint r0_25 = ctx.R0;
                        ctx.Z = r0_25 == 0;
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L_00804234_000031;
                        }
                    }
                    // This point is reached when the pass limit runs out or when the poll returns
                    // zero. The counter is masked to 0–7 again and written back to offset 0x46 of
                    // the block before the final loop.
                    Cycles += ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = 0x7;
                    ctx.R4 &= ctx.R0;
                    ctx.R0 = ctx.R7;
                    ctx.R0 += 0x46;
                    Write8(ctx.R0, (byte)(ctx.R4));
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_0804233e_000216;
                }
                // Any code other than 4, 8 or 0x11 waits with 0x28 and 0x33 and then falls into
                // the final loop.
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x28;
                uint r1_16 = 0x33;
                ctx.N = (int)(r1_16) < 0;
                ctx.Z = r1_16 == 0;
                ctx.R1 = r1_16;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(0x08042361);
                Funcs.DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08042360)) {
                    return;
                }
L_0804233e_000216:;
                // The final loop counts R5 from 0 with R4 = 999 as the limit.
                // DungeonRunFrameActions(0x42) and the sub_800E9A8 poll therefore run at most 1000
                // times, stopping early once the poll's low byte is zero.
                Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                ctx.R5 = 0x0;
                ctx.R4 = 0x3e7;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_0804231e_000199;
L_0804231e_000176:;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Each repeat handles due events before the counter advances.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 += 0x1;
L_0804231e_000199:;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint r5_1 = ctx.R5;
                uint r0_26 = ctx.R4;
                uint r2_3 = r5_1 - r0_26;
                ctx.N = (int)(r2_3) < 0;
                ctx.Z = r2_3 == 0;
                ctx.C = (r5_1 >= r0_26);
                ctx.V = ((((r5_1 ^ r0_26) & (r5_1 ^ r2_3)) & 0x80000000) != 0);
                // The loop exits once R5 > R4 as a signed comparison.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x42;
                    uint r0_27 = ctx.R0;
                    ctx.N = (int)(r0_27) < 0;
                    ctx.Z = r0_27 == 0;
                    ctx.R0 = r0_27;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x08042379);
                    Funcs.DungeonRunFrameActions(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08042378)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint r6_1 = ctx.R6;
                    uint r1_17 = 0x0;
                    uint r0_28 = r6_1 + r1_17;
                    ctx.N = (int)(r0_28) < 0;
                    ctx.Z = r0_28 == 0;
                    ctx.C = (r0_28 < r6_1);
                    ctx.V = ((((r6_1 ^ r0_28) & (r1_17 ^ r0_28)) & 0x80000000) != 0);
                    ctx.R0 = r0_28;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x0804237F);
                    Funcs.sub_800E9A8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0804237E)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    uint r0_29 = ctx.R0;
                    uint r1_18 = 0x0;
                    uint r0_30 = r0_29 - r1_18;
                    ctx.N = (int)(r0_30) < 0;
                    ctx.Z = r0_30 == 0;
                    ctx.C = (r0_29 >= r1_18);
                    ctx.V = ((((r0_29 ^ r1_18) & (r0_29 ^ r0_30)) & 0x80000000) != 0);
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_0804231e_000176;
                    }
                }
// This epilogue is shared by the early exits and both loops. It drops the local word, pops the
// saved R8 through R3, and then pops R4–R7.
L_0804225C_000062:;
                Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                ctx.R13 += 0x4;
                uint sp_1 = ctx.R13;
                uint sp_2 = sp_1;
                ctx.R3 = Read32(sp_2, 0xBCF0BCF0);
                ctx.R13 = (sp_1 + 0x4);
                ctx.R8 = ctx.R3;
                uint sp_3 = ctx.R13;
                uint sp_4 = sp_3;
                ctx.R4 = Read32(sp_4, 0x47004700);
                ctx.R5 = Read32(sp_4 + 0x4, 0x47004700);
                ctx.R6 = Read32(sp_4 + 0x8, 0x47004700);
                ctx.R7 = Read32(sp_4 + 0xc, 0x47004700);
                Cycles -= SequentialSaving(sp_4, 4);
                ctx.R13 = (sp_3 + 0x10);
                uint sp_5 = ctx.R13;
                uint sp_6 = sp_5;
                // The saved LR is popped into R0, so R0 carries no result out of this method.
                ctx.R0 = Read32(sp_6, 0xB570B570);
                ctx.R13 = (sp_5 + 0x4);
                uint r0_32 = ctx.R0;
                // After the jump is charged, a popped address equal to the entry return address
                // simply returns.
                Cycles += JumpCycles(r0_32, (r0_32 & 0x01) != 0);
                if ((r0_32 & 0xfffffffe) != (lr)) {
                    // Because the subtraction is unsigned, addresses below 0x0804225E wrap to
                    // large values and go to IndirectJump. Only even addresses from 0x0804225E to
                    // 0x0804238E raise JumpError.
                    if ((r0_32 & 0xfffffffe) - (uint)(0x0804225e) < (uint)(0x132)) {
                        throw Recomp.JumpError("sub_804225C", 0x0804238E, r0_32);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r0_32);
                }
            }
        }
    }
}
