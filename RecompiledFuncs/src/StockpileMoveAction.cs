/*
 * Carries out several Thumb-mode move-effect routines by stepping through each instruction against
 * a RecompContext. Registers and the N/Z/C/V flags live on ctx, memory goes through the Read/Write
 * helpers, and every step charges the shared Cycles counter. Each method saves registers and the
 * link value on the emulated stack and keeps its arguments in saved registers. It calls other
 * routines with arguments in R0–R3, plus any extra words stored at [sp], then restores everything
 * and returns through a BX on the popped link value. Calls set R14 to a resume address plus one,
 * then return early if an unwind is in progress and TryResumeAt declines. Most methods report a
 * result in R0 as 0 or 1.
 */
using System;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.Wasm;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // Stockpile
        public static void StockpileMoveAction(RecompContext ctx) {
            // PUSH {LR}
            uint entryPC = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events are serviced at entry, before any of this routine's stores,
            // once the shared cycle count reaches NextEvent.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                // Writes the link value one word below the stack pointer and only then lowers R13,
                // as a full-descending push does; the POP near the end reads this same word back
                // into R1.
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
            }

            // BL #0x8055d94
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                // The link value is the resume address 134584610 plus one. The set low bit marks
                // Thumb state for the later BX, and the address without that bit is what
                // TryResumeAt receives if the call unwinds.
                ctx.R14 = 134584611u;
                HandleStockpile(ctx);
                // When an unwind is under way and execution cannot resume after this call, the
                // method leaves at once and skips the rest of its body, including the stack
                // restore.
                if (IsUnwinding && !TryResumeAt(134584610u)) return;
            }

            // MOVS r0, #1
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            {
                // R0 = 1 is the return value. N and Z are set as MOVS sets them; C and V keep
                // whatever the called routine left.
                ctx.N = (int)(ctx.R0 = 1u) < 0;
                ctx.Z = ctx.R0 == 0;
            }

            // POP {r1}
            {
                uint sp = ctx.R13;
                // The saved link value is popped into R1 rather than PC, so the return goes
                // through the BX handling below.
                ctx.R1 = Read32(sp, 3044062576u);
                ctx.R13 = sp + 4u;
            }

            // BX r1
            {
                uint ld = ctx.R1;
                // Charges the branch cost. The target's low bit tells JumpCycles whether execution
                // stays in Thumb state.
                Cycles += JumpCycles(ld, (ld & 1u) != 0);
                // A target equal to the entry link value, with the Thumb bit cleared, means a
                // normal return, and the method simply ends back in its C# caller. Other targets
                // need explicit handling.
                if ((ld & ~1u) != entryPC) {
                    // The unsigned subtraction folds a two-sided range check into one compare. For
                    // example, ld = 134584611 gives 134584610 - 134584606 = 4, which is below 10,
                    // so it throws. A target below 134584606 wraps to a huge value and goes on to
                    // IndirectJump.
                    if ((ld & ~1u) - 134584606u < 10u) {
                        throw Recomp.JumpError("StockpileMoveAction", 134584614u, ld);
                    }
                    // Any other target is handed to IndirectJump with the current context.
                    IndirectJump(ctx, ld);
                }
            }
        }


        // Twister
        public static void TwisterMoveAction(RecompContext ctx) {
            // PUSH {r4-r6, lr}
            uint entryPC = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(9, 1, 3, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                uint lAdr = sp - 16u;
                // Stores the lowest register at the lowest address, matching the order the POP at
                // the end reads back.
                Write32(lAdr, ctx.R4);
                Write32(lAdr + 4u, ctx.R5);
                Write32(lAdr + 8u, ctx.R6);
                Write32(lAdr + 12u, ctx.R14);
                // The four stores form one consecutive block, so SequentialSaving takes back part
                // of their cost before R13 is lowered.
                Cycles -= SequentialSaving(lAdr, 4);
                ctx.R13 = sp - 16u;
            }

            // SUB sp, #4
            {
                // Reserves one word at [sp] for the fifth argument of the damage call.
                ctx.R13 = ctx.R13 - 4u;
            }

            // MOVS r5, r0
            {
                // The first two arguments move into R5 and R4, which this method saved. They
                // survive the calls below and are passed again to each of them.
                ctx.R5 = ctx.R0;
            }

            // MOVS r4, r1
            {
                ctx.R4 = ctx.R1;
            }

            // MOVS r1, r3
            {
                // The caller's fourth argument is parked in R1 only so it can be stored at [sp] as
                // the damage call's fifth argument.
                ctx.R1 = ctx.R3;
            }

            // MOVS r3, #1
            {
                ctx.R3 = 1u;
            }

            // MOVS r6, #0
            {
                ctx.R6 = 0u;
            }

            // LDR r0, [r4, #0x70]
            {
                // Follows the pointer at offset 0x70 of the R4 structure; the byte read next sits
                // 0xC0 past that pointer.
                ctx.R0 = Word(ctx.R4 + 112u, 2013296640u);
            }

            // ADDS r0, #0xc0
            {
                ctx.R0 = ctx.R0 + 192u;
            }

            // LDRB r0, [r0]
            {
                ctx.R0 = Read8(ctx.R0, 100664832u);
            }

            // SUBS r0, #7
            {
                ctx.R0 = ctx.R0 - 7u;
            }

            // LSLS r0, r0, #24
            {
                // On a uint the right shift is logical, so this pair keeps only the low eight bits
                // of the byte minus 7. A byte of 6 gives 0xFFFFFFFF, then 0xFF000000, then 255; a
                // byte of 9 gives 2.
                ctx.R0 <<= 24;
            }

            // ASRS r0, r0, #24
            {
                ctx.R0 >>= 24;
            }

            // CMP r0, #1
            {
                // Only Z and C are set, which is all the unsigned-higher test below reads.
                uint dst = ctx.R0;
                uint src = 1u;
                uint result = dst - src;
                ctx.Z = result == 0;
                ctx.C = dst >= src;
            }

            // BHI
            if (ctx.C && !ctx.Z) {
                // The branch is taken when the eight-bit value exceeds 1, and R3 stays 1. Bytes 7
                // and 8 give 0 and 1, fall through and set R3 to 2. Byte 6 wraps to 255 and keeps
                // 1.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // MOVS r3, #2
                {
                    ctx.R3 = 2u;
                }
            }

            // LSLS r3, r3, #8
            Cycles += ROMFetch(4, 1, 1, 0, 0);
            {
                // Turns the choice into 256 or 512 for the damage call's fourth argument.
                ctx.R3 <<= 8;
            }

            // STR r1, [sp]
            {
                // The caller's fourth argument goes into the slot reserved at entry.
                Write32(ctx.R13, ctx.R1);
            }

            // MOVS r0, r5
            {
                ctx.R0 = ctx.R5;
            }

            // MOVS r1, r4
            {
                // Adding zero copies R4 and always clears C and V; N and Z follow the copied
                // value.
                uint dst = ctx.R4;
                uint src = 0u;
                uint result = dst + src;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R1 = result;
            }

            // BL #0x806f370
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134584661u;
                // Arguments: R0 and R1 are the saved first two arguments, R2 is still the caller's
                // third argument, R3 is 256 or 512, and [sp] holds the caller's fourth.
                HandleDamagingMove(ctx);
                if (IsUnwinding && !TryResumeAt(134584660u)) return;
            }

            // CMP r0, #0
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Only Z feeds the BEQ. A zero result skips every follow-up effect and leaves R6
                // at 0 as the return value.
                ctx.Z = ctx.R0 == 0;
            }

            // BEQ
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(5, 1, 2, 0, 2);
                // MOVS r6, #1
                {
                    // R6 records that the damage call returned nonzero; it becomes the return
                    // value.
                    ctx.R6 = 1u;
                }

                // LDR r0, [pc, #0xD8]  ;  #0x80f4dec
                {
                    ctx.R0 = 135220716u;
                }

                // MOVS r1, #0
                {
                    ctx.R1 = 0u;
                }

                // LDRSH r2, [r0, r1]
                {
                    // Loads the signed 16-bit value at the fixed address 0x80f4dec as the third
                    // argument for sub_805727C.
                    ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 471931937u);
                }

                // MOVS r0, r5
                {
                    ctx.R0 = ctx.R5;
                }

                // MOVS r1, r4
                {
                    uint dst = ctx.R4;
                    uint src = 0u;
                    uint result = dst + src;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < dst;
                    ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                    ctx.R1 = result;
                }

                // BL #0x805727c
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 134584681u;
                    // Calls sub_805727C with R5, R4 and that halfword.
                    sub_805727C(ctx);
                    if (IsUnwinding && !TryResumeAt(134584680u)) return;
                }

                // LSLS r0, r0, #24
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // Only the low byte of the result decides the next branch: after the shift, R0
                    // is zero exactly when that byte was zero.
                    ctx.R0 <<= 24;
                }

                // CMP r0, #0
                {
                    ctx.Z = ctx.R0 == 0;
                }

                // BEQ
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // MOVS r0, r5
                    {
                        ctx.R0 = ctx.R5;
                    }

                    // MOVS r1, r4
                    {
                        uint dst = ctx.R4;
                        uint src = 0u;
                        uint result = dst + src;
                        // This copy updates only C and V; the next MOVS sets N and Z.
                        ctx.C = result < dst;
                        ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                        ctx.R1 = result;
                    }

                    // MOVS r2, #0
                    {
                        ctx.N = (int)(ctx.R2 = 0u) < 0;
                        ctx.Z = ctx.R2 == 0;
                    }

                    // BL #0x8072fa4
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    {
                        ctx.R14 = 134584697u;
                        // Calls TryInflictCringeStatus with the same two saved arguments and 0 in
                        // R2. It runs only when both earlier calls reported nonzero.
                        TryInflictCringeStatus(ctx);
                        if (IsUnwinding && !TryResumeAt(134584696u)) return;
                    }
                }
            }

            // MOVS r0, r6
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            {
                // Returns R6 in R0: 1 when the damage call returned nonzero, otherwise 0, whatever
                // the two later calls returned.
                uint dst = ctx.R6;
                uint src = 0u;
                uint result = dst + src;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R0 = result;
            }

            // ADD sp, #4
            {
                // Releases the argument slot before the pops, so they read the saved registers and
                // not the stored argument.
                ctx.R13 = ctx.R13 + 4u;
            }

            // POP {r4-r6}
            {
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp, 1191724808u);
                ctx.R5 = Read32(sp + 4u, 1191724808u);
                ctx.R6 = Read32(sp + 8u, 1191724808u);
                // The three reads are consecutive, so SequentialSaving takes back part of their
                // cost, as on the push.
                Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
            }

            // POP {r1}
            {
                uint sp = ctx.R13;
                // Reads the saved link value, which sits just above the three restored registers.
                ctx.R1 = Read32(sp, 0u);
                ctx.R13 = sp + 4u;
            }

            // BX r1
            {
                uint ld = ctx.R1;
                Cycles += JumpCycles(ld, (ld & 1u) != 0);
                if ((ld & ~1u) != entryPC) {
                    // Same return handling as above, with a 94-byte window starting at 134584618
                    // that leads to JumpError.
                    if ((ld & ~1u) - 134584618u < 94u) {
                        throw Recomp.JumpError("TwisterMoveAction", 134584704u, ld);
                    }
                    IndirectJump(ctx, ld);
                }
            }
        }


        // Twineedle
        public static void TwineedleMoveAction(RecompContext ctx) {
            // PUSH {r4-r7, lr}
            uint entryPC = ctx.R14 & ~1u;
            Cycles += ROMFetch(7, 2, 2, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                uint lAdr = sp - 20u;
                Write32(lAdr, ctx.R4);
                Write32(lAdr + 4u, ctx.R5);
                Write32(lAdr + 8u, ctx.R6);
                Write32(lAdr + 12u, ctx.R7);
                Write32(lAdr + 16u, ctx.R14);
                // Five consecutive words are stored: R4–R7 and the link value.
                Cycles -= SequentialSaving(lAdr, 5);
                ctx.R13 = sp - 20u;
            }

            // SUB sp, #4
            {
                // Reserves [sp] for the damage call's fifth argument.
                ctx.R13 = ctx.R13 - 4u;
            }

            // MOVS r5, r0
            {
                ctx.R5 = ctx.R0;
            }

            // MOVS r6, r1
            {
                ctx.R6 = ctx.R1;
            }

            // MOVS r7, #0
            {
                ctx.R7 = 0u;
            }

            // MOVS r4, #0x80
            {
                ctx.R4 = 128u;
            }

            // LSLS r4, r4, #1
            {
                // MOVS can only hold an eight-bit immediate, so 256 is built as 128 shifted left
                // once.
                ctx.R4 <<= 1;
            }

            // STR r3, [sp]
            {
                // The caller's fourth argument becomes the damage call's fifth argument at [sp].
                Write32(ctx.R13, ctx.R3);
            }

            // ADDS r3, r4, #0
            {
                // R3 = 256 is the damage call's fourth argument; adding zero clears C and V.
                uint dst = ctx.R4;
                uint src = 0u;
                uint result = dst + src;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R3 = result;
            }

            // BL #0x806f370
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134584735u;
                // Arguments: the saved first two arguments in R0 and R1, the caller's third in R2,
                // 256 in R3 and the caller's fourth at [sp].
                HandleDamagingMove(ctx);
                if (IsUnwinding && !TryResumeAt(134584734u)) return;
            }

            // CMP r0, #0
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                ctx.Z = ctx.R0 == 0;
            }

            // BEQ
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(2, 1, 0, 1, 1);
                // MOVS r7, #1
                {
                    // R7 = 1 becomes the return value and is also written as a byte to the fixed
                    // address 0x202f218.
                    ctx.R7 = 1u;
                }

                // LDR r0, [pc, #0xE4]  ;  #0x202f218
                {
                    ctx.R0 = 33747480u;
                }

                // STRB r7, [r0]
                {
                    Write8(ctx.R0, (byte)ctx.R7);
                }
            }

            // LDR r0, [pc, #0xE4]  ;  #0x202f218
            Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            {
                // The flag byte is read whether or not this call just set it. A nonzero byte
                // already there lets the checks below continue even when the damage call returned
                // zero.
                ctx.R0 = 33747480u;
            }

            // LDRB r0, [r0]
            {
                ctx.R0 = Read8(ctx.R0, 3490893842u);
            }

            // CMP r0, #0
            {
                ctx.Z = ctx.R0 == 0;
            }

            // BEQ
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
                // LDR r0, [pc, #0xD8]  ;  #0x202f214
                {
                    ctx.R0 = 33747476u;
                }

                // LDR r0, [r0]
                {
                    // Reads the word four bytes below the flag byte. Only the value 2 lets the
                    // follow-up run.
                    ctx.R0 = Word(ctx.R0, 3507409166u);
                }

                // CMP r0, #2
                {
                    // Sets only Z, which the BNE tests; any value other than 2 ends the routine
                    // with R7 unchanged.
                    uint result = ctx.R0 - 2u;
                    ctx.Z = result == 0;
                }

                // BNE
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
                    // LDR r0, [pc, #0xb4]  ;  #0x80f4dc8
                    {
                        ctx.R0 = 135220680u;
                    }

                    // MOVS r1, #0
                    {
                        ctx.R1 = 0u;
                    }

                    // LDRSH r2, [r0, r1]
                    {
                        // Loads the signed halfword at the fixed address 0x80f4dc8 as
                        // sub_805727C's third argument.
                        ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 472980529u);
                    }

                    // MOVS r0, r5
                    {
                        ctx.R0 = ctx.R5;
                    }

                    // MOVS r1, r6
                    {
                        uint dst = ctx.R6;
                        uint src = 0u;
                        uint result = dst + src;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < dst;
                        ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                        ctx.R1 = result;
                    }

                    // BL #0x805727c
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    {
                        ctx.R14 = 134584775u;
                        // Calls sub_805727C with the saved first two arguments and that halfword.
                        sub_805727C(ctx);
                        if (IsUnwinding && !TryResumeAt(134584774u)) return;
                    }

                    // LSLS r0, r0, #24
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        // As in Twister, only the low byte of the result is tested.
                        ctx.R0 <<= 24;
                    }

                    // CMP r0, #0
                    {
                        ctx.Z = ctx.R0 == 0;
                    }

                    // BEQ
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // MOVS r0, r5
                        {
                            ctx.R0 = ctx.R5;
                        }

                        // MOVS r1, r6
                        {
                            uint dst = ctx.R6;
                            uint src = 0u;
                            uint result = dst + src;
                            ctx.C = result < dst;
                            ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                            ctx.R1 = result;
                        }

                        // MOVS r2, #0
                        {
                            ctx.N = (int)(ctx.R2 = 0u) < 0;
                            ctx.Z = ctx.R2 == 0;
                        }

                        // BL #0x80730b4
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        {
                            ctx.R14 = 134584791u;
                            // Calls PoisonedStatusTarget with the saved first two arguments and R2
                            // = 0.
                            PoisonedStatusTarget(ctx);
                            if (IsUnwinding && !TryResumeAt(134584790u)) return;
                        }
                    }
                }
            }

            // MOVS r0, r7
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            {
                // The return value is R7: 1 only if this call's damage step returned nonzero.
                uint dst = ctx.R7;
                uint src = 0u;
                uint result = dst + src;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R0 = result;
            }

            // ADD sp, #4
            {
                ctx.R13 = ctx.R13 + 4u;
            }

            // POP {r4-r7}
            {
                // Reading the four words back in push order restores R4–R7 to the caller's values.
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp, 1191724808u);
                ctx.R5 = Read32(sp + 4u, 1191724808u);
                ctx.R6 = Read32(sp + 8u, 1191724808u);
                ctx.R7 = Read32(sp + 12u, 1191724808u);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp + 16u;
            }

            // POP {r1}
            {
                uint sp = ctx.R13;
                ctx.R1 = Read32(sp, 4061721112u);
                ctx.R13 = sp + 4u;
            }

            // BX r1
            {
                uint ld = ctx.R1;
                Cycles += JumpCycles(ld, (ld & 1u) != 0);
                if ((ld & ~1u) != entryPC) {
                    // The guarded window here is 98 bytes starting at 134584714.
                    if ((ld & ~1u) - 134584714u < 98u) {
                        throw Recomp.JumpError("TwineedleMoveAction", 134584798u, ld);
                    }
                    IndirectJump(ctx, ld);
                }
            }
        }


        /// <summary>
        /// Passes to HealTargetHP a quarter of the signed halfword at offset 0x10 of the structure
        /// that the pointer at R1+0x70 addresses, truncated toward zero, and returns 1.
        /// </summary>
        public static void sub_80599EC(RecompContext ctx) {
            // PUSH {r4, lr}
            uint entryPC = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(2, 1, 3, 0, 2);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                uint lAdr = sp - 8u;
                Write32(lAdr, ctx.R4);
                Write32(lAdr + 4u, ctx.R14);
                Cycles -= SequentialSaving(lAdr, 2);
                ctx.R13 = sp - 8u;
            }

            // SUB sp, #4
            {
                // Reserves [sp] for HealTargetHP's fifth argument.
                ctx.R13 = ctx.R13 - 4u;
            }

            // MOVS r3, r0
            {
                // The first argument waits in R3 because R0 is reused for the pointer load.
                ctx.R3 = ctx.R0;
            }

            // LDR r0, [r1, #0x70]
            {
                ctx.R0 = Word(ctx.R1 + 112u, 1593990914u);
            }

            // MOVS r4, #0x10
            {
                // LDRSH only takes a register offset here, so 16 goes into R4; that is why R4 is
                // saved at entry.
                ctx.R4 = 16u;
            }

            // LDRSH r2, [r0, r4]
            {
                ctx.R2 = SignedHalfword(ctx.R0 + ctx.R4, 3657488896u);
            }

            // CMP r2, #0
            {
                // Only N and V are computed. With zero as the operand, V is always false, so the
                // BGE reduces to testing whether R2 is non-negative.
                uint dst = ctx.R2;
                uint src = 0u;
                uint result = dst - src;
                ctx.N = (int)result < 0;
                ctx.V = (int)((dst ^ src) & (dst ^ result)) < 0;
            }

            // BGE
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // ADDS r2, #3
                {
                    // Negative values get a bias of 3 so the shift below rounds toward zero.
                    ctx.R2 = ctx.R2 + 3u;
                }
            }

            // ASRS r2, r2, #2
            Cycles += ROMFetch(5, 1, 1, 0, 0);
            {
                // Arithmetic shift by 2 divides by 4. For example, 10 gives 2, and -10 + 3 = -7
                // gives -2; without the bias, -10 would give -3.
                ctx.R2 = (uint)((int)ctx.R2 >> 2);
            }

            // MOVS r0, #1
            {
                ctx.R0 = 1u;
            }

            // STR r0, [sp]
            {
                // [sp] = 1 is HealTargetHP's fifth argument.
                Write32(ctx.R13, ctx.R0);
            }

            // MOVS r0, r3
            {
                // R0 gets the first argument back; R1 still holds the caller's second argument,
                // untouched since entry.
                uint dst = ctx.R3;
                uint src = 0u;
                uint result = dst + src;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R0 = result;
            }

            // MOVS r3, #0
            {
                ctx.N = (int)(ctx.R3 = 0u) < 0;
                ctx.Z = ctx.R3 == 0;
            }

            // BL HealTargetHP
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134584845u;
                // HealTargetHP receives the first argument, the second argument, the quarter
                // value, 0 in R3 and 1 at [sp].
                HealTargetHP(ctx);
                if (IsUnwinding && !TryResumeAt(134584844u)) return;
            }

            // MOVS r0, #1
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            {
                // Returns 1 in R0 whatever HealTargetHP returned.
                ctx.N = (int)(ctx.R0 = 1u) < 0;
                ctx.Z = ctx.R0 == 0;
            }

            // ADD sp, #4
            {
                ctx.R13 = ctx.R13 + 4u;
            }

            // POP {r4}
            {
                uint sp = ctx.R13;
                // R4 is restored after the slot is released, because the stack pointer must point
                // at its saved word.
                ctx.R4 = Read32(sp, 1191724808u);
                ctx.R13 = sp + 4u;
            }

            // POP {r1}
            {
                uint sp = ctx.R13;
                ctx.R1 = Read32(sp, 0u);
                ctx.R13 = sp + 4u;
            }

            // BX r1
            {
                uint ld = ctx.R1;
                Cycles += JumpCycles(ld, (ld & 1u) != 0);
                if ((ld & ~1u) != entryPC) {
                    // The guarded window here is 40 bytes starting at 134584814.
                    if ((ld & ~1u) - 134584814u < 40u) {
                        throw Recomp.JumpError("sub_80599EC", 134584852u, ld);
                    }
                    IndirectJump(ctx, ld);
                }
            }
        }


        // Minimize
        public static void MinimizeMoveAction(RecompContext ctx) {
            // PUSH {lr}
            uint entryPC = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(1, 2, 2, 2, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
            }

            // LDR r2, [pc, #0x124]  ;  #0x8106a50
            {
                ctx.R2 = 135293520u;
            }

            // LDR r2, [r2]
            {
                // The word read from the fixed address 0x8106a50 becomes BoostHitChanceStat's
                // third argument; R0 and R1 are passed through from the caller unchanged.
                ctx.R2 = Word(ctx.R2, 4254072207u);
            }

            // BL #0x806dd6c
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134584867u;
                // BoostHitChanceStat runs with the caller's R0 and R1 and the loaded word in R2.
                BoostHitChanceStat(ctx);
                if (IsUnwinding && !TryResumeAt(134584866u)) return;
            }

            // MOVS r0, #1
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            {
                // Returns 1 in R0 regardless of the boost call's result.
                ctx.N = (int)(ctx.R0 = 1u) < 0;
                ctx.Z = ctx.R0 == 0;
            }

            // POP {r1}
            {
                uint sp = ctx.R13;
                ctx.R1 = Read32(sp, 1783654992u);
                ctx.R13 = sp + 4u;
            }

            // BX r1
            {
                uint ld = ctx.R1;
                Cycles += JumpCycles(ld, (ld & 1u) != 0);
                if ((ld & ~1u) != entryPC) {
                    // The guarded window here is 18 bytes starting at 134584858.
                    if ((ld & ~1u) - 134584858u < 18u) {
                        throw Recomp.JumpError("MinimizeMoveAction", 134584870u, ld);
                    }
                    IndirectJump(ctx, ld);
                }
            }
        }


        /// <summary>
        /// Calls sub_806F370_Async with the move type, the exit reason and a pointer to a local
        /// flag byte. It then returns 1 if that byte is still zero afterwards, otherwise 0.
        /// </summary>
        public static void sub_8059A2C(RecompContext ctx) {
            // PUSH {r4-r7, lr}
            uint entryPC = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(11, 3, 4, 1, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                uint lAdr = sp - 20u;
                Write32(lAdr, ctx.R4);
                Write32(lAdr + 4u, ctx.R5);
                Write32(lAdr + 8u, ctx.R6);
                Write32(lAdr + 12u, ctx.R7);
                Write32(lAdr + 16u, ctx.R14);
                Cycles -= SequentialSaving(lAdr, 5);
                ctx.R13 = sp - 20u;
            }

            // MOVS r7, r10
            {
                // Thumb PUSH cannot name R8–R10, so they are copied into the already saved R5–R7
                // and pushed as a second block.
                ctx.R7 = ctx.R10;
            }

            // MOVS r6, r9
            {
                ctx.R6 = ctx.R9;
            }

            // MOVS r5, r8
            {
                ctx.R5 = ctx.R8;
            }

            // PUSH {r5-r7}
            {
                uint sp = ctx.R13;
                uint lAdr = sp - 12u;
                Write32(lAdr, ctx.R5);
                Write32(lAdr + 4u, ctx.R6);
                Write32(lAdr + 8u, ctx.R7);
                Cycles -= SequentialSaving(lAdr, 3);
                ctx.R13 = sp - 12u;
            }

            // SUB sp, #28  ;  #0x1c
            {
                // The 28-byte frame holds six outgoing argument words at [sp] through [sp+20] and
                // a flag byte at [sp+24].
                ctx.R13 = ctx.R13 - 28u;
            }

            // MOVS r9, r0
            {
                // The four arguments move into saved registers: R9, R7, R6 and R8, all of which
                // survive the calls below.
                ctx.R9 = ctx.R0;
            }

            // MOVS r7, r1
            {
                ctx.R7 = ctx.R1;
            }

            // MOVS r6, r2
            {
                ctx.R6 = ctx.R2;
            }

            // MOVS r8, r3
            {
                ctx.R8 = ctx.R3;
            }

            // MOVS r5, #0
            {
                ctx.R5 = 0u;
            }

            // ADD r0, sp, #24  ;  #0x18
            ctx.R0 = ctx.R13 + 24u;

            // STRB r5, [r0]
            {
                // The flag byte starts at 0 before its address is handed to the async call.
                Write8(ctx.R0, (byte)ctx.R5);
            }

            // MOVS r1, r9
            {
                ctx.R1 = ctx.R9;
            }

            // LDR r0, [r1, #0x70]
            {
                ctx.R0 = Word(ctx.R1 + 112u, 1182942850u);
            }

            // LDRB r0, [r0, #9]
            {
                // R10 gets the byte at offset 9 of the structure that the pointer at R9+0x70
                // addresses; it becomes the async call's third argument.
                ctx.R0 = Read8(ctx.R0 + 9u, 472914992u);
            }

            // MOVS r10, r0
            {
                ctx.R10 = ctx.R0;
            }

            // ADDS r0, r6, #0
            {
                uint dst = ctx.R6;
                uint src = 0u;
                uint result = dst + src;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R0 = result;
            }

            // BL #0x806f2d0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134584917u;
                // GetMoveType receives the third argument, held in R6.
                GetMoveType(ctx);
                if (IsUnwinding && !TryResumeAt(134584916u)) return;
            }

            // LSLS r0, r0, #24
            Cycles += ROMFetch(7, 0, 0, 0, 0);
            {
                ctx.R0 <<= 24;
            }

            // ASRS r4, r0, #24
            {
                // The logical shift on a uint leaves R4 as the low byte of the move type, in the
                // range 0 to 255.
                ctx.R4 = ctx.R0 >> 24;
            }

            // ADDS r0, r6, #0
            {
                uint dst = ctx.R6;
                uint src = 0u;
                uint result = dst + src;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R0 = result;
            }

            // MOVS r1, r8
            {
                ctx.R1 = ctx.R8;
            }

            // BL #0x80bb860
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134584931u;
                // GetDungeonExitReasonFromMoveOrItem receives the third and fourth arguments.
                GetDungeonExitReasonFromMoveOrItem(ctx);
                if (IsUnwinding && !TryResumeAt(134584930u)) return;
            }

            // LSLS r0, r0, #16
            Cycles += ROMFetch(8, 2, 2, 4, 0);
            {
                ctx.R0 <<= 16;
            }

            // ASRS r0, r0, #16
            {
                // The signed shift sign-extends the low 16 bits. For example, 0xFFFF becomes
                // 0xFFFFFFFF (-1), while 0x0012 stays 18.
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
            }

            // ADD r1, sp, #24  ;  #0x18
            ctx.R1 = ctx.R13 + 24u;

            // STR r1, [sp]
            {
                // Stack arguments, in order: the flag byte's address, the move type, the exit
                // reason, 0, 1 and 0.
                Write32(ctx.R13, ctx.R1);
            }

            // STR r4, [sp, #4]
            {
                Write32(ctx.R13 + 4u, ctx.R4);
            }

            // STR r0, [sp, #8]
            {
                Write32(ctx.R13 + 8u, ctx.R0);
            }

            // STR r5, [sp, #12]
            {
                Write32(ctx.R13 + 12u, ctx.R5);
            }

            // MOVS r0, #1
            {
                ctx.R0 = 1u;
            }

            // STR r0, [sp, #16]
            {
                Write32(ctx.R13 + 16u, ctx.R0);
            }

            // STR r5, [sp, #20]
            {
                Write32(ctx.R13 + 20u, ctx.R5);
            }

            // MOVS r0, r9
            {
                ctx.R0 = ctx.R9;
            }

            // MOVS r1, r7
            {
                uint dst = ctx.R7;
                uint src = 0u;
                uint result = dst + src;
                ctx.C = result < dst;
                ctx.V = (int)((dst ^ result) & (src ^ result)) < 0;
                ctx.R1 = result;
            }

            // MOVS r2, r10
            {
                ctx.R2 = ctx.R10;
            }

            // MOVS r3, #1
            {
                ctx.N = (int)(ctx.R3 = 1u) < 0;
                ctx.Z = ctx.R3 == 0;
            }

            // BL #0x806f370
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134584963u;
                // sub_806F370_Async receives R9, R7, R10 and 1 in R0–R3, plus the six words just
                // stored.
                sub_806F370_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134584962u)) return;
            }

            // ADD r1, sp, #24  ;  #0x18
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // R13 is unchanged across the call, so this is the same flag byte whose address was
            // passed.
            ctx.R1 = ctx.R13 + 24u;

            // MOVS r2, #0
            {
                ctx.R2 = 0u;
            }

            // LDRB r0, [r1]
            {
                ctx.R0 = Read8(ctx.R1, 3506491648u);
            }

            // CMP r0, #0
            {
                // All four flags are computed, but only Z drives the branch.
                uint original = ctx.R0;
                uint src = (0u);
                uint result = original - src;
                ctx.Z = result == 0;
                ctx.C = original >= src;
                ctx.N = (int)result < 0;
                ctx.V = (int)((original ^ src) & (original ^ result)) < 0;
            }

            // BNE
            if (!ctx.Z) {
                // A nonzero flag keeps R2 at 0; a zero flag falls through and sets R2 to 1.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // MOVS r2, #1
                {
                    ctx.N = (int)(ctx.R2 = 1u) < 0;
                    ctx.Z = ctx.R2 == 0;
                }
            }

            // STRB r2, [r1]
            Cycles += 4 + ROMFetch(2, 1, 4, 1, 3);
            {
                // Writes back the inverted flag. A byte left at 0 becomes 1 and any nonzero byte
                // becomes 0.
                Write8(ctx.R1, (byte)ctx.R2);
            }

            // ADD r0, sp, #24  ;  #0x18
            ctx.R0 = ctx.R13 + 24u;

            // LDRB r0, [r0]
            {
                // The inverted flag is the return value in R0.
                ctx.R0 = Read8(ctx.R0, 3157834808u);
            }

            // ADD sp, #28  ;  #0x1c
            {
                // Drops the frame so that R13 points at the saved copies of R8–R10.
                ctx.R13 = ctx.R13 + 28u;
            }

            // POP {r3-r5}
            {
                uint sp = ctx.R13;
                // The copies come back in push order into R3–R5 and are then moved into R8–R10.
                // This has to happen before R4 and R5 are reloaded below.
                ctx.R3 = Read32(sp, 1184974497u);
                ctx.R4 = Read32(sp + 4u, 1184974497u);
                ctx.R5 = Read32(sp + 8u, 1184974497u);
                Cycles -= SequentialSaving(sp, 3);
                ctx.R13 = sp + 12u;
            }

            // MOVS r8, r3
            {
                ctx.R8 = ctx.R3;
            }

            // MOVS r9, r4
            {
                ctx.R9 = ctx.R4;
            }

            // MOVS r10, r5
            {
                ctx.R10 = ctx.R5;
            }

            // POP {r4-r7}
            {
                uint sp = ctx.R13;
                // Restores R4–R7 from the first push, after the high registers have taken their
                // values from R3–R5.
                ctx.R4 = Read32(sp, 1191724808u);
                ctx.R5 = Read32(sp + 4u, 1191724808u);
                ctx.R6 = Read32(sp + 8u, 1191724808u);
                ctx.R7 = Read32(sp + 12u, 1191724808u);
                Cycles -= SequentialSaving(sp, 4);
                ctx.R13 = sp + 16u;
            }

            // POP {r1}
            {
                uint sp = ctx.R13;
                ctx.R1 = Read32(sp, 0u);
                ctx.R13 = sp + 4u;
            }

            // BX r1
            {
                uint ld = ctx.R1;
                Cycles += JumpCycles(ld, (ld & 1u) != 0);
                if ((ld & ~1u) != entryPC) {
                    // The guarded window here is 120 bytes starting at 134584878.
                    if ((ld & ~1u) - 134584878u < 120u) {
                        throw Recomp.JumpError("sub_8059A2C", 134584996u, ld);
                    }
                    IndirectJump(ctx, ld);
                }
            }
        }
    }
}
