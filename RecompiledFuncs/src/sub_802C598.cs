/*
 * Four Thumb routines run a job list menu. Its state lives in a block whose address is kept in the
 * word at 0x0203B2E8. Each routine keeps its guest stack in ctx.R13 and Memory, adds cycles to
 * Scheduler.Cycles, and checks Recomp.IsUnwinding after each call it makes. Each one returns by
 * comparing the return address it pops or keeps with the link register it saved on entry.
 * sub_802C640 shows the windows, stores an accepted-job count, updates the pages and draws the
 * list. sub_802C598 reads one input per call and reports a result code in R0.
 * GetPelipperBoardSlotIndex reads one byte out of the block. sub_802C688 writes into the block,
 * shows the windows again, frees the block and clears the pointer. Only sub_802C688 checks the
 * pointer for zero before using it.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            ///<signature category="function">void sub_802C598(void)</signature>
            ///<vaddr>0x802c598</vaddr>
            ///<rom>0x2c598</rom>
            ///<size>136</size>
            public static void sub_802C598(RecompContext ctx)
            {
                // Keeps the entry link register with the Thumb bit cleared. The epilogue returns
                // normally only when the popped address matches this value.
                uint lr = ctx.R14 & ~1u;
                // Adds the fetch cycles at entry. If the scheduler's next event is due, pending
                // events run before the body starts.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes the return address onto the guest stack, as a push {lr} would. It is
                    // popped into R1 at L3 and used as the return target.
                    uint SP = ctx.R13 - 4;
                    Memory.Write32(SP, ctx.R14);
                    ctx.R13 = SP;
                }
                // Shifting left by 24 keeps only the low byte of the argument, so Z is set exactly
                // when that byte is zero. For example, R0 = 0x100 shifts to 0 and takes the first
                // path, while R0 = 0x101 goes to L4.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) goto L4;
                // Zero-byte path: passes the address 8 bytes into the block to sub_8013660, then
                // returns 0 without reading any input.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // LoadWord(0x203B2E8);
                ctx.R0 = 0x0203B2E8u;
                ctx.R0 = Loads.Word(ctx.R0, 4159174631);
                {
                    // Adds 8 and sets N, Z, C and V the way the guest add instruction does. The
                    // same pattern appears at each block+8 computation below.
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 8;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R0 = RTEMP;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    // Sets the guest return address before the call, as a bl would. Bit 0 is set
                    // to mark Thumb state.
                    ctx.R14 = 0x802C5AA + 1;
                    Funcs.sub_8013660(ctx);
                    // If the callee started an unwind and execution cannot resume at this address,
                    // the routine exits at once and skips its epilogue.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C5AA)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Return code 0 for the zero-byte path.
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            L4:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Nonzero path: passes block+8 to GetKeyPress. The value it returns in R0 picks
                // one of four outcomes.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // LoadWord(0x203B2E8);
                ctx.R0 = 0x0203B2E8u;
                ctx.R0 = Loads.Word(ctx.R0, 4159109094);
                {
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 8;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R0 = RTEMP;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C5BE + 1;
                    Funcs.GetKeyPress(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C5BE)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This first compare with 2 only tests equality. A match goes to L5, which
                    // plays sound 1 and returns 2.
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 2;
                    uint RTEMP = ZTEMP - YTEMP;
                    ctx.Z = RTEMP == 0; ctx.C = ZTEMP >= YTEMP; ctx.V = (int)((ZTEMP ^ YTEMP) & (ZTEMP ^ RTEMP)) < 0;
                }
                if (ctx.Z) goto L5;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares with 2 again to get N and V for a signed test. Values of 2 or less
                    // go to L6. Since 2 is already ruled out, that means 1, 0 or a negative value.
                    // Larger values fall through to the check for 4.
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 2;
                    uint RTEMP = ZTEMP - YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.V = (int)((ZTEMP ^ YTEMP) & (ZTEMP ^ RTEMP)) < 0;
                }
                if (ctx.Z || (ctx.N != ctx.V)) goto L6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Above 2: only exactly 4 goes to L1. A result of 3, or 5 and above, goes to
                    // L7 and then to the cursor update.
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 4;
                    uint RTEMP = ZTEMP - YTEMP;
                    ctx.Z = RTEMP == 0; ctx.C = ZTEMP >= YTEMP; ctx.V = (int)((ZTEMP ^ YTEMP) & (ZTEMP ^ RTEMP)) < 0;
                }
                if (!ctx.Z) goto L7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            L6:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // At or below 2: only 1 goes to L0. Zero and negative results go to L7.
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 1;
                    uint RTEMP = ZTEMP - YTEMP;
                    ctx.Z = RTEMP == 0; ctx.C = ZTEMP >= YTEMP; ctx.V = (int)((ZTEMP ^ YTEMP) & (ZTEMP ^ RTEMP)) < 0;
                }
                if (!ctx.Z) goto L7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            L7:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            L5:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Key result 2: plays menu sound 1. R0 is set to 2 again after the call, because
                // R0 is not preserved across calls.
                ctx.R0 = 1;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C5DC + 1;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C5DC)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 2;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Key result 1: plays menu sound 0, then returns 3.
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C5E6 + 1;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C5E6)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 3;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Key result 4: plays menu sound 4 and returns 4. The same constant is loaded
                // before and after the call.
                ctx.R0 = 4;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C5F0 + 1;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C5F0)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 4;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            L2:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // LoadWord(0x203B2E8);
                ctx.R0 = 0x0203B2E8u;
                ctx.R0 = Loads.Word(ctx.R0, 553722113);
                {
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 8;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R0 = RTEMP;
                }
                ctx.R1 = 1;
                ctx.N = false; ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C600 + 1;
                    Funcs.MenuCursorUpdate(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C600)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of MenuCursorUpdate's result matters. If it is zero, the
                // routine returns 0. Otherwise it redraws through sub_802C6DC and DrawJobListMenu
                // and returns 1. Overall return codes are 0, 1, 2, 3 or 4.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 0;
                    uint RTEMP = ZTEMP - YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = ZTEMP >= YTEMP; ctx.V = (int)((ZTEMP ^ YTEMP) & (ZTEMP ^ RTEMP)) < 0;
                }
                if (!ctx.Z) goto L8;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            L8:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C614 + 1;
                    // sub_802C6DC is called with no arguments set here. DrawJobListMenu follows
                    // directly, in the same order as in sub_802C640.
                    Funcs.sub_802C6DC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C614)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C618 + 1;
                    Funcs.DrawJobListMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C618)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Return code 1 means the cursor moved and the list was redrawn.
                ctx.R0 = 1;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
            L3:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint SP = ctx.R13;
                    ctx.R1 = Memory.Read32(SP, 0);
                    ctx.R13 = SP + 4;
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
                // A normal return matches lr. An address inside this routine's own range raises
                // Recomp.JumpError. Any other address is sent to Recomp.IndirectJump.
                if ((ctx.R1 & ~1u) == lr) return;
                if ((ctx.R1 & ~1u) >= 0x802C59A && (ctx.R1 & ~1u) <= 0x802C61D) throw Recomp.JumpError("sub_802C598", 0x802C61C, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }

            ///<signature category="function">void GetPelipperBoardSlotIndex(void)</signature>
            ///<vaddr>0x802c620</vaddr>
            ///<rom>0x2c620</rom>
            ///<size>32</size>
            public static void GetPelipperBoardSlotIndex(RecompContext ctx)
            {
                // Leaf routine: nothing is pushed, and it returns through R14 directly.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(2, 1, 5, 2, 5); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // LoadWord(0x203B2E8);
                ctx.R0 = 0x0203B2E8u;
                // Loads the block pointer. The fields at +38, +36 and +32 are read as signed
                // 16-bit values.
                ctx.R1 = Loads.Word(ctx.R0, 1577737738);
                ctx.R0 = 38;
                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 1590189768);
                ctx.R3 = 36;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 589308704);
                // The multiply cost is worked out from R0's value before the product overwrites
                // it.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                // The offset is h38 * h36 + h32, where each term is the signed 16-bit field at
                // that block offset. For example, h38 = 2, h36 = 5 and h32 = 3 give an offset of
                // 13.
                ctx.R0 = ctx.R2 * ctx.R0;
                ctx.R3 = 32;
                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 403249161);
                ctx.R0 = ctx.R0 + ctx.R2;
                {
                    uint ZTEMP = ctx.R1;
                    uint YTEMP = ctx.R0;
                    // Adds the offset to the block address. The flags match the guest add, but the
                    // routine only uses the sum.
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R1 = RTEMP;
                }
                // The result is the unsigned byte at block plus offset, zero-extended into R0. In
                // the example above, that is the byte at block+13.
                ctx.R0 = Memory.Read8(ctx.R1, 0);
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
                if ((ctx.R14 & ~1u) == lr) return;
                // The return checks use R14 directly, because this routine never pushed it.
                if ((ctx.R14 & ~1u) >= 0x802C622 && (ctx.R14 & ~1u) <= 0x802C63F) throw Recomp.JumpError("GetPelipperBoardSlotIndex", 0x802C638, ctx.R14);
                Recomp.IndirectJump(ctx, ctx.R14);
            }

            ///<signature category="function">void sub_802C640(void)</signature>
            ///<vaddr>0x802c640</vaddr>
            ///<rom>0x2c640</rom>
            ///<size>72</size>
            public static void sub_802C640(RecompContext ctx)
            {
                // Keeps the entry link register for the return check in the epilogue.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4, R5 and the return address. R4 and R5 are callee-saved, so the
                    // flag in R4 and the slot address in R5 survive the calls below.
                    uint SP = ctx.R13 - 12;
                    Memory.Write32(SP, ctx.R4);
                    Memory.Write32(SP + 4, ctx.R5);
                    Memory.Write32(SP + 8, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 3);
                    ctx.R13 = SP;
                }
                {
                    // Copies the argument into R4 with an add of 0. The shift pair below then
                    // zero-extends its low byte: 0x1FF becomes 0xFF, and 0x100 becomes 0.
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 0;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R4 = RTEMP;
                }
                ctx.R4 = ctx.R4 << 24;
                {
                    uint ZTEMP = ctx.R4;
                    uint RTEMP = ZTEMP >> 24; // (shift by 24)
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = (ZTEMP & 0x800000) != 0;
                    ctx.R4 = RTEMP;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C64C + 1;
                    // ResetUnusedInputStruct gets no arguments prepared here and runs before any
                    // window is shown.
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C64C)) return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // LoadWord(0x203B2E8);
                ctx.R5 = 0x0203B2E8u;
                // R5 holds the address of the pointer slot, not the block itself. Each later use
                // loads the block pointer from the slot again.
                ctx.R0 = Loads.Word(ctx.R5, 553656576);
                {
                    uint ZTEMP = ctx.R0;
                    // The window data starts 68 bytes into the block. ShowWindows gets R1 = 0 and
                    // R2 = 0 here, while sub_802C688 passes 1 and 1.
                    uint YTEMP = 68;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R0 = RTEMP;
                }
                ctx.R1 = 0;
                ctx.R2 = 0;
                ctx.N = false; ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C65A + 1;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C65A)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C65E + 1;
                    Funcs.CountAcceptedJobs(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C65E)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                // Stores the count from CountAcceptedJobs as a halfword at block+42. This happens
                // before MenuUpdatePagesData is called on block+8.
                ctx.R1 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R5, 805842952);
                Memory.Write16(ctx.R0 + 42, (ushort)ctx.R1);
                {
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 8;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R0 = RTEMP;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C66A + 1;
                    Funcs.MenuUpdatePagesData(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C66A)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C66E + 1;
                    // Draws in the same order sub_802C598 uses after a cursor change: sub_802C6DC
                    // first, then DrawJobListMenu.
                    Funcs.sub_802C6DC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C66E)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C672 + 1;
                    Funcs.DrawJobListMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C672)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // The low-byte flag from the argument, kept in R4 across all the calls,
                    // decides whether a cursor sprite is added. Zero skips to L0.
                    uint ZTEMP = ctx.R4;
                    uint YTEMP = 0;
                    uint RTEMP = ZTEMP - YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = ZTEMP >= YTEMP; ctx.V = (int)((ZTEMP ^ YTEMP) & (ZTEMP ^ RTEMP)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // A nonzero flag passes block+8 to AddMenuCursorSprite.
                ctx.R0 = Loads.Word(ctx.R5, 4159109094);
                {
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 8;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R0 = RTEMP;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C67E + 1;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C67E)) return;
                }
            // L0 restores R4 and R5. It then pops the return address into R0 and returns through
            // the same three-way check as the other routines.
            L0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint SP = ctx.R13;
                    ctx.R4 = Memory.Read32(SP, 1191200512);
                    ctx.R5 = Memory.Read32(SP + 4, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 2);
                    ctx.R13 = SP + 8;
                }
                {
                    uint SP = ctx.R13;
                    ctx.R0 = Memory.Read32(SP, 3001594600);
                    ctx.R13 = SP + 4;
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & ~1u) == lr) return;
                // An address within this routine's own range raises Recomp.JumpError. Any other
                // address that does not match lr goes to Recomp.IndirectJump.
                if ((ctx.R0 & ~1u) >= 0x802C642 && (ctx.R0 & ~1u) <= 0x802C687) throw Recomp.JumpError("sub_802C640", 0x802C682, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }

            ///<signature category="function">void sub_802C688(void)</signature>
            ///<vaddr>0x802c688</vaddr>
            ///<rom>0x2c688</rom>
            ///<size>84</size>
            public static void sub_802C688(RecompContext ctx)
            {
                // Keeps the entry link register. Both the early-exit path and the full path end at
                // L0, where it is checked.
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4, R5 and LR. R5 is used below as scratch for the copy and is
                    // restored at L0.
                    uint SP = ctx.R13 - 12;
                    Memory.Write32(SP, ctx.R4);
                    Memory.Write32(SP + 4, ctx.R5);
                    Memory.Write32(SP + 8, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 3);
                    ctx.R13 = SP;
                }
                // LoadWord(0x203B2E8);
                ctx.R4 = 0x0203B2E8u;
                // Reads the block pointer from the slot, whose address stays in R4. A zero pointer
                // skips straight to the epilogue, so a call after the slot has been cleared does
                // nothing.
                ctx.R2 = Loads.Word(ctx.R4, 3491418138);
                {
                    uint ZTEMP = ctx.R2;
                    uint YTEMP = 0;
                    uint RTEMP = ZTEMP - YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = ZTEMP >= YTEMP; ctx.V = (int)((ZTEMP ^ YTEMP) & (ZTEMP ^ RTEMP)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 3, 7, 2);
                // Copies the unsigned halfword at block+32 into the halfword at 0x0203B2EC, next
                // to the pointer slot. This copy survives after the block is freed.
                ctx.R1 = 0x0203B2ECu;
                ctx.R0 = Loads.Halfword(ctx.R2 + 32, 1808821200);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // The word at block+60 is an index that selects a 24-byte record at block + index
                // * 24 + 68. The times-24 is computed as (index * 2 + index) << 3. For example,
                // index 2 gives 6 << 3 = 48, so the record starts at block+116.
                ctx.R0 = Loads.Word(ctx.R2 + 60, 403249161);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                {
                    uint ZTEMP = ctx.R1;
                    uint YTEMP = 68;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.N = (int)RTEMP < 0; ctx.Z = RTEMP == 0; ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R1 = RTEMP;
                }
                // Copies 24 bytes from the table at 0x080DFCE4 into that record. The copy runs as
                // two batches of three words each, through R2, R3 and R5, and advances both
                // pointers by 12 after each batch.
                ctx.R0 = 0x080DFCE4;
                ctx.R2 = Memory.Read32(ctx.R0, 3358378028);
                ctx.R3 = Memory.Read32(ctx.R0 + 4, 3358378028);
                ctx.R5 = Memory.Read32(ctx.R0 + 8, 3358378028);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = (ctx.R0 + 12);
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4, ctx.R3);
                Memory.Write32(ctx.R1 + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = (ctx.R1 + 12);
                ctx.R2 = Memory.Read32(ctx.R0, 4158191576);
                ctx.R3 = Memory.Read32(ctx.R0 + 4, 4158191576);
                ctx.R5 = Memory.Read32(ctx.R0 + 8, 4158191576);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 = (ctx.R0 + 12);
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4, ctx.R3);
                Memory.Write32(ctx.R1 + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 = (ctx.R1 + 12);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C6B2 + 1;
                    // Called again after the record is written, before the windows are shown.
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C6B2)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // Shows the windows at block+68 with R1 = 1 and R2 = 1.
                ctx.R0 = Loads.Word(ctx.R4, 553722113);
                {
                    uint ZTEMP = ctx.R0;
                    uint YTEMP = 68;
                    uint RTEMP = ZTEMP + YTEMP;
                    ctx.C = RTEMP < ZTEMP; ctx.V = (int)((ZTEMP ^ RTEMP) & (YTEMP ^ RTEMP)) < 0;
                    ctx.R0 = RTEMP;
                }
                ctx.R1 = 1;
                ctx.R2 = 1;
                ctx.N = false; ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C6BE + 1;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C6BE)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // Loads the block pointer once more from the slot and passes the block to
                // MemoryFree.
                ctx.R0 = Loads.Word(ctx.R4, 4271177364);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 0x802C6C4 + 1;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802C6C4)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Stores 0 in the pointer slot at 0x0203B2E8. The other three routines do not
                // check this slot for zero, so they need a new block pointer stored there before
                // they run again.
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = ctx.R0 == 0;
                Memory.Write32(ctx.R4, ctx.R0);
            // Both the zero-pointer path and the full path meet here.
            L0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint SP = ctx.R13;
                    ctx.R4 = Memory.Read32(SP, 1191200512);
                    ctx.R5 = Memory.Read32(SP + 4, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(SP, 2);
                    ctx.R13 = SP + 8;
                }
                {
                    uint SP = ctx.R13;
                    // Pops the return address into R0 instead of the PC, then returns through the
                    // same check as the other routines.
                    ctx.R0 = Memory.Read32(SP, 0);
                    ctx.R13 = SP + 4;
                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & ~1u) == lr) return;
                // A return address within this routine's range raises Recomp.JumpError. Any other
                // address that does not match lr goes to Recomp.IndirectJump.
                if ((ctx.R0 & ~1u) >= 0x802C68A && (ctx.R0 & ~1u) <= 0x802C6DB) throw Recomp.JumpError("sub_802C688", 0x802C6CC, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
