/*
 * Three routines each choose how to fill the destination passed in R0. They make the choice from
 * flag bytes in a record at R1 and, in two of them, from two bytes in a block reached through a
 * Word lookup. Each then calls exactly one helper: strcpy, a monster-name copier, sub_808D9DC or
 * sub_808DA0C, or sprintfStatic. All of them work on a shared RecompContext whose R0–R14 and
 * N/Z/C/V fields act as CPU registers, push callee registers onto a stack in emulated memory at
 * R13, and add their cost to Scheduler.Cycles as they run. Control leaves through a popped value:
 * it returns when that value matches the caller's R14, throws Recomp.JumpError when it falls
 * inside the routine's own address window, and calls Recomp.IndirectJump otherwise.
 */
using System;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes R0 as the destination for the chosen helper, R1 as a record base read at
            /// offsets 4, 6, 10, 64, 164, 200 and 228, and R2 as a value passed on only to
            /// sub_808D9DC. R4, R5 and SP come back with their entry values on a normal exit.
            /// </summary>
            public static void SetMessageArgument_2(RecompContext ctx) {
                // ra is the caller's R14 with bit 0 cleared; the exit clears bit 0 of the popped
                // value the same way, so either parity of the link value counts as a plain return.
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + ROMFetch(4, 3, 3, 2, 2);
                // The event check runs once, after the entry cost is charged and before any memory
                // access in the body.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // Pushes R4, R5 and R14 as one 12-byte block at SP-12, lowest register at the
                // lowest address; the exit pops the same three words, so SP ends at its entry
                // value.
                uint sp = ctx.R13;
                uint ea1 = sp - 12;
                Write32(ea1, ctx.R4);
                Write32(ea1 + 4, ctx.R5);
                Write32(ea1 + 8, ctx.R14);
                // The three stores form one block at ea1, so SequentialSaving is asked for that
                // base and a count of 3, and its result is taken off the running count.
                Scheduler.Cycles -= SequentialSaving(ea1, 3);
                ctx.R13 = sp - 12;
                // R0 and R2 are reused as scratch below, so the entry R0 is kept in R3 and the
                // entry R2 in R4 until the helper call; R4 was pushed first, so overwriting it is
                // allowed.
                ctx.R3 = ctx.R0;
                ctx.R4 = ctx.R2;
                ctx.R0 = 33797144;
                // R2 becomes a base from the Word result. The first byte tested is at R2 + 98826;
                // only if it is zero is the second tested, at R2 + 98832, because R5 grows by 6.
                ctx.R2 = Word(ctx.R0, 424679760);
                ctx.R5 = 98826;
                ctx.R0 = ctx.R2 + ctx.R5;
                ctx.R0 = Memory.Read8(ctx.R0, 3507081481);
                uint reg_32_33_ = ctx.R0;
                ctx.Z = reg_32_33_ == 0;
                // checkEntityFlag is cleared only when both block bytes are zero and the byte at
                // R1+228 is not 1. That case skips the offset-6 test and goes straight to the
                // offset-200 test.
                bool checkEntityFlag = true;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R5 = ctx.R5 + 6;
                    ctx.R0 = ctx.R2 + ctx.R5;
                    ctx.R0 = Memory.Read8(ctx.R0, 3506753796);
                    uint reg_32_34_ = ctx.R0;
                    ctx.Z = reg_32_34_ == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 228;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507212555);
                        // Subtracting 1 and testing for zero is an equality test. A byte of 1
                        // gives 0, sets Z and keeps the offset-6 test. Any other value, such as 0
                        // (which wraps to 4294967295), clears Z and skips it.
                        uint unsigned_subtraction_temp = ctx.R0 - 1;
                        uint reg_32_35_ = unsigned_subtraction_temp;
                        ctx.Z = reg_32_35_ == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            checkEntityFlag = false;
                        }
                    }
                }
                // copyFixedName means R0 already holds one of the constants handed to Word before
                // strcpy. It is set either by a nonzero byte at R1+6 here or by a byte of 2 at
                // R1+200 further down.
                bool copyFixedName = false;
                if (checkEntityFlag) {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1 + 6, 3490238472);
                    uint reg_32_36_ = ctx.R0;
                    ctx.Z = reg_32_36_ == 0;
                    // A zero byte at R1+6 leaves copyFixedName false and falls into the offset-200
                    // test; a nonzero byte picks the constant 135235976.
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135235976;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        copyFixedName = true;
                    }
                }
                // This block runs when the offset-6 test was skipped or found zero. It must come
                // before the strcpy block, because its byte-of-2 branch sets copyFixedName for
                // that block.
                if (!copyFixedName) {
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 200;
                    ctx.R0 = Memory.Read8(ctx.R0, 3507015944);
                    uint unsigned_subtraction_temp2 = ctx.R0 - 2;
                    uint reg_32_37_ = unsigned_subtraction_temp2;
                    ctx.Z = reg_32_37_ == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // Offset 6 is read again here. On the path through the earlier test it is
                        // already known to be zero, but when checkEntityFlag was cleared this is
                        // its first read.
                        ctx.R0 = Memory.Read8(ctx.R1 + 6, 3491090453);
                        uint reg_32_39_ = ctx.R0;
                        ctx.Z = reg_32_39_ == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 4 + ROMFetch(6, 2, 3, 2, 3);
                            // R1 becomes the Word result plus byte(R1+10) × 100 + 36344. For
                            // example, a byte of 3 adds 300 + 36344 = 36644. The byte is at most
                            // 255, so the product stays at or below 25500 and can't overflow.
                            ctx.R2 = 33797212;
                            ctx.R1 = Memory.Read8(ctx.R1 + 10, 1128809288);
                            ctx.R0 = 100;
                            // Multiply is charged with R0 already set to 100, before the product
                            // is formed.
                            Scheduler.Cycles += Multiply(ctx.R0);
                            uint reg_32_42_ = (uint)(ctx.R1 * ctx.R0);
                            ctx.R0 = reg_32_42_;
                            ctx.R1 = 36344;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Word(ctx.R2, 471342104);
                            ctx.R1 = ctx.R1 + ctx.R0;
                            // Sets up the arguments for sub_808D9DC: R0 is the entry R0 kept in
                            // R3, R1 is the address just computed, and R2 is the entry R2 kept in
                            // R4.
                            ctx.R0 = ctx.R3;
                            uint reg_32_3894_ = ctx.R4;
                            uint reg_32_3895_ = 0;
                            // Adding zero acts as a flag-setting move. N and Z follow the value, C
                            // is never set because the sum can't be below the operand, and V is
                            // always false because (x ^ x) is 0, so the AND term is 0.
                            uint unsigned_addition_temp4 = reg_32_3894_ + reg_32_3895_;
                            ctx.N = (int)unsigned_addition_temp4 < 0;
                            ctx.Z = unsigned_addition_temp4 == 0;
                            ctx.C = unsigned_addition_temp4 < reg_32_3894_;
                            ctx.V = (int)((reg_32_3894_ ^ unsigned_addition_temp4) & (reg_32_3895_ ^ unsigned_addition_temp4)) < 0;
                            ctx.R2 = unsigned_addition_temp4;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            // R14 gets the resume value plus 1; the check after the call passes
                            // the even value, matching the bit-0 masking used for ra.
                            ctx.R14 = 134678875;
                            sub_808D9DC(ctx);
                            // If the callee leaves an unwinding state that can't resume here, the
                            // routine returns at once without popping its frame.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134678874)) return;
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 + 64;
                            ctx.R0 = Memory.Read8(ctx.R0, 3489976324);
                            // A byte of 74 at R1+64 leads to the Yellow copier. For any other
                            // value the byte at R1+164 decides: 1 leads to Yellow and anything
                            // else to Cyan.
                            uint unsigned_subtraction_temp3 = ctx.R0 - 74;
                            uint reg_32_40_ = unsigned_subtraction_temp3;
                            ctx.Z = reg_32_40_ == 0;
                            bool copyCyan = false;
                            if (ctx.Z) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R1;
                                ctx.R0 = ctx.R0 + 164;
                                ctx.R0 = Memory.Read8(ctx.R0, 3506819333);
                                uint unsigned_subtraction_temp4 = ctx.R0 - 1;
                                uint reg_32_41_ = unsigned_subtraction_temp4;
                                ctx.Z = reg_32_41_ == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    copyCyan = true;
                                }
                            }
                            if (!copyCyan) {
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = 4;
                                // Both copiers get R0 set to the entry R0 from R3 and R1 set to
                                // the sign-extended halfword at R1+4. For example, a stored 65535
                                // arrives as 4294967295.
                                ctx.R1 = SignedHalfword(ctx.R1 + ctx.R0, 4028428316);
                                uint reg_32_3890_ = ctx.R3;
                                uint reg_32_3891_ = 0;
                                uint unsigned_addition_temp2 = reg_32_3890_ + reg_32_3891_;
                                ctx.N = (int)unsigned_addition_temp2 < 0;
                                ctx.Z = unsigned_addition_temp2 == 0;
                                ctx.C = unsigned_addition_temp2 < reg_32_3890_;
                                ctx.V = (int)((reg_32_3890_ ^ unsigned_addition_temp2) & (reg_32_3891_ ^ unsigned_addition_temp2)) < 0;
                                ctx.R0 = unsigned_addition_temp2;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134678837;
                                CopyYellowMonsterNametoBuffer(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134678836)) return;
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                // This path puts the offset 4 in R5 rather than R0; R5 is restored
                                // from the frame on exit, so the value does not outlive the
                                // routine.
                                ctx.R5 = 4;
                                ctx.R1 = SignedHalfword(ctx.R1 + ctx.R5, 4028428316);
                                uint reg_32_3892_ = ctx.R3;
                                uint reg_32_3893_ = 0;
                                uint unsigned_addition_temp3 = reg_32_3892_ + reg_32_3893_;
                                ctx.N = (int)unsigned_addition_temp3 < 0;
                                ctx.Z = unsigned_addition_temp3 == 0;
                                ctx.C = unsigned_addition_temp3 < reg_32_3892_;
                                ctx.V = (int)((reg_32_3892_ ^ unsigned_addition_temp3) & (reg_32_3893_ ^ unsigned_addition_temp3)) < 0;
                                ctx.R0 = unsigned_addition_temp3;
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134678849;
                                CopyCyanMonsterNametoBuffer(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134678848)) return;
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    } else {
                        // A byte of 2 at R1+200 picks the constant 135235944 with no further tests
                        // and leaves the rest to the strcpy block.
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135235944;
                        copyFixedName = true;
                    }
                }
                if (copyFixedName) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // strcpy gets R0 set to the entry R0 and R1 set to the Word result for
                    // whichever constant was chosen.
                    ctx.R1 = Word(ctx.R0, 4030853185);
                    uint reg_32_3888_ = ctx.R3;
                    uint reg_32_3889_ = 0;
                    uint unsigned_addition_temp = reg_32_3888_ + reg_32_3889_;
                    ctx.N = (int)unsigned_addition_temp < 0;
                    ctx.Z = unsigned_addition_temp == 0;
                    ctx.C = unsigned_addition_temp < reg_32_3888_;
                    ctx.V = (int)((reg_32_3888_ ^ unsigned_addition_temp) & (reg_32_3889_ ^ unsigned_addition_temp)) < 0;
                    ctx.R0 = unsigned_addition_temp;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134678793;
                    strcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134678792)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Pops R4 and R5 from the first two frame words and then the saved R14 into R0. SP
                // rises by 8 and then by 4, which returns it to its entry value.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint sp2 = ctx.R13;
                uint ea2 = sp2;
                ctx.R4 = Memory.Read32(ea2, 1191200512);
                ctx.R5 = Memory.Read32(ea2 + 4, 1191200512);
                Scheduler.Cycles -= SequentialSaving(ea2, 2);
                ctx.R13 = sp2 + 8;
                uint sp3 = ctx.R13;
                uint ea3 = sp3;
                ctx.R0 = Memory.Read32(ea3, 3025974364);
                ctx.R13 = sp3 + 4;
                uint reg_32_3896_ = ctx.R0;
                Scheduler.Cycles += JumpCycles(reg_32_3896_, (reg_32_3896_ & 1) != 0);
                // A match with ra is a plain return. Otherwise the unsigned subtraction turns a
                // range test into one compare: targets in [134678710, 134678888) throw, such as
                // 134678720, which gives 10 < 178. A target below the base wraps to a huge value
                // and goes to IndirectJump.
                if ((reg_32_3896_ & ~1u) != ra) {
                    if ((reg_32_3896_ & ~1u) - 134678710 < 178) {
                        throw Recomp.JumpError("SetMessageArgument_2", 134678878, reg_32_3896_);
                    }
                    Recomp.IndirectJump(ctx, reg_32_3896_);
                }
            }
            
            // Emitted from 0x8070968
            public static void sub_8070968(RecompContext ctx) {
                // Uses the same entry and exit pattern but pushes only R4 and R14 (8 bytes). It
                // takes R0 as the destination, R1 as a record base and R2 as an extra value, and
                // tests only the bytes at R1+200 and R1+6.
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                uint ea = sp - 8;
                Write32(ea, ctx.R4);
                Write32(ea + 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ea, 2);
                ctx.R13 = sp - 8;
                // R4 keeps the entry R0 and R3 keeps the entry R2 for the calls; R2 itself is also
                // left untouched until the sprintfStatic path adds 48 to it.
                ctx.R4 = ctx.R0;
                ctx.R3 = ctx.R2;
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 200;
                ctx.R0 = Memory.Read8(ctx.R0, 3507212555);
                // A byte equal to 2 at R1+200 goes to sprintfStatic; any other value goes to the
                // offset-6 test.
                uint unsigned_subtraction_temp = ctx.R0 - 2;
                uint reg_32_43_ = unsigned_subtraction_temp;
                ctx.Z = reg_32_43_ == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1 + 6, 3490041861);
                    uint reg_32_45_ = ctx.R0;
                    ctx.Z = reg_32_45_ == 0;
                    // A zero byte at R1+6 leads to sub_808D9DC with R0 set to the entry R0, R1 set
                    // to the Word result plus byte(R1+10) × 100 + 36344, and R2 set to the entry
                    // R2. A nonzero byte leads to CopyCyanMonsterNametoBuffer with R1 set to the
                    // signed halfword at R1+4.
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 4 + ROMFetch(6, 2, 3, 2, 3);
                        ctx.R2 = 33797212;
                        ctx.R1 = Memory.Read8(ctx.R1 + 10, 1128809288);
                        ctx.R0 = 100;
                        Scheduler.Cycles += Multiply(ctx.R0);
                        uint reg_32_46_ = (uint)(ctx.R1 * ctx.R0);
                        ctx.R0 = reg_32_46_;
                        ctx.R1 = 36344;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = Word(ctx.R2, 471866400);
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = ctx.R4;
                        uint reg_32_3901_ = ctx.R3;
                        uint reg_32_3902_ = 0;
                        uint unsigned_addition_temp3 = reg_32_3901_ + reg_32_3902_;
                        ctx.N = (int)unsigned_addition_temp3 < 0;
                        ctx.Z = unsigned_addition_temp3 == 0;
                        ctx.C = unsigned_addition_temp3 < reg_32_3901_;
                        ctx.V = (int)((reg_32_3901_ ^ unsigned_addition_temp3) & (reg_32_3902_ ^ unsigned_addition_temp3)) < 0;
                        ctx.R2 = unsigned_addition_temp3;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134678971;
                        sub_808D9DC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134678970)) return;
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = 4;
                        ctx.R1 = SignedHalfword(ctx.R1 + ctx.R0, 4028428316);
                        uint reg_32_3899_ = ctx.R4;
                        uint reg_32_3900_ = 0;
                        uint unsigned_addition_temp2 = reg_32_3899_ + reg_32_3900_;
                        ctx.N = (int)unsigned_addition_temp2 < 0;
                        ctx.Z = unsigned_addition_temp2 == 0;
                        ctx.C = unsigned_addition_temp2 < reg_32_3899_;
                        ctx.V = (int)((reg_32_3899_ ^ unsigned_addition_temp2) & (reg_32_3900_ ^ unsigned_addition_temp2)) < 0;
                        ctx.R0 = unsigned_addition_temp2;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134678945;
                        CopyCyanMonsterNametoBuffer(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134678944)) return;
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    Scheduler.Cycles += 3 + ROMFetch(4, 2, 2, 1, 2);
                    // sprintfStatic gets R0 set to the entry R0, R1 set to 135294884, R2 set to
                    // the entry R2 plus 48 (256 becomes 304), and R3 set to the Word result for
                    // 135235956. R3 no longer holds the entry R2 after this.
                    ctx.R1 = 135294884;
                    ctx.R2 = ctx.R2 + 48;
                    ctx.R0 = 135235956;
                    ctx.R3 = Word(ctx.R0, 4154259356);
                    uint reg_32_3897_ = ctx.R4;
                    uint reg_32_3898_ = 0;
                    uint unsigned_addition_temp = reg_32_3897_ + reg_32_3898_;
                    ctx.N = (int)unsigned_addition_temp < 0;
                    ctx.Z = unsigned_addition_temp == 0;
                    ctx.C = unsigned_addition_temp < reg_32_3897_;
                    ctx.V = (int)((reg_32_3897_ ^ unsigned_addition_temp) & (reg_32_3898_ ^ unsigned_addition_temp)) < 0;
                    ctx.R0 = unsigned_addition_temp;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134678919;
                    sprintfStatic(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134678918)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Pops R4 and then the saved R14 into R0, bringing SP back to its entry value.
                // Non-return targets in [134678890, 134678984) throw JumpError and all other
                // targets go to IndirectJump.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint sp2 = ctx.R13;
                uint ea2 = sp2;
                ctx.R4 = Memory.Read32(ea2, 1191200512);
                ctx.R13 = sp2 + 4;
                uint sp3 = ctx.R13;
                uint ea3 = sp3;
                ctx.R0 = Memory.Read32(ea3, 3025974364);
                ctx.R13 = sp3 + 4;
                uint reg_32_3903_ = ctx.R0;
                Scheduler.Cycles += JumpCycles(reg_32_3903_, (reg_32_3903_ & 1) != 0);
                if ((reg_32_3903_ & ~1u) != ra) {
                    if ((reg_32_3903_ & ~1u) - 134678890 < 94) {
                        throw Recomp.JumpError("sub_8070968", 134678974, reg_32_3903_);
                    }
                    Recomp.IndirectJump(ctx, reg_32_3903_);
                }
            }
            
            /// <summary>
            /// Uses the same decision tree as SetMessageArgument_2 with different constants and
            /// helpers. It pushes only R4 and R14, keeps the entry R0 in R3, and uses R4 for the
            /// 98826 offset because R2 is not passed on.
            /// </summary>
            public static void CopyEntityNameForDungeonExitSummary(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + ROMFetch(3, 3, 3, 2, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint sp = ctx.R13;
                uint ea = sp - 8;
                Write32(ea, ctx.R4);
                Write32(ea + 4, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ea, 2);
                ctx.R13 = sp - 8;
                ctx.R3 = ctx.R0;
                ctx.R0 = 33797144;
                // The block bytes tested are at the Word result + 98826 and, if that is zero, at +
                // 98832.
                ctx.R2 = Word(ctx.R0, 420485392);
                ctx.R4 = 98826;
                ctx.R0 = ctx.R2 + ctx.R4;
                ctx.R0 = Memory.Read8(ctx.R0, 3507081481);
                uint reg_32_47_ = ctx.R0;
                ctx.Z = reg_32_47_ == 0;
                bool checkEntityFlag = true;
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R4 + 6;
                    ctx.R0 = ctx.R2 + ctx.R4;
                    ctx.R0 = Memory.Read8(ctx.R0, 3506753796);
                    uint reg_32_48_ = ctx.R0;
                    ctx.Z = reg_32_48_ == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 228;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507147018);
                        uint unsigned_subtraction_temp = ctx.R0 - 1;
                        uint reg_32_49_ = unsigned_subtraction_temp;
                        ctx.Z = reg_32_49_ == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            checkEntityFlag = false;
                        }
                    }
                }
                bool copyFixedName = false;
                if (checkEntityFlag) {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1 + 6, 3490172935);
                    uint reg_32_51_ = ctx.R0;
                    ctx.Z = reg_32_51_ == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        // A nonzero byte at R1+6 picks 135235988. A byte of 2 at R1+200 further
                        // down picks 135235956 instead, and both go through the same strcpy block.
                        ctx.R0 = 135235988;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        copyFixedName = true;
                    }
                }
                if (!copyFixedName) {
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 200;
                    ctx.R0 = Memory.Read8(ctx.R0, 3507015944);
                    uint unsigned_subtraction_temp2 = ctx.R0 - 2;
                    uint reg_32_52_ = unsigned_subtraction_temp2;
                    ctx.Z = reg_32_52_ == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1 + 6, 3490041861);
                        uint reg_32_53_ = ctx.R0;
                        ctx.Z = reg_32_53_ == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 2, 3);
                            // sub_808DA0C gets R0 set to the entry R0 and R1 set to the Word
                            // result plus byte(R1+10) × 100 + 36344. R2 still holds 33797212 at
                            // the call, since nothing overwrites it in between.
                            ctx.R2 = 33797212;
                            ctx.R1 = Memory.Read8(ctx.R1 + 10, 1128809288);
                            ctx.R0 = 100;
                            Scheduler.Cycles += Multiply(ctx.R0);
                            uint reg_32_54_ = (uint)(ctx.R1 * ctx.R0);
                            ctx.R0 = reg_32_54_;
                            ctx.R1 = 36344;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Word(ctx.R2, 471342104);
                            ctx.R1 = ctx.R1 + ctx.R0;
                            uint reg_32_3908_ = ctx.R3;
                            uint reg_32_3909_ = 0;
                            uint unsigned_addition_temp3 = reg_32_3908_ + reg_32_3909_;
                            ctx.N = (int)unsigned_addition_temp3 < 0;
                            ctx.Z = unsigned_addition_temp3 == 0;
                            ctx.C = unsigned_addition_temp3 < reg_32_3908_;
                            ctx.V = (int)((reg_32_3908_ ^ unsigned_addition_temp3) & (reg_32_3909_ ^ unsigned_addition_temp3)) < 0;
                            ctx.R0 = unsigned_addition_temp3;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134679113;
                            sub_808DA0C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679112)) return;
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            ctx.R0 = 4;
                            // There is no Yellow/Cyan split here: a nonzero byte at R1+6 goes to
                            // CopyMonsterNameToBuffer with R1 set to the signed halfword at R1+4.
                            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R0, 4028428316);
                            uint reg_32_3906_ = ctx.R3;
                            uint reg_32_3907_ = 0;
                            uint unsigned_addition_temp2 = reg_32_3906_ + reg_32_3907_;
                            ctx.N = (int)unsigned_addition_temp2 < 0;
                            ctx.Z = unsigned_addition_temp2 == 0;
                            ctx.C = unsigned_addition_temp2 < reg_32_3906_;
                            ctx.V = (int)((reg_32_3906_ ^ unsigned_addition_temp2) & (reg_32_3907_ ^ unsigned_addition_temp2)) < 0;
                            ctx.R0 = unsigned_addition_temp2;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134679089;
                            CopyMonsterNameToBuffer(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679088)) return;
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135235956;
                        copyFixedName = true;
                    }
                }
                if (copyFixedName) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // strcpy gets R0 set to the entry R0 and R1 set to the Word result for the
                    // constant chosen above.
                    ctx.R1 = Word(ctx.R0, 4030853185);
                    uint reg_32_3904_ = ctx.R3;
                    uint reg_32_3905_ = 0;
                    uint unsigned_addition_temp = reg_32_3904_ + reg_32_3905_;
                    ctx.N = (int)unsigned_addition_temp < 0;
                    ctx.Z = unsigned_addition_temp == 0;
                    ctx.C = unsigned_addition_temp < reg_32_3904_;
                    ctx.V = (int)((reg_32_3904_ ^ unsigned_addition_temp) & (reg_32_3905_ ^ unsigned_addition_temp)) < 0;
                    ctx.R0 = unsigned_addition_temp;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134679065;
                    strcpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134679064)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Pops R4 and then the saved R14 into R0, bringing SP back to its entry value.
                // Non-return targets in [134678986, 134679128) throw JumpError.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint sp2 = ctx.R13;
                uint ea2 = sp2;
                ctx.R4 = Memory.Read32(ea2, 1191200512);
                ctx.R13 = sp2 + 4;
                uint sp3 = ctx.R13;
                uint ea3 = sp3;
                ctx.R0 = Memory.Read32(ea3, 0);
                ctx.R13 = sp3 + 4;
                uint reg_32_3910_ = ctx.R0;
                Scheduler.Cycles += JumpCycles(reg_32_3910_, (reg_32_3910_ & 1) != 0);
                if ((reg_32_3910_ & ~1u) != ra) {
                    if ((reg_32_3910_ & ~1u) - 134678986 < 142) {
                        throw Recomp.JumpError("CopyEntityNameForDungeonExitSummary", 134679116, reg_32_3910_);
                    }
                    Recomp.IndirectJump(ctx, reg_32_3910_);
                }
            }
        }
    }
}
