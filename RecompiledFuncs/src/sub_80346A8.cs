/*
 * Six routines each emulate a short Thumb routine against the registers and flags held in a
 * RecompContext, using the shared emulated memory, the Scheduler's Cycles and NextEvent counters,
 * and the Recomp runtime. Each one adds instruction timing to Cycles and services pending events
 * once on entry. It then pushes the return address onto the emulated stack and calls other
 * routines with R14 set to an odd return address. Five of them reserve a 4-byte stack slot, pass
 * its address in R0 to sub_80144A4, and continue only when that call leaves R0 == 0. On that path
 * they pass a SetFriendRescueMenuState argument or run save-pak steps. After every call they
 * honour Recomp.IsUnwinding, and on exit they pop the saved return address and either return
 * normally or hand it to Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // Size: 46 bytes
            // ROM address: 0x80346A8
            public static void sub_80346A8(RecompContext ctx) {
                // Keeps the caller's return address with bit 0 cleared, so the popped address at
                // exit can be compared with it regardless of the Thumb bit.
                uint savedLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                // Checks pending events only once, before the body runs. Timing added later in
                // this method is only seen by the next check elsewhere.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {lr}
                uint sp = ctx.R13;
                // The push {lr} writes R14 at SP-4 and lowers SP. The exit sequence reads this
                // exact word back, so the stack must be balanced again by the time it runs.
                uint addr = sp - 4;
                Write32(addr, ctx.R14);
                sp = sp - 4;
                ctx.R13 = sp;
                // add/sub Rd, SP, #imm
                ctx.R13 = ctx.R13 - 4;
                // Reserves one 4-byte local below the saved LR and passes its address in R0 to
                // sub_80144A4. The zero path later reads that slot back from [SP].
                ctx.R0 = ctx.R13;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address is the even resume point 0x80346B2 with bit 0 set
                // (0x80346B3), so the callee sees a Thumb return. TryResumeAt is given the even
                // form.
                ctx.R14 = 0x80346B3u;
                sub_80144A4(ctx);
                // If the callee left the runtime unwinding and execution cannot resume at this
                // address, the method returns at once. The rest of the body and the stack pop are
                // skipped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80346B2u)) {
                    return;
                }
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // cmp Rn, #imm
                uint tmp04 = ctx.R0;
                uint tmp14 = (uint)0;
                uint tmp24 = tmp04 - tmp14;
                ctx.N = (int)(tmp24) < 0;
                ctx.Z = tmp24 == 0;
                ctx.C = tmp04 >= tmp14;
                // Comparing with 0 can never borrow or overflow, so C is always true and V always
                // false here. Only Z, and N for a negative R0, depend on the value.
                ctx.V = (int)((tmp04 ^ tmp14) & (tmp04 ^ tmp24)) < 0;
                // bne addr
                if (!ctx.Z) {
                    // A nonzero result from sub_80144A4 skips every test and goes straight to the
                    // exit. Only the taken-branch timing is charged.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The zero path loads the word at the current SP, which is the local slot
                    // whose address went to sub_80144A4, and compares it with 6. Only Z, C and V
                    // are written by that compare.
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // ldr Rd, [SP + #imm]
                    ctx.R0 = Word(ctx.R13, 0xD103D103u);
                    // cmp Rn, #imm
                    uint tmp6 = ctx.R0;
                    uint tmp7 = (uint)6;
                    uint tmp8 = tmp6 - tmp7;
                    ctx.Z = tmp8 == 0;
                    ctx.C = tmp6 >= tmp7;
                    ctx.V = (int)((tmp6 ^ tmp7) & (tmp6 ^ tmp8)) < 0;
                    // bne addr
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // mov.n Rd, #imm
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // When the slot holds exactly 6, R0 is set to 14 as the argument for
                        // SetFriendRescueMenuState. N and Z are updated as a flag-setting move
                        // would.
                        uint tmp3_2 = (uint)14;
                        ctx.N = (int)tmp3_2 < 0;
                        ctx.Z = tmp3_2 == 0;
                        ctx.R0 = tmp3_2;
                        // b addr
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80346C3u;
                        SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80346C2u)) {
                            return;
                        }
                        // b addr
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // b addr
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        // After the value-14 call, the jump goes to the shared exit, so the 7-to-8
                        // range test below is not reached.
                        goto L0x80346CC;
                    }
                    // cmp Rn, #imm
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Reached only when the slot is not 6. It compares with 6 again, this time
                    // writing all four flags, so the signed blt that follows has N and V to use.
                    uint tmp9 = ctx.R0;
                    uint tmp10 = (uint)6;
                    uint tmp11 = tmp9 - tmp10;
                    ctx.N = (int)(tmp11) < 0;
                    ctx.Z = tmp11 == 0;
                    ctx.C = tmp9 >= tmp10;
                    // blt exits when N != V, meaning the slot is signed-less than 6. For example,
                    // 0xFFFFFFFF (-1) gives 0xFFFFFFF9, so N is true and V false, and the branch
                    // is taken.
                    ctx.V = (int)((tmp9 ^ tmp10) & (tmp9 ^ tmp11)) < 0;
                    // blt addr
                    if (ctx.N != ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // cmp Rn, #imm
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint tmp12 = ctx.R0;
                        uint tmp13 = (uint)8;
                        uint tmp14_2 = tmp12 - tmp13;
                        ctx.N = (int)(tmp14_2) < 0;
                        ctx.Z = tmp14_2 == 0;
                        ctx.C = tmp12 >= tmp13;
                        // bgt exits when Z is clear and N == V, meaning signed greater than 8. For
                        // example, 9 gives 1, so N, V and Z are false and the branch is taken.
                        // Only slot values 7 and 8 fall through.
                        ctx.V = (int)((tmp12 ^ tmp13) & (tmp12 ^ tmp14_2)) < 0;
                        // bgt addr
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // mov.n Rd, #imm
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // For slot values 7 or 8, SetFriendRescueMenuState receives 1 in R0.
                            uint tmp15 = (uint)1;
                            ctx.N = (int)tmp15 < 0;
                            ctx.Z = tmp15 == 0;
                            ctx.R0 = tmp15;
                            // b addr
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80346D3u;
                            SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80346D2u)) {
                                return;
                            }
                        }
                    }
                }
            // This is the common exit. It is reached by falling out of every branch and by the
            // goto after the value-14 call.
            L0x80346CC:
                // pop_add {pc}
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Adding 4 releases the local slot, so SP points at the LR word pushed on entry.
                ctx.R13 = ctx.R13 + 4;
                uint sp6 = ctx.R13;
                uint addr18 = sp6;
                // The popped return address is loaded into R0, so R0 no longer holds any callee
                // result when the method returns.
                ctx.R0 = Read32(addr18, 0xB500B500u);
                // After this, SP equals its value on entry: minus 4 for LR, minus 4 for the local,
                // plus 4, plus 4.
                ctx.R13 = sp6 + 4;
                uint r0_2 = ctx.R0;
                // Jump timing depends on the target and on bit 0, the Thumb state bit of the
                // popped address.
                Cycles += JumpCycles(r0_2, (r0_2 & 1) != 0);
                // A popped address equal to the saved caller address is an ordinary return, and
                // the C# method simply ends.
                if ((r0_2 & ~1u) != savedLR) {
                    // Unsigned subtraction makes one test cover both bounds. Addresses below
                    // 0x80346AA wrap to huge values, so only 0x80346AA to 0x80346D7 count. For
                    // example, 0x80346C0 gives 22, which is less than 46 and throws.
                    if ((r0_2 & ~1u) - 0x80346AAu < 46u) {
                        throw Recomp.JumpError(nameof(sub_80346A8), 0x80346D6u, r0_2);
                    }
                    // Any other target is handed to the runtime as an indirect jump, continuing at
                    // the popped address instead of returning to the caller.
                    Recomp.IndirectJump(ctx, r0_2);
                }
            }

            // Size: 38 bytes
            // ROM address: 0x80346D8
            public static void sub_80346D8(RecompContext ctx) {
                // Uses the same entry, event check and LR push as sub_80346A8. On success it runs
                // save-pak steps instead of reading the local slot.
                uint savedLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {lr}
                uint sp = ctx.R13;
                uint addr = sp - 4;
                Write32(addr, ctx.R14);
                sp = sp - 4;
                ctx.R13 = sp;
                // add/sub Rd, SP, #imm
                ctx.R13 = ctx.R13 - 4;
                // R0 again points at a fresh 4-byte local for sub_80144A4. This routine never
                // reads that slot back; it is only released at exit.
                ctx.R0 = ctx.R13;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80346E3u;
                sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80346E2u)) {
                    return;
                }
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // cmp Rn, #imm
                uint tmp04 = ctx.R0;
                uint tmp14 = (uint)0;
                uint tmp24 = tmp04 - tmp14;
                ctx.N = (int)(tmp24) < 0;
                ctx.Z = tmp24 == 0;
                ctx.C = tmp04 >= tmp14;
                ctx.V = (int)((tmp04 ^ tmp14) & (tmp04 ^ tmp24)) < 0;
                // bne addr
                if (!ctx.Z) {
                    // A nonzero sub_80144A4 result ends the routine with no save-pak work.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // b addr
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80346EBu;
                    // WriteSavePak is entered with R0 still 0, the value just tested.
                    WriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80346EAu)) {
                        return;
                    }
                    // b.n addr
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // lsl.n Ra, Rb, #imm
                    ctx.R0 = ctx.R0 << 24;
                    // cmp Rn, #imm
                    uint tmp3 = ctx.R0;
                    // The preceding shift by 24 keeps only the low byte of WriteSavePak's R0, so
                    // the compare tests that byte alone. For example, 0x100 becomes 0 and counts
                    // as zero, while 0x01 becomes 0x01000000 and exits.
                    uint tmp4 = (uint)0;
                    uint tmp5 = tmp3 - tmp4;
                    ctx.N = (int)(tmp5) < 0;
                    ctx.Z = tmp5 == 0;
                    ctx.C = tmp3 >= tmp4;
                    ctx.V = (int)((tmp3 ^ tmp4) & (tmp3 ^ tmp5)) < 0;
                    // bne addr
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // b addr
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // b addr
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80346F5u;
                        // Only a zero low byte leads to FinishWriteSavePak and then to
                        // SetFriendRescueMenuState with 2.
                        FinishWriteSavePak(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80346F4u)) {
                            return;
                        }
                        // mov.n Rd, #imm
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // R0 is loaded with 2 after FinishWriteSavePak, so the menu call does not
                        // depend on that callee's result.
                        uint tmp6 = (uint)2;
                        ctx.N = (int)tmp6 < 0;
                        ctx.Z = tmp6 == 0;
                        ctx.R0 = tmp6;
                        // b addr
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80346FBu;
                        SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80346FAu)) {
                            return;
                        }
                    }
                }
                // pop_add {pc}
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Releases the local slot before popping LR, giving the same stack balance as in
                // sub_80346A8.
                ctx.R13 = ctx.R13 + 4;
                uint sp7 = ctx.R13;
                uint addr21 = sp7;
                ctx.R0 = Read32(addr21, 0xB500B500u);
                ctx.R13 = sp7 + 4;
                uint r0_3 = ctx.R0;
                Cycles += JumpCycles(r0_3, (r0_3 & 1) != 0);
                if ((r0_3 & ~1u) != savedLR) {
                    // The inside range is 0x80346DA up to 0x80346FF (0x80346DA + 38 = 0x8034700,
                    // exclusive).
                    if ((r0_3 & ~1u) - 0x80346DAu < 38u) {
                        throw Recomp.JumpError(nameof(sub_80346D8), 0x80346FEu, r0_3);
                    }
                    Recomp.IndirectJump(ctx, r0_3);
                }
            }

            // Size: 30 bytes
            // ROM address: 0x8034700
            public static void sub_8034700(RecompContext ctx) {
                // Same opening pattern. When sub_80144A4 returns zero, it sets menu state 56 and
                // then calls PrepareSavePakWrite.
                uint savedLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {lr}
                uint sp = ctx.R13;
                uint addr = sp - 4;
                Write32(addr, ctx.R14);
                sp = sp - 4;
                ctx.R13 = sp;
                // add/sub Rd, SP, #imm
                ctx.R13 = ctx.R13 - 4;
                // The slot address in R0 is only an argument here. Nothing in this routine reads
                // the slot afterwards.
                ctx.R0 = ctx.R13;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803470Bu;
                sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803470Au)) {
                    return;
                }
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // cmp Rn, #imm
                uint tmp04 = ctx.R0;
                uint tmp14 = (uint)0;
                uint tmp24 = tmp04 - tmp14;
                ctx.N = (int)(tmp24) < 0;
                ctx.Z = tmp24 == 0;
                ctx.C = tmp04 >= tmp14;
                ctx.V = (int)((tmp04 ^ tmp14) & (tmp04 ^ tmp24)) < 0;
                // bne addr
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Zero path: it charges the fetch timing for the move and the branch-link pair
                    // that follow.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov.n Rd, #imm
                    uint tmp3_2 = (uint)56;
                    ctx.N = (int)tmp3_2 < 0;
                    ctx.Z = tmp3_2 == 0;
                    // 56 is the argument passed to SetFriendRescueMenuState.
                    ctx.R0 = tmp3_2;
                    // b addr
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034715u;
                    SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034714u)) {
                        return;
                    }
                    // b.n addr
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov.n Rd, #imm
                    uint tmp4 = (uint)0;
                    ctx.N = (int)tmp4 < 0;
                    ctx.Z = tmp4 == 0;
                    // R0 is set to 0 explicitly after the menu call, rather than reusing whatever
                    // the previous call left in R0, and becomes PrepareSavePakWrite's argument.
                    ctx.R0 = tmp4;
                    // b addr
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803471Bu;
                    PrepareSavePakWrite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803471Au)) {
                        return;
                    }
                }
                // pop_add {pc}
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Drops the 4-byte local so the next read hits the LR saved on entry.
                ctx.R13 = ctx.R13 + 4;
                uint sp5 = ctx.R13;
                uint addr16 = sp5;
                ctx.R0 = Read32(addr16, 0xB500B500u);
                ctx.R13 = sp5 + 4;
                uint r0_3 = ctx.R0;
                Cycles += JumpCycles(r0_3, (r0_3 & 1) != 0);
                if ((r0_3 & ~1u) != savedLR) {
                    // The inside range is 0x8034702 up to 0x803471F, 30 bytes.
                    if ((r0_3 & ~1u) - 0x8034702u < 30u) {
                        throw Recomp.JumpError(nameof(sub_8034700), 0x803471Eu, r0_3);
                    }
                    Recomp.IndirectJump(ctx, r0_3);
                }
            }

            // Size: 24 bytes
            // ROM address: 0x8034720
            public static void sub_8034720(RecompContext ctx) {
                // This routine is the shortest of the family. A zero result from sub_80144A4 leads
                // only to SetFriendRescueMenuState with 58.
                uint savedLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {lr}
                uint sp = ctx.R13;
                uint addr = sp - 4;
                Write32(addr, ctx.R14);
                sp = sp - 4;
                ctx.R13 = sp;
                // add/sub Rd, SP, #imm
                ctx.R13 = ctx.R13 - 4;
                // The slot address again goes to sub_80144A4 and is discarded when the local is
                // popped at exit.
                ctx.R0 = ctx.R13;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803472Bu;
                sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803472Au)) {
                    return;
                }
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // cmp Rn, #imm
                uint tmp04 = ctx.R0;
                uint tmp14 = (uint)0;
                uint tmp24 = tmp04 - tmp14;
                ctx.N = (int)(tmp24) < 0;
                ctx.Z = tmp24 == 0;
                ctx.C = tmp04 >= tmp14;
                ctx.V = (int)((tmp04 ^ tmp14) & (tmp04 ^ tmp24)) < 0;
                // bne addr
                if (!ctx.Z) {
                    // A nonzero result skips the menu call.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // mov.n Rd, #imm
                    uint tmp3_2 = (uint)58;
                    ctx.N = (int)tmp3_2 < 0;
                    ctx.Z = tmp3_2 == 0;
                    // 58 is the SetFriendRescueMenuState argument on the zero path.
                    ctx.R0 = tmp3_2;
                    // b addr
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8034735u;
                    SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034734u)) {
                        return;
                    }
                }
                // pop_add {pc}
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The local is released before the saved LR is read.
                ctx.R13 = ctx.R13 + 4;
                uint sp3 = ctx.R13;
                uint addr12 = sp3;
                // Unlike the other routines, this pop passes 0x0 as Read32's second argument.
                ctx.R0 = Read32(addr12, 0x0);
                ctx.R13 = sp3 + 4;
                uint r0_3 = ctx.R0;
                Cycles += JumpCycles(r0_3, (r0_3 & 1) != 0);
                if ((r0_3 & ~1u) != savedLR) {
                    // The inside range is 0x8034722 up to 0x8034739, 24 bytes.
                    if ((r0_3 & ~1u) - 0x8034722u < 24u) {
                        throw Recomp.JumpError(nameof(sub_8034720), 0x8034738u, r0_3);
                    }
                    Recomp.IndirectJump(ctx, r0_3);
                }
            }

            // Size: 62 bytes
            // ROM address: 0x803473C
            public static void sub_803473C(RecompContext ctx) {
                // No local slot is reserved here, so the exit pops LR directly without first
                // adding to SP.
                uint savedLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {lr}
                uint sp = ctx.R13;
                uint addr = sp - 4;
                Write32(addr, ctx.R14);
                sp = sp - 4;
                ctx.R13 = sp;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034743u;
                // The R0 result of sub_8031DCC selects the path. A value of 1 goes to sub_8031E00,
                // a value of 0 or above 3 exits, and a value of 2 or 3 runs the window setup.
                sub_8031DCC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034742u)) {
                    return;
                }
                // cmp Rn, #imm
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint tmp04 = ctx.R0;
                uint tmp14 = (uint)1;
                uint tmp24 = tmp04 - tmp14;
                ctx.N = (int)(tmp24) < 0;
                ctx.Z = tmp24 == 0;
                ctx.C = tmp04 >= tmp14;
                // Comparing with 1: Z is set only when R0 is exactly 1.
                ctx.V = (int)((tmp04 ^ tmp14) & (tmp04 ^ tmp24)) < 0;
                // beq addr
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R0 == 1 jumps to the block that calls sub_8031E00 and then falls into the
                    // exit.
                    goto L0x803475E;
                }
                // cmp Rn, #imm
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint tmp5 = ctx.R0;
                uint tmp6 = (uint)1;
                uint tmp7 = tmp5 - tmp6;
                ctx.N = (int)(tmp7) < 0;
                ctx.Z = tmp7 == 0;
                ctx.C = tmp5 >= tmp6;
                // R0 is known not to be 1, so blo (C clear, unsigned below 1) is taken only for R0
                // == 0.
                ctx.V = (int)((tmp5 ^ tmp6) & (tmp5 ^ tmp7)) < 0;
                // blo addr
                if (!ctx.C) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R0 == 0 returns without any further calls.
                    goto L0x8034776;
                }
                // cmp Rn, #imm
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint tmp8 = ctx.R0;
                uint tmp9 = (uint)3;
                uint tmp10 = tmp8 - tmp9;
                ctx.N = (int)(tmp10) < 0;
                ctx.Z = tmp10 == 0;
                ctx.C = tmp8 >= tmp9;
                // bhi needs C set and Z clear, meaning unsigned above 3. For example, 4 gives 1
                // with C set, so it exits. 0xFFFFFFFF also exits, because the test is unsigned.
                ctx.V = (int)((tmp8 ^ tmp9) & (tmp8 ^ tmp10)) < 0;
                // bhi addr
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0x8034776;
                }
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // bl addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034753u;
                // Only R0 values 2 and 3 get here. sub_8031E10 and ResetUnusedInputStruct are
                // called back to back with no registers prepared for them.
                sub_8031E10(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034752u)) {
                    return;
                }
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // bl addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034757u;
                ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034756u)) {
                    return;
                }
                // ldr Rd, [PC + #imm]
                Cycles += 2 + ROMFetch(7, 1, 1, 1, 1);
                ctx.R0 = 0x203B33Cu;
                ctx.R0 = Word(ctx.R0, 0x890089u);
                // lsl.n Ra, Rb, #imm
                ctx.R1 = 239;
                // 239 shifted left by 2 gives 956 (0x3BC), the offset added to the loaded word.
                ctx.R1 = ctx.R1 << 2;
                // add/sub Rd, Rn, Rm
                uint tmp16 = ctx.R0;
                uint tmp17 = ctx.R1;
                uint tmp18 = tmp16 + tmp17;
                ctx.C = tmp18 < tmp16;
                ctx.V = (int)((tmp16 ^ tmp18) & (tmp17 ^ tmp18)) < 0;
                // R0 becomes the loaded word plus 956. C and V record unsigned carry and signed
                // overflow. For example, a loaded 0x2000000 gives 0x20003BC.
                ctx.R0 = tmp18;
                // movs Rd, #imm
                ctx.R1 = 1;
                // mov.n Rd, #imm
                uint tmp19 = (uint)1;
                ctx.N = (int)tmp19 < 0;
                ctx.Z = tmp19 == 0;
                // ShowWindows is called with R0 as the computed address, R1 = 1 and R2 = 1. The
                // mov also sets N and Z for the value 1.
                ctx.R2 = tmp19;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034769u;
                ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034768u)) {
                    return;
                }
                // mov.n Rd, #imm
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint tmp20 = (uint)59;
                ctx.N = (int)tmp20 < 0;
                ctx.Z = tmp20 == 0;
                // After ShowWindows, R0 is loaded with 59 as the SetFriendRescueMenuState
                // argument.
                ctx.R0 = tmp20;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803476Fu;
                SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803476Eu)) {
                    return;
                }
                // b.n addr
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Jumps past the sub_8031E00 block so that the 2-or-3 path does not also run it.
                goto L0x8034776;
            // Reached only by the beq taken when sub_8031DCC returned 1.
            L0x803475E:
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034779u;
                // After sub_8031E00 returns, execution falls through into the exit label below.
                sub_8031E00(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034778u)) {
                    return;
                }
            // This is the shared exit for the 0, above-3, 2-or-3 and 1 paths.
            L0x8034776:
                // pop {pc}
                Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                // With no local to release, SP already points at the LR pushed on entry.
                uint sp1 = ctx.R13;
                uint addr4 = sp1;
                ctx.R0 = Read32(addr4, 0xB500B500u);
                ctx.R13 = sp1 + 4;
                uint r0_3 = ctx.R0;
                Cycles += JumpCycles(r0_3, (r0_3 & 1) != 0);
                if ((r0_3 & ~1u) != savedLR) {
                    // The inside range is 0x803473E up to 0x8034779 (0x803473E + 62 = 0x803477C).
                    if ((r0_3 & ~1u) - 0x803473Eu < 62u) {
                        throw Recomp.JumpError(nameof(sub_803473C), 0x803477Au, r0_3);
                    }
                    Recomp.IndirectJump(ctx, r0_3);
                }
            }

            // Size: 46 bytes
            // ROM address: 0x803477C
            public static void sub_803477C(RecompContext ctx) {
                // Follows exactly the same steps and branch logic as sub_80346A8. Every return
                // address, label and range bound is 0xD4 higher.
                uint savedLR = ctx.R14 & ~1u;
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {lr}
                uint sp = ctx.R13;
                uint addr = sp - 4;
                Write32(addr, ctx.R14);
                sp = sp - 4;
                ctx.R13 = sp;
                // add/sub Rd, SP, #imm
                ctx.R13 = ctx.R13 - 4;
                // The local slot address goes to sub_80144A4 and is read back only on the zero
                // path.
                ctx.R0 = ctx.R13;
                // b addr
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8034787u;
                sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034786u)) {
                    return;
                }
                // b.n addr
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // cmp Rn, #imm
                uint tmp04 = ctx.R0;
                uint tmp14 = (uint)0;
                uint tmp24 = tmp04 - tmp14;
                ctx.N = (int)(tmp24) < 0;
                ctx.Z = tmp24 == 0;
                ctx.C = tmp04 >= tmp14;
                ctx.V = (int)((tmp04 ^ tmp14) & (tmp04 ^ tmp24)) < 0;
                // bne addr
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Zero path: the slot at SP is loaded and compared with 6. As before, N is
                    // left from the earlier compare with 0.
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // ldr Rd, [SP + #imm]
                    ctx.R0 = Word(ctx.R13, 0xD103D103u);
                    // cmp Rn, #imm
                    uint tmp6 = ctx.R0;
                    uint tmp7 = (uint)6;
                    uint tmp8 = tmp6 - tmp7;
                    ctx.Z = tmp8 == 0;
                    ctx.C = tmp6 >= tmp7;
                    ctx.V = (int)((tmp6 ^ tmp7) & (tmp6 ^ tmp8)) < 0;
                    // bne addr
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // mov.n Rd, #imm
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // A slot value of exactly 6 passes 14 to SetFriendRescueMenuState and then
                        // jumps to the exit.
                        uint tmp3_2 = (uint)14;
                        ctx.N = (int)tmp3_2 < 0;
                        ctx.Z = tmp3_2 == 0;
                        ctx.R0 = tmp3_2;
                        // b addr
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8034797u;
                        SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034796u)) {
                            return;
                        }
                        // b.n addr
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        // b addr
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L0x80347A0;
                    }
                    // cmp Rn, #imm
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint tmp9 = ctx.R0;
                    uint tmp10 = (uint)6;
                    uint tmp11 = tmp9 - tmp10;
                    ctx.N = (int)(tmp11) < 0;
                    ctx.Z = tmp11 == 0;
                    ctx.C = tmp9 >= tmp10;
                    // The full-flag compare feeds blt, so negative values and 0 to 5 exit here.
                    ctx.V = (int)((tmp9 ^ tmp10) & (tmp9 ^ tmp11)) < 0;
                    // blt addr
                    if (ctx.N != ctx.V) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // cmp Rn, #imm
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        uint tmp12 = ctx.R0;
                        uint tmp13 = (uint)8;
                        uint tmp14_2 = tmp12 - tmp13;
                        ctx.N = (int)(tmp14_2) < 0;
                        ctx.Z = tmp14_2 == 0;
                        ctx.C = tmp12 >= tmp13;
                        // bgt removes values above 8, leaving only 7 and 8 for the next block.
                        ctx.V = (int)((tmp12 ^ tmp13) & (tmp12 ^ tmp14_2)) < 0;
                        // bgt addr
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // mov.n Rd, #imm
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // Values 7 and 8 pass 1 to SetFriendRescueMenuState.
                            uint tmp15 = (uint)1;
                            ctx.N = (int)tmp15 < 0;
                            ctx.Z = tmp15 == 0;
                            ctx.R0 = tmp15;
                            // b addr
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80347A7u;
                            SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80347A6u)) {
                                return;
                            }
                        }
                    }
                }
            // This exit is shared by the nonzero-result path, the value-6 goto and all range
            // outcomes.
            L0x80347A0:
                // pop_add {pc}
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Releasing the local before the pop restores SP to its entry value once the LR
                // word is also popped.
                ctx.R13 = ctx.R13 + 4;
                uint sp7 = ctx.R13;
                uint addr18 = sp7;
                ctx.R0 = Read32(addr18, 0xB500B500u);
                ctx.R13 = sp7 + 4;
                uint r0_2 = ctx.R0;
                Cycles += JumpCycles(r0_2, (r0_2 & 1) != 0);
                if ((r0_2 & ~1u) != savedLR) {
                    // The inside range is 0x803477E up to 0x80347AB, 46 bytes. A popped address
                    // there throws instead of jumping.
                    if ((r0_2 & ~1u) - 0x803477Eu < 46u) {
                        throw Recomp.JumpError(nameof(sub_803477C), 0x80347AAu, r0_2);
                    }
                    Recomp.IndirectJump(ctx, r0_2);
                }
            }
        }
    }
}
