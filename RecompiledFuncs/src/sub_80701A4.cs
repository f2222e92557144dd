/*
 * Runs one Thumb routine against the register context ctx. It takes a block pointer in R0, reads a
 * second pointer from offset 112 of that block, makes two setup calls, and then tests bytes at
 * offsets 168, 176, 188 and 192 of the second block to pick at most one call to
 * LogMessageByIdWithPopupCheckUser_Async. It returns 1 or 0 in R0. When those bytes select no
 * message and the last byte is not 0, 11 or 12, the routine takes one of two paths: it makes a
 * fixed log call, or it scans four 8-byte entries at offset 280 and may store an index at offset
 * 80. Every step adds to Scheduler.Cycles, and Recomp.HandleEvents runs at set points once the
 * count reaches Scheduler.NextEvent. R4-R7 and the return address are pushed on entry and popped
 * at L_Return, which every path ends at unless an unwinding check returns early or an invalid jump
 * throws.
 */
using AGBModern;
using LibRecomp;
using System.Diagnostics.CodeAnalysis;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80701A4(RecompContext ctx) {
            // Bit 0 of the link register marks Thumb state, so it is cleared here. The epilogue
            // compares the popped return target against this value to decide whether a plain C#
            // return is enough.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            // Pending scheduler events run before the body starts. The same check appears at the
            // loop heads and at L_ReturnOne.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint sp = ctx.R13;
                // The push takes five words: R4-R7, then R14 at the highest address. The epilogue
                // pops four words and then one more, which reads them back in the same order.
                uint newSp = sp - 20;
                Memory.Write32(newSp, ctx.R4);
                Memory.Write32(newSp + 4, ctx.R5);
                Memory.Write32(newSp + 8, ctx.R6);
                Memory.Write32(newSp + 12, ctx.R7);
                Memory.Write32(newSp + 16, ctx.R14);
                // The cycle count is reduced by whatever SequentialSaving returns for a five-word
                // run starting at newSp.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 5);
                ctx.R13 = sp - 20;
            }
            // R7 holds the incoming R0 for the whole routine. It is copied back into R0 before
            // each log call, before MoveMatchesBideClassStatus and before sub_8079764.
            ctx.R7 = ctx.R0;
            // R6 becomes the base for every byte test and for the SetMonsterActionFields argument
            // below.
            ctx.R6 = Loads.Word(ctx.R7 + 112, 1208567817);
            // R4 starts at 0 and is set to 1 only by the jump-table case 0x8070258. At
            // L_CheckLastKind it decides between the fixed log call and the entry scan.
            ctx.R4 = 0;
            // R0, R1 (the R7 copy) and R2 = 0 are set up as the argument registers for
            // SubstitutePlaceholderStringTags.
            ctx.R0 = 33742744;
            {
                // Adding zero copies R7 into R1 and, like the flag-setting add it mirrors, also
                // updates C and V.
                uint rn = ctx.R7, op2 = 0, sum = rn + op2;
                ctx.C = sum < rn;
                ctx.V = (int)((rn ^ sum) & (op2 ^ sum)) < 0;
                ctx.R1 = sum;
            }
            {
                // 0 + 0 gives R2 = 0, with N clear and Z set.
                uint rn = 0, op2 = 0, sum = rn + op2;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.R2 = sum;
            }
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is set with bit 0 so that the callee returns in Thumb state
                // to the instruction after the call.
                ctx.R14 = 0x80701B6 | 1;
                Funcs.SubstitutePlaceholderStringTags(ctx);   // 80701B2 bl SubstitutePlaceholderStringTags
                // If the callee left the context unwinding, work continues only when TryResumeAt
                // accepts 0x80701B6. Otherwise this method returns at once and skips its own
                // epilogue. Every later call uses the same pattern with its own resume address.
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x80701B6)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // SetMonsterActionFields gets R0 = R6 + 68 and R1 = 1. The entry scan calls it again
            // with the same R0 and R1 = 20.
            ctx.R0 = ctx.R6;
            {
                uint rn = ctx.R0, op2 = 68, sum = rn + op2;
                ctx.C = sum < rn;
                ctx.V = (int)((rn ^ sum) & (op2 ^ sum)) < 0;
                ctx.R0 = sum;
            }
            {
                uint res = 1;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R1 = res;
            }
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80701C0 | 1;
                Funcs.SetMonsterActionFields(ctx);            // 80701BC bl SetMonsterActionFields
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x80701C0)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 168;
            // The byte at R6 + 168 is zero-extended to 0-255, so the signed comparisons below
            // order it the same as unsigned ones would.
            ctx.R0 = Memory.Read8(ctx.R0, 3490238472);
            {
                uint rn = ctx.R0 - 3;
                ctx.Z = rn == 0;
            }
            // Only the values 1, 3 and 5 of this byte reach L_FirstKindMessage. For example, 5
            // fails the test for 3, passes the greater-than-3 test and then matches 5. Any other
            // value goes on to L_CheckSecondKind.
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_FirstKindMessage;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0;
                uint op2 = 3;
                uint diff = rn - op2;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.V = (int)((rn ^ op2) & (rn ^ diff)) < 0;
            }
            // Signed greater-than: Z clear and N equal to V.
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_FirstKindAbove3;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Below 3, only 1 selects the message. Both 0 and 2 fall through to the second
                // byte.
                uint rn = ctx.R0 - 1;
                ctx.Z = rn == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_FirstKindMessage;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_CheckSecondKind;
