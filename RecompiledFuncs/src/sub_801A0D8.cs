/*
 * Draws a list of entries into a window, working directly on the emulated registers and stack in
 * ctx. It loads a state pointer from 0x203B214 and passes the word at +52 of that state to
 * CallPrepareTextbox_8008C54 and sub_80073B8. It then prints a header string and loops over the
 * entry count stored at +0x1A. For each entry it fetches an item, builds an item word and its
 * text, and compares the item's buy price with a money value. That comparison picks which text is
 * printed on the entry's row. Scheduler.Cycles is charged as execution proceeds, and every call
 * site checks for unwinding before continuing.
 */
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;
using AGBModern;
using LibRecomp;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801A0D8(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. The epilogue compares the
            // popped return target against it to decide between a plain return and an indirect
            // jump.
            uint reg_r14 = ctx.R14 & 0xFFFFFFFE;
            // Charges the entry cycles first, so that HandleEvents runs before any guest memory is
            // touched once the scheduler reaches NextEvent.
            Scheduler.Cycles += (3) + (ROMFetch(2, 3, 4, 2, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 below SP, with the lowest register at the lowest address.
            // SequentialSaving then refunds cycles because the five stores after the first are
            // sequential.
            uint pushSp = ctx.R13;
            uint pushBase = pushSp - 20;
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 4, ctx.R5);
            Write32(pushBase + 8, ctx.R6);
            Write32(pushBase + 12, ctx.R7);
            Write32(pushBase + 16, ctx.R14);
            Scheduler.Cycles -= (SequentialSaving(pushBase, 5));
            ctx.R13 = ctx.R13 - 20;
            // High registers R8 and R9 are copied into R6 and R7 so they can be pushed as a second
            // block. The epilogue restores them in the same way through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint pushHighSp = ctx.R13;
            uint pushHighBase = pushHighSp - 8;
            Write32(pushHighBase, ctx.R6);
            Write32(pushHighBase + 4, ctx.R7);
            Scheduler.Cycles -= (SequentialSaving(pushHighBase, 2));
            ctx.R13 = ctx.R13 - 8;
            // Reserves 180 bytes of locals. sp+0 holds the fifth argument word for
            // PrintStringOnWindow and sp+4 holds text built by sub_8090E14. sp+84 is an option
            // block, sp+96 holds formatted text and sp+176 holds a packed item word.
            ctx.R13 = ctx.R13 - 180;
            // R4 keeps the address of the state pointer, which is re-read before each use because
            // the callees may change it.
            ctx.R4 = (uint)(0x203B214);
            ctx.R0 = Word(ctx.R4, 0xF7EEF7EE);
            ctx.R0 = Word(ctx.R0 + 52, 0xFDB4FDB4);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(0x801A0ED);
            // Each call stores its return address plus the Thumb bit in R14. If unwinding is in
            // progress and cannot resume at this address, the function returns immediately.
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (IsUnwinding && !TryResumeAt((uint)(0x801A0EC))) {
                return;
            }
            Scheduler.Cycles += (2) + (ROMFetch(0, 0, 2, 1, 1));
            ctx.R0 = Word(ctx.R4, 0xF7EDF7ED);
            ctx.R0 = Word(ctx.R0 + 52, 0xF962F962);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(0x801A0F5);
            Funcs.sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt((uint)(0x801A0F4))) {
                return;
            }
            // The header column is (signed halfword at +0x1E) << 3, plus 10. For example, a value
            // of 2 gives 16 + 10 = 26. The ADDS sets C and V from that sum.
            Scheduler.Cycles += (4) + (ROMFetch(2, 2, 5, 1, 3));
            ctx.R1 = Word(ctx.R4, 0x5E885E88);
            ctx.R2 = (uint)(0x1E);
            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x300A300A);
            ctx.R0 = ctx.R0 << 3;
            uint xLhs = ctx.R0;
            uint xRhs = 0xA;
            uint xSum = xLhs + xRhs;
            ctx.C = xSum < xLhs;
            ctx.V = (int)((xLhs ^ xSum) & (xRhs ^ xSum)) < 0;
            ctx.R0 = xSum;
            // Arguments for the header print: R2 is the text address, R3 is the word at +52 and R1
            // is zero. The same zero is also stored at sp+0 as the fifth argument.
            ctx.R2 = (uint)(0x80DB8E4);
            ctx.R3 = Word(ctx.R1 + 52, 0x91009100);
            uint zero = 0x0;
            ctx.N = (int)zero < 0; ctx.Z = zero == 0;
            ctx.R1 = zero;
            Write32(ctx.R13, ctx.R1);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(0x801A10B);
            Funcs.PrintStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt((uint)(0x801A10A))) {
                return;
            }
            Scheduler.Cycles += (2) + (ROMFetch(2, 0, 2, 0, 2));
            // R6 is the entry counter, starting at 0. The CMP with the signed count at +0x1A takes
            // the loop only when N != V, that is when 0 < count. A count of zero or less skips
            // straight to the closing call.
            ctx.R6 = (0x0);
            ctx.R0 = Word(ctx.R4, 0x5E405E40);
            ctx.R1 = 0x1A;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xDA6ADA6A);
            uint startLhs = ctx.R6;
            uint startRhs = ctx.R0;
            uint startDiff = startLhs - startRhs;
            ctx.N = (int)startDiff < 0; ctx.Z = startDiff == 0;
            ctx.C = startLhs >= startRhs;
            ctx.V = (int)((startLhs ^ startRhs) & (startLhs ^ startDiff)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
            } else {
                Scheduler.Cycles += (ROMFetch(6, 0, 0, 0, 0));
                // Loop register roles: R7 holds the state pointer's address, R4 is sp+176 and R9
                // is a constant zero taken from R6. R5 is sp+84 and R8 is sp+96.
                ctx.R7 = ctx.R4;
                ctx.R4 = ctx.R13 + 176;
                ctx.R9 = ctx.R6;
                ctx.R5 = ctx.R13 + 84;
                ctx.R2 = ctx.R13 + 96;
                ctx.R8 = ctx.R2;
                while ((true)) {
                    Scheduler.Cycles += (3) + (ROMFetch(4, 0, 3, 1, 3));
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    // The item index is (halfword +0x1E × halfword +0x1C + counter), truncated to
                    // 8 bits. For example, 1 × 4 + 2 gives 6, while a sum of 0x105 becomes 5.
                    ctx.R0 = Word(ctx.R7, 0x5E815E81);
                    ctx.R2 = (uint)(0x1E);
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x5E805E80);
                    ctx.R2 = (uint)(0x1C);
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x19801980);
                    Scheduler.Cycles += (Multiply(ctx.R0));
                    ctx.R0 = ctx.R1 * ctx.R0;
                    uint indexLhs = ctx.R0;
                    uint indexRhs = ctx.R6;
                    uint indexSum = indexLhs + indexRhs;
                    ctx.V = (int)((indexLhs ^ indexSum) & (indexRhs ^ indexSum)) < 0;
                    ctx.R0 = indexSum;
                    ctx.R0 = ctx.R0 << 24;
                    uint itemIndex = ctx.R0 >> 24;
                    ctx.N = (int)itemIndex < 0; ctx.Z = itemIndex == 0;
                    // LSL #24 then LSR #24 is emulated in one step. The final carry is the last
                    // bit shifted out by the right shift, which is bit 23 of the left-shifted
                    // value.
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = itemIndex;
                    Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = (uint)(0x801A139);
                    // GetKecleonShopItem receives the index in R0 and returns in R0 the address of
                    // at least two bytes that are read below.
                    Funcs.GetKecleonShopItem(ctx);
                    if (IsUnwinding && !TryResumeAt((uint)(0x801A138))) {
                        return;
                    }
                    Scheduler.Cycles += (6) + (ROMFetch(11, 8, 9, 3, 4));
                    // Merges the item bytes into the word at sp+176: byte 0 goes into bits 16–23,
                    // byte 1 into bits 8–15, and the low byte is forced to 3. For example,
                    // 0xAABBCCDD with bytes 0x12 and 0x34 becomes 0xAA123403. Bits 24–31 are kept
                    // from the old word.
                    ctx.R2 = Read8(ctx.R0, 0x4B1B4B1B);
                    ctx.R2 = ctx.R2 << 16;
                    ctx.R3 = 0xFF00FFFF;
                    ctx.R1 = Word(ctx.R4, 0x43114311);
                    ctx.R1 = ctx.R1 & ctx.R3;
                    ctx.R1 = ctx.R1 | ctx.R2;
                    Write32(ctx.R4, ctx.R1);
                    ctx.R2 = Read8(ctx.R0 + 1, 0x48194819);
                    ctx.R2 = ctx.R2 << 8;
                    ctx.R0 = 0xFFFF00FF;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R1 = ctx.R1 | ctx.R2;
                    ctx.R0 = 0xFFFFFF00;
                    ctx.R1 = ctx.R1 & ctx.R0;
                    ctx.R0 = 0x3;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write32(ctx.R4, ctx.R1);
                    // Fills the option block at sp+84: word 1 at +0, the zero in R9 as a byte at
                    // +4, 0x58 as a halfword at +6 and 1 as a byte at +8.
                    ctx.R1 = 0x1;
                    Write32(ctx.R13 + 84, ctx.R1);
                    ctx.R0 = ctx.R9;
                    Write8(ctx.R5 + 4, (byte)ctx.R0);
                    ctx.R0 = 0x58;
                    Write16(ctx.R5 + 6, (ushort)ctx.R0);
                    Write8(ctx.R5 + 8, (byte)ctx.R1);
                    // sub_8090E14 is called with R0 = sp+4 as the text buffer, R1 = the item word
                    // at sp+176 and R2 = the option block at sp+84.
                    ctx.R0 = ctx.R13 + 4;
                    ctx.R1 = ctx.R4;
                    uint nameArgLhs = ctx.R5;
                    uint nameArgRhs = 0;
                    uint nameArgSum = nameArgLhs + nameArgRhs;
                    ctx.N = (int)nameArgSum < 0; ctx.Z = nameArgSum == 0;
                    ctx.C = nameArgSum < nameArgLhs;
                    ctx.V = (int)((nameArgLhs ^ nameArgSum) & (nameArgRhs ^ nameArgSum)) < 0;
                    ctx.R2 = nameArgSum;
                    Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = (uint)(0x801A173);
                    Funcs.sub_8090E14(ctx);
                    if (IsUnwinding && !TryResumeAt((uint)(0x801A172))) {
                        return;
                    }
                    Scheduler.Cycles += (ROMFetch(3, 0, 0, 0, 0));
                    // GetActualBuyPrice receives the item word's address and returns the price in
                    // R0.
                    uint priceArgLhs = ctx.R4;
                    uint priceArgRhs = 0;
                    uint priceArgSum = priceArgLhs + priceArgRhs;
                    ctx.N = (int)priceArgSum < 0; ctx.Z = priceArgSum == 0;
                    ctx.C = priceArgSum < priceArgLhs;
                    ctx.V = (int)((priceArgLhs ^ priceArgSum) & (priceArgRhs ^ priceArgSum)) < 0;
                    ctx.R0 = priceArgSum;
                    Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = (uint)(0x801A179);
                    Funcs.GetActualBuyPrice(ctx);
                    if (IsUnwinding && !TryResumeAt((uint)(0x801A178))) {
                        return;
                    }
                    Scheduler.Cycles += (3) + (ROMFetch(4, 1, 2, 1, 2));
                    // The money value is read at offset 0x98 << 2 = 0x260 from the pointer stored
                    // at 0x203B460.
                    ctx.R1 = (uint)(0x203B460);
                    ctx.R1 = Word(ctx.R1, 0x00920092);
                    ctx.R2 = 0x98;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = Word(ctx.R1, 0xDC19DC19);
                    uint price = ctx.R0;
                    uint money = ctx.R1;
                    uint priceDiff = price - money;
                    ctx.N = (int)priceDiff < 0; ctx.Z = priceDiff == 0;
                    ctx.C = price >= money;
                    ctx.V = (int)((price ^ money) & (price ^ priceDiff)) < 0;
                    // This is a signed greater-than test: the first branch runs only when price >
                    // money. For example, price 500 against money 300 takes it, while equal values
                    // or a lower price take the else branch.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        Scheduler.Cycles += (1) + (ROMFetch(4, 1, 1, 0, 1));
                        // sprintfStatic writes into sp+96 using the format at 0x80DB8EC, with the
                        // sp+4 text as its argument. The entry row then prints sp+96 instead of
                        // sp+4.
                        ctx.R0 = ctx.R8;
                        ctx.R1 = (uint)(0x80DB8EC);
                        ctx.R2 = ctx.R13 + 4;
                        Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = (uint)(0x801A1C7);
                        Funcs.sprintfStatic(ctx);
                        if (IsUnwinding && !TryResumeAt((uint)(0x801A1C6))) {
                            return;
                        }
                        Scheduler.Cycles += (1) + (ROMFetch(2, 0, 1, 0, 1));
                        // GetMenuEntryYCoord is given the state pointer itself in R0 and the entry
                        // counter in R1. It returns the row in R0, which the MOVS moves into R1.
                        ctx.R0 = Word(ctx.R7, 0xF7F9F7F9);
                        uint entryLhs = ctx.R6;
                        uint entryRhs = 0;
                        uint entrySum = entryLhs + entryRhs;
                        ctx.N = (int)entrySum < 0; ctx.Z = entrySum == 0;
                        ctx.C = entrySum < entryLhs;
                        ctx.V = (int)((entryLhs ^ entrySum) & (entryRhs ^ entrySum)) < 0;
                        ctx.R1 = entrySum;
                        Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = (uint)(0x801A1CF);
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (IsUnwinding && !TryResumeAt((uint)(0x801A1CE))) {
                            return;
                        }
                        Scheduler.Cycles += (2) + (ROMFetch(4, 1, 2, 1, 1));
                        uint yLhs = ctx.R0;
                        uint yRhs = 0;
                        uint ySum = yLhs + yRhs;
                        ctx.C = ySum < yLhs;
                        ctx.V = (int)((yLhs ^ ySum) & (yRhs ^ ySum)) < 0;
                        ctx.R1 = ySum;
                        // The state pointer and its +52 word are re-read because the preceding
                        // calls may overwrite R0–R3. R9's zero is stored at sp+0 as the fifth
                        // argument, and the column is fixed at 8.
                        ctx.R0 = Word(ctx.R7, 0x464A464A);
                        ctx.R3 = Word(ctx.R0 + 52, 0x92009200);
                        ctx.R2 = ctx.R9;
                        Write32(ctx.R13, ctx.R2);
                        uint xPos = 0x8;
                        ctx.N = (int)xPos < 0; ctx.Z = xPos == 0;
                        ctx.R0 = xPos;
                        ctx.R2 = ctx.R8;
                        Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = (uint)(0x801A1E1);
                        Funcs.PrintStringOnWindow(ctx);
                        if (IsUnwinding && !TryResumeAt((uint)(0x801A1E0))) {
                            return;
                        }
                    } else {
                        // Price is at most the money value here, so the unformatted text at sp+4
                        // is printed directly on the entry's row.
                        Scheduler.Cycles += (1) + (ROMFetch(2, 0, 1, 0, 1));
                        ctx.R0 = Word(ctx.R7, 0xF7F9F7F9);
                        uint entryLhs = ctx.R6;
                        uint entryRhs = 0;
                        uint entrySum = entryLhs + entryRhs;
                        ctx.N = (int)entrySum < 0; ctx.Z = entrySum == 0;
                        ctx.C = entrySum < entryLhs;
                        ctx.V = (int)((entryLhs ^ entrySum) & (entryRhs ^ entrySum)) < 0;
                        ctx.R1 = entrySum;
                        Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = (uint)(0x801A191);
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (IsUnwinding && !TryResumeAt((uint)(0x801A190))) {
                            return;
                        }
                        Scheduler.Cycles += (2) + (ROMFetch(4, 1, 2, 1, 1));
                        uint yLhs = ctx.R0;
                        uint yRhs = 0;
                        uint ySum = yLhs + yRhs;
                        ctx.C = ySum < yLhs;
                        ctx.V = (int)((yLhs ^ ySum) & (yRhs ^ ySum)) < 0;
                        ctx.R1 = ySum;
                        ctx.R0 = Word(ctx.R7, 0x46484648);
                        ctx.R3 = Word(ctx.R0 + 52, 0x90009000);
                        ctx.R0 = ctx.R9;
                        Write32(ctx.R13, ctx.R0);
                        uint xPos = 0x8;
                        ctx.N = (int)xPos < 0; ctx.Z = xPos == 0;
                        ctx.R0 = xPos;
                        ctx.R2 = ctx.R13 + 4;
                        Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = (uint)(0x801A1A3);
                        Funcs.PrintStringOnWindow(ctx);
                        if (IsUnwinding && !TryResumeAt((uint)(0x801A1A2))) {
                            return;
                        }
                        // Extra fetch cycles for the unconditional branch that rejoins the shared
                        // loop tail.
                        Scheduler.Cycles += (ROMFetch(1, 0, 0, 0, 0));
                        Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                    }
                    Scheduler.Cycles += (2) + (ROMFetch(2, 0, 2, 0, 2));
                    // The count at +0x1A is re-read after every entry. The loop ends once the
                    // counter is greater than or equal to it under a signed comparison.
                    ctx.R6 = ctx.R6 + 1;
                    ctx.R0 = Word(ctx.R7, 0x5E405E40);
                    ctx.R1 = 0x1A;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xDB9ADB9A);
                    uint loopLhs = ctx.R6;
                    uint loopRhs = ctx.R0;
                    uint loopDiff = loopLhs - loopRhs;
                    ctx.N = (int)loopDiff < 0; ctx.Z = loopDiff == 0;
                    ctx.C = loopLhs >= loopRhs;
                    ctx.V = (int)((loopLhs ^ loopRhs) & (loopLhs ^ loopDiff)) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
                }
            }
            // After the list is drawn, sub_80073E0 is called with the same +52 word as the opening
            // calls.
            Scheduler.Cycles += (3) + (ROMFetch(1, 1, 2, 2, 1));
            ctx.R0 = (uint)(0x203B214);
            ctx.R0 = Word(ctx.R0, 0xF7EDF7ED);
            ctx.R0 = Word(ctx.R0 + 52, 0xF8F5F8F5);
            Scheduler.Cycles += (ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = (uint)(0x801A1F7);
            Funcs.sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt((uint)(0x801A1F6))) {
                return;
            }
            Scheduler.Cycles += (3) + (ROMFetch(2, 0, 2, 1, 2));
            // Frees the locals, then pops the saved R8 and R9 through R3 and R4 before restoring
            // them.
            ctx.R13 = ctx.R13 + 180;
            uint popHighSp = ctx.R13;
            uint popHighBase = popHighSp;
            ctx.R3 = Read32(popHighBase, 0x46A146A1);
            ctx.R4 = Read32(popHighBase + 4, 0x46A146A1);
            Scheduler.Cycles -= (SequentialSaving(popHighBase, 2));
            ctx.R13 = popHighSp + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint popSp = ctx.R13;
            uint popBase = popSp;
            // Restores R4–R7 from the first push block.
            ctx.R4 = Read32(popBase, 0x47004700);
            ctx.R5 = Read32(popBase + 4, 0x47004700);
            ctx.R6 = Read32(popBase + 8, 0x47004700);
            ctx.R7 = Read32(popBase + 12, 0x47004700);
            Scheduler.Cycles -= (SequentialSaving(popBase, 4));
            ctx.R13 = popSp + 16;
            uint popPcSp = ctx.R13;
            uint popPcBase = popPcSp;
            // The pushed R14 is popped into R0 as the return target. JumpCycles charges for the
            // branch according to its Thumb bit.
            ctx.R0 = Read32(popPcBase, 0xB8ECB8EC);
            ctx.R13 = popPcSp + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += (JumpCycles(target, (target & 0x00000001) != 0));
            // A target equal to the caller's return address is a normal return.
            if ((target & 0xFFFFFFFE) != reg_r14) {
                // The unsigned range test catches targets inside this function's own body, from
                // 0x801A0DA up to 0x801A20C, which cannot be entered midway and so raise
                // JumpError. Any other target is dispatched through IndirectJump.
                if ((target & 0xFFFFFFFE) - 0x801A0DA < 0x132) {
                    throw Recomp.JumpError("sub_801A0D8", 0x801A202, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
            return;
        }
    }
}
