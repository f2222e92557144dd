/*
 * Four routines work on a RecompContext register set: each takes its arguments in R0–R2 and leaves
 * its result in R0. Each one records its return target from R14, charges cycles to Scheduler, and
 * lets Recomp.HandleEvents run once the next event is due. It then pushes the registers it will
 * overwrite, plus R14, onto the memory stack at R13, and at exit pops them along with the saved
 * return address. Before calling another Funcs routine, R14 is set to the address just after the
 * call, with bit 0 set. SetVisualFlags calls nothing and only reads and updates two halfwords
 * inside the structure passed in R0.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Returns in R0 a base value plus the byte at offset 5 of the structure in R1. The
            /// base comes from GetMoveBasePower, unless the halfword at R1+2 equals 324; in that
            /// case the base is the signed halfword at offset 0x3C of the structure whose pointer
            /// sits at R0+0x70.
            /// </summary>
            public static void GetMovePower(RecompContext ctx)
            {
                // Return target with bit 0 cleared. At exit the popped address is compared against
                // it, so a normal return goes straight back to the C# caller instead of through
                // Recomp.IndirectJump.
                uint rt = ctx.R14 & ~1u;
                // Cycles are charged up front, and pending scheduler events run before any
                // register or memory state is touched.
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Pushes R4 at sp and R14 at sp+4; the exit path pops them in that same order, so
                // this layout must stay matched with L_Exit.
                sp -= 8;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                // Two sequential stores cost less than separate ones, so the saving reported for
                // the two words is taken back off the count.
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
                // The arguments move out of R0 and R1 because both are reused for the compare and
                // the call. R4 keeps the structure pointer across GetMoveBasePower because it was
                // pushed and is restored at exit.
                ctx.R2 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R1 = Loads.Halfword(ctx.R4 + 2, 0x00400040);
                // The constant is built in two steps: 0xA2 << 1 = 0x144 = 324. Only Z is set,
                // which is all the branch below reads.
                ctx.R0 = 0xa2;
                ctx.R0 <<= 1;
                ctx.Z = (ctx.R1 - ctx.R0) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Copies R4 into R0 as an add of zero. The sum always equals lhs, so C is
                        // never set and V is always false, while N and Z follow the pointer value.
                        uint lhs = ctx.R4;
                        uint rhs_20 = 0;
                        uint res_21 = lhs + rhs_20;
                        ctx.C = (res_21 < lhs);
                        ctx.V = ((int)(((lhs ^ res_21) & (rhs_20 ^ res_21))) < 0);
                        ctx.R0 = res_21;
                        ctx.N = (int)(res_21) < 0;
                        ctx.Z = res_21 == 0;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The link address is the instruction after the call with bit 0 set; the
                    // resume check below uses the same address with that bit clear.
                    ctx.R14 = 0x08071a5b;
                    Funcs.GetMoveBasePower(ctx);
                    // If the callee left the run unwinding, execution continues only when
                    // TryResumeAt accepts the address after the call. Otherwise the method returns
                    // at once, leaving its pushed words on the stack.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08071A5A)) return;
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // R4 still holds the structure passed in R1, so offset 5 is read from it and
                    // not from the callee's result.
                    ctx.R1 = Memory.Read8(ctx.R4 + 5, 0xE004E004);
                    {
                        // Base plus byte: for example, a base of 60 and a byte of 10 leave 70 in
                        // R0.
                        uint lhs = ctx.R0;
                        uint rhs_28 = ctx.R1;
                        uint res_29 = lhs + rhs_28;
                        ctx.C = (res_29 < lhs);
                        ctx.V = ((int)(((lhs ^ res_29) & (rhs_28 ^ res_29))) < 0);
                        ctx.R0 = res_29;
                        ctx.N = (int)(res_29) < 0;
                        ctx.Z = res_29 == 0;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // When the halfword equals 324, the pointer stored at offset 0x70 of the R0
                // argument (kept in R2) is loaded. The sign-extended halfword at its offset 0x3C
                // is then read, so a stored 0xFFFF becomes 0xFFFFFFFF.
                ctx.R0 = Loads.Word(ctx.R2 + 0x70, 0x5E405E40);
                ctx.R1 = 0x3c;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x19001900);
                // R4 is overwritten with the byte here, which does no harm because L_Exit restores
                // R4 from the stack.
                ctx.R4 = Memory.Read8(ctx.R4 + 5, 0xBC10BC10);
                {
                    uint lhs = ctx.R0;
                    uint rhs_52 = ctx.R4;
                    uint res_53 = lhs + rhs_52;
                    ctx.C = (res_53 < lhs);
                    ctx.V = ((int)(((lhs ^ res_53) & (rhs_52 ^ res_53))) < 0);
                    ctx.R0 = res_53;
                    ctx.N = (int)(res_53) < 0;
                    ctx.Z = res_53 == 0;
                }
L_Exit:
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 first, then the saved return address into R1, leaving R13 where it was
                // on entry.
                uint sp_p = ctx.R13;
                ctx.R4 = Memory.Read32(sp_p, 0x47084708);
                sp_p += 4;
                ctx.R1 = Memory.Read32(sp_p, 0xB500B500);
                ctx.R13 = sp_p + 4;
                uint branch_op = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(branch_op, (branch_op & 1) != 0);
                // A popped address equal to the entry R14 means a plain return.
                if ((branch_op & ~1u) == rt) return;
                // A target inside this routine's own address range raises Recomp.JumpError; any
                // other address is handed to Recomp.IndirectJump.
                if ((branch_op & ~1u) >= 0x08071A46 && (branch_op & ~1u) <= 0x08071A6F) throw Recomp.JumpError("GetMovePower", 0x08071A6E, branch_op);
                Recomp.IndirectJump(ctx, branch_op);
            }

            /// <summary>
            /// Reads the signed halfword at offset 2 of the structure in R0 and passes it to
            /// MonsterIDCanThrowItems. That routine's answer is turned into exactly 1 or 0 in R0 by
            /// testing only its low byte.
            /// </summary>
            public static void MonsterCanThrowItems(RecompContext ctx)
            {
                uint rt = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Only R14 is pushed, one word below R13, because no other register here needs
                // saving.
                Memory.Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                // R1 = 2 is the offset for the halfword load, and N and Z are set from it as a
                // flag-setting move would set them.
                ctx.R1 = 2;
                ctx.N = (ctx.R1) >= 0x80000000;
                ctx.Z = (ctx.R1) == 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xF8AFF8AF);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08071a7b;
                Funcs.MonsterIDCanThrowItems(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08071A7A)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte, so a returned 0x100 counts as false
                // and 0x01 as true.
                ctx.R0 <<= 24;
                ctx.Z = (ctx.R0) == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (1 & 0x80000000) != 0;
                    ctx.Z = (1) == 0;
                    ctx.R0 = 1;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = (0 & 0x80000000) != 0;
                ctx.Z = (0) == 0;
                ctx.R0 = 0;
L_Exit:
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_p = ctx.R13;
                // The return address is popped into R1, which then serves as the branch target, so
                // R1 is not kept for the caller.
                ctx.R1 = Memory.Read32(sp_p, 0u);
                ctx.R13 = sp_p + 4;
                uint branch_op = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(branch_op, (branch_op & 1) != 0);
                if ((branch_op & ~1u) == rt) return;
                if ((branch_op & ~1u) >= 0x08071A72 && (branch_op & ~1u) <= 0x08071A89) throw Recomp.JumpError("MonsterCanThrowItems", 0x08071A88, branch_op);
                Recomp.IndirectJump(ctx, branch_op);
            }

            /// <summary>
            /// Returns 1 only when three conditions hold: EntityIsValid reports true for the entity
            /// in R0, the byte at offset 0xA4 of the structure pointed to from entity+0x70 is not
            /// 1, and that structure's byte at offset 0x40 is neither 74 nor 71. Every other case
            /// returns 0.
            /// </summary>
            public static void sub_8071A8C(RecompContext ctx)
            {
                uint rt = ctx.R14 & ~1u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                sp -= 8;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R14);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp;
                {
                    // R4 keeps the entity pointer across the call, because EntityIsValid returns
                    // its answer in R0.
                    uint lhs = ctx.R0;
                    uint rhs_10 = 0;
                    uint res_11 = lhs + rhs_10;
                    ctx.C = (res_11 < lhs);
                    ctx.V = ((int)(((lhs ^ res_11) & (rhs_10 ^ res_11))) < 0);
                    ctx.R4 = res_11;
                    ctx.N = (int)(res_11) < 0;
                    ctx.Z = res_11 == 0;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08071a95;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08071A94)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result counts; zero skips straight to the 0
                // return.
                ctx.R0 <<= 24;
                ctx.Z = (ctx.R0) == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R1 holds the pointer loaded from entity+0x70 and is reused as the base for
                    // both byte reads.
                    ctx.R1 = Loads.Word(ctx.R4 + 0x70, 0x30A430A4);
                    ctx.R0 = ctx.R1;
                    ctx.R0 += 0xa4;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD00DD00D);
                    // A byte equal to 1 skips the rest of the tests and falls out to the 0 return.
                    ctx.Z = (ctx.R0 - 1) == 0;
                    ctx.C = ctx.R0 >= 1;
                    ctx.V = (int)(((ctx.R0 ^ 1) & (ctx.R0 ^ (ctx.R0 - 1))) & 0x80000000) != 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R1;
                        ctx.R0 += 0x40;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD001D001);
                        // 74 and 71 both lead to the R0 = 1 step below; any other value leads to
                        // L_NoMatch.
                        ctx.Z = (ctx.R0 - 74) == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = (ctx.R0 - 71) == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_NoMatch;
                            }
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Check;
L_NoMatch:
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0;
L_Check:
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The match result is inverted here. A match (nonzero) leaves the nested
                        // blocks for the 0 return, while no match returns 1. For example, byte 50
                        // gives 0 at L_NoMatch and so a result of 1, and byte 71 gives 1 and so a
                        // result of 0.
                        ctx.Z = (ctx.R0) == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.N = (1 & 0x80000000) != 0;
                            ctx.Z = (1) == 0;
                            ctx.R0 = 1;
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_Exit;
                        }
                    }
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = (0 & 0x80000000) != 0;
                ctx.Z = (0) == 0;
                ctx.R0 = 0;
L_Exit:
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp_p = ctx.R13;
                ctx.R4 = Memory.Read32(sp_p, 0x47084708);
                sp_p += 4;
                ctx.R1 = Memory.Read32(sp_p, 0u);
                ctx.R13 = sp_p + 4;
                uint branch_op = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(branch_op, (branch_op & 1) != 0);
                if ((branch_op & ~1u) == rt) return;
                if ((branch_op & ~1u) >= 0x08071A8E && (branch_op & ~1u) <= 0x08071AC9) throw Recomp.JumpError("sub_8071A8C", 0x08071AC8, branch_op);
                Recomp.IndirectJump(ctx, branch_op);
            }

            /// <summary>
            /// Updates two flag halfwords in the structure at R0, at offsets 334 (0xA7 &lt;&lt; 1)
            /// and 336 (0xA8 &lt;&lt; 1), for the bits in the 16-bit mask from R1. First, offset
            /// 336 records whether any masked bit was set at 334. Then offset 334 gets the masked
            /// bits set if the low byte of R2 is nonzero, and cleared otherwise. Returns 1 when the
            /// masked bits were all clear before and some are set now, else 0.
            /// </summary>
            public static void SetVisualFlags(RecompContext ctx)
            {
                uint rt = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(9, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Pushes R4, R5 and R14 (12 bytes), because R4 and R5 hold the mask and the
                // set/clear byte through all three steps.
                sp -= 12;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R14);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
                ctx.R3 = ctx.R0;
                // Shifting left and then right by 16 keeps only the low 16 bits, so R1 =
                // 0x12345678 gives the mask 0x5678. R2 keeps its low byte the same way.
                ctx.R1 = ctx.R1 << 16;
                ctx.R4 = ctx.R1 >>> 16;
                ctx.R2 = ctx.R2 << 24;
                ctx.R5 = ctx.R2 >>> 24;
                ctx.R1 = 0xa7;
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R3 + ctx.R1;
                // The current bits at offset 334 are tested before being changed; this old state
                // has to be copied first because the next step overwrites it.
                ctx.R0 = Loads.Halfword(ctx.R0, 0x28002800);
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.Z = (ctx.R0) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ctx.R0 = 0xa8;
                    ctx.R0 <<= 1;
                    ctx.R2 = ctx.R3 + ctx.R0;
                    ctx.R1 = Loads.Halfword(ctx.R2, 0x43084308);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    // Only 16 bits are stored, and the OR leaves the unmasked bits at offset 336
                    // as they were.
                    Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_SetSecond;
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0xa8;
                ctx.R0 <<= 1;
                ctx.R1 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Halfword(ctx.R1, 0x80088008);
                // ANDing with the inverted mask clears exactly the masked bits at offset 336 and
                // keeps all others.
                ctx.R0 = ctx.R0 & ~ctx.R4;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
L_SetSecond:
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Step two: a nonzero R5 sets the masked bits at offset 334, and zero clears them.
                ctx.Z = (ctx.R5) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ctx.R1 = 0xa7;
                    ctx.R1 <<= 1;
                    ctx.R2 = ctx.R3 + ctx.R1;
                    ctx.R1 = Loads.Halfword(ctx.R2, 0x43084308);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Result;
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0xa7;
                ctx.R0 <<= 1;
                ctx.R1 = ctx.R3 + ctx.R0;
                ctx.R0 = Loads.Halfword(ctx.R1, 0x80088008);
                ctx.R0 = ctx.R0 & ~ctx.R4;
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
L_Result:
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R1 = 336 is kept, because the second read below subtracts 2 from it to reach
                // 334.
                ctx.R1 = 0xa8;
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R3 + ctx.R1;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x28002800);
                ctx.R0 = ctx.R0 & ctx.R4;
                ctx.Z = (ctx.R0) == 0;
                ctx.C = true;
                ctx.V = false;
                // Any masked bit set in the saved old state gives 0. For example, with mask
                // 0x0004, offset 334 holding 0 and R5 = 1, offset 336 stays 0 and 334 becomes
                // 0x0004, so the result is 1. A second identical call copies 0x0004 into 336 and
                // returns 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 -= 2;
                    ctx.R0 = ctx.R3 + ctx.R1;
                    ctx.R0 = Loads.Halfword(ctx.R0, 0x28002800);
                    ctx.R0 = ctx.R0 & ctx.R4;
                    ctx.Z = (ctx.R0) == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = (1 & 0x80000000) != 0;
                        ctx.Z = (1) == 0;
                        ctx.R0 = 1;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = (0 & 0x80000000) != 0;
                ctx.Z = (0) == 0;
                ctx.R0 = 0;
L_Exit:
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp_p = ctx.R13;
                // Pops R4 and R5 together, then the return address from sp+8, mirroring the push
                // order at entry.
                ctx.R4 = Memory.Read32(sp_p, 0x47084708);
                ctx.R5 = Memory.Read32(sp_p + 4, 0x47084708);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp_p, 2);
                sp_p += 8;
                ctx.R1 = Memory.Read32(sp_p, 0xB5F0B5F0);
                ctx.R13 = sp_p + 4;
                uint branch_op = ctx.R1;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(branch_op, (branch_op & 1) != 0);
                if ((branch_op & ~1u) == rt) return;
                // A target inside this routine's own address range raises Recomp.JumpError instead
                // of being passed to Recomp.IndirectJump.
                if ((branch_op & ~1u) >= 0x08071ACE && (branch_op & ~1u) <= 0x08071B47) throw Recomp.JumpError("SetVisualFlags", 0x08071B46, branch_op);
                Recomp.IndirectJump(ctx, branch_op);
            }
        }
    }
}
