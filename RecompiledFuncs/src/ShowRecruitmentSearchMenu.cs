/*
 * Runs one guest-CPU routine over the register and flag state held in RecompContext, and either
 * shows a single dungeon message or runs an interactive two-page list. A byte reached through a
 * word loaded from a fixed address is passed to IsRecruitingEnabled. A zero result, or a nonzero
 * second byte from the same base, sends control to DisplayDungeonMessage_Async with one of two
 * table entries. Otherwise SetRecruitableMons fills a 2552-byte stack buffer, an outer loop draws
 * the half chosen by R10, and an inner per-frame loop polls scroll results, arrow flags and bits
 * of a halfword to flip the page, cancel or confirm. Cancel and confirm both call sub_803EAF0
 * before the shared epilogue restores R4–R10 and returns through the saved link value, while cycle
 * costs accumulate in Scheduler.Cycles and every call checks for an unwind before continuing.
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
            /// No incoming value in R0–R3 is read, since each is overwritten before use; R14 must
            /// hold the caller's return address on entry.
            /// </summary>
            public static void ShowRecruitmentSearchMenu(RecompContext ctx)
            {
                // This is the caller's return address with bit 0, the Thumb state bit, cleared.
                // The epilogue compares the popped return target against it to decide whether a
                // plain C# return is enough.
                uint _this = ctx.R14 & 0xFFFFFFFEU;
                // Each block adds its fetch and execute cost to Scheduler.Cycles before it runs.
                // Once the count reaches NextEvent, HandleEvents runs the pending events before
                // the routine continues.
                Scheduler.Cycles += 5u + CPUTiming.ROMFetch(7, 5, 5, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4–R7 and R14 as five words below the current stack pointer, lowest
                    // address first. R4 ends at the new stack top and R14 sits in the highest
                    // slot, and the epilogue pops them in the same order.
                    uint r13_18 = ctx.R13;
                    Memory.Write32(r13_18 - 20u, ctx.R4);
                    Memory.Write32(r13_18 - 16u, ctx.R5);
                    Memory.Write32(r13_18 - 12u, ctx.R6);
                    Memory.Write32(r13_18 - 8u, ctx.R7);
                    Memory.Write32(r13_18 - 4u, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_18 - 20u, 5);
                    ctx.R13 = r13_18 - 20u;
                }
                // The push above took only low registers and R14, so R8–R10 are copied into R5–R7
                // and pushed as a second block of three words. The epilogue pops this block into
                // R3–R5 and moves it back to R8–R10.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint r13_19 = ctx.R13;
                    Memory.Write32(r13_19 - 12u, ctx.R5);
                    Memory.Write32(r13_19 - 8u, ctx.R6);
                    Memory.Write32(r13_19 - 4u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_19 - 12u, 3);
                    ctx.R13 = r13_19 - 12u;
                }
                // Adding -2552 to R13 reserves a 2552-byte local buffer. Its start is what
                // SetRecruitableMons receives, and its two 1276-byte halves are the pages selected
                // by R10. The epilogue adds 2552 back before popping.
                ctx.R4 = unchecked((uint)-(int)2552);
                ctx.R13 = ctx.R13 + ctx.R4;
                // R10 starts at 0 and serves as the page index: it picks which half of the local
                // buffer is drawn and is written into the menu fields. The cursor-sound path flips
                // it between 0 and 1.
                ctx.R0 = 0;
                ctx.R10 = ctx.R0;
                // R4 keeps this address until the second flag check, which loads the same word
                // again. The loaded word is used as a base, and the byte 1604 past it becomes the
                // R0 argument of IsRecruitingEnabled.
                ctx.R4 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                ctx.R1 = 1604u;
                uint spC = ctx.R0;
                uint spD = ctx.R1;
                // The add also updates N, Z, C and V from the 32-bit sum. C is the unsigned carry
                // (the sum is smaller than the first operand) and V is signed overflow (both
                // operands differ in sign from the sum).
                uint r14_19 = spC + spD;
                ctx.N = (int)r14_19 < 0;
                ctx.Z = r14_19 == 0u;
                ctx.C = r14_19 < spC;
                ctx.V = (int)((spC ^ r14_19) & (spD ^ r14_19)) < 0;
                ctx.R0 = r14_19;
                ctx.R0 = Memory.Read8(ctx.R0, 4173002938u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return address with bit 0 set. If an unwind is under way after the
                // call and cannot resume at that address with bit 0 cleared, this method returns
                // at once and skips the rest of its work. Every later call follows the same
                // pattern.
                ctx.R14 = 134635477u;
                Funcs.IsRecruitingEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635476u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result for the zero test. A
                // zero byte selects the entry at 135243252 and goes straight to the message path
                // at L0.
                ctx.R0 = ctx.R0 << 24;
                uint spE = ctx.R0;
                uint spF = 0;
                uint r14_20 = spE - spF;
                ctx.Z = r14_20 == 0u;
                ctx.C = spE >= spF;
                ctx.V = (int)((spE ^ spF) & (spE ^ r14_20)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135243252u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                // Reloads the same base word through R4 and tests the byte 1629 past it. Zero goes
                // to the list at L1; nonzero selects the entry at 135243292 and falls into the
                // message path.
                Scheduler.Cycles += 3u + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                ctx.R0 = Loads.Word(ctx.R4, 411048064u);
                ctx.R2 = 1629u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3490435083u);
                uint spG = ctx.R0;
                uint spH = 0;
                uint r14_21 = spG - spH;
                ctx.N = (int)r14_21 < 0;
                ctx.Z = r14_21 == 0u;
                ctx.C = spG >= spH;
                ctx.V = (int)((spG ^ spH) & (spG ^ r14_21)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 135243292u;
                // Message path: R1 is the word loaded from the chosen entry, R0 is 0 and R2 is 1
                // for DisplayDungeonMessage_Async. Afterwards control skips the list entirely and
                // jumps to the epilogue at L6.
                L0:
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R0, 570499585u);
                ctx.R0 = 0u;
                uint spI = 1u;
                ctx.N = (int)spI < 0;
                ctx.Z = spI == 0u;
                ctx.R2 = spI;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134635529u;
                Funcs.DisplayDungeonMessage_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635528u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
                // List path: SetRecruitableMons receives the start of the 2552-byte local buffer
                // in R0 and fills it before anything is drawn.
                L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134635547u;
                Funcs.SetRecruitableMons(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635546u)) return;
                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // R6 holds the base of a block of menu fields written on each outer pass. The
                // inner loop reads bytes 42–44 of the same block through R4, and
                // AddMenuCursorSprite is handed this block.
                ctx.R6 = 33746448u;
                // Outer loop: each pass redraws the list for the current page R10 and runs the
                // per-frame inner loop. It repeats after a page flip, which leaves R8 at 0, and
                // ends when a confirm sets R8 to 1.
                while (true)
                {
                    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(14, 2, 1, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // R8 is the confirm flag and is cleared at the start of every pass. It also
                    // supplies the zero written into several menu fields below.
                    ctx.R0 = 0;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = ctx.R10;
                    // The shifts and the subtract compute R10 × 1276 as ((R10×4 + R10)×64 −
                    // R10)×4. For R10 = 1 that is (5×64 − 1)×4 = 1276, and for R10 = 0 it is 0. R9
                    // then points at the start of the page's half of the local buffer.
                    ctx.R0 = ctx.R1 << 2;
                    ctx.R0 = ctx.R0 + ctx.R10;
                    ctx.R0 = ctx.R0 << 6;
                    uint spJ = ctx.R0;
                    uint spK = ctx.R1;
                    uint r14_27 = spJ - spK;
                    ctx.V = (int)((spJ ^ spK) & (spJ ^ r14_27)) < 0;
                    ctx.R0 = r14_27;
                    uint r14_28 = ctx.R0 << 2;
                    // C is bit 30 of the value before the shift, which is the last bit moved out
                    // by a left shift of two.
                    ctx.C = (ctx.R0 & 1073741824u) != 0u;
                    ctx.R0 = r14_28;
                    ctx.R0 = ctx.R0 + ctx.R13;
                    ctx.R9 = ctx.R0;
                    ctx.R0 = 33797180u;
                    // Stores the page index byte R1, a copy of R10, one byte past this address.
                    Memory.Write8(ctx.R0 + 1u, (byte)ctx.R1);
                    // DungeonShowWindows is called with R0 = 135294216 and R1 = 1.
                    ctx.R0 = 135294216u;
                    uint spL = 1u;
                    ctx.N = (int)spL < 0;
                    ctx.Z = spL == 0u;
                    ctx.R1 = spL;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134635581u;
                    Funcs.DungeonShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635580u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 5, 5, 4, 0);
                    // Sets up the menu fields at R6. The halfwords at offsets 4, 20, 24, 26 and 28
                    // and the word at 0 are cleared from R8; offset 30 gets the page index, offset
                    // 32 gets 2 and offset 6 gets 16. Offsets 12 and 14 are filled after
                    // PrintAvailableMons.
                    ctx.R2 = ctx.R8;
                    Memory.Write16(ctx.R6 + 26u, (ushort)ctx.R2);
                    Memory.Write16(ctx.R6 + 24u, (ushort)ctx.R2);
                    Memory.Write16(ctx.R6 + 28u, (ushort)ctx.R2);
                    ctx.R0 = ctx.R10;
                    Memory.Write16(ctx.R6 + 30u, (ushort)ctx.R0);
                    ctx.R0 = 2u;
                    Memory.Write16(ctx.R6 + 32u, (ushort)ctx.R0);
                    Memory.Write16(ctx.R6 + 4u, (ushort)ctx.R2);
                    ctx.R0 = 16u;
                    Memory.Write16(ctx.R6 + 6u, (ushort)ctx.R0);
                    Memory.Write16(ctx.R6 + 20u, (ushort)ctx.R2);
                    ctx.R1 = ctx.R8;
                    Memory.Write32(ctx.R6, ctx.R1);
                    // ResetTouchScreenMenuInput is handed the address 40 bytes into the same field
                    // block.
                    ctx.R0 = ctx.R6;
                    uint spM = ctx.R0;
                    uint spN = 40u;
                    uint r14_57 = spM + spN;
                    ctx.N = (int)r14_57 < 0;
                    ctx.Z = r14_57 == 0u;
                    ctx.C = r14_57 < spM;
                    ctx.V = (int)((spM ^ r14_57) & (spN ^ r14_57)) < 0;
                    ctx.R0 = r14_57;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134635617u;
                    Funcs.ResetTouchScreenMenuInput(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635616u)) return;
                    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(5, 3, 3, 1, 2);
                    // Clears the word at 33747704 and the byte at 33747708. That byte is cleared
                    // again at the top of every inner pass, and its bits 0 and 1 later decide
                    // which scrolling arrows are created.
                    ctx.R0 = 33747704u;
                    ctx.R2 = ctx.R8;
                    Memory.Write32(ctx.R0, ctx.R2);
                    uint r14_11 = 0u;
                    ctx.N = (int)r14_11 < 0;
                    ctx.Z = r14_11 == 0u;
                    ctx.R1 = r14_11;
                    ctx.R0 = 33747708u;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    // PrintAvailableMons receives the page's half of the buffer in R0 and the page
                    // index in R1.
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134635637u;
                    Funcs.PrintAvailableMons(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635636u)) return;
                    Scheduler.Cycles += 3u + CPUTiming.ROMFetch(4, 3, 4, 0, 3);
                    // Reads two signed halfwords at 33715056 and 33715058. It stores (first + 16)
                    // × 8 at field offset 12 and (second + 1) × 8 − 2 at offset 14; with both
                    // values 0 that gives 128 and 6.
                    ctx.R1 = 33715056u;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 12583104u);
                    ctx.R0 = ctx.R0 + 16u;
                    ctx.R0 = ctx.R0 << 3;
                    Memory.Write16(ctx.R6 + 12u, (ushort)ctx.R0);
                    ctx.R2 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 12583104u);
                    ctx.R0 = ctx.R0 + 1u;
                    ctx.R0 = ctx.R0 << 3;
                    uint spO = ctx.R0;
                    uint spP = 2u;
                    uint r14_32 = spO - spP;
                    ctx.C = spO >= spP;
                    ctx.V = (int)((spO ^ spP) & (spO ^ r14_32)) < 0;
                    ctx.R0 = r14_32;
                    Memory.Write16(ctx.R6 + 14u, (ushort)ctx.R0);
                    // Inner loop: one pass per frame, with an event check at its head. It runs
                    // until a page flip jumps to L4, a cancel jumps to L5, or a confirm breaks
                    // out.
                    while (true)
                    {
                        Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R5 = 0u;
                        ctx.R0 = 33747708u;
                        Memory.Write8(ctx.R0, (byte)ctx.R5);
                        uint r14_47 = 0u;
                        ctx.N = (int)r14_47 < 0;
                        ctx.Z = r14_47 == 0u;
                        ctx.R0 = r14_47;
                        // GetTouchScreenArrowPress gets R0 = 0 and R1 = 135294312. Its result is
                        // kept in R4 and passed as R1 to both scroll calls, with the page's buffer
                        // half in R0.
                        ctx.R1 = 135294312u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134635675u;
                        Funcs.GetTouchScreenArrowPress(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635674u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = ctx.R0;
                        ctx.R0 = ctx.R9;
                        uint spQ = ctx.R4;
                        uint spR = 0u;
                        uint r14_49 = spQ + spR;
                        ctx.N = (int)r14_49 < 0;
                        ctx.Z = r14_49 == 0u;
                        ctx.C = r14_49 < spQ;
                        ctx.V = (int)((spQ ^ r14_49) & (spR ^ r14_49)) < 0;
                        ctx.R1 = r14_49;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134635685u;
                        Funcs.TryScrollUp(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635684u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                        // R5 becomes 1 when the low byte b of the TryScrollUp result is nonzero,
                        // and 0 otherwise. For b from 1 to 255, (0 − b) | b has its sign bit set
                        // (b = 3 gives 0xFFFFFFFF), while b = 0 gives 0, so shifting right by 31
                        // yields the flag.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        ctx.R1 = 0u - ctx.R0;
                        ctx.R1 = ctx.R1 | ctx.R0;
                        ctx.R5 = ctx.R1 >> 31;
                        ctx.R0 = ctx.R9;
                        uint spU = ctx.R4;
                        uint spV = 0u;
                        uint r14_56 = spU + spV;
                        ctx.N = (int)r14_56 < 0;
                        ctx.Z = r14_56 == 0u;
                        ctx.C = r14_56 < spU;
                        ctx.V = (int)((spU ^ r14_56) & (spV ^ r14_56)) < 0;
                        ctx.R1 = r14_56;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134635703u;
                        Funcs.TryScrollDown(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635702u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // A nonzero low byte from TryScrollDown also sets R5 to 1, so R5 records
                        // whether either scroll reported a nonzero result.
                        ctx.R0 = ctx.R0 << 24;
                        uint spW = ctx.R0;
                        ctx.Z = spW == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint r14_58 = ctx.R5;
                        uint r14_59 = 0u;
                        uint r14_60 = r14_58 - r14_59;
                        ctx.N = (int)r14_60 < 0;
                        ctx.Z = r14_60 == 0u;
                        ctx.C = r14_58 >= r14_59;
                        ctx.V = (int)((r14_58 ^ r14_59) & (r14_58 ^ r14_60)) < 0;
                        // Only when neither scroll did so does the frame add the cursor sprite for
                        // the field block and run DungeonRunFrameActions with R0 = 69.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1u + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R0 = 33746448u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134635721u;
                            Funcs.AddMenuCursorSprite(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635720u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint spX = 69u;
                            ctx.N = (int)spX < 0;
                            ctx.Z = spX == 0u;
                            ctx.R0 = spX;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134635727u;
                            Funcs.DungeonRunFrameActions(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635726u)) return;
                        }
                        Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // Bit 0 of the byte at 33747708, cleared at the top of this pass, creates
                        // a scrolling arrow with R0 = 1 and R1 = 8.
                        ctx.R2 = 33747708u;
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint spY = ctx.R0;
                        uint spZ = 0u;
                        uint r14_62 = spY - spZ;
                        ctx.Z = r14_62 == 0u;
                        ctx.C = spY >= spZ;
                        ctx.V = (int)((spY ^ spZ) & (spY ^ r14_62)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            uint r14_64 = 8u;
                            ctx.N = (int)r14_64 < 0;
                            ctx.Z = r14_64 == 0u;
                            ctx.R1 = r14_64;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134635747u;
                            Funcs.CreateScrollingArrow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635746u)) return;
                        }
                        Scheduler.Cycles += 2u + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                        // Bit 1 of the same byte creates an arrow with R0 = 0 and R1 = 112. The
                        // mask 2 stays in R7 for the later test against the halfword at R5 + 2.
                        ctx.R0 = 33747708u;
                        ctx.R1 = Memory.Read8(ctx.R0, 473439288u);
                        ctx.R7 = 2u;
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint sp100 = ctx.R0;
                        uint sp101 = 0u;
                        uint r14_66 = sp100 - sp101;
                        ctx.Z = r14_66 == 0u;
                        ctx.C = sp100 >= sp101;
                        ctx.V = (int)((sp100 ^ sp101) & (sp100 ^ r14_66)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            uint r14_68 = 112u;
                            ctx.N = (int)r14_68 < 0;
                            ctx.Z = r14_68 == 0u;
                            ctx.R1 = r14_68;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134635769u;
                            Funcs.CreateScrollingArrow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635768u)) return;
                        }
                        // R5 keeps the address 33707504 for the rest of the pass. Bits 4 or 5
                        // (mask 48) of the halfword 2 bytes past it, or a nonzero byte at offset
                        // 44 or 43 of the field block, take the page-flip path. Only when all
                        // three are clear does control go to L2.
                        Scheduler.Cycles += 2u + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R5 = 33707504u;
                        ctx.R1 = Loads.Halfword(ctx.R5 + 2u, 1074282504u);
                        ctx.R0 = 48u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint sp102 = ctx.R0;
                        uint sp103 = 0u;
                        uint r14_70 = sp102 - sp103;
                        ctx.Z = r14_70 == 0u;
                        ctx.C = sp102 >= sp103;
                        ctx.V = (int)((sp102 ^ sp103) & (sp102 ^ r14_70)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            ctx.R4 = 33746448u;
                            ctx.R0 = ctx.R4;
                            ctx.R0 = ctx.R0 + 44u;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506753796u);
                            uint sp104 = ctx.R0;
                            uint sp105 = 0u;
                            uint r14_72 = sp104 - sp105;
                            ctx.Z = r14_72 == 0u;
                            ctx.C = sp104 >= sp105;
                            ctx.V = (int)((sp104 ^ sp105) & (sp104 ^ r14_72)) < 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R4;
                                ctx.R0 = ctx.R0 + 43u;
                                ctx.R0 = Memory.Read8(ctx.R0, 3491418138u);
                                uint sp106 = ctx.R0;
                                uint sp107 = 0u;
                                uint r14_74 = sp106 - sp107;
                                ctx.N = (int)r14_74 < 0;
                                ctx.Z = r14_74 == 0u;
                                ctx.C = sp106 >= sp107;
                                ctx.V = (int)((sp106 ^ sp107) & (sp106 ^ r14_74)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L2;
                                }
                            }
                        }
                        // Page-flip path: plays the cursor sound with R0 = 0 and sets R10 to 1 if
                        // it was 0, or to 0 otherwise. It then jumps to L4 with R8 still 0, so the
                        // outer loop redraws the other page.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint r14_76 = 0u;
                        ctx.N = (int)r14_76 < 0;
                        ctx.Z = r14_76 == 0u;
                        ctx.R0 = r14_76;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134635809u;
                        Funcs.PlayDungeonCursorSE(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635808u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0u;
                        ctx.R1 = ctx.R10;
                        uint sp108 = ctx.R1;
                        ctx.Z = sp108 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R10 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                        // L2: a nonzero low byte from sub_80048C8, bit 1 of the halfword at R5 +
                        // 2, or a nonzero byte at offset 42 of the field block each lead to the
                        // cancel sound and then L5. With all of them clear, control goes to L3.
                        L2:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134635861u;
                        Funcs.sub_80048C8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635860u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint sp109 = ctx.R0;
                        uint sp110 = 0u;
                        uint r14_78 = sp109 - sp110;
                        ctx.Z = r14_78 == 0u;
                        ctx.C = sp109 >= sp110;
                        ctx.V = (int)((sp109 ^ sp110) & (sp109 ^ r14_78)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = Loads.Halfword(ctx.R5 + 2u, 1074282504u);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint sp111 = ctx.R0;
                            uint sp112 = 0u;
                            uint r14_80 = sp111 - sp112;
                            ctx.N = (int)r14_80 < 0;
                            ctx.Z = r14_80 == 0u;
                            ctx.C = sp111 >= sp112;
                            ctx.V = (int)((sp111 ^ sp112) & (sp111 ^ r14_80)) < 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R4;
                                ctx.R0 = ctx.R0 + 42u;
                                ctx.R0 = Memory.Read8(ctx.R0, 3489845250u);
                                uint sp113 = ctx.R0;
                                uint sp114 = 0u;
                                uint r14_82 = sp113 - sp114;
                                ctx.N = (int)r14_82 < 0;
                                ctx.Z = r14_82 == 0u;
                                ctx.C = sp113 >= sp114;
                                ctx.V = (int)((sp113 ^ sp114) & (sp113 ^ r14_82)) < 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L3;
                                }
                            }
                            // Cancel exit: leaves both loops with R8 unchanged and goes straight
                            // to L5, skipping the confirmation sound.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134635891u;
                            Funcs.PlayDungeonCancelSE(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635890u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L5;
                            // L3: R1 still holds the halfword read at R5 + 2. If bit 2 or 3 (mask
                            // 12) is set, the inner loop ends as a confirm; otherwise the next
                            // frame begins.
                            L3:
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 12u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint sp115 = ctx.R0;
                            uint sp116 = 0u;
                            uint r14_84 = sp115 - sp116;
                            ctx.N = (int)r14_84 < 0;
                            ctx.Z = r14_84 == 0u;
                            ctx.C = sp115 >= sp116;
                            ctx.V = (int)((sp115 ^ sp116) & (sp115 ^ r14_84)) < 0;
                            if (!ctx.Z)
                            {
                                break;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // Confirm: plays the confirmation sound and sets R8 to 1 so that the test at
                    // L4 leaves the outer loop.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134635905u;
                    Funcs.PlayDungeonConfirmationSE(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635904u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R2 = 1u;
                    ctx.R8 = ctx.R2;
                    // L4 is reached from a confirm with R8 = 1, which ends the outer loop, or from
                    // a page flip with R8 = 0, which starts a new outer pass with the new R10.
                    L4:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    uint sp117 = ctx.R0;
                    uint sp118 = 0u;
                    uint r14_86 = sp117 - sp118;
                    ctx.Z = r14_86 == 0u;
                    ctx.C = sp117 >= sp118;
                    ctx.V = (int)((sp117 ^ sp118) & (sp117 ^ r14_86)) < 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // L5: the confirm and cancel exits both call sub_803EAF0 with R0 = 0 and R1 = 0.
                // The message path bypasses this call.
                L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0u;
                uint r14_13 = 0u;
                ctx.N = (int)r14_13 < 0;
                ctx.Z = r14_13 == 0u;
                ctx.R1 = r14_13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134635925u;
                Funcs.sub_803EAF0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134635924u)) return;
                // L6 is shared by every path. It releases the 2552-byte buffer, pops the three
                // saved words into R3–R5 and moves them back to R8–R10, then pops R4–R7, undoing
                // the two pushes in reverse.
                L6:
                Scheduler.Cycles += 4u + CPUTiming.ROMFetch(3, 1, 3, 1, 3);
                ctx.R3 = 2552u;
                ctx.R13 = ctx.R13 + ctx.R3;
                uint r13_28 = ctx.R13;
                uint r13_29 = r13_28;
                ctx.R3 = Memory.Read32(r13_29, 1184974497u);
                ctx.R4 = Memory.Read32(r13_29 + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(r13_29 + 8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_29, 3);
                ctx.R13 = r13_28 + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint r13_30 = ctx.R13;
                uint r13_31 = r13_30;
                ctx.R4 = Memory.Read32(r13_31, 1191200512u);
                ctx.R5 = Memory.Read32(r13_31 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(r13_31 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(r13_31 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_31, 4);
                ctx.R13 = r13_30 + 16u;
                uint r13_32 = ctx.R13;
                uint r13_33 = r13_32;
                // The saved R14 value is popped into R0 and used as the jump target.
                ctx.R0 = Memory.Read32(r13_33, 0u);
                ctx.R13 = r13_32 + 4u;
                uint spAP = ctx.R0;
                // A target equal to the caller's return address, bit 0 ignored, ends with a plain
                // C# return. Any other target from 134635446 up to but not including 134635948
                // raises a JumpError naming this routine. Targets outside that window go through
                // IndirectJump.
                Scheduler.Cycles += CPUTiming.JumpCycles(spAP, (spAP & 1u) != 0u);
                if ((spAP & 0xFFFFFFFEU) != _this)
                {
                    if ((spAP & 0xFFFFFFFEU) - 134635446u < 502u)
                    {
                        throw Recomp.JumpError("ShowRecruitmentSearchMenu", 134635940u, spAP);
                    }
                    Recomp.IndirectJump(ctx, spAP);
                }
            }
        }
    }
}
