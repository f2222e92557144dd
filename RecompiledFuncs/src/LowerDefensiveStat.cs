/*
 * Subtracts an amount from a signed halfword reached through the value passed in R1, clamps the
 * result at zero, and reports the outcome, all on emulated ARM registers held in ctx. After saving
 * R4–R9 and LR, it reads two byte-sized stack arguments and exits early if EntityIsValid returns
 * zero. It then copies one of two strings to 0x0202DE58 depending on R2. When the fifth argument
 * is nonzero, it also exits if IsProtectedFromStatDrops reports nonzero. Otherwise it runs the
 * substitution and effect calls, copies a second string chosen by whether R3 is 1, updates the
 * halfword, shows one of two messages, and refreshes status icon flags. Every exit passes through
 * one epilogue that restores registers and returns through the saved LR.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void LowerDefensiveStat(RecompContext ctx) {
            // Entry LR with the Thumb bit cleared; the epilogue compares the popped return target
            // against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            // Charges the entry cost, then lets pending scheduler events run before any register
            // or memory is touched.
            Cycles += 2 + CPUTiming.ROMFetch(11, 2, 3, 1, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint origSP = ctx.R13;
            // First push frame holds R4–R7 and LR at SP..SP+16, 20 bytes in all; the LR saved at
            // offset 16 is what the epilogue finally pops as the jump target.
            ctx.R13 = origSP - 20u;
            Write32(ctx.R13 + 0u, ctx.R4);
            Write32(ctx.R13 + 4u, ctx.R5);
            Write32(ctx.R13 + 8u, ctx.R6);
            Write32(ctx.R13 + 12u, ctx.R7);
            Write32(ctx.R13 + 16u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0u, 5);
            // R8 and R9 are copied through R6/R7 and pushed as a second 8-byte frame so the body
            // can reuse them; the epilogue restores them in the reverse order.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            origSP = ctx.R13;
            ctx.R13 = origSP - 8u;
            Write32(ctx.R13 + 0u, ctx.R6);
            Write32(ctx.R13 + 4u, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0u, 2);
            // Incoming arguments move to registers that survive the calls below: R6 keeps R0, R4
            // keeps R1, R5 keeps R2 and R9 keeps R3.
            ctx.R6 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R9 = ctx.R3;
            // The two pushes total 28 bytes, so SP+28 and SP+32 are the caller's fifth and sixth
            // stack arguments.
            ctx.R0 = Word(ctx.R13 + 28u, 100664832u);
            ctx.R1 = Word(ctx.R13 + 32u, 235343367u);
            // Shifting left then right by 24 keeps only the low byte, unsigned; for example
            // 0x12345601 becomes 1. R7 ends up holding the fifth argument and R8 the sixth.
            ctx.R0 <<= 24;
            ctx.R7 = ctx.R0 >> 24;
            ctx.R1 <<= 24;
            ctx.R1 = ctx.R1 >> 24;
            ctx.R8 = ctx.R1;
            // Adding zero is a flag-setting move; it places R4 in R0 as the argument to
            // EntityIsValid.
            uint adSrc1 = ctx.R4;
            uint adSrc2 = 0u;
            uint adSum = (uint) (adSrc1 + adSrc2);
            ctx.N = (int) adSum < 0;
            ctx.Z = adSum == 0;
            ctx.C = adSum < adSrc1;
            ctx.V = ((adSrc1 ^ adSum) & (adSrc2 ^ adSum)) >> 31 != 0u;
            ctx.R0 = adSum;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set to mark Thumb state; the even constant beside it is
            // the resume point handed to TryResumeAt.
            ctx.R14 = (uint) 0x08076FA5;
            const uint LowerDefensiveStat_after_call_0 = 0x08076FA4;
        CallTarget_0:
            Funcs.EntityIsValid(ctx);
            // While the scheduler is unwinding and TryResumeAt returns false, the method returns
            // at once without running its epilogue, leaving both pushed frames on the emulated
            // stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_0)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts. A result of 0x100 becomes 0 after the shift,
            // so it is treated as false and control jumps straight to the epilogue.
            ctx.R0 <<= 24;
            uint subLhs6 = ctx.R0;
            uint subRhs6 = 0u;
            uint subResult6 = subLhs6 - subRhs6;
            ctx.N = (int) subResult6 < 0;
            ctx.Z = subResult6 == 0;
            ctx.C = subLhs6 >= subRhs6;
            ctx.V = (((subLhs6 ^ subRhs6) & (subLhs6 ^ subResult6))) >> 31 != 0u;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LowerDefensiveStat_return;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R5 picks the source copied to 0x0202DE58: zero uses the word stored at 0x080FC09C,
            // and any other value uses the word at 0x080FC0AC.
            uint subLhs7 = ctx.R5;
            uint subRhs7 = 0u;
            uint subResult7 = subLhs7 - subRhs7;
            ctx.N = (int) subResult7 < 0;
            ctx.Z = subResult7 == 0;
            ctx.C = subLhs7 >= subRhs7;
            ctx.V = (((subLhs7 ^ subRhs7) & (subLhs7 ^ subResult7))) >> 31 != 0u;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LowerDefensiveStat_else_8;
            }
            Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            ctx.R0 = (uint) 0x0202DE58;
            ctx.R1 = (uint) 0x080FC0AC;
            // R1 becomes the pointer stored at that address, not the address itself. strcpy takes
            // its destination in R0 and its source in R1.
            ctx.R1 = Word(ctx.R1, 4235132014u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08076FB9;
            const uint LowerDefensiveStat_after_call_9 = 0x08076FB8;
        CallTarget_9:
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_9)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LowerDefensiveStat_end_8;
        LowerDefensiveStat_else_8:
            Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            ctx.R0 = (uint) 0x0202DE58;
            ctx.R1 = (uint) 0x080FC09C;
            ctx.R1 = Word(ctx.R1, 4234411107u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08076FCF;
            const uint LowerDefensiveStat_after_call_10 = 0x08076FCE;
        CallTarget_10:
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_10)) {
                return;
            }
        LowerDefensiveStat_end_8:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero fifth argument skips the protection check entirely and goes straight on to
            // the update.
            ctx.Z = ctx.R7 == 0u;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LowerDefensiveStat_else_11;
            }
            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // IsProtectedFromStatDrops receives R0 = the first argument, R1 = R4 and R2 = the
            // sixth-argument byte.
            ctx.R0 = ctx.R6;
            uint adSrc12 = ctx.R4;
            uint adSrc13 = 0u;
            uint adSum14 = (uint) (adSrc12 + adSrc13);
            ctx.N = (int) adSum14 < 0;
            ctx.Z = adSum14 == 0;
            ctx.C = adSum14 < adSrc12;
            ctx.V = ((adSrc12 ^ adSum14) & (adSrc13 ^ adSum14)) >> 31 != 0u;
            ctx.R1 = adSum14;
            ctx.R2 = ctx.R8;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08076FDD;
            const uint LowerDefensiveStat_after_call_15 = 0x08076FDC;
        CallTarget_15:
            Funcs.IsProtectedFromStatDrops(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_15)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A nonzero low byte means the change is blocked. The method then exits without
            // writing the halfword, showing a message or updating icon flags.
            ctx.R0 <<= 24;
            uint subLhs16 = ctx.R0;
            uint subRhs16 = 0u;
            uint subResult16 = subLhs16 - subRhs16;
            ctx.N = (int) subResult16 < 0;
            ctx.Z = subResult16 == 0;
            ctx.C = subLhs16 >= subRhs16;
            ctx.V = (((subLhs16 ^ subRhs16) & (subLhs16 ^ subResult16))) >> 31 != 0u;
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LowerDefensiveStat_return;
            }
        LowerDefensiveStat_else_11:
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // R7 is replaced by the pointer stored at R4+112, because the byte argument it held is
            // no longer needed. It must stay live across the next three calls, since the halfword
            // address is built from it.
            ctx.R7 = Word(ctx.R4 + 112u, 471931937u);
            ctx.R0 = (uint) 0x0202DF98;
            uint adSrc17 = ctx.R4;
            uint adSrc18 = 0u;
            uint adSum19 = (uint) (adSrc17 + adSrc18);
            ctx.C = adSum19 < adSrc17;
            ctx.V = ((adSrc17 ^ adSum19) & (adSrc18 ^ adSum19)) >> 31 != 0u;
            ctx.R1 = adSum19;
            // Moving the constant zero into R2 sets N false and Z true.
            ctx.N = 0x0u < 0;
            ctx.Z = 0x0u == 0;
            ctx.R2 = (uint) 0u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08076FEF;
            const uint LowerDefensiveStat_after_call_20 = 0x08076FEE;
        CallTarget_20:
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_20)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // PlayDefensiveStatDownEffect receives R4 in R0 and the index R5 in R1.
            ctx.R0 = ctx.R4;
            uint adSrc21 = ctx.R5;
            uint adSrc22 = 0u;
            uint adSum23 = (uint) (adSrc21 + adSrc22);
            ctx.N = (int) adSum23 < 0;
            ctx.Z = adSum23 == 0;
            ctx.C = adSum23 < adSrc21;
            ctx.V = ((adSrc21 ^ adSum23) & (adSrc22 ^ adSum23)) >> 31 != 0u;
            ctx.R1 = adSum23;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08076FF7;
            const uint LowerDefensiveStat_after_call_24 = 0x08076FF6;
        CallTarget_24:
            Funcs.PlayDefensiveStatDownEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_24)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // An amount of exactly 1 selects the word at 0x080FC0E4 as the source for 0x0202DEA8;
            // any other amount uses the word at 0x080FC0D4.
            ctx.R0 = ctx.R9;
            uint subLhs25 = ctx.R0;
            uint subRhs25 = 1u;
            uint subResult25 = subLhs25 - subRhs25;
            ctx.N = (int) subResult25 < 0;
            ctx.Z = subResult25 == 0;
            ctx.C = subLhs25 >= subRhs25;
            ctx.V = (((subLhs25 ^ subRhs25) & (subLhs25 ^ subResult25))) >> 31 != 0u;
            if (ctx.Z) {
                Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                ctx.R0 = (uint) 0x0202DEA8;
                ctx.R1 = (uint) 0x080FC0E4;
                ctx.R1 = Word(ctx.R1, 4232576071u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint) 0x08077007;
                const uint LowerDefensiveStat_after_call_26 = 0x08077006;
            CallTarget_26:
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_26)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LowerDefensiveStat_end_27;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            ctx.R0 = (uint) 0x0202DEA8;
            ctx.R1 = (uint) 0x080FC0D4;
            ctx.R1 = Word(ctx.R1, 4231527479u);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08077027;
            const uint LowerDefensiveStat_after_call_28 = 0x08077026;
        CallTarget_28:
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_28)) {
                return;
            }
        LowerDefensiveStat_end_27:
            Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            // The halfword lives at R7 + 32 + 2*R5, so with R5 = 1 the address is R7 + 34. The
            // load sign-extends, which means 0xFFFF reads as -1.
            ctx.R1 = ctx.R5 << 1;
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 32u;
            ctx.R1 = ctx.R0 + ctx.R1;
            ctx.R2 = 0u;
            uint loadResult29 = ctx.R1 + ctx.R2;
            ctx.R3 = SignedHalfword(loadResult29, 437983771u);
            ctx.R0 = ctx.R9;
            // The new value is the old value minus the amount. It is computed with wrapping uint
            // arithmetic but tested by its sign bit.
            ctx.R3 = ctx.R3 - ctx.R0;
            uint subLhs29 = ctx.R3;
            uint subRhs29 = 0u;
            uint subResult29 = subLhs29 - subRhs29;
            ctx.N = (int) subResult29 < 0;
            ctx.V = (((subLhs29 ^ subRhs29) & (subLhs29 ^ subResult29))) >> 31 != 0u;
            // Comparing against zero always leaves V false, so this branch keeps R3 when the
            // result is not negative. A negative result is clamped to 0; for example, old 0 minus
            // amount 1 gives -1, which becomes 0.
            if (ctx.N == ctx.V) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LowerDefensiveStat_after_31;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R3 = 0u;
        LowerDefensiveStat_after_31:
            Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = 0u;
            // The old value is read again because R0 was overwritten. If it equals the clamped
            // result, nothing is written and the second message is used. For example, old 0 with
            // amount 1 takes that path, while old 3 with amount 2 writes 1.
            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 3490566157u);
            uint subLhs32 = ctx.R0;
            uint subRhs32 = ctx.R3;
            uint subResult32 = subLhs32 - subRhs32;
            ctx.Z = subResult32 == 0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LowerDefensiveStat_else_33;
            }
            Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
            // Only the low 16 bits of R3 are stored back to the same address.
            Write16(ctx.R1 + 0u, (ushort) ctx.R3);
            ctx.R0 = (uint) 0x080FC158;
            ctx.R2 = Word(ctx.R0, 471931937u);
            // TryDisplayDungeonLoggableMessage3_Async receives R0 = the first argument, R1 = R4
            // and R2 = the message word loaded just above.
            ctx.R0 = ctx.R6;
            uint adSrc34 = ctx.R4;
            uint adSrc35 = 0u;
            uint adSum36 = (uint) (adSrc34 + adSrc35);
            ctx.N = (int) adSum36 < 0;
            ctx.Z = adSum36 == 0;
            ctx.C = adSum36 < adSrc34;
            ctx.V = ((adSrc34 ^ adSum36) & (adSrc35 ^ adSum36)) >> 31 != 0u;
            ctx.R1 = adSum36;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08077053;
            const uint LowerDefensiveStat_after_call_37 = 0x08077052;
        CallTarget_37:
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_37)) {
                return;
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LowerDefensiveStat_end_33;
        LowerDefensiveStat_else_33:
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // This is the unchanged-value path; it uses the same call shape but takes the message
            // word from 0x080FC248.
            ctx.R0 = (uint) 0x080FC248;
            ctx.R2 = Word(ctx.R0, 471931937u);
            ctx.R0 = ctx.R6;
            uint adSrc38 = ctx.R4;
            uint adSrc39 = 0u;
            uint adSum40 = (uint) (adSrc38 + adSrc39);
            ctx.N = (int) adSum40 < 0;
            ctx.Z = adSum40 == 0;
            ctx.C = adSum40 < adSrc38;
            ctx.V = ((adSrc38 ^ adSum40) & (adSrc39 ^ adSum40)) >> 31 != 0u;
            ctx.R1 = adSum40;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x0807706D;
            const uint LowerDefensiveStat_after_call_41 = 0x0807706C;
        CallTarget_41:
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_41)) {
                return;
            }
        LowerDefensiveStat_end_33:
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Both message paths meet here. UpdateStatusIconFlags runs with R4 only when the
            // update was reached, never on the two early exits.
            uint adSrc42 = ctx.R4;
            uint adSrc43 = 0u;
            uint adSum44 = (uint) (adSrc42 + adSrc43);
            ctx.N = (int) adSum44 < 0;
            ctx.Z = adSum44 == 0;
            ctx.C = adSum44 < adSrc42;
            ctx.V = ((adSrc42 ^ adSum44) & (adSrc43 ^ adSum44)) >> 31 != 0u;
            ctx.R0 = adSum44;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint) 0x08077073;
            const uint LowerDefensiveStat_after_call_45 = 0x08077072;
        CallTarget_45:
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(LowerDefensiveStat_after_call_45)) {
                return;
            }
        LowerDefensiveStat_return:
            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            uint origSP46 = ctx.R13;
            ctx.R13 = origSP46 + 8u;
            ctx.R3 = Read32(origSP46 + 0u, 1184974497u);
            ctx.R4 = Read32(origSP46 + 4u, 1184974497u);
            Cycles -= CPUTiming.SequentialSaving(origSP46 + 0u, 2);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            origSP46 = ctx.R13;
            ctx.R13 = origSP46 + 16u;
            ctx.R4 = Read32(origSP46 + 0u, 1191200512u);
            ctx.R5 = Read32(origSP46 + 4u, 1191200512u);
            ctx.R6 = Read32(origSP46 + 8u, 1191200512u);
            ctx.R7 = Read32(origSP46 + 12u, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(origSP46 + 0u, 4);
            origSP46 = ctx.R13;
            ctx.R13 = origSP46 + 4u;
            // The saved LR is popped into R0, so R0 does not carry a result back to the caller.
            ctx.R0 = Read32(origSP46 + 0u, 0u);
            uint jumpTarget47 = ctx.R0;
            Cycles += CPUTiming.JumpCycles(jumpTarget47, (jumpTarget47 & 1u) != 0u);
            // A target matching the entry LR is a normal return. A target inside [0x08076F82,
            // 0x08077084) throws, because unsigned wraparound makes addresses below the start too
            // large to pass the < 258 test. Any other target goes through IndirectJump.
            if ((jumpTarget47 & ~1u) != returnAddress) {
                if ((jumpTarget47 & ~1u) - 0x08076F82u < 258u) {
                    throw Recomp.JumpError("LowerDefensiveStat", 0x0807707Cu, jumpTarget47);
                }
                Recomp.IndirectJump(ctx, jumpTarget47);
            }
        }
    }
}
