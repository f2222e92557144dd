/*
 * Compares a count stored at R0 + 1272 with the counter word at 33747704 plus 8 and either returns
 * 0 or runs a fixed sequence of calls, increments that counter and returns 1. R0 is a base pointer
 * kept in R5 and R1 a mode value kept in R3. Before the increment, the counter indexes a byte at
 * R5 + 848 and a halfword at R5 + counter * 2. The sequence builds data in the 64 bytes at sp+4 of
 * a 68-byte frame with sprintfStatic and passes that address on to PrintFormattedStringOnWindow.
 * It then calls DungeonRunFrameActions seven times, six of them in a loop that also calls through
 * a stored word.
 */
using System.Diagnostics.CodeAnalysis;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void TryScrollDown(RecompContext ctx)
        {
            // Return address with the Thumb bit cleared, checked against the popped target at
            // exit.
            var __return__ = ctx.R14 & 0xFFFFFFFE;
            // Charges the entry cycles and runs due scheduler events first.
            Cycles += 3 + ROMFetch(9, 2, 3, 1, 2);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R6 and R14 as 16 bytes and then reserves 68 more; the word at the stack
            // pointer carries an extra call argument, and sp+4 onward holds the 64-byte area.
            var __spBeforePush = ctx.R13;
            var __spAfterPush = __spBeforePush - (uint)16;
            Write32(__spAfterPush + (uint)0, (uint)ctx.R4);
            Write32(__spAfterPush + (uint)4, (uint)ctx.R5);
            Write32(__spAfterPush + (uint)8, (uint)ctx.R6);
            Write32(__spAfterPush + (uint)12, (uint)ctx.R14);
            Cycles -= SequentialSaving(__spAfterPush, 4);
            ctx.R13 = __spBeforePush - (uint)16;
            ctx.R13 -= (uint)68;
            // R0 and R1 move to R5 and R3 because R0–R3 are reused as call arguments below.
            ctx.R5 = ctx.R0;
            ctx.R3 = ctx.R1;
            // R4 = counter + 8; for example, a counter of 3 gives a limit of 11.
            ctx.R0 = (uint)33747704;
            ctx.R0 = Word(ctx.R0, 872952840);
            ctx.R4 = ctx.R0;
            ctx.R4 += (uint)8;
            ctx.R6 = (uint)128;
            // 159 << 3 = 1272, so the count is the word at R5 + 1272.
            ctx.R1 = (uint)159;
            ctx.R1 = (uint)(ctx.R1 << 3);
            ctx.R0 = ctx.R5 + ctx.R1;
            ctx.R0 = Word(ctx.R0, 3708607756);
            uint lineCount = ctx.R0;
            uint scrollLimit = ctx.R4;
            uint lineDiff = lineCount - scrollLimit;
            ctx.N = (int)lineDiff < 0;
            ctx.Z = lineDiff == 0;
            ctx.C = lineCount >= scrollLimit;
            ctx.V = (int)((lineCount ^ scrollLimit) & (lineCount ^ lineDiff)) < 0;
            bool scroll = false;
            // Z, or N different from V, means the count is at most the limit as signed values, so
            // the sequence is skipped: a count of 11 against a limit of 11 returns 0, while 12
            // goes on.
            if (ctx.Z || ctx.N != ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 4 + ROMFetch(6, 3, 2, 3, 1);
                // Bit 1 of the byte at 33747708 is set whenever the count exceeds the limit, even
                // when neither test below lets the sequence run.
                ctx.R2 = (uint)33747708;
                ctx.R0 = Read8(ctx.R2, 1124614920);
                ctx.R1 = (uint)2;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write8(ctx.R2, (byte)ctx.R0);
                ctx.R0 = (uint)33707504;
                // A set bit 7 (mask 128 in R6) in the halfword at 33707508 is enough; otherwise
                // the sequence runs only when R1 was exactly 2.
                ctx.R1 = Halfword(ctx.R0 + (uint)4, 1074282504);
                ctx.R0 = ctx.R6;
                ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                uint heldKeys = ctx.R0;
                uint keyZero = (uint)0;
                uint keyDiff = heldKeys - keyZero;
                ctx.Z = keyDiff == 0;
                ctx.C = heldKeys >= keyZero;
                ctx.V = (int)((heldKeys ^ keyZero) & (heldKeys ^ keyDiff)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    scroll = true;
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint mode = ctx.R3;
                    uint modeTwo = (uint)2;
                    uint modeDiff = mode - modeTwo;
                    ctx.Z = modeDiff == 0;
                    ctx.C = mode >= modeTwo;
                    ctx.V = (int)((mode ^ modeTwo) & (mode ^ modeDiff)) < 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        scroll = true;
                    }
                }
            }
            if (!scroll) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 0 in R0 is the result for every path that skips the sequence.
                uint noScrollResult = (uint)0;
                ctx.N = (int)noScrollResult < 0;
                ctx.Z = noScrollResult == 0;
                ctx.R0 = noScrollResult;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Each call below gets the address after it, plus one, in R14, and this function
                // returns early when an unwind does not resume at that address.
                uint soundArg = (uint)0;
                ctx.N = (int)soundArg < 0;
                ctx.Z = soundArg == 0;
                ctx.R0 = soundArg;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636455;
                Funcs.PlayDungeonCursorSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663A6)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint clearArg = (uint)0;
                ctx.N = (int)clearArg < 0;
                ctx.Z = clearArg == 0;
                ctx.R0 = clearArg;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636461;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663AC)) {
                    return;
                }
                // 16 goes into the word at the stack pointer, the slot the ARM calling convention
                // uses for a fifth argument, alongside R0 = 0, R1 = 0, R2 = 128 and R3 = 72.
                Cycles += ROMFetch(6, 1, 1, 0, 0);
                ctx.R0 = (uint)16;
                Write32(ctx.R13, (uint)ctx.R0);
                ctx.R0 = (uint)0;
                ctx.R1 = (uint)0;
                uint fillBase = ctx.R6;
                uint fillOffset = (uint)0;
                uint fillWidth = (uint)(fillBase + fillOffset);
                ctx.C = fillWidth < fillBase;
                ctx.V = (int)((fillBase ^ fillWidth) & (fillOffset ^ fillWidth)) < 0;
                ctx.R2 = fillWidth;
                uint fillHeight = (uint)72;
                ctx.N = (int)fillHeight < 0;
                ctx.Z = fillHeight == 0;
                ctx.R3 = fillHeight;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636477;
                Funcs.sub_80087EC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663BC)) {
                    return;
                }
                Cycles += 2 + ROMFetch(6, 1, 2, 0, 2);
                // 212 << 2 = 848, so R2 is the byte at R5 + 848 + counter (R5 + 851 for a counter
                // of 3); the call gets sp+4 in R0, a fixed address in R1 and that byte in R2.
                ctx.R1 = (uint)135294348;
                ctx.R2 = (uint)212;
                ctx.R2 = (uint)(ctx.R2 << 2);
                ctx.R0 = ctx.R5 + ctx.R2;
                uint textBase = ctx.R0;
                uint textIndex = ctx.R4;
                uint textAddr = (uint)(textBase + textIndex);
                ctx.N = (int)textAddr < 0;
                ctx.Z = textAddr == 0;
                ctx.C = textAddr < textBase;
                ctx.V = (int)((textBase ^ textAddr) & (textIndex ^ textAddr)) < 0;
                ctx.R0 = textAddr;
                ctx.R2 = Read8(ctx.R0, 4154914726);
                ctx.R0 = ctx.R13 + (uint)4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636495;
                Funcs.sprintfStatic(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663CE)) {
                    return;
                }
                Cycles += 2 + ROMFetch(3, 1, 3, 0, 2);
                // R1 becomes the signed halfword at R5 + counter * 2, which is R5 + 6 for a
                // counter of 3, paired with the fixed address 33742744 in R0.
                ctx.R0 = (uint)33742744;
                ctx.R1 = (uint)(ctx.R4 << 1);
                uint entryBase = ctx.R5;
                uint entryOffset = ctx.R1;
                uint entryAddr = (uint)(entryBase + entryOffset);
                ctx.C = entryAddr < entryBase;
                ctx.V = (int)((entryBase ^ entryAddr) & (entryOffset ^ entryAddr)) < 0;
                ctx.R1 = entryAddr;
                uint entryZero = (uint)0;
                ctx.N = (int)entryZero < 0;
                ctx.Z = entryZero == 0;
                ctx.R2 = entryZero;
                ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 4205509290);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636509;
                Funcs.sub_808D930(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663DC)) {
                    return;
                }
                Cycles += ROMFetch(6, 1, 1, 0, 0);
                // The stack slot is reset to 0, and sp+4, the area filled by sprintfStatic, is
                // passed in R2 with R0 = 8, R1 = 128 and R3 = 0.
                ctx.R0 = (uint)0;
                Write32(ctx.R13, (uint)ctx.R0);
                ctx.R0 = (uint)8;
                uint lineBase = ctx.R6;
                uint lineOffset = (uint)0;
                uint lineY = (uint)(lineBase + lineOffset);
                ctx.C = lineY < lineBase;
                ctx.V = (int)((lineBase ^ lineY) & (lineOffset ^ lineY)) < 0;
                ctx.R1 = lineY;
                ctx.R2 = ctx.R13 + (uint)4;
                uint windowArg = (uint)0;
                ctx.N = (int)windowArg < 0;
                ctx.Z = windowArg == 0;
                ctx.R3 = windowArg;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636525;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663EC)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                uint refreshArg = (uint)0;
                ctx.N = (int)refreshArg < 0;
                ctx.Z = refreshArg == 0;
                ctx.R0 = refreshArg;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636531;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663F2)) {
                    return;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // The first of seven DungeonRunFrameActions calls, each made with 13.
                uint frameArg = (uint)13;
                ctx.N = (int)frameArg < 0;
                ctx.Z = frameArg == 0;
                ctx.R0 = frameArg;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134636537;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80663F8)) {
                    return;
                }
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                // R5 and R4 are reused here, so the base pointer and counter copy are lost, and
                // the counter is reloaded from memory after the loop.
                ctx.R5 = (uint)33796224;
                ctx.R4 = (uint)5;
                while (true) {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    // The word at 33796224 is read again on every pass, so a change made by the
                    // called code takes effect on the next pass; _call_via_r1 receives it in R1
                    // with R0 = 0.
                    ctx.R1 = Word(ctx.R5, 4031443018);
                    uint callbackArg = (uint)0;
                    ctx.N = (int)callbackArg < 0;
                    ctx.Z = callbackArg == 0;
                    ctx.R0 = callbackArg;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)134636549;
                    Funcs._call_via_r1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8066404)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint loopFrameArg = (uint)13;
                    ctx.N = (int)loopFrameArg < 0;
                    ctx.Z = loopFrameArg == 0;
                    ctx.R0 = loopFrameArg;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)134636555;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806640A)) {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // The loop exits when the decremented R4 turns negative: from 5 it continues
                    // at 4, 3, 2, 1 and 0 and stops at -1, six passes in all.
                    ctx.R4 = ctx.R4 - (uint)1;
                    uint counter = ctx.R4;
                    uint counterZero = (uint)0;
                    uint counterDiff = (uint)(counter - counterZero);
                    ctx.N = (int)counterDiff < 0;
                    ctx.C = counter >= counterZero;
                    ctx.V = (int)((counter ^ counterZero) & (counter ^ counterDiff)) < 0;
                    if (ctx.N != ctx.V)
                        break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
                // The counter is reloaded and incremented only after every call, so the lookups
                // above used its old value.
                ctx.R1 = (uint)33747704;
                ctx.R0 = Word(ctx.R1, 1611161608);
                uint scrollCount = ctx.R0;
                uint scrollStep = (uint)1;
                uint scrollNext = (uint)(scrollCount + scrollStep);
                ctx.C = scrollNext < scrollCount;
                ctx.V = (int)((scrollCount ^ scrollNext) & (scrollStep ^ scrollNext)) < 0;
                ctx.R0 = scrollNext;
                Write32(ctx.R1, (uint)ctx.R0);
                // 1 in R0 marks that the sequence ran.
                uint scrollResult = (uint)1;
                ctx.N = (int)scrollResult < 0;
                ctx.Z = scrollResult == 0;
                ctx.R0 = scrollResult;
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Frees the 68-byte frame before popping R4–R6 from the slots they were pushed to.
            ctx.R13 += (uint)68;
            uint popStart = ctx.R13;
            uint popAddr = popStart;
            ctx.R4 = Read32(popAddr, 1191724808);
            ctx.R5 = Read32(popAddr + 4, 1191724808);
            ctx.R6 = Read32(popAddr + 8, 1191724808);
            Cycles -= SequentialSaving(popAddr, 3);
            ctx.R13 = popStart + 12;
            uint pcSlot = ctx.R13;
            uint pcAddr = pcSlot;
            // The return address is popped into R1 rather than R0, so the 0 or 1 result in R0
            // survives.
            ctx.R1 = Read32(pcAddr, 0);
            ctx.R13 = pcSlot + 4;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // A target inside 0x806635A–0x8066434, the span holding this function's resume
            // addresses, raises JumpError; any other target goes through IndirectJump.
            if ((target & (~(uint)1)) != __return__)
                {
                    if ((target & (~(uint)1)) >= 0x806635A && (target & (~(uint)1)) < 0x8066434)
                        throw Recomp.JumpError("TryScrollDown", 0x8066420, target);
                    else
                        Recomp.IndirectJump(ctx, target);
                }
            else
                return;
        }
    }
}