L_FirstKindAbove3:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Above 3, only 5 selects the message.
                uint rn = ctx.R0 - 5;
                ctx.Z = rn == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckSecondKind;
            }
L_FirstKindMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // R0 is an address, not a message. L_LogMessage loads the word stored at this address
            // into R1 and passes that on.
            ctx.R0 = 135239148;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_LogMessage;
L_CheckSecondKind:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 176;
            // Second byte, at R6 + 176. The values 1, 3 and 4 each choose their own message
            // address, 6 returns 1 without logging, and every other value goes on to the third
            // byte.
            ctx.R0 = Memory.Read8(ctx.R0, 3490631694);
            {
                uint rn = ctx.R0 - 3;
                ctx.Z = rn == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_SecondKindThreeMessage;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0;
                uint op2 = 3;
                uint diff = rn - op2;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.V = (int)((rn ^ op2) & (rn ^ diff)) < 0;
            }
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_SecondKindAbove3;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0 - 1;
                ctx.Z = rn == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_SecondKindOneMessage;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_CheckThirdKind;
L_SecondKindAbove3:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0 - 4;
                ctx.Z = rn == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_SecondKindFourMessage;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0;
                uint op2 = 6;
                uint diff = rn - op2;
                ctx.Z = diff == 0;
                // C is updated here as well, but only Z decides the branch.
                ctx.C = rn >= op2;
                ctx.V = (int)((rn ^ op2) & (rn ^ diff)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Value 6 goes straight to L_ReturnOne, so R0 becomes 1 and no log call is made.
                goto L_ReturnOne;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_CheckThirdKind;
L_SecondKindOneMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135238988;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_LogMessage;
L_SecondKindThreeMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135239020;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_LogMessage;
L_SecondKindFourMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135239052;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_LogMessage;
L_CheckThirdKind:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 188;
            // Third byte, at R6 + 188, used as an index into a word table.
            ctx.R0 = Memory.Read8(ctx.R0, 3626162210);
            {
                uint rn = ctx.R0;
                uint op2 = 8;
                uint diff = rn - op2;
                ctx.Z = diff == 0;
                ctx.C = rn >= op2;
            }
            // Unsigned higher-than-8 (C set and Z clear) skips the table, so only the values 0-8
            // are used as indexes.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFourthKind;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // The entry address is index × 4 + 0x8070234. For example, 2 gives 0x807023C. The nine
            // entries span 36 bytes and end at 0x8070258, the first case target.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x8070234;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 36962868);
            uint jumpAddr = ctx.R0;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The loaded word, with bit 0 cleared, must be one of four addresses inside this
            // routine. Any other value throws SwitchError with the dispatch address 0x807022E.
            switch (jumpAddr & ~1u) {
                case 0x8070258:
                    goto L_SetFollowUpFlag;
                case 0x807025C:
                    goto L_ThirdKindMessageA;
                case 0x8070264:
                    goto L_ThirdKindMessageB;
                case 0x807026C:
                    goto L_CheckFourthKind;
                default:
                    throw Recomp.SwitchError(nameof(sub_80701A4), 0x807022Eu, jumpAddr);
            }
L_SetFollowUpFlag:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // This case logs nothing. It only sets R4 = 1 and moves on to the fourth byte, which
            // later makes L_CheckLastKind log a fixed message instead of scanning.
            ctx.R4 = 1;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_CheckFourthKind;
L_ThirdKindMessageA:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135239076;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_LogMessage;
L_ThirdKindMessageB:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135239100;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_LogMessage;
L_CheckFourthKind:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 192;
            // Fourth byte, at R6 + 192. Only the value 1 selects a message. Any other value stays
            // in R0 for L_CheckLastKind.
            ctx.R0 = Memory.Read8(ctx.R0, 3507015944);
            {
                uint rn = ctx.R0 - 1;
                ctx.Z = rn == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckLastKind;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            // No branch is needed here, because L_LogMessage comes next.
            ctx.R0 = 135239128;
L_LogMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The word at the chosen address becomes the R1 argument of the log call.
            ctx.R1 = Loads.Word(ctx.R0, 4158846946);
            {
                // R0 = R7 with all four flags updated, making the first argument the routine's
                // incoming pointer.
                uint rn = ctx.R7, op2 = 0, sum = rn + op2;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < rn;
                ctx.V = (int)((rn ^ sum) & (op2 ^ sum)) < 0;
                ctx.R0 = sum;
            }
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8070280 | 1;
                // When this call returns, control falls into L_ReturnOne, so every path through
                // L_LogMessage returns 1.
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);    // 807027C bl LogMessageByIdWithPopupCheckUser_Async
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x8070280)) {
                        return;
                    }
                }
            }
