/*
 * Runs one pass of a state machine kept in the word at 33744708. It saves the registers the
 * routine uses and bumps the per-call counter at 33744772. It then reads the state and, for 0 to
 * 11, jumps through the 12-entry table at 0x08014500 to one of nine handler blocks, or straight to
 * the epilogue. The block at 0x08014530 walks a byte string whose pointer lives at 33744788,
 * passing characters to GetNextCharFromStr and DrawCharOnWindow, moving the halfwords at 33744712
 * and 33744712+2, and writing the pointer back. The other blocks test bits of the halfword at
 * 33744764, run counters at 33744712+40, +48 and 33744768, and can place a sprite with AddSprite.
 * Each handler picks the next state by storing to the state word; a handler ending in checkRepeat
 * dispatches again in the same call while R10 is nonzero, and every break leaves for the epilogue,
 * which restores registers and returns.
 */
using System;
using System.Collections.Concurrent;
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs come only from ctx registers and emulated memory, and the method returns nothing
        /// in C# terms. Its effects are the memory stores and the registers it restores. Before
        /// each Funcs call, the callee's register arguments are placed in ctx and R14 is loaded
        /// with the Thumb return address.
        /// </summary>
        public static void DrawDialogueBoxString_Async(RecompContext ctx)
        {
            // Captured before the prologue overwrites anything, so the popped return address can
            // be checked against it at the end. Bit 0, the Thumb state bit, is masked off on both
            // sides of that comparison.
            uint returnAddress = ctx.R14 & 0xfffffffe;
            uint dest;
            uint jumpTarget;
            uint popAddress;
            uint returnTarget;

            uint temp_r0;
            uint temp_r1;
            uint temp_r2;
            uint temp_r13;
            // Each basic block adds its fetch cost to the global Cycles counter, and pending
            // scheduler events run as soon as it reaches NextEvent. The same check appears at the
            // loop head and at labels reached by backward gotos.
            Cycles += 2 + CPUTiming.ROMFetch(5, 4, 3, 1, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, r7, lr}
            temp_r13 = ctx.R13;
            // Five words go below the old sp, R4 at sp-20 up to the link register at sp-4, so the
            // epilogue's last pops read them back in the same order.
            dest = (uint)(temp_r13 - 20);
            Memory.Write32(dest, ctx.R4);
            Memory.Write32(dest + 4, ctx.R5);
            Memory.Write32(dest + 8, ctx.R6);
            Memory.Write32(dest + 12, ctx.R7);
            Memory.Write32(dest + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(dest, 5);
            // sp only moves after all five writes, which are all addressed from the saved
            // temp_r13.
            ctx.R13 = temp_r13 - 20;
            // mov r7, r10
            ctx.R7 = ctx.R10;
            // mov r6, r9
            ctx.R6 = ctx.R9;
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            temp_r13 = ctx.R13;
            // R8, R9 and R10 were copied into R7, R6 and R5 because Thumb push takes only low
            // registers. They land below the first five words, and the epilogue pops them first.
            dest = (uint)(temp_r13 - 12);
            Memory.Write32(dest, ctx.R5);
            Memory.Write32(dest + 4, ctx.R6);
            Memory.Write32(dest + 8, ctx.R7);
            Cycles -= CPUTiming.SequentialSaving(dest, 3);
            ctx.R13 = temp_r13 - 12;
            // sub sp, #8
            ctx.R13 = ctx.R13 - 8;
            // R10 = 1 is the flag checkRepeat tests. While it is nonzero, a handler that reaches
            // checkRepeat dispatches again on the updated state within the same call instead of
            // returning.
            ctx.R0 = 1;
            ctx.R10 = ctx.R0;
            // The word at 33744772 grows by one on every call, before any dispatch. block_08014778
            // subtracts it from the word at 33744704 to get a remaining count.
            ctx.R1 = 33744772;
            ctx.R0 = Loads.Word(ctx.R1, 1611161608);
            ctx.R0 = ctx.R0 + 1;
            Memory.Write32(ctx.R1, ctx.R0);
            while (true)
            {
                // Loop head: cycles are charged and due events run before the state word is read,
                // so the dispatch sees any state they leave.
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // R3 keeps the state word's address for the handlers that write the next state
                // through R3, which are block_08014778 and block_08014A04.
                ctx.R0 = 33744708;
                ctx.R1 = Loads.Word(ctx.R0, 688597259);
                ctx.R3 = ctx.R0;
                temp_r0 = ctx.R1;
                // Unsigned bound check. A state above 11 skips the table and goes to checkRepeat
                // without changing the state, and 0xFFFFFFFF counts as huge, never as -1. The
                // state 11 itself passes because Z is set.
                temp_r1 = 11;
                temp_r2 = temp_r0 - temp_r1;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                if (!ctx.C || ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkRepeat;
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each state selects a 4-byte entry of the table at 0x08014500. For example, state
                // 3 reads the word at 0x0801450C.
                ctx.R0 = ctx.R1 << 2;
                ctx.R1 = 0x08014500;
                temp_r0 = ctx.R0;
                temp_r1 = ctx.R1;
                temp_r2 = temp_r0 + temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r2 < temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                ctx.R0 = temp_r2;
                ctx.R0 = Loads.Word(ctx.R0, 0);
                jumpTarget = ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of a table entry is the Thumb bit and is cleared before matching. The
                // listed cases are the only jump targets this routine accepts.
                dest = jumpTarget & 0xfffffffe;
                switch (dest)
                {
                    case 0x08014530: goto block_08014530;
                    case 0x08014708: goto block_08014708;
                    case 0x08014778: goto block_08014778;
                    case 0x080147E2: goto block_080147E2;
                    case 0x080149D8: goto block_080149D8;
                    case 0x08014A04: goto block_08014A04;
                    case 0x08014A38: goto block_08014A38;
                    case 0x08014A48: goto block_08014A48;
                    case 0x08014A60: goto block_08014A60;
                    // This entry returns through the epilogue without touching the state word or
                    // any other memory.
                    case 0x08014A72: goto epilogue;
                }
                // A table word matching none of the cases aborts with the failing target and the
                // dispatch address 0x080144F0.
                throw Recomp.SwitchError("DrawDialogueBoxString_Async", 0x080144F0, jumpTarget);
            // Starts a character run. R6 takes the string pointer saved at 33744788, and the byte
            // at 33744784 chooses the character budget placed in R7.
            block_08014530:
                Cycles += 4 + CPUTiming.ROMFetch(3, 2, 1, 3, 1);
                ctx.R0 = 33744788;
                ctx.R6 = Loads.Word(ctx.R0, 2013296640);
                ctx.R0 = 33744784;
                ctx.R0 = Memory.Read8(ctx.R0, 3491745823);
                temp_r0 = ctx.R0;
                temp_r1 = 0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                // A zero byte at 33744784 takes the budget stored at 33744776 (loadDelay). Any
                // nonzero byte gives 99999, so the run ends by the string's end or one of
                // charLoop's other exits well before the budget does.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loadDelay;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R7 = 99999;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto startDrawing;
            // Reached from checkLine when the halfword at +2 has passed 34 and bit 16 of the
            // halfword at 33744764 is clear. R2 holds that masked bit, so it is 0 here and the
            // stores to +28 and 33744785 write zero.
            finishPage:
                Cycles += 5 + CPUTiming.ROMFetch(6, 7, 3, 7, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                Memory.Write32(ctx.R3 + 28, ctx.R2);
                ctx.R1 = ctx.R3;
                temp_r0 = ctx.R1;
                temp_r1 = 32;
                temp_r2 = temp_r0 + temp_r1;
                ctx.C = temp_r2 < temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                ctx.R1 = temp_r2;
                ctx.R0 = 1;
                // Byte +32 is set to 1 and the state becomes 8. The check after endDrawing sees
                // this pair and leaves state 8 in place.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = 33744708;
                ctx.R0 = 8;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 33744785;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 = 33744768;
                ctx.R0 = 33744696;
                ctx.R0 = Loads.Word(ctx.R0, 3766542464);
                // The word at 33744768 is reloaded from 33744696. checkSkip's over-34 branch, the
                // state-7 transition after endDrawing and block_08014778 use the same source.
                Memory.Write32(ctx.R1, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto endDrawing;
            // The budget comes from 33744776 when the byte at 33744784 was zero.
            loadDelay:
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                ctx.R0 = 33744776;
                ctx.R7 = Loads.Word(ctx.R0, 536879104);
            // Clears the word at 33744712+44, then calls sub_80073B8 with R0 = 0 and R1 =
            // 33744712. drawChar later refills +44 from 33744780, and block_08014708 compares its
            // +48 counter against it.
            startDrawing:
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
                ctx.R1 = 33744712;
                temp_r2 = 0;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R0 = temp_r2;
                Memory.Write32(ctx.R1 + 44, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return address with bit 0 set for Thumb. If the callee starts
                // unwinding, TryResumeAt gets the same address without bit 0 (134301067 - 1 =
                // 134301066); when it cannot resume there, this method returns at once. Every call
                // below follows this pattern.
                ctx.R14 = 134301067;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301066)) return;
                Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 0, 2);
                ctx.R1 = 33744708;
                // R8 and R9 keep the state word's address and 33744768 through charLoop, so
                // checkSkip can store to both without reloading.
                ctx.R8 = ctx.R1;
                ctx.R2 = 33744768;
                ctx.R9 = ctx.R2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto charLoop;
            // Runs after HandleSpecialCharFormat when the byte at +33 is zero. A nonzero byte at
            // +32 ends the run at this point and picks the next state from the halfword at +2;
            // otherwise the byte at R6 is examined.
            checkSkip:
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 32;
                ctx.R5 = Memory.Read8(ctx.R0, 3491680286);
                temp_r0 = ctx.R5;
                ctx.Z = temp_r0 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R3 = 2;
                    // Signed compare with 34. A value of 35 or more takes state 8 with the word
                    // from 33744696. A value of 34 or less, negatives included, takes state 7 with
                    // the word from 33744700.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 3708476682);
                    temp_r0 = ctx.R0;
                    temp_r1 = 34;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r0 >= temp_r1;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 2, 0);
                        ctx.R0 = 8;
                        ctx.R4 = ctx.R8;
                        Memory.Write32(ctx.R4, ctx.R0);
                        ctx.R0 = 33744696;
                        ctx.R0 = Loads.Word(ctx.R0, 1611161608);
                        ctx.R1 = ctx.R9;
                        Memory.Write32(ctx.R1, ctx.R0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto clearSkipFlag;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(3, 3, 1, 2, 0);
                    ctx.R0 = 7;
                    ctx.R2 = ctx.R8;
                    Memory.Write32(ctx.R2, ctx.R0);
                    ctx.R0 = 33744700;
                    ctx.R0 = Loads.Word(ctx.R0, 1612210200);
                    ctx.R3 = ctx.R9;
                    Memory.Write32(ctx.R3, ctx.R0);
                // Both branches zero the byte at 33744785 and leave through endDrawing. R6 is
                // saved as HandleSpecialCharFormat left it.
                clearSkipFlag:
                    Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    ctx.R1 = 33744785;
                    ctx.R0 = 0;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto endDrawing;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R6 points at the next string byte. A zero byte ends the run without advancing
                // R6, so the saved pointer stays on the terminator, and endDrawing tests that same
                // byte.
                ctx.R0 = Memory.Read8(ctx.R6, 3493646396);
                temp_r0 = ctx.R0;
                temp_r1 = 0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto endDrawing;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Bytes 13 and 10 take the same newline path; any other byte goes to drawChar.
                temp_r2 = ctx.R0 - 13;
                ctx.Z = temp_r2 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    temp_r2 = ctx.R0 - 10;
                    ctx.Z = temp_r2 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto drawChar;
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
                // Newline: the halfword at +0 returns to 4, and the one at +2 grows by 11 (15
                // becomes 26). R6 steps past the single byte, and checkLine then tests the new
                // value against 34.
                ctx.R0 = 4;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R4 + 2, 2153807968);
                ctx.R0 = ctx.R0 + 11;
                Memory.Write16(ctx.R4 + 2, (ushort)ctx.R0);
                ctx.R6 = ctx.R6 + 1;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkLine;
            // Reached only from the zero branch of checkSkip, so R5 is 0 here.
            drawChar:
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                temp_r0 = ctx.R6;
                temp_r1 = 0;
                temp_r2 = temp_r0 + temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r2 < temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                ctx.R0 = temp_r2;
                // GetNextCharFromStr gets the string pointer in R0 and the address of the local
                // word at sp+4 in R1. Its return value becomes the new R6.
                ctx.R1 = ctx.R13 + 4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134301201;
                Funcs.GetNextCharFromStr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301200)) return;
                Cycles += 4 + CPUTiming.ROMFetch(2, 0, 3, 3, 2);
                temp_r0 = ctx.R0;
                temp_r1 = 0;
                temp_r2 = temp_r0 + temp_r1;
                ctx.C = temp_r2 < temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                ctx.R6 = temp_r2;
                ctx.R1 = 0;
                // DrawCharOnWindow's register arguments are the signed halfwords at +0 and +2, the
                // word now at sp+4, and the word at +16. R5, which is 0, goes in the word at sp,
                // the slot the ARM calling convention uses for a fifth argument.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1587633825);
                temp_r2 = 2;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R2 = temp_r2;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1763928355);
                ctx.R2 = Loads.Word(ctx.R13 + 4, 2499843328);
                ctx.R3 = Loads.Word(ctx.R4 + 16, 4159895538);
                Memory.Write32(ctx.R13, ctx.R5);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134301221;
                Funcs.DrawCharOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301220)) return;
                Cycles += 3 + CPUTiming.ROMFetch(1, 2, 1, 3, 1);
                // The halfword at +0 grows by DrawCharOnWindow's return value; a return of 8 moves
                // 4 to 12. The add is done in 32 bits and truncated by Write16.
                ctx.R1 = Loads.Halfword(ctx.R4, 2149679137);
                ctx.R1 = ctx.R1 + ctx.R0;
                Memory.Write16(ctx.R4, (ushort)ctx.R1);
                ctx.R0 = 33744780;
                // Copies the word at 33744780 into +44, the limit block_08014708 compares its +48
                // counter against.
                ctx.R0 = Loads.Word(ctx.R0, 1259948825);
                Memory.Write32(ctx.R4 + 44, ctx.R0);
            // Shared by the newline and drawChar paths: after each character, the halfword at +2
            // is compared with 34 as a signed value.
            checkLine:
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R3 = 33744712;
                ctx.R4 = 2;
                ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R4, 3708476682);
                temp_r0 = ctx.R0;
                temp_r1 = 34;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                // Only a value above 34 takes this branch. From 26, a newline gives 37 and takes
                // it, while 34 itself does not.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                    ctx.R0 = 33744764;
                    ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                    ctx.R0 = 16;
                    // Bit 16 of the halfword at 33744764 decides the outcome; the shift pair keeps
                    // the masked value within 16 bits. If the bit is clear, the page ends at
                    // finishPage; if set, +2 goes back to 4 and the run continues.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R2 = ctx.R0 >> 16;
                    temp_r0 = ctx.R2;
                    ctx.Z = temp_r0 == 0;
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto finishPage;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 4;
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Each drawn character or newline costs one unit of budget. With 3 loaded from
                // 33744776, charLoop proceeds at R7 = 3, 2 and 1 and stops when R7 reaches 0.
                ctx.R7 = ctx.R7 - 1;
            // This is a signed test: a budget of 0 or below ends the run at endDrawing, so a
            // negative word at 33744776 processes nothing.
            charLoop:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                temp_r0 = ctx.R7;
                temp_r1 = 0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R4 = 33744712;
                    ctx.R0 = ctx.R6;
                    temp_r0 = ctx.R4;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 + temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                    ctx.R1 = temp_r2;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134301281;
                    // HandleSpecialCharFormat gets the string pointer in R0 and 33744712 in R1. It
                    // returns the pointer to continue from, which replaces R6.
                    Funcs.HandleSpecialCharFormat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301280)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R6 = ctx.R0;
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 33;
                    // A nonzero byte at +33 after that call ends the run at endDrawing; zero
                    // continues into checkSkip. block_08014708 clears this byte when it moves to
                    // state 1.
                    ctx.R0 = Memory.Read8(ctx.R0, 3499872411);
                    temp_r0 = ctx.R0;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r0 >= temp_r1;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkSkip;
                    }
                }
            // Every exit of the character run ends here. sub_80073E0 is called with R0 = 0, R6 is
            // stored to 33744788 for the next run, and ResetTouchScreenMenuInput gets 33745960.
            endDrawing:
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                temp_r2 = 0;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R0 = temp_r2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134301299;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301298)) return;
                Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                ctx.R4 = 33744788;
                Memory.Write32(ctx.R4, ctx.R6);
                ctx.R0 = 33745960;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134301309;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301308)) return;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Reads the byte at the pointer just saved. Zero means the string is exhausted;
                // anything else means more text remains.
                ctx.R0 = Loads.Word(ctx.R4, 671098880);
                ctx.R0 = Memory.Read8(ctx.R0, 3508261147);
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R0 = 33745940;
                    // At the string's end, the next state is 3 when the word at 33745940 is
                    // nonzero and 6 when it is zero. Both paths leave the loop.
                    ctx.R0 = Loads.Word(ctx.R0, 3490828305);
                    temp_r0 = ctx.R0;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r0 >= temp_r1;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                        ctx.R1 = 33744708;
                        temp_r2 = 3;
                        ctx.N = (int)temp_r2 < 0;
                        ctx.Z = temp_r2 == 0;
                        ctx.R0 = temp_r2;
                        Memory.Write32(ctx.R1, ctx.R0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    ctx.R1 = 33744708;
                    temp_r2 = 6;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.R0 = temp_r2;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
                ctx.R0 = 33744712;
                ctx.R2 = 0;
                // With text remaining, the +48 counter restarts at 0 and byte +32 decides what
                // follows. A zero byte gives state 2 through storeNextState and another dispatch.
                Memory.Write32(ctx.R0 + 48, ctx.R2);
                ctx.R0 = ctx.R0 + 32;
                ctx.R0 = Memory.Read8(ctx.R0, 3491287064);
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R1 = 33744708;
                    ctx.R0 = Loads.Word(ctx.R1, 3489714176);
                    temp_r0 = ctx.R0;
                    temp_r1 = 1;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r0 >= temp_r1;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    // With byte +32 set, only state 1 is rewritten, to 7, with 33744785 zeroed and
                    // 33744768 reloaded from 33744696. Any other state, such as the 8 that
                    // finishPage stores with the flag, is kept and the loop ends.
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += 4 + CPUTiming.ROMFetch(4, 4, 1, 6, 0);
                    temp_r2 = 7;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.R0 = temp_r2;
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 33744785;
                    Memory.Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R1 = 33744768;
                    ctx.R0 = 33744696;
                    ctx.R0 = Loads.Word(ctx.R0, 3787841989);
                    Memory.Write32(ctx.R1, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R1 = 33744708;
                ctx.R0 = 2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto storeNextState;
            // Counts calls in the word at 33744712+48 and moves to state 1 once the count passes
            // the limit at +44. Bits of the halfword at 33744764 can trigger PlayDialogueTextSound
            // or push the count straight to the end.
            block_08014708:
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R4 = 33744764;
                ctx.R1 = Loads.Halfword(ctx.R4, 1074282504);
                ctx.R0 = 4;
                ctx.R0 = ctx.R0 & ctx.R1;
                temp_r0 = ctx.R0;
                temp_r1 = 0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134301465;
                    // Called when the bit with value 4 is set. R4 still holds 33744764 afterwards,
                    // which the reload below relies on.
                    Funcs.PlayDialogueTextSound(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301464)) return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                // The halfword is reloaded because R1 is a scratch register the call may have
                // changed.
                ctx.R1 = Loads.Halfword(ctx.R4, 1074282504);
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R2 = 33744712;
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // With value 2 clear and value 64 set, the low two bits of the halfword at
                    // 33707506 decide. If any is set, 1 goes to the byte at 33744784, so the next
                    // block_08014530 run uses the 99999 budget, and +48 becomes 99999.
                    ctx.R0 = 64;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    temp_r0 = ctx.R0;
                    ctx.Z = temp_r0 == 0;
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 33707504;
                        ctx.R1 = Loads.Halfword(ctx.R0 + 2, 1074282504);
                        ctx.R0 = 3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        temp_r0 = ctx.R0;
                        ctx.Z = temp_r0 == 0;
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 2 + CPUTiming.ROMFetch(2, 3, 1, 2, 1);
                            ctx.R0 = 33744784;
                            ctx.R1 = 1;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R0 = 99999;
                            Memory.Write32(ctx.R2 + 48, ctx.R0);
                        }
                    }
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // The counter is incremented before the signed compare. With +44 = 3 and the
                // counter starting at 0, it reads 1, 2, 3, 4 over four calls, and only 4 > 3
                // switches. After a skip-ahead, 99999 becomes 100000 and exceeds any smaller limit
                // immediately.
                ctx.R1 = Loads.Word(ctx.R2 + 48, 1662083857);
                ctx.R1 = ctx.R1 + 1;
                Memory.Write32(ctx.R2 + 48, ctx.R1);
                ctx.R0 = Loads.Word(ctx.R2 + 44, 3691043840);
                temp_r0 = ctx.R1;
                temp_r1 = ctx.R0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + CPUTiming.ROMFetch(3, 3, 3, 0, 1);
                ctx.R1 = 33744708;
                ctx.R0 = 1;
                // Stores state 1 and clears byte +33, then checkRepeat dispatches state 1 within
                // this same call.
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 33;
                ctx.R0 = 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkRepeat;
            // If bit 256 of the halfword at 33744764 is clear, the state becomes 11 at once. If it
            // is set, the state becomes 9, 33744785 is zeroed and the word at 33744768 is
            // recomputed. Each path writes through R3 and re-dispatches via checkRepeat.
            block_08014778:
                Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                ctx.R0 = 33744764;
                ctx.R1 = Loads.Halfword(ctx.R0, 4194368);
                ctx.R0 = 128;
                // 128 << 1 forms the mask 256.
                ctx.R0 = ctx.R0 << 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 3 + CPUTiming.ROMFetch(4, 4, 2, 3, 0);
                    ctx.R0 = 9;
                    Memory.Write32(ctx.R3, ctx.R0);
                    ctx.R1 = 33744785;
                    ctx.R0 = 0;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = 33744704;
                    // A word at 33744704 that is 0 or negative skips the subtraction and reloads
                    // 33744768 from 33744696 instead.
                    ctx.R1 = Loads.Word(ctx.R0, 3709328663);
                    temp_r0 = ctx.R1;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                        ctx.R2 = 33744768;
                        ctx.R0 = 33744772;
                        ctx.R0 = Loads.Word(ctx.R0, 1611685904);
                        // Remaining count = word at 33744704 minus the per-call counter at
                        // 33744772. With 300 and 120, 180 is stored and the state stays 9. Once
                        // the counter passes 300, the difference goes negative, the state becomes
                        // 11 and the word is zeroed; a difference of exactly 0 still counts as
                        // non-negative.
                        ctx.R0 = ctx.R1 - ctx.R0;
                        Memory.Write32(ctx.R2, ctx.R0);
                        temp_r0 = ctx.R0;
                        temp_r1 = 0;
                        temp_r2 = temp_r0 - temp_r1;
                        ctx.N = (int)temp_r2 < 0;
                        ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                        if (ctx.N != ctx.V)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto checkRepeat;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 2, 2, 0, 0);
                        ctx.R0 = 11;
                        Memory.Write32(ctx.R3, ctx.R0);
                        ctx.R0 = 0;
                        Memory.Write32(ctx.R2, ctx.R0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkRepeat;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 1);
                    ctx.R0 = 33744768;
                    ctx.R1 = 33744696;
                    ctx.R1 = Loads.Word(ctx.R1, 3779846475);
                    Memory.Write32(ctx.R0, ctx.R1);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkRepeat;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // Bit 256 clear: state 11 is written through R3 and nothing else changes.
                ctx.R0 = 11;
                Memory.Write32(ctx.R3, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkRepeat;
            // Clears byte +32 and calls GetTouchScreenMenuInput with R0 = 33745960 and R1 = 0. It
            // then tests bits of the halfword at 33744764 and bytes from 33745960 onward. R5
            // starts at 0 and becomes 1 only on the last branch.
            block_080147E2:
                Cycles += 2 + CPUTiming.ROMFetch(6, 3, 2, 1, 1);
                ctx.R5 = 0;
                ctx.R0 = 33744712;
                ctx.R0 = ctx.R0 + 32;
                Memory.Write8(ctx.R0, (byte)ctx.R5);
                ctx.R4 = 33745960;
                temp_r0 = ctx.R4;
                temp_r1 = 0;
                temp_r2 = temp_r0 + temp_r1;
                ctx.C = temp_r2 < temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                ctx.R0 = temp_r2;
                temp_r2 = 0;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R1 = temp_r2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134301685;
                Funcs.GetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134301684)) return;
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 33744764;
                ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                ctx.R0 = 1;
                // If the bit with value 1 is clear, control goes straight to checkInput.
                ctx.R0 = ctx.R0 & ctx.R1;
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkInput;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // With the value-2 bit also set, the word at 33744768 acts as a countdown. A
                // positive value is decremented and stored (5 becomes 4) before checkSelection; 0
                // or less goes to checkInput unchanged.
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R1 = 33744768;
                    ctx.R0 = Loads.Word(ctx.R1, 3691043840);
                    temp_r0 = ctx.R0;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkInput;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 - 1;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkSelection;
                }
                Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R2 = 33707504;
                // With the value-2 bit clear, any of the low two bits of the halfword at 33707506
                // sends control to checkInput.
                ctx.R1 = Loads.Halfword(ctx.R2 + 2, 1074282504);
                ctx.R0 = 3;
                ctx.R0 = ctx.R0 & ctx.R1;
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkInput;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero byte at 33745961 also sends control to checkInput.
                ctx.R0 = Memory.Read8(ctx.R4 + 1, 3489714176);
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkInput;
                }
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Masking with 242 keeps bits 1 and 4 to 7 of the halfword at 33707504. A result
                // of exactly 2, as from 0x0002 or 0x0103, goes to checkInput, while 0 or 0x12
                // falls through.
                ctx.R1 = Loads.Halfword(ctx.R2, 1074282504);
                ctx.R0 = 242;
                ctx.R0 = ctx.R0 & ctx.R1;
                temp_r2 = ctx.R0 - 2;
                ctx.Z = temp_r2 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkInput;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A nonzero byte at 33745965 sets R5 = 1, so checkSelection skips its sprite code.
                ctx.R0 = Memory.Read8(ctx.R4 + 5, 3489714176);
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 1;
                }
            // If R5 is nonzero, control falls through to checkInput. If R5 is 0, the byte counter
            // at 33744785 advances and a sprite may be added, and that path ends the call with
            // break.
            checkSelection:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                temp_r0 = ctx.R5;
                ctx.Z = temp_r0 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 3, 1);
                    ctx.R1 = 33744785;
                    // Only the low byte is stored, so the counter wraps at 256. R2 keeps the sum
                    // for the bit test below, and 256 tests the same as the wrapped 0.
                    ctx.R0 = Memory.Read8(ctx.R1, 1879732234);
                    ctx.R2 = ctx.R0 + 1;
                    Memory.Write8(ctx.R1, (byte)ctx.R2);
                    ctx.R0 = 33744764;
                    ctx.R7 = Loads.Halfword(ctx.R0, 1077428280);
                    ctx.R0 = 2;
                    ctx.R0 = ctx.R0 & ctx.R7;
                    temp_r0 = ctx.R0;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r0 >= temp_r1;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    // If the bit with value 2 is set in the halfword at 33744764, loaded into R7,
                    // the call ends without a sprite.
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 8;
                    // The value-8 bit of the counter flips every 8 calls. Counts 8 to 15 add the
                    // sprite, while 0 to 7 and 16 to 23 do not, giving a 16-call on/off cycle.
                    ctx.R2 = ctx.R2 & ctx.R0;
                    temp_r0 = ctx.R2;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r0 >= temp_r1;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // Rewrites halfwords at 33744608 in place. The chain of masks clears bits 8 to
                    // 15 of the first one, and 128 << 7 = 0x4000 then sets bit 14, so 0x12FF
                    // becomes 0x40FF.
                    Cycles += 12 + CPUTiming.ROMFetch(27, 12, 11, 4, 8);
                    ctx.R3 = 33744608;
                    ctx.R1 = Loads.Halfword(ctx.R3, 1074282504);
                    ctx.R0 = 65279;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 65023;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R4 = 62463;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    ctx.R1 = 61439;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 57343;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R1 = 128;
                    ctx.R1 = ctx.R1 << 7;
                    ctx.R2 = 16383;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R3, (ushort)ctx.R0);
                    ctx.R0 = Loads.Halfword(ctx.R3 + 2, 1074085893);
                    // The second halfword keeps only bits 0 to 8, since 49663 & 16383 is 0x01FF;
                    // storeSpriteY overwrites it afterwards.
                    ctx.R5 = 49663;
                    ctx.R5 = ctx.R5 & ctx.R0;
                    ctx.R5 = ctx.R5 & ctx.R2;
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R5);
                    // The third halfword always ends as 0xF3F0 (62448). The kept old bits, 0xFC00,
                    // are all removed by the later masks 62463 and 4095, leaving 252 << 2 = 0x3F0
                    // plus 15 << 12 = 0xF000.
                    ctx.R2 = 252;
                    ctx.R2 = ctx.R2 << 2;
                    ctx.R1 = Loads.Halfword(ctx.R3 + 4, 33554944);
                    ctx.R0 = 252;
                    ctx.R0 = ctx.R0 << 8;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R2;
                    ctx.R0 = ctx.R0 & ctx.R4;
                    ctx.R6 = 15;
                    ctx.R1 = ctx.R6 << 12;
                    ctx.R2 = 4095;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R4 = 0;
                    // R8 is set to 0. This path leaves via break, and the epilogue restores R8
                    // from the stack.
                    ctx.R8 = ctx.R4;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R3 + 4, (ushort)ctx.R0);
                    ctx.R0 = 16;
                    ctx.R0 = ctx.R0 & ctx.R7;
                    ctx.R4 = ctx.R3;
                    temp_r0 = ctx.R0;
                    ctx.Z = temp_r0 == 0;
                    // Bit 16 of the halfword in R7 picks fixed values or ones derived from
                    // 33744712. If set, the fourth halfword gets 1920 (240 << 3) over its old low
                    // 4 bits, and the second gets 112.
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                        ctx.R2 = 240;
                        ctx.R2 = ctx.R2 << 3;
                        ctx.R1 = Loads.Halfword(ctx.R4 + 6, 1074282504);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.R0 = ctx.R0 | ctx.R2;
                        Memory.Write16(ctx.R4 + 6, (ushort)ctx.R0);
                        ctx.R0 = 112;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto storeSpriteY;
                    }
                    Cycles += 5 + CPUTiming.ROMFetch(6, 3, 5, 1, 4);
                    ctx.R3 = 33744712;
                    ctx.R0 = 10;
                    // The fourth halfword gets the signed halfword at 33744712+10 plus 1, masked
                    // to 12 bits and shifted left 4, over its old low 4 bits. For example, 74
                    // gives 75 << 4 = 1200.
                    ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1074872337);
                    ctx.R1 = ctx.R1 + 1;
                    ctx.R1 = ctx.R1 & ctx.R2;
                    ctx.R1 = ctx.R1 << 4;
                    ctx.R2 = Loads.Halfword(ctx.R4 + 6, 1074806800);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 & ctx.R2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Memory.Write16(ctx.R4 + 6, (ushort)ctx.R0);
                    ctx.R1 = 8;
                    // The second halfword gets the signed halfword at 33744712+8 masked to 9 bits.
                    // setCursor stores 112 there, and -1 would give 511.
                    ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 1074282504);
                    ctx.R1 = 511;
                    ctx.R0 = ctx.R0 & ctx.R1;
                // Stores R0 as the second halfword, then calls AddSprite with R0 = 33744608, R1 =
                // 256 (128 << 1), R2 = 0 and R3 = 0, and ends the call.
                storeSpriteY:
                    Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    Memory.Write16(ctx.R4 + 2, (ushort)ctx.R0);
                    ctx.R1 = 128;
                    ctx.R1 = ctx.R1 << 1;
                    temp_r0 = ctx.R4;
                    temp_r1 = 0;
                    temp_r2 = temp_r0 + temp_r1;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                    ctx.R0 = temp_r2;
                    ctx.R2 = 0;
                    temp_r2 = 0;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.R3 = temp_r2;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134302019;
                    Funcs.AddSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302018)) return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
            // Reads the byte at the pointer saved at 33744788. If it is zero, the state becomes 11
            // and control goes to setCursor. Otherwise the state decides: 9 becomes 11, 8 is
            // checked further, and any other value becomes 1 at setState1.
            checkInput:
                Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 33744788;
                ctx.R0 = Loads.Word(ctx.R0, 671098880);
                ctx.R0 = Memory.Read8(ctx.R0, 3507015944);
                temp_r0 = ctx.R0;
                ctx.Z = temp_r0 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    ctx.R1 = 33744708;
                    ctx.R0 = 11;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto setCursor;
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R4 = 33744708;
                ctx.R0 = Loads.Word(ctx.R4, 3506688259);
                temp_r2 = ctx.R0 - 9;
                ctx.Z = temp_r2 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 11;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto storeState;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                temp_r2 = ctx.R0 - 8;
                ctx.Z = temp_r2 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
                    ctx.R2 = 33744712;
                    ctx.R1 = 4;
                    // For state 8, the halfword at +0 is reset to 4 and +2 is checked against 34
                    // as in checkLine. A value of 34 or less sets state 1.
                    Memory.Write16(ctx.R2, (ushort)ctx.R1);
                    ctx.R3 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 3709197589);
                    temp_r0 = ctx.R0;
                    temp_r1 = 34;
                    temp_r2 = temp_r0 - temp_r1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
                        // Past 34, +2 is reset to 4 (R1 still holds 4), and bit 16 of the halfword
                        // at 33744764 decides. If set, CallPrepareTextbox_8008C54 is called
                        // directly; if clear, control goes through checkPending.
                        Memory.Write16(ctx.R2 + 2, (ushort)ctx.R1);
                        ctx.R0 = 33744764;
                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504);
                        ctx.R0 = 16;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        temp_r0 = ctx.R0;
                        temp_r1 = 0;
                        temp_r2 = temp_r0 - temp_r1;
                        ctx.Z = temp_r2 == 0;
                        ctx.C = temp_r0 >= temp_r1;
                        ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto checkPending;
                        }
                    // Calls CallPrepareTextbox_8008C54 with R0 = 0. State 1 is then stored through
                    // R4, which still holds the state word's address.
                    prepareTextbox:
                        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        if (Cycles >= NextEvent)
                            Recomp.HandleEvents(ctx);
                        temp_r2 = 0;
                        ctx.N = (int)temp_r2 < 0;
                        ctx.Z = temp_r2 == 0;
                        ctx.R0 = temp_r2;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134302111;
                        Funcs.CallPrepareTextbox_8008C54(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302110)) return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto setState1;
                    // A nonzero word at +28 still leads to prepareTextbox. A zero word stores
                    // state 10 and copies that zero into +40, the counter block_080149D8
                    // increments.
                    checkPending:
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R1 = Loads.Word(ctx.R2 + 28, 3522482676);
                        temp_r0 = ctx.R1;
                        temp_r1 = 0;
                        temp_r2 = temp_r0 - temp_r1;
                        ctx.Z = temp_r2 == 0;
                        ctx.C = temp_r0 >= temp_r1;
                        ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                        if (!ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto prepareTextbox;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                        ctx.R0 = 10;
                        Memory.Write32(ctx.R4, ctx.R0);
                        Memory.Write32(ctx.R2 + 40, ctx.R1);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto setCursor;
                    }
                }
            // Reached by state 8 with +2 at 34 or less, by states other than 8 and 9, and after
            // prepareTextbox. Each of these stores 1 through R4.
            setState1:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
            storeState:
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R4, ctx.R0);
            // Every checkInput outcome ends here. +8 gets 112, and +10 gets eight times the signed
            // halfword at 33715058 plus 34 (5 gives 74); the call then ends.
            setCursor:
                Cycles += 3 + CPUTiming.ROMFetch(3, 4, 4, 1, 2);
                ctx.R1 = 33744712;
                ctx.R0 = 112;
                Memory.Write16(ctx.R1 + 8, (ushort)ctx.R0);
                ctx.R0 = 33715056;
                ctx.R4 = 2;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 807546914);
                ctx.R0 = ctx.R0 << 3;
                temp_r0 = ctx.R0;
                temp_r1 = 34;
                temp_r2 = temp_r0 + temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r2 < temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                ctx.R0 = temp_r2;
                Memory.Write16(ctx.R1 + 10, (ushort)ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            // Increments the word at +40 and calls _call_via_r1 with R0 = 0 and R1 = the word at
            // 33796232. It then rereads +40, and a value of 18 or more sets state 1. Starting from
            // the 0 that checkPending leaves, the 18th call is the first to switch.
            block_080149D8:
                Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 1);
                ctx.R4 = 33744712;
                ctx.R0 = Loads.Word(ctx.R4 + 40, 1654678176);
                temp_r0 = ctx.R0;
                temp_r1 = 1;
                temp_r2 = temp_r0 + temp_r1;
                ctx.C = temp_r2 < temp_r0;
                ctx.V = (int)((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0;
                ctx.R0 = temp_r2;
                Memory.Write32(ctx.R4 + 40, ctx.R0);
                ctx.R0 = 33796232;
                ctx.R1 = Loads.Word(ctx.R0, 4036817052);
                temp_r2 = 0;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R0 = temp_r2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134302187;
                Funcs._call_via_r1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302186)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 40, 3712015680);
                temp_r0 = ctx.R0;
                temp_r1 = 17;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                ctx.R1 = 33744708;
                temp_r2 = 1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R0 = temp_r2;
                Memory.Write32(ctx.R1, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            // Tests the bit with value 512 (128 << 2) in the halfword at 33744764. Both outcomes
            // store state 0 and end the call.
            block_08014A04:
                Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                ctx.R0 = 33744764;
                ctx.R1 = Loads.Halfword(ctx.R0, 8388736);
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R1;
                // The shift pair truncates to 16 bits and does not change the 512 test.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                temp_r0 = ctx.R0;
                temp_r1 = 0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134302235;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302234)) return;
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.R1 = 1;
                    temp_r2 = 1;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.R2 = temp_r2;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134302245;
                    // Only reached with the 512 bit set: ResetUnusedInputStruct runs first, then
                    // ShowWindows gets R0 = 0, R1 = 1 and R2 = 1, and state 0 is stored
                    // afterwards.
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302244)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    ctx.R1 = 33744708;
                    temp_r2 = 0;
                    ctx.N = (int)temp_r2 < 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.R0 = temp_r2;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                // R0 is the zero masked value and R3 the state address, so this stores state 0.
                Memory.Write32(ctx.R3, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            // Calls sub_8014A88, sets state 4 regardless of its result, and ends the call.
            block_08014A38:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134302269;
                Funcs.sub_8014A88(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302268)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                ctx.R1 = 33744708;
                temp_r2 = 4;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R0 = temp_r2;
                Memory.Write32(ctx.R1, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            block_08014A48:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134302285;
                Funcs.sub_8014B94(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302284)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The shift by 24 keeps only the low byte of sub_8014B94's result. Any nonzero low
                // byte sets state 5, while a result of 0x100 leaves the state unchanged.
                ctx.R0 = ctx.R0 << 24;
                temp_r0 = ctx.R0;
                temp_r1 = 0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                ctx.R1 = 33744708;
                temp_r2 = 5;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.R0 = temp_r2;
                Memory.Write32(ctx.R1, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            // Calls nullsub_35, then sets state 11 and re-dispatches through storeNextState and
            // checkRepeat.
            block_08014A60:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134302309;
                Funcs.nullsub_35(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134302308)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 33744708;
                ctx.R0 = 11;
            // Shared store of R0 to the address in R1, used by this block and by the state-2 path
            // after endDrawing. Both then fall into checkRepeat.
            storeNextState:
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R1, ctx.R0);
            // Loops back to the dispatch while R10 is nonzero, and R10 was set to 1 at entry.
            // Leaving here goes to the epilogue.
            checkRepeat:
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                temp_r0 = ctx.R0;
                temp_r1 = 0;
                temp_r2 = temp_r0 - temp_r1;
                ctx.N = (int)temp_r2 < 0;
                ctx.Z = temp_r2 == 0;
                ctx.C = temp_r0 >= temp_r1;
                ctx.V = (int)((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r2)) < 0;
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        // Undoes the prologue in reverse: the 8 bytes of locals, then the words holding R8 to R10,
        // then R4 to R7, then the saved link register.
        epilogue:
            Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // add sp, #8
            ctx.R13 = ctx.R13 + 8;
            // pop {r3, r4, r5}
            popAddress = ctx.R13;
            // These three words are the saved R8, R9 and R10 and are moved back into them. R4 and
            // R5 are then overwritten by the next pop, while R3 keeps the saved R8 value.
            ctx.R3 = Memory.Read32(popAddress, 1184974497);
            ctx.R4 = Memory.Read32(popAddress + 4, 1184974497);
            ctx.R5 = Memory.Read32(popAddress + 8, 1184974497);
            Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = popAddress + 12;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // mov r10, r5
            ctx.R10 = ctx.R5;
            // pop {r4, r5, r6, r7}
            popAddress = ctx.R13;
            ctx.R4 = Memory.Read32(popAddress, 1191200512);
            ctx.R5 = Memory.Read32(popAddress + 4, 1191200512);
            ctx.R6 = Memory.Read32(popAddress + 8, 1191200512);
            ctx.R7 = Memory.Read32(popAddress + 12, 1191200512);
            Cycles -= CPUTiming.SequentialSaving(popAddress, 4);
            ctx.R13 = popAddress + 16;
            // pop {r0}
            // bx r0
            popAddress = ctx.R13;
            // The saved link register is popped into R0 and used as the return target, as a pop
            // {r0} followed by bx r0 does.
            ctx.R0 = Memory.Read32(popAddress, 0);
            ctx.R13 = popAddress + 4;
            returnTarget = ctx.R0;
            Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1) != 0);
            // A target equal to the entry return address, ignoring bit 0, returns normally. A
            // different target from 0x080144C6 up to, but not including, 0x08014A88 throws
            // JumpError. Targets below the start wrap to large values under the unsigned
            // subtraction, so they and all others are taken with IndirectJump.
            if ((returnTarget & 0xfffffffe) != returnAddress)
            {
                if ((returnTarget & 0xfffffffe) - 0x080144C6 < 0x5C2)
                    throw Recomp.JumpError("DrawDialogueBoxString_Async", 0x08014A80, returnTarget);
                Recomp.IndirectJump(ctx, returnTarget);
            }
        }
    }
}
