/*
 * Adds two floating-point values that are held as unpacked 20-byte records: a tag word at +0, a
 * sign at +4, an exponent at +8, and a 64-bit fraction at +12 (low word) and +16 (high word). R0
 * points to operand a, R1 to operand b and R2 to the record that receives the result. The return
 * value in R0 is one of three things: the pointer to a, the pointer to b, or a fixed constant when
 * the tags settle the answer, and otherwise the result pointer. When both operands need real
 * arithmetic, the code aligns the two exponents by shifting the smaller operand's fraction right.
 * It then adds the fractions or subtracts one from the other, normalizes the sum, writes tag 3 and
 * rescales if the addition carried out. Guest registers, flags and cycle accounting live in
 * RecompContext and Scheduler, and the stack frame is built and torn down through emulated memory.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            /// <summary>
            /// Emulates the guest routine on ctx. Register roles stay fixed through the body: R3
            /// and R4 hold the operand pointers, R10 holds the result pointer, R9 and R8 hold the
            /// exponents of a and b, R6:R7 hold a's fraction, and R12 holds a's sign.
            /// </summary>
            public static void _fpadd_parts_080B1AF8(RecompContext ctx) {
                // This is the entry R14 with bit 0 (the Thumb bit) cleared. At the end it is
                // compared with the popped return address to tell a plain return to the C# caller
                // from a jump somewhere else.
                uint origFuncStart = ctx.R14 & ~1u;

                // Each instruction group adds its cost to Scheduler.Cycles. Once the total reaches
                // NextEvent, pending events run before guest execution goes on.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 2, 3, 0, 1);
                if ((long)Scheduler.Cycles >= (long)Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and LR as one 20-byte block below SP. SP is only lowered after all
                // five stores, so every address is computed from the old value.
                uint grp0v0 = ctx.R13;
                uint grp0a0 = grp0v0 - 20u;
                Memory.Write32(grp0a0, ctx.R4);
                Memory.Write32(grp0a0 + 4u, ctx.R5);
                Memory.Write32(grp0a0 + 8u, ctx.R6);
                Memory.Write32(grp0a0 + 12u, ctx.R7);
                Memory.Write32(grp0a0 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(grp0a0, 5);
                ctx.R13 = grp0v0 - 20u;
                // The high registers R8–R10 are copied into R5–R7 and pushed as a second 12-byte
                // group. The epilogue pops them back in the reverse order.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint grp0v2 = ctx.R13;
                uint grp0a2 = grp0v2 - 12u;
                Memory.Write32(grp0a2, ctx.R5);
                Memory.Write32(grp0a2 + 4u, ctx.R6);
                Memory.Write32(grp0a2 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(grp0a2, 3);
                ctx.R13 = grp0v2 - 12u;
                // Reserves 12 bytes of locals. [SP] and [SP+4] later hold a working copy of b's
                // 64-bit fraction, and [SP+8] holds b's sign.
                ctx.R13 = ctx.R13 - (12u);
                // Moves the arguments out of R0–R2 so those registers are free for scratch work.
                // R10 keeps the result pointer, and because R10 is callee-saved it survives the
                // __negdi2 calls.
                ctx.R3 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R10 = ctx.R2;
                ctx.R0 = 0u;
                // R0 becomes 1 only when a's tag is at most 1 as an unsigned value. For example,
                // tag 0 or 1 gives 1 and tag 2 gives 0. When R0 ends up as 1, a is returned as-is.
                ctx.R2 = Loads.Word(ctx.R3, 0xD800D800u);
                uint cmpOp = ctx.R2;
                uint cmpRes = unchecked((uint)(cmpOp - ((uint)(1u))));
                ctx.Z = (cmpRes == 0u);
                ctx.C = (cmpOp >= (uint)(1u));
                if (ctx.C && !(ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmpOpA = ctx.R0;
                ctx.Z = (cmpOpA == 0u);
                if (ctx.Z != false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CheckSecond;
                }
                // Returns the pointer to a unchanged; several tag combinations further down also
                // jump back here.
                ReturnFirst:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if ((long)Scheduler.Cycles >= (long)Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint grp0bv3 = ctx.R3;
                uint grp0bv4 = 0u;
                // Adding zero is a flag-setting register move: R0 receives the pointer to a, and
                // N, Z, C and V are updated as if for an add.
                uint grp0v5 = grp0bv3 + grp0bv4;
                ctx.N = (int)(grp0v5) < 0;
                ctx.Z = grp0v5 == 0;
                ctx.C = (grp0v5 < grp0bv3);
                ctx.V = (int)(((grp0bv3 ^ (uint)(grp0v5)) & (uint)(grp0bv4 ^ (uint)(grp0v5))) & 0x8000_0000u) < 0;
                ctx.R0 = grp0v5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
                // Reached only when a's tag is above 1. The same at-most-1 test is now applied to
                // b, and in that case the code falls all the way to the return of b at 266.
                CheckSecond:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0u;
                ctx.R0 = Loads.Word(ctx.R4, 0xD800D800u);
                uint cmpOp2 = ctx.R0;
                uint cmpRes2 = unchecked((uint)(cmpOp2 - ((uint)(1u))));
                ctx.Z = (cmpRes2 == 0u);
                ctx.C = (cmpOp2 >= (uint)(1u));
                if (ctx.C && !(ctx.Z)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmpOpA2 = ctx.R1;
                ctx.Z = (cmpOpA2 == 0u);
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // b's tag is above 1 here. R1 is set to 1 when a's tag equals 4, and that
                    // outcome picks between the two large branches.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                    uint cmpOp3 = ctx.R2;
                    uint cmpRes3 = unchecked((uint)(cmpOp3 - ((uint)(4u))));
                    ctx.Z = (cmpRes3 == 0u);
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint cmpOpA3 = ctx.R1;
                    ctx.Z = (cmpOpA3 == 0u);
                    if (ctx.Z != false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // a's tag is 4. If b's tag is not also 4, a is returned unchanged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = 0u;
                        uint cmpOp4 = ctx.R0;
                        uint cmpRes4 = unchecked((uint)(cmpOp4 - ((uint)(4u))));
                        ctx.Z = (cmpRes4 == 0u);
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmpOpA4 = ctx.R1;
                        ctx.Z = (cmpOpA4 == 0u);
                        if (ctx.Z != false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ReturnFirst;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // Both tags are 4. The sign words at +4 are compared: equal signs return
                        // a, and different signs fall through to the fixed constant below.
                        ctx.R1 = Loads.Word(ctx.R3 + (4u),0x42814281u);
                        ctx.R0 = Loads.Word(ctx.R4 + (4u),0xD0E6D0E6u);
                        uint cmpOp5 = ctx.R1;
                        uint cmpRes5 = unchecked((uint)(cmpOp5 - ctx.R0));
                        ctx.N = (int)(cmpRes5) < 0;
                        ctx.Z = (cmpRes5 == 0u);
                        ctx.C = (cmpOp5 >= ctx.R0);
                        ctx.V = (int)(((cmpOp5 ^ (uint)(ctx.R0)) & (uint)(cmpOp5 ^ (uint)(cmpRes5))) & 0x8000_0000u) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ReturnFirst;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        // Returns the constant 33791488 in R0 in place of either operand pointer
                        // or the result pointer.
                        ctx.R0 = 33791488u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto Epilogue;
                    }
                    // a's tag is not 4 and b's tag is above 1. If b's tag is 4, the code goes on
                    // to return b at 266.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 0u;
                    uint cmpOp6 = ctx.R0;
                    uint cmpRes6 = unchecked((uint)(cmpOp6 - ((uint)(4u))));
                    ctx.Z = (cmpRes6 == 0u);
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint cmpOpA5 = ctx.R1;
                    ctx.Z = (cmpOpA5 == 0u);
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // b's tag is 2 here. If a's tag is not also 2, a is returned.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = 0u;
                        uint cmpOp7 = ctx.R0;
                        uint cmpRes7 = unchecked((uint)(cmpOp7 - ((uint)(2u))));
                        ctx.Z = (cmpRes7 == 0u);
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmpOpA6 = ctx.R1;
                        ctx.Z = (cmpOpA6 == 0u);
                        if (ctx.Z != false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            uint cmpOp8 = ctx.R2;
                            uint cmpRes8 = unchecked((uint)(cmpOp8 - ((uint)(2u))));
                            ctx.Z = (cmpRes8 == 0u);
                            if (ctx.Z == false) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R0 = 1u;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint cmpOpA7 = ctx.R0;
                            ctx.Z = (cmpOpA7 == 0u);
                            if (ctx.Z != false) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto ReturnFirst;
                            }
                            // Both tags are 2. All 20 bytes of a are block-copied into the result
                            // record, 12 bytes and then 8. The result sign becomes a.sign AND
                            // b.sign, so signs 1 and 0 give 0 and only 1 and 1 give 1.
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 5, 1);
                            ctx.R1 = ctx.R10;
                            uint grp1bv0 = ctx.R3;
                            uint grp1bv1 = 0u;
                            uint grp1v2 = grp1bv0 + grp1bv1;
                            ctx.C = (grp1v2 < grp1bv0);
                            ctx.V = (int)(((grp1bv0 ^ (uint)(grp1v2)) & (uint)(grp1bv1 ^ (uint)(grp1v2))) & 0x8000_0000u) < 0;
                            ctx.R0 = grp1v2;
                            uint grp1v3 = ctx.R0;
                            uint grp1a3 = grp1v3;
                            ctx.R2 = Memory.Read32(grp1a3, 0xC824C824u);
                            ctx.R5 = Memory.Read32(grp1a3 + 4u, 0xC824C824u);
                            ctx.R6 = Memory.Read32(grp1a3 + 8u, 0xC824C824u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(grp1a3, 3);
                            ctx.R0 = grp1v3 + 12u;
                            uint grp1v5 = ctx.R1;
                            uint grp1a5 = grp1v5;
                            Memory.Write32(grp1a5, ctx.R2);
                            Memory.Write32(grp1a5 + 4u, ctx.R5);
                            Memory.Write32(grp1a5 + 8u, ctx.R6);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(grp1a5, 3);
                            ctx.R1 = grp1v5 + 12u;
                            uint grp1v8 = ctx.R0;
                            uint grp1a8 = grp1v8;
                            ctx.R2 = Memory.Read32(grp1a8, 0x68586858u);
                            ctx.R5 = Memory.Read32(grp1a8 + 4u, 0x68586858u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(grp1a8, 2);
                            ctx.R0 = grp1v8 + 8u;
                            uint grp1v10 = ctx.R1;
                            uint grp1a10 = grp1v10;
                            Memory.Write32(grp1a10, ctx.R2);
                            Memory.Write32(grp1a10 + 4u, ctx.R5);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(grp1a10, 2);
                            ctx.R1 = grp1v10 + 8u;
                            ctx.R0 = Loads.Word(ctx.R3 + (4u),0x40084008u);
                            ctx.R1 = Loads.Word(ctx.R4 + (4u),0x46564656u);
                            uint grp1v13 = unchecked((uint)(ctx.R0 & ctx.R1));
                            ctx.N = (int)(grp1v13) < 0;
                            ctx.Z = grp1v13 == 0;
                            ctx.R0 = grp1v13;
                            ctx.R6 = ctx.R10;
                            Memory.Write32(ctx.R6 + (4u), ctx.R0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto ReturnResult;
                        }
                        // b's tag is none of 0, 1, 2 or 4. If a's tag is 2, control drops out of
                        // the nested blocks and b is returned; otherwise both operands go on to
                        // the arithmetic.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = 0u;
                        ctx.R0 = Loads.Word(ctx.R3, 0xD100D100u);
                        uint cmpOp9 = ctx.R0;
                        uint cmpRes9 = unchecked((uint)(cmpOp9 - ((uint)(2u))));
                        ctx.Z = (cmpRes9 == 0u);
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmpOpA8 = ctx.R1;
                        ctx.Z = (cmpOpA8 == 0u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto AlignExponents;
                        }
                    }
                }
                // Returns the pointer to b unchanged, again using a flag-setting add of zero.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint grp2bv16 = ctx.R4;
                uint grp2bv17 = 0u;
                uint grp2v18 = grp2bv16 + grp2bv17;
                ctx.N = (int)(grp2v18) < 0;
                ctx.Z = grp2v18 == 0;
                ctx.C = (grp2v18 < grp2bv16);
                ctx.V = (int)(((grp2bv16 ^ (uint)(grp2v18)) & (uint)(grp2bv17 ^ (uint)(grp2v18))) & 0x8000_0000u) < 0;
                ctx.R0 = grp2v18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
                // Loads both exponents and both fractions. a's fraction stays in R6:R7 and b's
                // fraction goes to the stack slots, because both 64-bit values are modified during
                // alignment.
                AlignExponents:
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 0, 3, 5, 3);
                ctx.R0 = Loads.Word(ctx.R3 + (8u),0x68A168A1u);
                ctx.R9 = ctx.R0;
                ctx.R1 = Loads.Word(ctx.R4 + (8u),0x68DE68DEu);
                ctx.R8 = ctx.R1;
                ctx.R6 = Loads.Word(ctx.R3 + (12u),0x68E068E0u);
                ctx.R7 = Loads.Word(ctx.R3 + (16u),0x69216921u);
                ctx.R0 = Loads.Word(ctx.R4 + (12u),0x90009000u);
                ctx.R1 = Loads.Word(ctx.R4 + (16u),0x91019101u);
                Memory.Write32(ctx.R13, ctx.R0);
                Memory.Write32(ctx.R13 + (4u), ctx.R1);
                ctx.R1 = ctx.R9;
                ctx.R2 = ctx.R8;
                // Computes the absolute exponent difference. For example, exponents 5 and 8 give
                // -3, which the negate turns into 3.
                ctx.R0 = unchecked(ctx.R1 - ctx.R2);
                uint cmpOpB0 = ctx.R0;
                uint cmpOpA9 = 0u;
                uint cmpRes10 = unchecked((uint)(cmpOpB0 - ((uint)(cmpOpA9))));
                ctx.N = (int)(cmpRes10) < 0;
                ctx.V = (int)(((cmpOpB0 ^ (uint)(cmpOpA9)) & (uint)(cmpOpB0 ^ (uint)(cmpRes10))) & 0x8000_0000u) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = unchecked((uint)(-(int)ctx.R0));
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A signed difference above 63 goes to 413, where the operand with the smaller
                // exponent has its whole fraction replaced by zero instead of being shifted. A
                // difference of 63 or less takes the shifting path just below.
                uint cmpOp10 = ctx.R0;
                uint cmpRes11 = unchecked((uint)(cmpOp10 - ((uint)(63u))));
                ctx.N = (int)(cmpRes11) < 0;
                ctx.Z = cmpRes11 == 0;
                ctx.V = (int)(((cmpOp10 ^ (uint)(63u)) & (uint)(cmpOp10 ^ (uint)(cmpRes11))) & 0x8000_0000u) < 0;
                if (ctx.Z == false && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                    // The signs are loaded here because the shift loops overwrite R3 and R4. a's
                    // sign goes to R12 and b's sign to [SP+8]; CompareSigns reads them from those
                    // places.
                    ctx.R3 = Loads.Word(ctx.R3 + (4u),0x68646864u);
                    ctx.R12 = ctx.R3;
                    ctx.R4 = Loads.Word(ctx.R4 + (4u),0x45C145C1u);
                    Memory.Write32(ctx.R13 + (8u), ctx.R4);
                    uint cmpOpB3 = ctx.R9;
                    uint cmpOpA10 = ctx.R8;
                    uint cmpRes12 = unchecked((uint)(cmpOpB3 - ((uint)(cmpOpA10))));
                    ctx.N = (int)(cmpRes12) < 0;
                    ctx.Z = cmpRes12 == 0;
                    ctx.V = (int)(((cmpOpB3 ^ (uint)(cmpOpA10)) & (uint)(cmpOpB3 ^ (uint)(cmpRes12))) & 0x8000_0000u) < 0;
                    // When a's exponent is greater, the loop runs exactly (a.exp − b.exp) times,
                    // at least once, and shifts b's stacked fraction right.
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R3 = ctx.R9;
                        ctx.R4 = ctx.R8;
                        ctx.R3 = ctx.R3 - ((uint)(ctx.R4));
                        ctx.R8 = ctx.R3;
                        // Each pass shifts the 64-bit fraction right by one bit and ORs the old
                        // bit 0 into the new bit 0, so any 1 bit shifted out stays visible as a
                        // sticky bit. For example, 0b1010 shifted twice becomes 0b101 and then
                        // 0b11, where a plain shift would give 0b10.
                        while (true) {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(14, 2, 5, 0, 3);
                            if ((long)Scheduler.Cycles >= (long)Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R5 = 1u;
                            ctx.R5 = unchecked((uint)(-(int)ctx.R5));
                            ctx.R8 = ctx.R8 + (ctx.R5);
                            ctx.R2 = Loads.Word(ctx.R13, 0x40024002u);
                            ctx.R0 = 1u;
                            ctx.R2 = unchecked((uint)(ctx.R2 & ctx.R0));
                            ctx.R3 = 0u;
                            ctx.R1 = Loads.Word(ctx.R13 + (4u),0x98009800u);
                            ctx.R5 = ctx.R1 << 31;
                            ctx.R0 = Loads.Word(ctx.R13, 0x1C281C28u);
                            ctx.R4 = ctx.R0 >> 1;
                            ctx.R0 = ctx.R5;
                            ctx.R0 = unchecked((uint)(ctx.R0 | ctx.R4));
                            ctx.R4 = ctx.R1;
                            ctx.R1 = ctx.R4 >> 1;
                            ctx.R5 = ctx.R2;
                            ctx.R5 = unchecked((uint)(ctx.R5 | ctx.R0));
                            Memory.Write32(ctx.R13, ctx.R5);
                            ctx.R4 = ctx.R3;
                            ctx.R4 = unchecked((uint)(ctx.R4 | ctx.R1));
                            Memory.Write32(ctx.R13 + (4u), ctx.R4);
                            ctx.R5 = ctx.R8;
                            uint cmpOpB13 = ctx.R5;
                            ctx.Z = (cmpOpB13 == 0u);
                            if (ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // b's exponent now equals a's, so the comparison that follows cannot be
                        // true on this path.
                        ctx.R8 = ctx.R9;
                    }
                    // Mirror case: when b's exponent is greater, a's fraction in R6:R7 is shifted
                    // right with the same sticky rule, once per unit of difference.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint cmpOpB17 = ctx.R8;
                    uint cmpOpA11 = ctx.R9;
                    uint cmpRes16 = unchecked((uint)(cmpOpB17 - ((uint)(cmpOpA11))));
                    ctx.N = (int)(cmpRes16) < 0;
                    ctx.Z = cmpRes16 == 0;
                    ctx.V = (int)(((cmpOpB17 ^ (uint)(cmpOpA11)) & (uint)(cmpOpB17 ^ (uint)(cmpRes16))) & 0x8000_0000u) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CompareSigns;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = ctx.R9;
                    ctx.R0 = ctx.R0 - ((uint)(ctx.R1));
                    ctx.R9 = ctx.R0;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(18, 0, 0, 0, 0);
                        if ((long)Scheduler.Cycles >= (long)Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R2 = 1u;
                        ctx.R2 = unchecked((uint)(-(int)ctx.R2));
                        ctx.R9 = ctx.R9 + (ctx.R2);
                        ctx.R2 = 1u;
                        ctx.R2 = unchecked((uint)(ctx.R2 & ctx.R6));
                        ctx.R3 = 0u;
                        ctx.R5 = ctx.R7 << 31;
                        ctx.R4 = ctx.R6 >> 1;
                        ctx.R0 = ctx.R5;
                        ctx.R0 = unchecked((uint)(ctx.R0 | ctx.R4));
                        ctx.R1 = ctx.R7 >> 1;
                        ctx.R6 = ctx.R2;
                        ctx.R6 = unchecked((uint)(ctx.R6 | ctx.R0));
                        ctx.R7 = ctx.R3;
                        ctx.R7 = unchecked((uint)(ctx.R7 | ctx.R1));
                        ctx.R3 = ctx.R9;
                        uint cmpOpB21 = ctx.R3;
                        ctx.Z = (cmpOpB21 == 0u);
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R9 becomes the larger exponent, which is the exponent the result takes.
                    ctx.R9 = ctx.R8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto CompareSigns;
                }
                // Large-difference path. Equal exponents cannot reach it because their difference
                // is 0. If a's exponent is greater, b's stacked fraction is zeroed; otherwise R9
                // takes b's exponent and a's fraction is zeroed.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmpOpB25 = ctx.R9;
                uint cmpOpA12 = ctx.R8;
                uint cmpRes24 = unchecked((uint)(cmpOpB25 - ((uint)(cmpOpA12))));
                ctx.N = (int)(cmpRes24) < 0;
                ctx.Z = cmpRes24 == 0;
                ctx.V = (int)(((cmpOpB25 ^ (uint)(cmpOpA12)) & (uint)(cmpOpB25 ^ (uint)(cmpRes24))) & 0x8000_0000u) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 0u;
                    Memory.Write32(ctx.R13, ctx.R0);
                    Memory.Write32(ctx.R13 + (4u), ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto LoadSigns;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R9 = ctx.R8;
                ctx.R6 = 0u;
                ctx.R7 = 0u;
                // On this path R3 and R4 still hold the operand pointers, so the signs can be
                // loaded from them here.
                LoadSigns:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 2);
                ctx.R3 = Loads.Word(ctx.R3 + (4u),0x68646864u);
                ctx.R12 = ctx.R3;
                ctx.R4 = Loads.Word(ctx.R4 + (4u),0x99029902u);
                Memory.Write32(ctx.R13 + (8u), ctx.R4);
                // Equal signs skip to 612, where the fractions are added. Different signs take the
                // subtraction branch, whose operand order is chosen by a's sign.
                CompareSigns:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13 + (8u),0xD050D050u);
                uint cmpOpB27 = ctx.R12;
                uint cmpRes26 = unchecked((uint)(cmpOpB27 - ctx.R1));
                ctx.Z = (cmpRes26 == 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // a's sign is nonzero. a's fraction is negated through __negdi2 and b's
                    // fraction is added with carry, so R3:R2 ends up as b − a.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R2 = ctx.R12;
                    uint cmpOpB28 = ctx.R2;
                    ctx.Z = (cmpOpB28 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R1 = ctx.R7;
                        uint cmpOpB30 = ctx.R6;
                        uint cmpOpA13 = 0u;
                        uint grp3v31 = cmpOpB30 + cmpOpA13;
                        ctx.N = (int)(grp3v31) < 0;
                        ctx.Z = grp3v31 == 0;
                        ctx.C = (grp3v31 < cmpOpB30);
                        ctx.V = (int)(((cmpOpB30 ^ (uint)(grp3v31)) & (uint)(cmpOpA13 ^ (uint)(grp3v31))) & 0x8000_0000u) < 0;
                        ctx.R0 = grp3v31;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080B1C71u;
                        // R14 is set to the guest return address before the call. If the callee
                        // starts unwinding and execution cannot resume at the matching address,
                        // this method returns at once.
                        Funcs.__negdi2(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1C70u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                        ctx.R3 = ctx.R1;
                        ctx.R2 = ctx.R0;
                        ctx.R4 = Loads.Word(ctx.R13, 0x19121912u);
                        ctx.R5 = Loads.Word(ctx.R13 + (4u),0x416B416Bu);
                        uint cmpOpB32 = ctx.R2;
                        uint cmpOpA14 = ctx.R4;
                        uint grp3w34 = unchecked(cmpOpB32 + cmpOpA14);
                        ctx.C = (grp3w34 < cmpOpB32);
                        ctx.R2 = grp3w34;
                        ctx.R3 = (uint)((uint)((uint)((uint)((uint)(ctx.R3)) + ctx.R5) + (uint)(((ctx.C != false) ? 1u : 0u))));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto CheckSumSign;
                    }
                    // a's sign is 0, so R3:R2 becomes a − b with borrow. For example, a =
                    // 0x1_00000000 and b = 1: the low word gives 0xFFFFFFFF with C clear, the high
                    // word gives 1 − 0 − 1 = 0, and the result is 0x0_FFFFFFFF.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    ctx.R3 = ctx.R7;
                    ctx.R2 = ctx.R6;
                    ctx.R0 = Loads.Word(ctx.R13, 0x1A121A12u);
                    ctx.R1 = Loads.Word(ctx.R13 + (4u),0x418B418Bu);
                    uint cmpOpB34 = ctx.R2;
                    uint cmpOpA15 = ctx.R0;
                    uint cmpRes33 = unchecked((uint)(cmpOpB34 - cmpOpA15));
                    ctx.C = (cmpOpB34 >= cmpOpA15);
                    ctx.R2 = cmpRes33;
                    ctx.R3 = (uint)((uint)((uint)((uint)((uint)(ctx.R3)) - ctx.R1) - (uint)(((!ctx.C) ? 1u : 0u))));
                    // Checks the sign of the 64-bit difference through the signed high word. A
                    // high word of 0 or more stores sign 0 and the value as-is; a negative high
                    // word stores sign 1 and the negated magnitude.
                    CheckSumSign:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint cmpOpB35 = ctx.R3;
                    uint cmpOpA16 = 0u;
                    uint cmpRes34 = unchecked((uint)(cmpOpB35 - ((uint)(cmpOpA16))));
                    ctx.N = (int)(cmpRes34) < 0;
                    ctx.V = (int)(((cmpOpB35 ^ (uint)(cmpOpA16)) & (uint)(cmpOpB35 ^ (uint)(cmpRes34))) & 0x8000_0000u) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 3, 3, 1, 0);
                        ctx.R0 = 0u;
                        ctx.R1 = ctx.R10;
                        Memory.Write32(ctx.R1 + (4u), ctx.R0);
                        ctx.R4 = ctx.R9;
                        Memory.Write32(ctx.R1 + (8u), ctx.R4);
                        ctx.R5 = ctx.R10;
                        Memory.Write32(ctx.R5 + (12u), ctx.R2);
                        Memory.Write32(ctx.R5 + (16u), ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto Normalize;
                    }
                    // The difference is negative. The result sign is set to 1, and __negdi2 turns
                    // the difference into its magnitude before it is stored as the fraction.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                    ctx.R0 = 1u;
                    ctx.R6 = ctx.R10;
                    Memory.Write32(ctx.R6 + (4u), ctx.R0);
                    ctx.R0 = ctx.R9;
                    Memory.Write32(ctx.R6 + (8u), ctx.R0);
                    ctx.R1 = ctx.R3;
                    uint cmpOpB38 = ctx.R2;
                    uint cmpOpA17 = 0u;
                    uint grp3v39 = cmpOpB38 + cmpOpA17;
                    ctx.N = (int)(grp3v39) < 0;
                    ctx.Z = grp3v39 == 0;
                    ctx.C = (grp3v39 < cmpOpB38);
                    ctx.V = (int)(((cmpOpB38 ^ (uint)(grp3v39)) & (uint)(cmpOpA17 ^ (uint)(grp3v39))) & 0x8000_0000u) < 0;
                    ctx.R0 = grp3v39;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080B1CB3u;
                    Funcs.__negdi2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080B1CB2u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 1, 0);
                    ctx.R2 = ctx.R10;
                    Memory.Write32(ctx.R2 + (12u), ctx.R0);
                    Memory.Write32(ctx.R2 + (16u), ctx.R1);
                    // The loop keeps the fraction as frac − 1 and exits once that exceeds
                    // 0x0FFFFFFF_FFFFFFFE, which is when frac is at least 2^60. A zero fraction
                    // wraps to all ones and exits immediately, so it is never shifted forever.
                    Normalize:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    ctx.R4 = ctx.R10;
                    ctx.R2 = Loads.Word(ctx.R4 + (12u),0x20012001u);
                    ctx.R3 = Loads.Word(ctx.R4 + (16u),0x42404240u);
                    ctx.R0 = 1u;
                    ctx.R0 = unchecked((uint)(-(int)ctx.R0));
                    ctx.R1 = (uint)((int)ctx.R0 >> 31);
                    // Worked example: frac 0x08000000_00000000 gives a high word 0x07FFFFFF below
                    // the limit, so it is shifted to 0x10000000_00000000. On the next pass frac −
                    // 1 is 0x0FFFFFFF_FFFFFFFF, which is above the limit, so the loop stops.
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        if ((long)Scheduler.Cycles >= (long)Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        uint cmpOpB42 = ctx.R2;
                        uint cmpOpA18 = ctx.R0;
                        uint grp4v43 = cmpOpB42 + cmpOpA18;
                        ctx.C = (grp4v43 < cmpOpB42);
                        ctx.R2 = grp4v43;
                        ctx.R3 = (uint)((uint)((uint)(ctx.R3 + ctx.R1) + (uint)(((ctx.C != false) ? 1u : 0u))));
                        ctx.R0 = 268435455u;
                        uint cmpOpB44 = ctx.R3;
                        uint cmpOpA19 = ctx.R0;
                        uint cmpRes44 = unchecked((uint)(cmpOpB44 - cmpOpA19));
                        ctx.Z = (cmpRes44 == 0u);
                        ctx.C = (cmpOpB44 >= cmpOpA19);
                        if (ctx.C && !(ctx.Z)) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto SetNormalClass;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmpOpB45 = ctx.R3;
                        uint cmpOpA20 = ctx.R0;
                        uint cmpRes45 = unchecked((uint)(cmpOpB45 - cmpOpA20));
                        ctx.Z = (cmpRes45 == 0u);
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 2u;
                            ctx.R0 = unchecked((uint)(-(int)ctx.R0));
                            uint cmpOpB47 = ctx.R2;
                            uint cmpOpA21 = ctx.R0;
                            uint cmpRes47 = unchecked((uint)(cmpOpB47 - cmpOpA21));
                            ctx.Z = (cmpRes47 == 0u);
                            ctx.C = (cmpOpB47 >= cmpOpA21);
                            if (ctx.C && !(ctx.Z)) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto SetNormalClass;
                            }
                        }
                        // Shifts the stored fraction left by one bit, carrying bit 31 of the low
                        // word into the high word, and lowers the stored exponent by 1. After the
                        // shift, R0:R1 hold the fraction and R2:R3 are reset to −1. Since addition
                        // is symmetric, the next pass still computes frac − 1.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 3, 3, 1);
                        ctx.R5 = ctx.R10;
                        ctx.R0 = Loads.Word(ctx.R5 + (12u),0x0FC30FC3u);
                        ctx.R1 = Loads.Word(ctx.R5 + (16u),0x004A004Au);
                        ctx.R3 = ctx.R0 >> 31;
                        ctx.R2 = ctx.R1 << 1;
                        ctx.R1 = ctx.R3;
                        ctx.R1 = unchecked((uint)(ctx.R1 | ctx.R2));
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R6 = ctx.R10;
                        Memory.Write32(ctx.R6 + (12u), ctx.R0);
                        Memory.Write32(ctx.R6 + (16u), ctx.R1);
                        ctx.R2 = Loads.Word(ctx.R6 + (8u),0x60B260B2u);
                        ctx.R2 = ctx.R2 - (1u);
                        Memory.Write32(ctx.R6 + (8u), ctx.R2);
                        ctx.R2 = 1u;
                        ctx.R2 = unchecked((uint)(-(int)ctx.R2));
                        ctx.R3 = (uint)((int)ctx.R2 >> 31);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Same-sign case: the result takes a's sign and the aligned exponent, and its
                // fraction is the 64-bit sum a + b with carry. This path goes straight to
                // SetNormalClass without normalizing.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 3, 0);
                ctx.R0 = ctx.R12;
                ctx.R1 = ctx.R10;
                Memory.Write32(ctx.R1 + (4u), ctx.R0);
                ctx.R2 = ctx.R9;
                Memory.Write32(ctx.R1 + (8u), ctx.R2);
                ctx.R3 = Loads.Word(ctx.R13, 0x18F618F6u);
                ctx.R4 = Loads.Word(ctx.R13 + (4u),0x41674167u);
                uint cmpOpB48 = ctx.R6;
                uint cmpOpA22 = ctx.R3;
                uint grp5v49 = cmpOpB48 + cmpOpA22;
                ctx.C = (grp5v49 < cmpOpB48);
                ctx.R6 = grp5v49;
                ctx.R7 = (uint)((uint)((uint)((uint)((uint)(ctx.R7)) + ctx.R4) + (uint)(((ctx.C != false) ? 1u : 0u))));
                ctx.R4 = ctx.R10;
                Memory.Write32(ctx.R4 + (12u), ctx.R6);
                Memory.Write32(ctx.R4 + (16u), ctx.R7);
                // Writes tag 3 into the result. If the fraction is at least 2^61 (high word above
                // 0x1FFFFFFF), it is shifted right once with the sticky bit and the exponent goes
                // up by 1. For example, 0x10000000_00000000 + 0x10000000_00000000 =
                // 0x20000000_00000000 becomes 0x10000000_00000000 with exponent + 1.
                SetNormalClass:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
                ctx.R0 = 3u;
                ctx.R5 = ctx.R10;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = Loads.Word(ctx.R5 + (16u),0x42814281u);
                ctx.R0 = 536870911u;
                uint cmpOpB52 = ctx.R1;
                uint cmpOpA23 = ctx.R0;
                uint cmpRes52 = unchecked((uint)(cmpOpB52 - cmpOpA23));
                ctx.N = (int)(cmpRes52) < 0;
                ctx.Z = cmpRes52 == 0;
                ctx.C = (cmpOpB52 >= cmpOpA23);
                ctx.V = (int)(((cmpOpB52 ^ (uint)(cmpOpA23)) & (uint)(cmpOpB52 ^ (uint)(cmpRes52))) & 0x8000_0000u) < 0;
                if (ctx.C == false || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 2, 2, 3, 1);
                    ctx.R4 = Loads.Word(ctx.R5 + (12u),0x22012201u);
                    ctx.R5 = Loads.Word(ctx.R5 + (16u),0x1C201C20u);
                    ctx.R2 = 1u;
                    ctx.R0 = ctx.R4;
                    ctx.R0 = unchecked((uint)(ctx.R0 & ctx.R2));
                    ctx.R1 = 0u;
                    ctx.R6 = ctx.R5 << 31;
                    ctx.R8 = ctx.R6;
                    ctx.R6 = ctx.R4 >> 1;
                    ctx.R2 = ctx.R8;
                    ctx.R2 = unchecked((uint)(ctx.R2 | ctx.R6));
                    ctx.R3 = ctx.R5 >> 1;
                    ctx.R0 = unchecked((uint)(ctx.R0 | ctx.R2));
                    ctx.R1 = unchecked((uint)(ctx.R1 | ctx.R3));
                    ctx.R2 = ctx.R10;
                    Memory.Write32(ctx.R2 + (12u), ctx.R0);
                    Memory.Write32(ctx.R2 + (16u), ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R2 + (8u),0x60906090u);
                    uint cmpOpB56 = ctx.R0;
                    uint cmpOpA24 = 1u;
                    uint grp6v57 = cmpOpB56 + cmpOpA24;
                    ctx.N = (int)(grp6v57) < 0;
                    ctx.Z = grp6v57 == 0;
                    ctx.C = (grp6v57 < cmpOpB56);
                    ctx.V = (int)(((cmpOpB56 ^ (uint)(grp6v57)) & (uint)(cmpOpA24 ^ (uint)(grp6v57))) & 0x8000_0000u) < 0;
                    ctx.R0 = grp6v57;
                    Memory.Write32(ctx.R2 + (8u), ctx.R0);
                }
                // Every arithmetic path returns the result pointer.
                ReturnResult:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                // Frees the 12 bytes of locals. The saved R8–R10 are popped through R3–R5, and
                // then R4–R7 and the saved return address are popped.
                Epilogue:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + (12u);
                uint grp7v58 = ctx.R13;
                uint grp7a58 = grp7v58;
                ctx.R3 = Memory.Read32(grp7a58, 0x46A146A1u);
                ctx.R4 = Memory.Read32(grp7a58 + 4u, 0x46A146A1u);
                ctx.R5 = Memory.Read32(grp7a58 + 8u, 0x46A146A1u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(grp7a58, 3);
                ctx.R13 = grp7v58 + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint grp8v61 = ctx.R13;
                uint grp8a61 = grp8v61;
                ctx.R4 = Memory.Read32(grp8a61, 0x1FFF1FFFu);
                ctx.R5 = Memory.Read32(grp8a61 + 4u, 0x1FFF1FFFu);
                ctx.R6 = Memory.Read32(grp8a61 + 8u, 0x1FFF1FFFu);
                ctx.R7 = Memory.Read32(grp8a61 + 12u, 0x1FFF1FFFu);
                uint grp8v66 = Memory.Read32(grp8a61 + 16u, 0x1FFF1FFFu);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(grp8a61, 5);
                ctx.R13 = grp8v61 + 20u;
                // Execution goes back to the C# caller when the popped address matches the R14
                // captured on entry. A target inside this routine's own range, from 0x080B1AFA up
                // to but not including 0x080B1AFA + 618, raises JumpError; any other target goes
                // through IndirectJump.
                Scheduler.Cycles += CPUTiming.JumpCycles(grp8v66, true);
                if ((grp8v66 & (0xFFFF_FFFEu)) != origFuncStart) {
                    if ((grp8v66 & (0xFFFF_FFFEu)) - 0x080B1AFAu < 618u) {
                        throw Recomp.JumpError("_fpadd_parts", 0x080B1D5Eu, grp8v66);
                    }
                    Recomp.IndirectJump(ctx, grp8v66);
                }
            }
        }
    }
}