// L_ReturnOne is reached from the log path, from second-byte value 6 and from the store at the end
// of the entry scan.
L_ReturnOne:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint res = 1;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This skips L_ReturnZero, so R0 stays 1 into the epilogue.
            goto L_Return;
L_CheckLastKind:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // R0 still holds the fourth byte, which is known not to be 1 here. The values 0,
                // 11 and 12 return 0 without any further call.
                uint r0wast = ctx.R0;
                uint rn = r0wast - 0;
                ctx.Z = rn == 0;
                // For any compare with zero, C ends up set.
                ctx.C = r0wast >= 0;
                ctx.V = (int)((r0wast ^ 0u) & (r0wast ^ rn)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnZero;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0;
                uint op2 = 11;
                uint diff = rn - op2;
                ctx.Z = diff == 0;
                ctx.C = rn >= op2;
                ctx.V = (int)((rn ^ op2) & (rn ^ diff)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnZero;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint rn = ctx.R0;
                uint op2 = 12;
                uint diff = rn - op2;
                ctx.Z = diff == 0;
                ctx.C = rn >= op2;
                ctx.V = (int)((rn ^ op2) & (rn ^ diff)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ReturnZero;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // If R4 is still 0, the entry scan runs. If it is 1, the fixed log call below runs
                // instead.
                uint rn = ctx.R4;
                ctx.Z = rn == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // This path loads its message word from a fixed address, logs with R0 = R7, and
                // then jumps to L_Finish, so it still returns 0.
                ctx.R0 = 135267936;
                ctx.R1 = Loads.Word(ctx.R0, 4158846946);
                {
                    uint rn = ctx.R7, op2 = 0, sum = rn + op2;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < rn;
                    ctx.V = (int)((rn ^ sum) & (op2 ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80702A2 | 1;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);    // 807029E bl LogMessageByIdWithPopupCheckUser_Async
                    if (Recomp.IsUnwinding) {
                        if (!Recomp.TryResumeAt(0x80702A2)) {
                            return;
                        }
                    }
                }
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Finish;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R5 is the entry index, starting at 0. R4 points at the first entry, R6 + 280 (140
            // shifted left by 1), and steps by 8 bytes.
            ctx.R5 = 0;
            ctx.R0 = 140;
            ctx.R0 = ctx.R0 << 1;
            ctx.R4 = ctx.R6 + ctx.R0;

            // Each pass looks at one 8-byte entry. A pass leaves the routine only through the
            // store-and-return branch below.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = Memory.Read8(ctx.R4, 1074282504);
                ctx.R0 = 1;
                // Only bit 0 of the entry's first byte is tested. When it is clear, the entry is
                // skipped without any call.
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    uint rn = ctx.R0;
                    ctx.Z = rn == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // MoveMatchesBideClassStatus is called with R0 = R7 and R1 = the current entry
                    // address.
                    ctx.R0 = ctx.R7;
                    {
                        uint rn = ctx.R4, op2 = 0, sum = rn + op2;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < rn;
                        ctx.V = (int)((rn ^ sum) & (op2 ^ sum)) < 0;
                        ctx.R1 = sum;
                    }
                    {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80702C2 | 1;
                        Funcs.MoveMatchesBideClassStatus(ctx);    // 80702BE bl MoveMatchesBideClassStatus
                        if (Recomp.IsUnwinding) {
                            if (!Recomp.TryResumeAt(0x80702C2)) {
                                return;
                            }
                        }
                    }
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of the result, so any nonzero
                    // low byte counts as a match.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint rn = ctx.R0;
                        ctx.Z = rn == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 194;
                        // The byte at R6 + 194 must equal the current index R5. Otherwise the scan
                        // moves to the next entry.
                        ctx.R0 = Memory.Read8(ctx.R0, 3508523295);
                        {
                            uint rn = ctx.R0 - ctx.R5;
                            ctx.Z = rn == 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // This is the second SetMonsterActionFields call, with R0 = R6 + 68
                            // and R1 = 20.
                            ctx.R0 = ctx.R6;
                            {
                                uint rn = ctx.R0, op2 = 68, sum = rn + op2;
                                ctx.C = sum < rn;
                                ctx.V = (int)((rn ^ sum) & (op2 ^ sum)) < 0;
                                ctx.R0 = sum;
                            }
                            {
                                uint res = 20;
                                ctx.N = (int)res < 0;
                                ctx.Z = res == 0;
                                ctx.R1 = res;
                            }
                            {
                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80702DC | 1;
                                Funcs.SetMonsterActionFields(ctx);    // 80702D8 bl SetMonsterActionFields
                                if (Recomp.IsUnwinding) {
                                    if (!Recomp.TryResumeAt(0x80702DC)) {
                                        return;
                                    }
                                }
                            }
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // R3 starts as the current index and ends as the value stored. R7 is
                            // repointed to R6 + 80. This branch always ends at L_ReturnOne, so R7
                            // is not used again as an argument after the change.
                            ctx.R3 = ctx.R5;
                            ctx.R7 = ctx.R6;
                            ctx.R7 = ctx.R7 + 80;
                            {
                                uint rn = ctx.R5;
                                uint op2 = 0;
                                uint diff = rn - op2;
                                ctx.N = (int)diff < 0;
                                ctx.Z = diff == 0;
                                ctx.C = rn >= op2;
                                ctx.V = (int)((rn ^ op2) & (rn ^ diff)) < 0;
                            }
                            // Signed less-than-or-equal: at index 0, the index 0 is stored
                            // directly without looking back.
                            if (ctx.Z || (ctx.N != ctx.V)) {
                                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                // R4 is read here as the current entry pointer, and bit 1 of its
                                // first byte decides whether to look back at earlier entries.
                                ctx.R1 = Memory.Read8(ctx.R4, 1074282504);
                                ctx.R0 = 2;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                {
                                    uint r0wast = ctx.R0;
                                    uint rn = r0wast - 0;
                                    ctx.Z = rn == 0;
                                    ctx.C = r0wast >= 0;
                                    ctx.V = (int)((r0wast ^ 0u) & (r0wast ^ rn)) < 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                    // R4 is reused as the bit-1 mask, and R2 = R6 + 280 + R5 × 8,
                                    // the current entry's address.
                                    ctx.R4 = 2;
                                    ctx.R0 = ctx.R5 << 3;
                                    ctx.R1 = 140;
                                    ctx.R1 = ctx.R1 << 1;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R2 = ctx.R0 + ctx.R6;
                                    // Each pass steps R2 back one entry and lowers R3 by 1. The
                                    // loop stops at index 0 or at the first earlier entry whose
                                    // bit 1 is clear. For example, with R5 = 3, entry 2's bit set
                                    // and entry 1's bit clear: R3 goes 2 (continue), then 1
                                    // (stop), so 1 is stored.
                                    while (true) {
                                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                            Recomp.HandleEvents(ctx);
                                        }
                                        ctx.R2 = ctx.R2 - 8;
                                        ctx.R3 = ctx.R3 - 1;
                                        {
                                            uint rn = ctx.R3;
                                            uint op2 = 0;
                                            uint diff = rn - op2;
                                            ctx.N = (int)diff < 0;
                                            ctx.Z = diff == 0;
                                            ctx.C = rn >= op2;
                                            ctx.V = (int)((rn ^ op2) & (rn ^ diff)) < 0;
                                        }
                                        // Reaching index 0 (or below) ends the walk, so R3 is
                                        // never stored below 0.
                                        if (ctx.Z || (ctx.N != ctx.V)) {
                                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            break;
                                        }
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504);
                                        ctx.R0 = ctx.R4;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        {
                                            uint r0wast = ctx.R0;
                                            uint rn = r0wast - 0;
                                            ctx.Z = rn == 0;
                                            ctx.C = r0wast >= 0;
                                            ctx.V = (int)((r0wast ^ 0u) & (r0wast ^ rn)) < 0;
                                        }
                                        if (ctx.Z) {
                                            // An entry with bit 1 clear ends the walk, and its own
                                            // index stays in R3.
                                            break;
                                        }
                                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                            // The low byte of R3 is written at R6 + 80, and the routine then
                            // returns 1.
                            Memory.Write8(ctx.R7, (byte)ctx.R3);
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_ReturnOne;
                        }
                    }
                }
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Move to the next entry, 8 bytes on, and raise the index.
                ctx.R4 = ctx.R4 + 8;
                ctx.R5 = ctx.R5 + 1;
                {
                    uint r0wast = ctx.R5;
                    uint rn = r0wast - 3;
                    ctx.N = (int)rn < 0;
                    ctx.Z = rn == 0;
                    ctx.V = (int)((r0wast ^ 3u) & (r0wast ^ rn)) < 0;
                }
                // The loop breaks when R5 is greater than 3, giving four passes with R5 = 0-3 over
                // the entries at 280, 288, 296 and 304.
                if (!ctx.Z && (ctx.N == ctx.V)) {
                    break;
                }
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
// L_Finish is reached after a scan that found no qualifying entry, or after the fixed log call. It
// calls sub_8079764 with R0 = R7 and then falls into the return of 0.
L_Finish:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint rn = ctx.R7, op2 = 0, sum = rn + op2;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < rn;
                ctx.V = (int)((rn ^ sum) & (op2 ^ sum)) < 0;
                ctx.R0 = sum;
            }
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8070320 | 1;
                Funcs.sub_8079764(ctx);     // 807031C bl sub_8079764
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(0x8070320)) {
                        return;
                    }
                }
            }
