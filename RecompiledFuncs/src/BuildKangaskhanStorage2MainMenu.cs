/*
 * Builds a four-entry menu table inside a structure reached through a pointer stored at a fixed
 * address, flags the entries to skip, then chooses the value the structure keeps at offset 20.
 * Each entry is eight bytes from offset 32: a word loaded from a literal address, then a small
 * number (2, 3, 1, 1). One halfword per entry from offset 96 acts as a flag, and nonzero means
 * skip. The flags for entries 0 and 1 depend on GetNumberOfFilledInventorySlots, sub_801CF50 and
 * sub_801CF14. If offset 20 already matches an unflagged entry it is kept, otherwise the first
 * unflagged entry's value is stored there.
 */
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void BuildKangaskhanStorage2MainMenu(LibRecomp.RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared. The epilogue compares the popped
            // address against it to decide whether a plain C# return is enough.
            uint inlinedReturnAddress = ctx.R14 & ~(1U);
            Cycles += 2 + ROMFetch(6, 3, 3, 1, 1);
            // Runs pending scheduler events before any guest work once the cycle count reaches the
            // next event. The two scan loop heads repeat this check.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4–R7 and LR as five words stored upward from SP-20, matching the pops at the
            // end.
            uint u549 = ctx.R13;
            uint u550 = u549 - 20;
            Write32(u550, ctx.R4);
            Write32(u550 + (4), ctx.R5);
            Write32(u550 + (8), ctx.R6);
            Write32(u550 + (12), ctx.R7);
            Write32(u550 + (16), ctx.R14);
            Cycles -= SequentialSaving(u550, 5);
            ctx.R13 = u549 - 20;
            // R8 is a high register, so it is pushed separately through R7. It is restored first
            // in the epilogue, before R4–R7.
            ctx.R7 = ctx.R8;
            uint u551 = ctx.R13;
            Write32(u551 - 4, ctx.R7);
            ctx.R13 = u551 - 4;
            // R8 counts the entries written so far. It starts at 0 and finishes at 3.
            ctx.R0 = 0;
            ctx.R8 = ctx.R0;
            ctx.R4 = 33796620;
            // R0 receives the structure pointer read from the word at R4. R4 survives the calls,
            // so the pointer is reread through it after each one.
            ctx.R0 = Word(ctx.R4, 553656576);
            uint u561 = ctx.R0;
            uint u562 = 96;
            uint u563 = u561 + u562;
            ctx.C = u563 < u561;
            ctx.V = (int)(((u561 ^ u563) & (u562 ^ u563))) < 0;
            ctx.R0 = u563;
            // Calls MemoryFill16 with pointer+96, 0 and 16 in R0–R2. The flag halfwords read later
            // start at that address.
            ctx.R1 = 0;
            uint u565 = (uint)(16);
            ctx.N = (int)(u565) < 0;
            ctx.Z = (u565 == 0);
            ctx.R2 = u565;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the guest return address with bit 0 set for Thumb, while TryResumeAt gets
            // it with bit 0 clear. Both name the instruction after the call.
            ctx.R14 = 134316797;
            Funcs.MemoryFill16(ctx);
            // If the callee is unwinding and execution cannot resume here, the function returns at
            // once without its epilogue.
            if (IsUnwinding && !TryResumeAt(134316796)) return;
            Cycles += 3 + ROMFetch(1, 2, 3, 3, 1);
            // Entry 0 takes the literal word from 135088472 at pointer+32 and the number 2 at
            // pointer+36.
            ctx.R1 = Word(ctx.R4, 1744857088);
            ctx.R0 = 135088472;
            ctx.R0 = Word(ctx.R0, 537010178);
            Write32(ctx.R1 + (32), ctx.R0);
            uint u576 = 2;
            ctx.N = (int)(u576) < 0;
            ctx.Z = (u576 == 0);
            ctx.R0 = u576;
            Write32(ctx.R1 + (36), ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316813;
            // Entry 0 is flagged when no slots are filled, or when sub_801CF50(0) returns a
            // nonzero low byte.
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (IsUnwinding && !TryResumeAt(134316812)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint u587 = ctx.R0;
            uint u588 = 0;
            uint u589 = u587 - u588;
            ctx.Z = (u589 == 0);
            ctx.C = u587 >= u588;
            ctx.V = (int)(((u587 ^ u588) & (u587 ^ u589))) < 0;
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ1;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint u595 = 0;
            ctx.N = (int)(u595) < 0;
            ctx.Z = (u595 == 0);
            ctx.R0 = u595;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316823;
            Funcs.sub_801CF50(ctx);
            if (IsUnwinding && !TryResumeAt(134316822)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte, so the helper's result is tested as an
            // 8-bit boolean.
            ctx.R0 = ctx.R0 << 24;
            uint u606 = ctx.R0;
            ctx.Z = (u606 == 0);
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ;
            }
        // Sets the flag halfword at pointer+96 for entry 0.
        targ1:;
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 553722113);
            ctx.R0 = ctx.R0 + 96;
            ctx.R1 = 1;
            Write16(ctx.R0, (ushort)ctx.R1);
            targ:;
            Cycles += 4 + ROMFetch(12, 3, 3, 3, 2);
            ctx.R1 = 1;
            // Entry 1 goes at offsets 32+8 and 36+8. The index is shifted by 3 because each entry
            // is eight bytes.
            ctx.R8 = ctx.R8 + ctx.R1;
            ctx.R4 = 33796620;
            ctx.R2 = Word(ctx.R4, 12779715);
            ctx.R0 = ctx.R8;
            ctx.R3 = ctx.R0 << 3;
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 32;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = 135088484;
            ctx.R1 = Word(ctx.R1, 841232932);
            Write32(ctx.R0, ctx.R1);
            ctx.R2 = ctx.R2 + 36;
            uint u624 = ctx.R2;
            uint u625 = ctx.R3;
            uint u626 = u624 + u625;
            ctx.C = u626 < u624;
            ctx.V = (int)(((u624 ^ u626) & (u625 ^ u626))) < 0;
            ctx.R2 = u626;
            ctx.R0 = 3;
            Write32(ctx.R2, ctx.R0);
            uint u630 = 1;
            ctx.N = (int)(u630) < 0;
            ctx.Z = (u630 == 0);
            ctx.R0 = u630;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316875;
            // Entry 1 is flagged when sub_801CF14(1) returns a nonzero low byte, or when more than
            // 19 slots are filled. For example, 19 filled slots leave it clear and 20 set it.
            Funcs.sub_801CF14(ctx);
            if (IsUnwinding && !TryResumeAt(134316874)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint u643 = ctx.R0;
            uint u644 = 0;
            uint u645 = u643 - u644;
            ctx.N = (int)(u645) < 0;
            ctx.Z = (u645 == 0);
            ctx.C = u643 >= u644;
            ctx.V = (int)(((u643 ^ u644) & (u643 ^ u645))) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ2;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134316885;
            Funcs.GetNumberOfFilledInventorySlots(ctx);
            if (IsUnwinding && !TryResumeAt(134316884)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint u656;
            uint u657;
            uint u658;
            u656 = ctx.R0;
            u657 = 19;
            u658 = u656 - u657;
            ctx.N = (int)(u658) < 0;
            ctx.Z = (u658 == 0);
            ctx.V = (int)(((u656 ^ u657) & (u656 ^ u658))) < 0;
            // This is a signed less-than-or-equal test: Z set, or N differing from V, means the
            // count is 19 or less, and the flag write is skipped.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ3;
            }
        targ2:;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = Word(ctx.R4, 5308497);
            ctx.R2 = ctx.R8;
            // The flag address is pointer+96 plus index*2, one halfword per entry.
            ctx.R1 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + 96;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 1;
            Write16(ctx.R0, (ushort)ctx.R1);
            targ3:;
            Cycles += 4 + ROMFetch(18, 5, 5, 3, 2);
            ctx.R0 = 1;
            ctx.R8 = ctx.R8 + ctx.R0;
            ctx.R4 = 33796620;
            // R7 keeps the structure pointer for entries 2 and 3 and for the scans below.
            ctx.R7 = Word(ctx.R4, 13697233);
            ctx.R2 = ctx.R8;
            ctx.R1 = ctx.R2 << 3;
            ctx.R2 = ctx.R7;
            ctx.R2 = ctx.R2 + 32;
            ctx.R3 = ctx.R2 + ctx.R1;
            ctx.R0 = 135088436;
            ctx.R0 = Word(ctx.R0, 473832510);
            // Entry 2 takes the literal word from 135088436 and the number 1.
            Write32(ctx.R3, ctx.R0);
            ctx.R6 = ctx.R7;
            ctx.R6 = ctx.R6 + 36;
            ctx.R1 = ctx.R6 + ctx.R1;
            ctx.R3 = 1;
            Write32(ctx.R1, ctx.R3);
            // Entry 3 gets first word 0 and second word 1. R8 is left at 3, so both scans visit
            // only indices 0 to 2.
            ctx.R8 = ctx.R8 + ctx.R3;
            ctx.R1 = ctx.R8;
            ctx.R0 = ctx.R1 << 3;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R1 = 0;
            Write32(ctx.R2, ctx.R1);
            ctx.R0 = ctx.R6 + ctx.R0;
            Write32(ctx.R0, ctx.R3);
            ctx.R5 = 0;
            // R12 holds the pointer's address because R4 is reused as the structure pointer in the
            // first scan.
            ctx.R12 = ctx.R4;
            uint u725;
            uint u726;
            uint u727;
            u725 = ctx.R5;
            u726 = ctx.R8;
            u727 = u725 - u726;
            ctx.N = (int)(u727) < 0;
            ctx.V = (int)(((u725 ^ u726) & (u725 ^ u727))) < 0;
            // This guard skips the scan only when the count is 0 or less, which R8 = 3 rules out.
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ4_1;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // In the first scan, R2 walks the flag halfwords and R3 walks the second words,
            // stepping 2 and 8 bytes per entry in step with index R5.
            ctx.R4 = ctx.R7;
            ctx.R2 = ctx.R4;
            ctx.R2 = ctx.R2 + 96;
            ctx.R3 = ctx.R6;
        targ4:;
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = Halfword(ctx.R2, 3506688259);
            uint u750;
            u750 = ctx.R0;
            ctx.Z = (u750 == 0);
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ4_2;
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // For an unflagged entry, its second word is compared with the word at pointer+20.
            ctx.R1 = Word(ctx.R3, 1115767425);
            ctx.R0 = Word(ctx.R4 + (20), 3492597804);
            uint u754;
            uint u755;
            uint u756;
            u754 = ctx.R1;
            u755 = ctx.R0;
            u756 = u754 - u755;
            ctx.N = (int)(u756) < 0;
            ctx.Z = (u756 == 0);
            ctx.C = u754 >= u755;
            ctx.V = (int)(((u754 ^ u755) & (u754 ^ u756))) < 0;
            // A match means the current selection is still valid, so the function returns with
            // offset 20 unchanged.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ4_3;
            }
        // Moves to the next entry. After index 2 the scan falls through to the second scan.
        targ4_2:;
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = ctx.R2 + 2;
            ctx.R3 = ctx.R3 + 8;
            ctx.R5 = ctx.R5 + 1;
            uint u760;
            uint u761;
            uint u762;
            u760 = ctx.R5;
            u761 = ctx.R8;
            u762 = u760 - u761;
            ctx.N = (int)(u762) < 0;
            ctx.V = (int)(((u760 ^ u761) & (u760 ^ u762))) < 0;
            if (ctx.N == ctx.V) goto targ4_1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto targ4;
        // The second scan stores the second word of the lowest-index unflagged entry at
        // pointer+20. For example, with 20 filled slots and both helpers returning 0, only entry 1
        // is flagged. If offset 20 held 3, the first scan finds no match and this scan stores 2
        // from entry 0.
        targ4_1:;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R5 = 0;
            uint u766;
            uint u767;
            uint u768;
            u766 = ctx.R5;
            u767 = ctx.R8;
            u768 = u766 - u767;
            ctx.N = (int)(u768) < 0;
            ctx.Z = (u768 == 0);
            ctx.C = u766 >= u767;
            ctx.V = (int)(((u766 ^ u767) & (u766 ^ u768))) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ4_3;
            }
            Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
            ctx.R2 = ctx.R12;
            ctx.R1 = Word(ctx.R2, 811610208);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 96;
            ctx.R0 = Halfword(ctx.R0, 3507212555);
            uint u781;
            uint u782;
            uint u783;
            u781 = ctx.R0;
            u782 = 0;
            u783 = u781 - u782;
            ctx.N = (int)(u783) < 0;
            ctx.Z = (u783 == 0);
            ctx.C = u781 >= u782;
            ctx.V = (int)(((u781 ^ u782) & (u781 ^ u783))) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ5;
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 1, 1);
            // Entry 0 is tested directly at pointer+96 and pointer+36. Later indices use scaled
            // offsets.
            ctx.R0 = Word(ctx.R1 + (36), 3759857690);
            Write32(ctx.R1 + (20), ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto targ4_3;
        // Loops over indices 1 and 2. If both are flagged, the loop ends with pointer+20
        // unchanged.
        targ5:;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R5 = ctx.R5 + 1;
            uint u793;
            uint u794;
            uint u795;
            u793 = ctx.R5;
            u794 = ctx.R8;
            u795 = u793 - u794;
            ctx.N = (int)(u795) < 0;
            ctx.Z = (u795 == 0);
            ctx.C = u793 >= u794;
            ctx.V = (int)(((u793 ^ u794) & (u793 ^ u795))) < 0;
            if (ctx.N == ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ4_3;
            }
            Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
            ctx.R0 = ctx.R12;
            // The structure pointer is reread through R12 on each pass.
            ctx.R2 = Word(ctx.R0, 470883345);
            ctx.R0 = ctx.R5 << 1;
            ctx.R1 = ctx.R2;
            ctx.R1 = ctx.R1 + 96;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Halfword(ctx.R1, 3522417139);
            uint u808;
            u808 = ctx.R0;
            ctx.Z = (u808 == 0);
            if (ctx.Z)
            {
                Cycles += 1 + ROMFetch(4, 0, 0, 1, 1);
                ctx.R0 = ctx.R5 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 36;
                uint u814;
                uint u815;
                uint u816;
                u814 = ctx.R1;
                u815 = ctx.R0;
                u816 = u814 + u815;
                ctx.N = (int)(u816) < 0;
                ctx.Z = (u816 == 0);
                ctx.C = u816 < u814;
                ctx.V = (int)(((u814 ^ u816) & (u815 ^ u816))) < 0;
                ctx.R1 = u816;
                // The selected entry's second word is read at pointer+36 plus index*8 and copied
                // to pointer+20.
                ctx.R0 = Word(ctx.R1, 3154689032);
                Write32(ctx.R2 + (20), ctx.R0);
            }
            else
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto targ5;
            }
        // Pops the saved R8 through R3, then R4–R7, then the return address into R0, reversing the
        // pushes.
        targ4_3:;
            Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            uint u828 = ctx.R13;
            uint u829 = u828;
            ctx.R3 = Read32(u829, 3169893616);
            uint u826 = u828 + 4;
            ctx.R13 = u826;
            ctx.R8 = ctx.R3;
            uint u832 = ctx.R13;
            uint u833 = u832;
            ctx.R4 = Read32(u833, 1191200512);
            ctx.R5 = Read32(u833 + (4), 1191200512);
            ctx.R6 = Read32(u833 + (8), 1191200512);
            ctx.R7 = Read32(u833 + (12), 1191200512);
            Cycles -= SequentialSaving(u833, 4);
            ctx.R13 = u832 + 16;
            uint u838 = ctx.R13;
            uint u839 = u838;
            ctx.R0 = Read32(u839, 0);
            uint u836 = u838 + 4;
            uint u837 = ctx.R0;
            ctx.R13 = u836;
            // The popped address picks the exit. A match with the entry LR returns to the C#
            // caller, an address inside this function's own code range throws JumpError, and
            // anything else goes through IndirectJump.
            Cycles += JumpCycles(u837, (u837 & 1) != 0);
            if ((u837 & ~1) == inlinedReturnAddress) return;
            if ((u837 & ~1) >= 134316774 && (u837 & ~1) < 134317082)
            {
                throw JumpError("BuildKangaskhanStorage2MainMenu", 134317080, u837);
            }
            IndirectJump(ctx, u837);
        }
    }
}
