/*
 * Emulates an ARM Thumb routine on the register context in ctx, using emulated memory and
 * Scheduler.Cycles for timing. It writes 16-bit values at base + R2*64 + R1*2, where the base
 * address is the first word above the saved registers on the emulated stack. It first range-checks
 * R2 and a selector word read from the structure that R0 points to. It then reads a handler
 * address from a jump table in emulated memory and dispatches on it. Some paths store one
 * halfword; others store a second constant 0x800 bytes further on. R4–R6 and LR are saved at entry
 * and restored at exit, and the return branches through the saved LR.
 */
using LibRecomp;
using static AGBModern.Memory;
using AGBModern;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Inputs come from ctx. R0 points at a structure whose signed halfword at +6 and word
            /// at +12 are read. R1 and R2 are offsets scaled by 2 and by 64. R3 is compared with 0
            /// and with that halfword minus 1. The method returns nothing: its effects are the
            /// memory writes, the restored registers and SP, and the final branch.
            /// </summary>
            public static void PutWindowRightBorderTilemap(RecompContext ctx) {
                // This is the return address with bit 0 cleared. The final bx compares against it,
                // so a plain return to the caller just leaves this method instead of dispatching
                // an indirect jump.
                uint r15 = ctx.R14 & ~1u;
                Scheduler.Cycles += (int)(1U + CPUTiming.ROMFetch(3, 1, 2, 0, 1));
                // This is the only event check in the method, so later cycle additions are only
                // counted here, not serviced.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // push {r4,r5,r6,lr}
                {
                    // Stores R4, R5, R6 and LR at ascending addresses starting 16 bytes below the
                    // old SP, so LR lands at old SP - 4. The epilogue's two pops read them back in
                    // the same order.
                    uint _sp = ctx.R13;
                    uint _ea = _sp - 16;
                    Write32(_ea + 0, ctx.R4);
                    Write32(_ea + 4, ctx.R5);
                    Write32(_ea + 8, ctx.R6);
                    Write32(_ea + 12, ctx.R14);
                    // Refunds cycles because the four stores are back-to-back sequential accesses.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 4);
                    ctx.R13 = _sp - 16;
                }
                // mov r6, r0
                ctx.R6 = ctx.R0;
                // mov r4, r1
                ctx.R4 = ctx.R1;
                // mov r5, r3
                ctx.R5 = ctx.R3;
                // ldr r3, [sp, #0x10]
                ctx.R3 = Loads.Word(ctx.R13 + 16, 3697138781U);
                // cmp r2, #0x1c
                {
                    // Flag rules for cmp: N and Z come from the difference, C is set when there is
                    // no borrow (unsigned a >= b), and V is set when the operands differ in sign
                    // and the result's sign differs from a.
                    uint _a = ctx.R2;
                    uint _b = 28u;
                    uint _r = _a - _b;
                    ctx.N = (int)_r < 0;
                    ctx.Z = _r == 0;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                }
                // Signed greater-than test (Z clear and N equal to V). Any R2 above 28 skips every
                // write and drops straight to the epilogue. For example, R2 = 29 gives r = 1, so
                // Z, N and V are all false.
                if (ctx.Z == false && ctx.N == ctx.V) {
                    Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
                else {
                    Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                    // cmp r2, #0x0
                    {
                        uint _a = ctx.R2;
                        uint _b = 0u;
                        uint _r = _a - _b;
                        ctx.N = (int)_r < 0;
                        ctx.Z = _r == 0;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                    }
                    // With a zero operand V is always false, so this tests N alone: any R2 with
                    // the top bit set skips the writes. Together with the previous test, R2 must
                    // lie in 0..28 to go on.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else {
                        Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                        // ldr r0, [r6, #0xc]
                        ctx.R0 = Loads.Word(ctx.R6 + 12, 3629701208U);
                        // cmp r0, #0x7
                        {
                            uint _a = ctx.R0;
                            uint _b = 7u;
                            uint _r = _a - _b;
                            ctx.N = (int)_r < 0;
                            ctx.Z = _r == 0;
                            ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0;
                        }
                        // Unsigned-higher test (C set, Z clear). Selector values above 7,
                        // including ones that would be negative if signed, skip the writes, so
                        // only 0..7 index the table.
                        if (ctx.C != false && ctx.Z == false) {
                            Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                        else {
                            // Builds the slot address as selector times 4 plus the table base,
                            // then loads the handler address stored in that slot.
                            Scheduler.Cycles += (int)(2U + 1U*CPUTiming.ROMFetch(2, 1, 2, 0, 2));
                            // lsl r0, r0, #0x2
                            ctx.R0 = ctx.R0 << 2;
                            // ldr r1, ._175_2
                            ctx.R1 = 134245272U;
                            // add r0, r0, r1
                            {
                                // This add refreshes NZCV, but every later path either overwrites
                                // the flags or never reads them.
                                uint _a = ctx.R0;
                                uint _b = ctx.R1;
                                uint _r = _a + _b;
                                ctx.N = (int)_r < 0;
                                ctx.Z = _r == 0;
                                ctx.C = _r < _a;
                                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                                ctx.R0 = _r;
                            }
                            // ldr r0, [r0]
                            ctx.R0 = Loads.Word(ctx.R0, 0U);
                            Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            // Dispatches on the loaded address with bit 0 cleared. Only these six
                            // addresses are handled, and the last one goes directly to the
                            // epilogue, so a selector mapped to it writes nothing.
                            switch ((ctx.R0 & ~1u)) {
                                case 0x8006BB8U: goto L_8006BB8;
                                case 0x8006BE8U: goto L_8006BE8;
                                case 0x8006BF8U: goto L_8006BF8;
                                case 0x8006C1CU: goto L_8006C1C;
                                case 0x8006C2CU: goto L_8006C2C;
                                case 0x8006C3AU: goto L_END_Switch_0x08006BB8;
                                // Any other table entry raises an error carrying the routine name,
                                // the dispatch address and the loaded value.
                                default: throw Recomp.SwitchError("PutWindowRightBorderTilemap", 0x8006B90U, ctx.R0);
                            }
                            // First path. When R5 (the incoming R3) is zero, it loads 63127 and
                            // jumps to the shared two-store block. Otherwise it skips the else and
                            // falls into the unlabeled block below.
                            L_8006BB8: {
                                Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                                {
                                    uint v0 = ctx.R5;
                                    ctx.Z = v0 == 0;
                                }
                                if (ctx.Z == false) {
                                    Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                }
                                else {
                                    // The address is base + R2*64 + R1*2. For example, R1 = 3 and
                                    // R2 = 2 give base + 128 + 6 = base + 134.
                                    Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(5, 1, 1, 0, 1));
                                    // mov r1, r4
                                    ctx.R1 = ctx.R4;
                                    // lsl r1, r1, #0x1
                                    ctx.R1 = ctx.R1 << 1;
                                    // lsl r0, r2, #0x6
                                    ctx.R0 = ctx.R2 << 6;
                                    // add r0, r0, r3
                                    ctx.R0 = ctx.R0 + ctx.R3;
                                    // add r1, r1, r0
                                    ctx.R1 = ctx.R1 + ctx.R0;
                                    // ldr r2, ._175_1
                                    ctx.R2 = 63127U;
                                    Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                    goto L_8006C02;
                                }
                            }
                            {
                                // Reached only by fall-through from the first path when R5 is
                                // non-zero. The halfword at structure offset 6 is sign-extended
                                // before 1 is subtracted, so a stored 0 compares as 0xFFFFFFFF.
                                Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                                // mov r1, #0x6
                                ctx.R1 = 6u;
                                // ldrsh r0, [r6, r1]
                                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 1116029573U);
                                // sub r0, r0, #0x1
                                ctx.R0 = ctx.R0 - 1;
                                // cmp r5, r0
                                {
                                    // Only Z is updated because only an equality branch follows;
                                    // N, C and V keep their older values.
                                    uint v0 = ctx.R5;
                                    uint v1 = ctx.R0;
                                    ctx.Z = v0 - v1 == 0;
                                }
                                // On a mismatch control falls into the L_8006BE8 block. So for the
                                // first path, a non-zero R5 not equal to that halfword minus 1
                                // writes 63194.
                                if (ctx.Z == false) {
                                    Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                }
                                else {
                                    // A match writes 65175 at the same computed address, again
                                    // through the shared two-store block.
                                    Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(5, 1, 1, 0, 1));
                                    // mov r1, r4
                                    ctx.R1 = ctx.R4;
                                    // lsl r1, r1, #0x1
                                    ctx.R1 = ctx.R1 << 1;
                                    // lsl r0, r2, #0x6
                                    ctx.R0 = ctx.R2 << 6;
                                    // add r0, r0, r3
                                    ctx.R0 = ctx.R0 + ctx.R3;
                                    // add r1, r1, r0
                                    ctx.R1 = ctx.R1 + ctx.R0;
                                    // ldr r2, ._175_4
                                    ctx.R2 = 65175U;
                                    Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                    goto L_8006C02;
                                }
                            }
                            // Also a direct switch target: the same address computation with
                            // 63194, then a jump to the shared tail.
                            L_8006BE8: {
                                Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(5, 1, 1, 0, 1));
                                // mov r1, r4
                                ctx.R1 = ctx.R4;
                                // lsl r1, r1, #0x1
                                ctx.R1 = ctx.R1 << 1;
                                // lsl r0, r2, #0x6
                                ctx.R0 = ctx.R2 << 6;
                                // add r0, r0, r3
                                ctx.R0 = ctx.R0 + ctx.R3;
                                // add r1, r1, r0
                                ctx.R1 = ctx.R1 + ctx.R0;
                                // ldr r2, ._175_12
                                ctx.R2 = 63194U;
                                Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                goto L_8006C02;
                            }
                            // The same address computation with 63210. It then continues straight
                            // into L_8006C02 with no jump, because the labeled blocks run in
                            // sequence.
                            L_8006BF8: {
                                Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(5, 1, 0, 0, 1));
                                // mov r1, r4
                                ctx.R1 = ctx.R4;
                                // lsl r1, r1, #0x1
                                ctx.R1 = ctx.R1 << 1;
                                // lsl r0, r2, #0x6
                                ctx.R0 = ctx.R2 << 6;
                                // add r0, r0, r3
                                ctx.R0 = ctx.R0 + ctx.R3;
                                // add r1, r1, r0
                                ctx.R1 = ctx.R1 + ctx.R0;
                                // ldr r2, ._175_20
                                ctx.R2 = 63210U;
                            }
                            // Shared two-store tail. It writes the chosen value at R1, then writes
                            // 62171 at R1 + 0x800 (128 shifted left by 4 = 2048). With the earlier
                            // example, that is base + 134 and base + 2182.
                            L_8006C02: {
                                Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(4, 3, 3, 0, 1));
                                // mov r0, r2
                                ctx.R0 = ctx.R2;
                                // strh r0, [r1]
                                Write16(ctx.R1, (ushort)(ctx.R0));
                                // mov r0, #0x80
                                ctx.R0 = 128u;
                                // lsl r0, r0, #0x4
                                ctx.R0 = ctx.R0 << 4;
                                // add r1, r1, r0
                                ctx.R1 = ctx.R1 + ctx.R0;
                                // ldr r2, ._176_1
                                ctx.R2 = 62171U;
                                // add r0, r2, #0x0
                                {
                                    // Moves the constant into R0 through an add of zero; the flags
                                    // it sets are not read afterwards.
                                    uint _a = ctx.R2;
                                    uint _b = 0u;
                                    uint _r = _a + _b;
                                    ctx.N = (int)_r < 0;
                                    ctx.Z = _r == 0;
                                    ctx.C = _r < _a;
                                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                                    ctx.R0 = _r;
                                }
                                // strh r0, [r1]
                                Write16(ctx.R1, (ushort)(ctx.R0));
                                // Jumps over the single-store paths so they do not run after a
                                // two-store path.
                                Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                goto L_END_Switch_0x08006BB8;
                            }
                            // Single-store paths. These compute the same address but keep it in R0
                            // instead of R1. They write only one halfword, 63198 here or 63158 in
                            // the next block, with no second store at +0x800.
                            L_8006C1C: {
                                Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(5, 1, 1, 0, 1));
                                // lsl r0, r4, #0x1
                                ctx.R0 = ctx.R4 << 1;
                                // lsl r1, r2, #0x6
                                ctx.R1 = ctx.R2 << 6;
                                // add r1, r1, r3
                                ctx.R1 = ctx.R1 + ctx.R3;
                                // add r0, r0, r1
                                ctx.R0 = ctx.R0 + ctx.R1;
                                // ldr r2, =0xF6DE
                                ctx.R2 = 63198U;
                                Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                goto L_8006C36;
                            }
                            // Falls into L_8006C36 without a jump, so both single-store paths
                            // share its store.
                            L_8006C2C: {
                                Scheduler.Cycles += (int)(1U + 1U*CPUTiming.ROMFetch(5, 1, 0, 0, 1));
                                // lsl r0, r4, #0x1
                                ctx.R0 = ctx.R4 << 1;
                                // lsl r1, r2, #0x6
                                ctx.R1 = ctx.R2 << 6;
                                // add r1, r1, r3
                                ctx.R1 = ctx.R1 + ctx.R3;
                                // add r0, r0, r1
                                ctx.R0 = ctx.R0 + ctx.R1;
                                // ldr r2, =0xF6B6
                                ctx.R2 = 63158U;
                            }
                            // After its store, control leaves the nested blocks and reaches the
                            // epilogue below without a jump.
                            L_8006C36: {
                                Scheduler.Cycles += (int)(1U*CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                // add r1, r2, #0x0
                                {
                                    uint _a = ctx.R2;
                                    uint _b = 0u;
                                    uint _r = _a + _b;
                                    ctx.N = (int)_r < 0;
                                    ctx.Z = _r == 0;
                                    ctx.C = _r < _a;
                                    ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                                    ctx.R1 = _r;
                                }
                                // strh r1, [r0]
                                Write16(ctx.R0, (ushort)(ctx.R1));
                            }
                        }
                    }
                }
                // Every path reaches this epilogue, including the early exits from the three range
                // checks.
                L_END_Switch_0x08006BB8: {
                    Scheduler.Cycles += (int)(2U + 1U*CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                    // pop {r4,r5,r6}
                    {
                        // Reads R4–R6 back from the current SP and raises SP by 12. The following
                        // pop then takes the saved LR into R0, leaving SP at its value on entry.
                        uint _sp = ctx.R13;
                        uint _ea = _sp;
                        ctx.R4 = Read32(_ea + 0, 1191200512U);
                        ctx.R5 = Read32(_ea + 4, 1191200512U);
                        ctx.R6 = Read32(_ea + 8, 1191200512U);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea, 3);
                        ctx.R13 = _sp + 12;
                    }
                    // pop {r0}
                    {
                        uint _sp = ctx.R13;
                        ctx.R0 = Read32(_sp, 4139185846U);
                        ctx.R13 = _sp + 4;
                    }
                    // bx r0
                    {
                        uint _t = ctx.R0;
                        // Bit 0 of the target is passed as the Thumb state to the jump-cost
                        // calculation.
                        Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1u) != 0);
                        // A target equal to the entry return address is a normal return, so the
                        // method simply exits.
                        if ((_t & ~1u) != r15) {
                            // Unsigned subtraction makes any address below 0x8006B72 wrap to a
                            // large value. This single compare therefore catches exactly the
                            // targets 0x8006B72 through 0x8006C43, which raise an error instead of
                            // being followed.
                            if ((_t & ~1u) - 0x8006B72u < 0xD2u) {
                                throw Recomp.JumpError("PutWindowRightBorderTilemap", 0x8006C3EU, _t);
                            }
                            // Any other target is passed to Recomp.IndirectJump with the current
                            // context.
                            Recomp.IndirectJump(ctx, _t);
                        }
                    }
                }
            }
        }
    }
}
