/*
 * Runs the routine at 0x08041168 on the shared RecompContext, charging ROMFetch cycles throughout.
 * It saves R4–R7, LR and R8–R10 on the emulated stack, reserves a 24-byte frame, and keeps its
 * four arguments R0–R3 in R8, R6, R7 and R9 across a chain of calls. Results of
 * MoveHasSpecialEffect, GetApparentWeather and GetEffectiveMoveId produce a 16-bit value kept in
 * R10. EntityIsValid and sub_80414C0 then decide whether a record is built at SP+0..SP+23 and
 * handed to sub_8041500 and sub_800EBC8. That is followed by a loop calling DungeonRunFrameActions
 * until sub_800E9A8 returns a zero low byte. Every call is followed by the same unwinding check,
 * and the epilogue returns through the saved link register, treating a mismatched target as a
 * jump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8041168(LibRecomp.RecompContext ctx) {
            // Keeps the caller's return address with bit 0 cleared so the epilogue can tell a
            // plain return from a jump elsewhere; bit 0 only marks Thumb state and is not part of
            // the address.
            uint r14 = ctx.R14 & ~1U;
            // Charges the fetch cycles of the opening block; if the running count has reached
            // NextEvent, pending scheduler events are handled before any guest register or memory
            // changes.
            Cycles += ROMFetch(9, 2, 2, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Emulates a descending push of five words: SP drops by 20 and R4, R5, R6, R7 and
                // the link register land at SP+0..SP+16 in ascending register order, the order the
                // final pop reads them back in.
                uint ___original_addend___ = ctx.R13;
                uint ___int_addend___ = unchecked (0U - 20U);
                uint ___original_sp___ = ___original_addend___;
                uint ___loop_sp___ = unchecked ((uint)(___original_sp___ + ((uint)___int_addend___)));
                Write32(___loop_sp___, ctx.R4);
                Write32(unchecked (___loop_sp___ + 4), ctx.R5);
                Write32(unchecked (___loop_sp___ + 8), ctx.R6);
                Write32(unchecked (___loop_sp___ + 12), ctx.R7);
                Write32(unchecked (___loop_sp___ + 16), ctx.R14);
                Cycles -= SequentialSaving(___loop_sp___, 5);
                ctx.R13 = unchecked ((uint)(___original_sp___ + ((uint)___int_addend___)));
            }
            // R8–R10 are staged through R5–R7, whose own values are already saved, so the high
            // registers can be pushed as a second block; the epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                // Pushes the staged copies: SP drops by 12, with R8's value at SP+0, R9's at SP+4
                // and R10's at SP+8.
                uint ___original_addend___ = ctx.R13;
                uint ___int_addend___ = unchecked (0U - 12U);
                uint ___original_sp___ = ___original_addend___;
                uint ___loop_sp___ = unchecked ((uint)(___original_sp___ + ((uint)___int_addend___)));
                Write32(___loop_sp___, ctx.R5);
                Write32(unchecked (___loop_sp___ + 4), ctx.R6);
                Write32(unchecked (___loop_sp___ + 8), ctx.R7);
                Cycles -= SequentialSaving(___loop_sp___, 3);
                ctx.R13 = unchecked ((uint)(___original_sp___ + ((uint)___int_addend___)));
            }
            {
                // Reserves a 24-byte local frame. The code below uses SP+0..SP+7 as halfwords and
                // SP+8, SP+12, SP+16 and SP+20 as words, and passes SP itself as a pointer to the
                // whole block.
                uint ___original_addend___ = ctx.R13;
                uint ___int_addend___ = unchecked (0U - 24U);
                ctx.R13 = unchecked ((uint)(___original_addend___ + ((uint)___int_addend___)));
            }
            // Moves the four incoming arguments into registers that survive the calls below: R8 =
            // first, R6 = second, R7 = third, R9 = fourth. R0 is left as it is, so
            // MoveHasSpecialEffect still receives the first argument.
            ctx.R8 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.R9 = ctx.R3;
            {
                // Flag-setting copy through an add of zero: R1 gets the third argument for
                // MoveHasSpecialEffect. Adding 0 can never carry or overflow, so C and V always
                // end up false here.
                uint ___op1__ = ctx.R7;
                uint ___op2__ = unchecked ((uint)0u);
                uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                ctx.N = unchecked ((int)___result__) < 0;
                ctx.Z = ___result__ == 0u;
                ctx.C = ___result__ < ___op1__;
                ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                ctx.R1 = ___result__;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Sets the link register to the return address with bit 0 set for Thumb; the check
            // after the call uses the same address with bit 0 cleared.
            ctx.R14 = 0x8041183u;
            MoveHasSpecialEffect(ctx);
            // If an unwind is in progress and Recomp.TryResumeAt does not accept this return
            // point, the routine returns at once without running its epilogue. The same check
            // follows every call below.
            if (IsUnwinding && !Recomp.TryResumeAt(0x08041182u)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = ctx.R0;
            {
                // Compare with zero: subtracting 0 always leaves C set and V clear, so only Z
                // matters for the branch.
                uint ___op1__ = ctx.R5;
                uint ___op2__ = unchecked ((uint)0u);
                uint ___result__ = unchecked (___op1__ - ___op2__);
                ctx.N = unchecked ((int)___result__) < 0;
                ctx.Z = ___result__ == 0u;
                ctx.C = ___op1__ >= ___op2__;
                ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
            }
            // Normalises the MoveHasSpecialEffect result in R5 to 0 or 1: zero stays zero, and any
            // nonzero value such as 0x100 becomes 1. The two arms differ otherwise only in the
            // fetch cycles charged.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                {
                    uint ___value__ = 1u;
                    ctx.N = unchecked ((int)___value__) < 0;
                    ctx.Z = ___value__ == 0u;
                    ctx.R5 = ___value__;
                }
            }
            Cycles += unchecked (1 + (ROMFetch(2, 0, 1, 0, 1)));
            // R4 takes the unsigned halfword at offset 2 of the third argument and is held until
            // it becomes GetEffectiveMoveId's first argument. GetApparentWeather meanwhile runs on
            // the first argument.
            ctx.R4 = Halfword(unchecked (ctx.R7 + 2u), 0xF03DF03Du);
            ctx.R0 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8041193u;
            GetApparentWeather(ctx);
            if (IsUnwinding && !Recomp.TryResumeAt(0x08041192u)) {
                return;
            }
            Cycles += ROMFetch(7, 0, 0, 0, 0);
            // The shift pair keeps only the low byte of the GetApparentWeather result, e.g.
            // 0x12345603 becomes 0x03, which is passed as the second argument.
            ctx.R1 = ctx.R0;
            ctx.R1 = unchecked (ctx.R1 << 24);
            ctx.R1 = unchecked (ctx.R1 >> 24);
            ctx.R0 = ctx.R4;
            {
                // R2 gets the 0/1 flag from R5 as the third argument of GetEffectiveMoveId.
                uint ___op1__ = ctx.R5;
                uint ___op2__ = unchecked ((uint)0u);
                uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                ctx.N = unchecked ((int)___result__) < 0;
                ctx.Z = ___result__ == 0u;
                ctx.C = ___result__ < ___op1__;
                ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                ctx.R2 = ___result__;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80411A1u;
            GetEffectiveMoveId(ctx);
            if (IsUnwinding && !Recomp.TryResumeAt(0x080411A0u)) {
                return;
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // Shifting left then logically right by 16 zero-extends the result to 16 bits, e.g.
            // 0xABCD1234 becomes 0x1234. The carry comes from bit 15 of the shifted value, which
            // is always zero after the left shift.
            ctx.R0 = unchecked (ctx.R0 << 16);
            {
                uint ___value__ = unchecked ((uint)((ctx.R0) >> 16));
                ctx.N = unchecked ((int)___value__) < 0;
                ctx.Z = ___value__ == 0u;
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = ___value__;
            }
            // R10 keeps this 16-bit value until the epilogue: it is passed to sub_800ECB8 now,
            // written to SP+0 later and passed to sub_800EEE0.
            ctx.R10 = ctx.R0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80411ABu;
            sub_800ECB8(ctx);
            if (IsUnwinding && !Recomp.TryResumeAt(0x080411AAu)) {
                return;
            }
            Cycles += unchecked (1 + (ROMFetch(3, 1, 2, 0, 1)));
            // R5 becomes the signed halfword at offset 4 of the pointer sub_800ECB8 returns; it
            // later decides whether sub_800ECA4 runs. SP+20 is cleared so it stays zero unless the
            // EntityIsValid test below succeeds.
            ctx.R1 = 4u;
            ctx.R5 = SignedHalfword(unchecked (ctx.R0 + ctx.R1), 0x92059205u);
            ctx.R2 = 0u;
            Write32(unchecked (ctx.R13 + 20), ctx.R2);
            {
                // R0 gets the second argument for EntityIsValid.
                uint ___op1__ = ctx.R6;
                uint ___op2__ = unchecked ((uint)0u);
                uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                ctx.N = unchecked ((int)___result__) < 0;
                ctx.Z = ___result__ == 0u;
                ctx.C = ___result__ < ___op1__;
                ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                ctx.R0 = ___result__;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80411B9u;
            EntityIsValid(ctx);
            if (IsUnwinding && !Recomp.TryResumeAt(0x080411B8u)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: shifting left by 24 drops bits 8–31, so a
            // return of 0x100 tests as zero.
            ctx.R0 = unchecked (ctx.R0 << 24);
            {
                uint ___op1__ = ctx.R0;
                uint ___op2__ = unchecked ((uint)0u);
                uint ___result__ = unchecked (___op1__ - ___op2__);
                ctx.N = unchecked ((int)___result__) < 0;
                ctx.Z = ___result__ == 0u;
                ctx.C = ___op1__ >= ___op2__;
                ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
            }
            // A nonzero low byte stores the word at offset 112 of the second argument in SP+20 and
            // calls sub_8042768 with the second argument. Either call's R0 result reaches L0.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += unchecked (1 + (ROMFetch(2, 0, 1, 1, 1)));
                // This is the only nonzero value SP+20 can receive; at L1 it selects which of the
                // two record layouts is built.
                ctx.R0 = Word(unchecked (ctx.R6 + 112u), 0x1C301C30u);
                Write32(unchecked (ctx.R13 + 20), ctx.R0);
                {
                    uint ___op1__ = ctx.R6;
                    uint ___op2__ = unchecked ((uint)0u);
                    uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                    ctx.N = unchecked ((int)___result__) < 0;
                    ctx.Z = ___result__ == 0u;
                    ctx.C = ___result__ < ___op1__;
                    ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                    ctx.R0 = ___result__;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80411C9u;
                sub_8042768(ctx);
                if (IsUnwinding && !Recomp.TryResumeAt(0x080411C8u)) {
                    return;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Reached only when EntityIsValid gave a zero low byte; SP+20 stays zero and the
            // fourth argument goes to sub_803F428.
            ctx.R0 = ctx.R9;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80411D1u;
            sub_803F428(ctx);
            if (IsUnwinding && !Recomp.TryResumeAt(0x080411D0u)) {
                return;
            }
        // Both paths join here with a call result in R0; a zero low byte skips straight to the
        // epilogue.
        L0:;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = unchecked (ctx.R0 << 24);
            {
                uint ___op1__ = ctx.R0;
                uint ___op2__ = unchecked ((uint)0u);
                uint ___result__ = unchecked (___op1__ - ___op2__);
                ctx.N = unchecked ((int)___result__) < 0;
                ctx.Z = ___result__ == 0u;
                ctx.C = ___op1__ >= ___op2__;
                ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
            }
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // Passes the first and third arguments to sub_80414C0; the low byte of its result,
                // kept in R4, must be zero for the rest to run.
                ctx.R0 = ctx.R8;
                {
                    uint ___op1__ = ctx.R7;
                    uint ___op2__ = unchecked ((uint)0u);
                    uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                    ctx.N = unchecked ((int)___result__) < 0;
                    ctx.Z = ___result__ == 0u;
                    ctx.C = ___result__ < ___op1__;
                    ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                    ctx.R1 = ___result__;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80411DFu;
                sub_80414C0(ctx);
                if (IsUnwinding && !Recomp.TryResumeAt(0x080411DEu)) {
                    return;
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = unchecked (ctx.R0 << 24);
                ctx.R4 = unchecked (ctx.R0 >> 24);
                {
                    uint ___op1__ = ctx.R4;
                    uint ___op2__ = unchecked ((uint)0u);
                    uint ___result__ = unchecked (___op1__ - ___op2__);
                    ctx.N = unchecked ((int)___result__) < 0;
                    ctx.Z = ___result__ == 0u;
                    ctx.C = ___op1__ >= ___op2__;
                    ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
                }
                // A nonzero R4 ends the routine. With R4 zero, the signed halfword in R5 must also
                // be nonzero before sub_800ECA4 is called with it.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint ___op1__ = ctx.R5;
                        uint ___op2__ = unchecked ((uint)0u);
                        uint ___result__ = unchecked (___op1__ - ___op2__);
                        ctx.N = unchecked ((int)___result__) < 0;
                        ctx.Z = ___result__ == 0u;
                        ctx.C = ___op1__ >= ___op2__;
                        ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
                    }
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        {
                            uint ___op1__ = ctx.R0;
                            uint ___op2__ = unchecked ((uint)0u);
                            uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                            ctx.N = unchecked ((int)___result__) < 0;
                            ctx.Z = ___result__ == 0u;
                            ctx.C = ___result__ < ___op1__;
                            ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                            ctx.R0 = ___result__;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80411F1u;
                        sub_800ECA4(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x080411F0u)) {
                            return;
                        }
                        Cycles += unchecked (1 + (ROMFetch(3, 0, 1, 0, 1)));
                        // R5 is replaced by the word at offset 28 of the pointer sub_800ECA4
                        // returns and compared with -1, built as 0 - 1 = 0xFFFFFFFF. Only Z is
                        // computed because only equality is tested.
                        ctx.R5 = Word(unchecked (ctx.R0 + 28u), 0x42404240u);
                        ctx.R0 = 1u;
                        ctx.R0 = unchecked (0U - ctx.R0);
                        {
                            uint ___op1__ = ctx.R5;
                            uint ___op2__ = ctx.R0;
                            uint ___result__ = unchecked (___op1__ - ___op2__);
                            ctx.Z = ___result__ == 0u;
                        }
                        // SP+8 is filled by sub_800569C only when that word is not -1 and
                        // EntityIsValid again accepts the second argument; otherwise the code at
                        // the fallthrough stores R4 there.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            {
                                uint ___op1__ = ctx.R6;
                                uint ___op2__ = unchecked ((uint)0u);
                                uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                                ctx.N = unchecked ((int)___result__) < 0;
                                ctx.Z = ___result__ == 0u;
                                ctx.C = ___result__ < ___op1__;
                                ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                                ctx.R0 = ___result__;
                            }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8041201u;
                            EntityIsValid(ctx);
                            if (IsUnwinding && !Recomp.TryResumeAt(0x08041200u)) {
                                return;
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = unchecked (ctx.R0 << 24);
                            {
                                uint ___value__ = ctx.R0;
                                ctx.Z = ___value__ == 0u;
                            }
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(7, 0, 0, 0, 0);
                                // Arguments for sub_800569C: R0 points at the SP+8 slot, R1 is the
                                // second argument plus 0x28, and R2 is the low byte of the word
                                // from offset 28.
                                ctx.R0 = unchecked (ctx.R13 + 8u);
                                ctx.R1 = ctx.R6;
                                {
                                    uint ___op1__ = ctx.R1;
                                    uint ___op2__ = unchecked ((uint)0x28u);
                                    uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                                    ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                                    ctx.R1 = ___result__;
                                }
                                ctx.R2 = unchecked (ctx.R5 << 24);
                                {
                                    // The carry comes from bit 23 of the shifted value, which is
                                    // always zero after the left shift by 24.
                                    uint ___value__ = unchecked ((uint)((ctx.R2) >> 24));
                                    ctx.N = unchecked ((int)___value__) < 0;
                                    ctx.Z = ___value__ == 0u;
                                    ctx.C = (ctx.R2 & 0x800000u) != 0u;
                                    ctx.R2 = ___value__;
                                }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8041215u;
                                sub_800569C(ctx);
                                if (IsUnwinding && !Recomp.TryResumeAt(0x08041214u)) {
                                    return;
                                }
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto L1;
                            }
                        }
                        // Reached when the word was -1 or EntityIsValid returned a zero low byte.
                        // R4 is always zero on this path, so SP+8 is cleared.
                        Cycles += ROMFetch(0, 1, 0, 0, 0);
                        Write32(unchecked (ctx.R13 + 8u), ctx.R4);
                    L1:;
                        Cycles += unchecked (1 + (ROMFetch(3, 1, 1, 1, 0)));
                        // The 16-bit value from R10 becomes the first halfword of the record at
                        // SP+0.
                        ctx.R0 = ctx.R13;
                        ctx.R1 = ctx.R10;
                        Write16(ctx.R0, unchecked ((ushort)ctx.R1));
                        ctx.R2 = Word(unchecked (ctx.R13 + 20), 0xD011D011u);
                        {
                            uint ___value__ = ctx.R2;
                            ctx.Z = ___value__ == 0u;
                        }
                        // SP+20 picks how SP+2..SP+7 are filled. Nonzero: from the halfword at
                        // offset 4 of that word and the words at offsets 12 and 16 of the second
                        // argument. Zero: SP+2 is 1 and SP+4/SP+6 are computed from the fourth
                        // argument's two halfwords.
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += unchecked (2 + (ROMFetch(2, 0, 1, 2, 1)));
                            ctx.R1 = ctx.R13;
                            ctx.R0 = Halfword(unchecked (ctx.R2 + 4u), 0x68F068F0u);
                            Write16(unchecked (ctx.R1 + 2u), unchecked ((ushort)ctx.R0));
                            // The word at offset 12 is divided by 256, rounding toward zero:
                            // negatives get 255 added before the arithmetic shift. E.g. -1 gives
                            // (-1+255)>>8 = 0 where a bare shift gives -1, and 512 gives 2.
                            ctx.R0 = Word(unchecked (ctx.R6 + 12u), 0xDA00DA00u);
                            {
                                uint ___op1__ = ctx.R0;
                                uint ___op2__ = unchecked ((uint)0u);
                                uint ___result__ = unchecked (___op1__ - ___op2__);
                                ctx.N = unchecked ((int)___result__) < 0;
                                ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
                            }
                            // N == V after comparing with zero means the value is non-negative, so
                            // no bias is added.
                            if (ctx.N == ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                ctx.R0 = unchecked (ctx.R0 + 255u);
                            }
                            Cycles += unchecked (1 + (ROMFetch(2, 1, 2, 0, 1)));
                            ctx.R0 = unchecked ((uint)((int)ctx.R0 >> 8));
                            Write16(unchecked (ctx.R1 + 4u), unchecked ((ushort)ctx.R0));
                            ctx.R1 = ctx.R13;
                            // Same signed divide by 256 for the word at offset 16 of the second
                            // argument, stored at SP+6.
                            ctx.R0 = Word(unchecked (ctx.R6 + 16u), 0xDA00DA00u);
                            {
                                uint ___op1__ = ctx.R0;
                                uint ___op2__ = unchecked ((uint)0u);
                                uint ___result__ = unchecked (___op1__ - ___op2__);
                                ctx.N = unchecked ((int)___result__) < 0;
                                ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
                            }
                            if (ctx.N == ctx.V) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(1, 0, 0, 0, 0);
                                {
                                    uint ___op1__ = ctx.R0;
                                    uint ___op2__ = unchecked ((uint)0xFFu);
                                    uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                                    ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                                    ctx.R0 = ___result__;
                                }
                            }
                            Cycles += ROMFetch(2, 1, 1, 0, 0);
                            {
                                // Arithmetic shift right by 8; the carry takes bit 7, the last bit
                                // shifted out.
                                uint ___value__ = unchecked ((uint)((int)ctx.R0 >> 8));
                                ctx.C = (ctx.R0 & 0x80u) != 0u;
                                ctx.R0 = ___value__;
                            }
                            Write16(unchecked (ctx.R1 + 6u), unchecked ((ushort)ctx.R0));
                            // R0 = 0 so that SP+12 is written as zero at L2.
                            ctx.R0 = 0u;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        // Layout used when SP+20 is zero: SP+2 gets 1, and each signed halfword v
                        // of the fourth argument becomes ((v*3 << 11) + bias) / 256, rounded
                        // toward zero.
                        Cycles += unchecked (1 + (ROMFetch(11, 1, 2, 0, 1)));
                        ctx.R1 = ctx.R13;
                        ctx.R0 = 1u;
                        Write16(unchecked (ctx.R1 + 2u), unchecked ((ushort)ctx.R0));
                        ctx.R0 = ctx.R9;
                        ctx.R2 = 0u;
                        ctx.R1 = SignedHalfword(unchecked (ctx.R0 + ctx.R2), 0x18401840u);
                        // v*3 shifted left by 11 is v*6144; adding 192<<4 = 3072 and dividing by
                        // 256 gives v*24 + 12. E.g. v = 2: 12288 + 3072 = 15360, /256 = 60; v =
                        // -1: -3072, (-3072+255)>>8 = -12.
                        ctx.R0 = unchecked (ctx.R1 << 1);
                        ctx.R0 = unchecked (ctx.R0 + ctx.R1);
                        ctx.R0 = unchecked (ctx.R0 << 11);
                        ctx.R1 = ctx.R13;
                        ctx.R2 = 192u;
                        ctx.R2 = unchecked (ctx.R2 << 4);
                        ctx.R0 = unchecked (ctx.R0 + ctx.R2);
                        {
                            uint ___op1__ = ctx.R0;
                            uint ___op2__ = unchecked ((uint)0u);
                            uint ___result__ = unchecked (___op1__ - ___op2__);
                            ctx.N = unchecked ((int)___result__) < 0;
                            ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = unchecked (ctx.R0 + 255u);
                        }
                        Cycles += unchecked (1 + (ROMFetch(10, 1, 2, 0, 1)));
                        ctx.R0 = unchecked ((uint)((int)ctx.R0 >> 8));
                        Write16(unchecked (ctx.R1 + 4u), unchecked ((ushort)ctx.R0));
                        ctx.R0 = ctx.R9;
                        ctx.R2 = 2u;
                        // The halfword at offset 2 uses bias 128<<5 = 4096, giving v*24 + 16; e.g.
                        // v = 3: 18432 + 4096 = 22528, /256 = 88.
                        ctx.R1 = SignedHalfword(unchecked (ctx.R0 + ctx.R2), 0x18401840u);
                        ctx.R0 = unchecked (ctx.R1 << 1);
                        ctx.R0 = unchecked (ctx.R0 + ctx.R1);
                        ctx.R0 = unchecked (ctx.R0 << 11);
                        ctx.R1 = ctx.R13;
                        ctx.R2 = 128u;
                        ctx.R2 = unchecked (ctx.R2 << 5);
                        ctx.R0 = unchecked (ctx.R0 + ctx.R2);
                        {
                            uint ___op1__ = ctx.R0;
                            uint ___op2__ = unchecked ((uint)0u);
                            uint ___result__ = unchecked (___op1__ - ___op2__);
                            ctx.N = unchecked ((int)___result__) < 0;
                            ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
                        }
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            {
                                uint ___op1__ = ctx.R0;
                                uint ___op2__ = unchecked ((uint)0xFFu);
                                uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                                ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                                ctx.R0 = ___result__;
                            }
                        }
                        Cycles += unchecked (1 + (ROMFetch(1, 1, 0, 1, 0)));
                        {
                            uint ___value__ = unchecked ((uint)((int)ctx.R0 >> 8));
                            ctx.C = (ctx.R0 & 0x80u) != 0u;
                            ctx.R0 = ___value__;
                        }
                        Write16(unchecked (ctx.R1 + 6u), unchecked ((ushort)ctx.R0));
                        // SP+20 is known to be zero on this path, so R0 is 0 and SP+12 is zero
                        // whichever layout was built.
                        ctx.R0 = Word(unchecked (ctx.R13 + 20), 0x20002000u);
                    // Both layouts join here. Clearing SP+12 and SP+16 completes the 24-byte
                    // record whose address is passed to sub_8041500.
                    L2:;
                        Cycles += ROMFetch(2, 2, 2, 0, 0);
                        Write32(unchecked (ctx.R13 + 12), ctx.R0);
                        {
                            uint ___value__ = 0u;
                            ctx.N = unchecked ((int)___value__) < 0;
                            ctx.Z = ___value__ == 0u;
                            ctx.R0 = ___value__;
                        }
                        Write32(unchecked (ctx.R13 + 16), ctx.R0);
                        ctx.R0 = ctx.R13;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8041299u;
                        sub_8041500(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x08041298u)) {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // sub_800EEE0 gets the 16-bit value from R10; sub_800EF64 then runs with
                        // R0 as sub_800EEE0 left it.
                        ctx.R0 = ctx.R10;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x804129Fu;
                        sub_800EEE0(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x0804129Eu)) {
                            return;
                        }
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80412A3u;
                        sub_800EF64(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x080412A2u)) {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // The record at SP is passed to sub_800EBC8; its result is kept in R4 for
                        // sub_8042DD4 and for every test of the loop below.
                        ctx.R0 = ctx.R13;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80412A9u;
                        sub_800EBC8(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x080412A8u)) {
                            return;
                        }
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint ___op1__ = ctx.R0;
                            uint ___op2__ = unchecked ((uint)0u);
                            uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                            ctx.C = ___result__ < ___op1__;
                            ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                            ctx.R4 = ___result__;
                        }
                        {
                            // DungeonRunFrameActions gets 0x5B once here; each loop pass below
                            // passes 0x28 instead.
                            uint ___value__ = 0x5Bu;
                            ctx.N = unchecked ((int)___value__) < 0;
                            ctx.Z = ___value__ == 0u;
                            ctx.R0 = ___value__;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80412B1u;
                        DungeonRunFrameActions(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x080412B0u)) {
                            return;
                        }
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        // sub_8042DD4 gets R4 (the sub_800EBC8 result), the second argument and 6.
                        ctx.R0 = ctx.R4;
                        {
                            uint ___op1__ = ctx.R6;
                            uint ___op2__ = unchecked ((uint)0u);
                            uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                            ctx.C = ___result__ < ___op1__;
                            ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                            ctx.R1 = ___result__;
                        }
                        {
                            uint ___value__ = 6u;
                            ctx.N = unchecked ((int)___value__) < 0;
                            ctx.Z = ___value__ == 0u;
                            ctx.R2 = ___value__;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80412BBu;
                        sub_8042DD4(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x080412BAu)) {
                            return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    // Loop body: services scheduler events on each pass so a long wait still lets
                    // them run, then calls DungeonRunFrameActions with 0x28.
                    L3:;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        if (Cycles >= NextEvent) {
                            HandleEvents(ctx);
                        }
                        {
                            uint ___value__ = 0x28u;
                            ctx.N = unchecked ((int)___value__) < 0;
                            ctx.Z = ___value__ == 0u;
                            ctx.R0 = ___value__;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80412C3u;
                        DungeonRunFrameActions(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x080412C2u)) {
                            return;
                        }
                    // Loop test, run at least once: sub_800E9A8 is called with R4, and the body
                    // repeats while the low byte of its result is nonzero.
                    L4:;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint ___op1__ = ctx.R4;
                            uint ___op2__ = unchecked ((uint)0u);
                            uint ___result__ = unchecked ((uint)(___op1__ + ___op2__));
                            ctx.N = unchecked ((int)___result__) < 0;
                            ctx.Z = ___result__ == 0u;
                            ctx.C = ___result__ < ___op1__;
                            ctx.V = unchecked ((int)((___op1__ ^ ___result__) & (___op2__ ^ ___result__))) < 0;
                            ctx.R0 = ___result__;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80412C9u;
                        sub_800E9A8(ctx);
                        if (IsUnwinding && !Recomp.TryResumeAt(0x080412C8u)) {
                            return;
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = unchecked (ctx.R0 << 24);
                        {
                            uint ___op1__ = ctx.R0;
                            uint ___op2__ = unchecked ((uint)0u);
                            uint ___result__ = unchecked (___op1__ - ___op2__);
                            ctx.N = unchecked ((int)___result__) < 0;
                            ctx.Z = ___result__ == 0u;
                            ctx.C = ___op1__ >= ___op2__;
                            ctx.V = unchecked ((int)((___op1__ ^ ___op2__) & (___op1__ ^ ___result__))) < 0;
                        }
                        if (!ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto L3;
                        }
                    }
                }
            }
            // Epilogue, reached by every early exit and after the loop: frees the 24-byte frame,
            // then pops the high-register block into R3–R5 and copies it back to R8–R10. R3 is
            // left holding the saved R8.
            Cycles += unchecked (3 + (ROMFetch(3, 0, 2, 1, 2)));
            {
                uint ___original_addend___ = ctx.R13;
                uint ___int_addend___ = 24u;
                ctx.R13 = unchecked ((uint)(___original_addend___ + ((uint)___int_addend___)));
            }
            {
                uint ___vcall_sp___ = ctx.R13;
                uint ___loaded_sp___ = ___vcall_sp___;
                ctx.R3 = Read32(___loaded_sp___, 0x46A146A1u);
                ctx.R4 = Read32(unchecked (___loaded_sp___ + 4), 0x46A146A1u);
                ctx.R5 = Read32(unchecked (___loaded_sp___ + 8), 0x46A146A1u);
                Cycles -= SequentialSaving(___loaded_sp___, 3);
                ctx.R13 = unchecked (___vcall_sp___ + 12);
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint ___loaded_sp___ = ctx.R13;
                // Restores R4–R7 from the first push. The following pop loads the saved link
                // register into R0, so R0 on return holds that address.
                ctx.R4 = Read32(___loaded_sp___, 0x47004700u);
                ctx.R5 = Read32(unchecked (___loaded_sp___ + 4), 0x47004700u);
                ctx.R6 = Read32(unchecked (___loaded_sp___ + 8), 0x47004700u);
                ctx.R7 = Read32(unchecked (___loaded_sp___ + 12), 0x47004700u);
                Cycles -= SequentialSaving(___loaded_sp___, 4);
                ctx.R13 = unchecked (___loaded_sp___ + 16);
            }
            {
                uint ___loaded_sp___ = ctx.R13;
                ctx.R0 = Read32(___loaded_sp___, 0u);
                ctx.R13 = unchecked (___loaded_sp___ + 4);
            }
            // Bit 0 of the target tells JumpCycles whether it is Thumb. A target equal to the
            // entry return address is a plain return. A target inside 0x0804116A..0x080412DD
            // raises JumpError; any other goes through IndirectJump.
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != r14) {
                // The unsigned subtraction checks the range with one compare, because targets
                // below 0x0804116A wrap to huge values. E.g. 0x08041200 gives 0x96 < 0x174 and
                // throws, while 0x08000000 wraps and is dispatched.
                if ((target & ~1u) - 0x0804116AU < 0x174U) {
                    throw JumpError("sub_8041168", 0x080412DCu, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