L_ReturnZero:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                // R0 = 0, with N clear and Z set.
                uint res = 0;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.R0 = res;
            }
L_Return:
            // Restore registers and return from sub_80701A4.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                uint pos = sp;
                // R4-R7 are popped in the order they were pushed. Their values came from the
                // caller and are handed back unchanged.
                ctx.R4 = Memory.Read32(pos, 1191724808);
                ctx.R5 = Memory.Read32(pos + 4, 1191724808);
                ctx.R6 = Memory.Read32(pos + 8, 1191724808);
                ctx.R7 = Memory.Read32(pos + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pos, 4);
                ctx.R13 = sp + 16;
            }
            uint target;
            {
                uint sp = ctx.R13;
                uint pos = sp;
                // The saved link register is popped into R1, which is free because the result is
                // in R0.
                ctx.R1 = Memory.Read32(pos, 3036722432);
                ctx.R13 = sp + 4;
                target = ctx.R1;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // In the usual case the popped target equals the saved return address, and the C#
            // method simply returns.
            if ((target & ~1u) != returnAddress) {
                // Unsigned subtraction turns this into a range test. Targets from 0x80701A6 up to
                // 0x8070327 lie inside this routine and throw JumpError. Anything lower wraps to a
                // large value and, like anything higher, is passed to Recomp.IndirectJump.
                if ((target & ~1u) - 0x80701A6u < 0x182u) {
                    throw Recomp.JumpError(nameof(sub_80701A4), 0x8070326u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
