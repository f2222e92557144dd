/*
 * Two routines share one heap block whose pointer is kept in the word at address 33796824. Both
 * are written as straight-line code over the RecompContext registers R0–R14 and the N, Z, C, V
 * flags, and charge Scheduler.Cycles for every step. sub_802BD14 allocates that block if the word
 * is zero, fills a 24-byte entry chosen by its R0 argument, and builds the menu through a fixed
 * chain of calls. It returns 1 in R0, or 0 when HasNoMailinMailbox reports a nonzero low byte.
 * sub_802BDEC reads the same pointer without testing it for zero, so it relies on the block
 * already existing; it maps a GetKeyPress result to a sound and a return code, or moves the cursor
 * and rebuilds the menu. Each call sets R14 first; if Recomp.IsUnwinding is set afterwards, the
 * routine stops unless Recomp.TryResumeAt accepts that value minus one.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes R0 as an entry index, R1 as a pointer that may be zero, and R2 as a value passed
        /// on to sub_8012D34 and CreateMenuOnWindowTwoLinesEntry. R4–R8 are saved on entry and
        /// restored at L0, so callers get them back unchanged.
        /// </summary>
        public static void sub_802BD14(RecompContext ctx)
        {
            // pc is the caller's return address with bit 0 cleared. The epilogue compares the
            // popped return target against it to decide whether leaving this C# method is enough.
            uint pc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
            // Pending scheduler events run once the cycle count reaches NextEvent, before any
            // register is changed, so handlers see the state the caller left.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13v = ctx.R13;
            // Five words go below R13: R4, R5, R6 and R7, then R14 at the highest address. R13 is
            // lowered only after the stores. The next push stores R8, copied through R7, another 4
            // bytes lower. That gives the 24-byte frame that L0 unwinds in reverse.
            uint r13b_1k = r13v - 20u;
            Memory.Write32(r13b_1k, ctx.R4);
            Memory.Write32(r13b_1k + 4u, ctx.R5);
            Memory.Write32(r13b_1k + 8u, ctx.R6);
            Memory.Write32(r13b_1k + 12u, ctx.R7);
            Memory.Write32(r13b_1k + 16u, ctx.R14);
            // The five consecutive stores get a SequentialSaving discount on the cycles already
            // charged for them.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13b_1k, 5);
            ctx.R13 = r13v - 20u;
            ctx.R7 = ctx.R8;
            uint r13v2 = ctx.R13;
            Memory.Write32(r13v2 - 4u, ctx.R7);
            ctx.R13 = r13v2 - 4u;
            ctx.R6 = ctx.R0;
            // R4 = R1 with flags set. Adding zero always leaves C and V false, so only N and Z
            // follow R1. R4 keeps this pointer across the calls below.
            uint add3 = ctx.R1 + 0u;
            ctx.N = (int)add3 < 0;
            ctx.Z = add3 == 0u;
            ctx.C = add3 < ctx.R1;
            ctx.V = (int)((ctx.R1 ^ add3) & ((0u ^ add3))) < 0;
            ctx.R4 = add3;
            ctx.R8 = ctx.R2;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397221u;
            HasNoMailinMailbox(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397220u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the call's result, so a nonzero byte
            // takes the early exit with R0 = 0. Comparing against 0 always leaves C set and V
            // clear.
            ctx.R0 = ctx.R0 << 24;
            uint sub5 = ctx.R0 - 0u;
            ctx.Z = sub5 == 0u;
            ctx.C = ctx.R0 >= 0u;
            ctx.V = (int)((ctx.R0 ^ 0u) & ((ctx.R0 ^ sub5))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint movs6 = 0u;
                ctx.N = (int)movs6 < 0;
                ctx.Z = movs6 == 0u;
                ctx.R0 = movs6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 0 + 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // R5 holds the address of the block pointer for the rest of the routine; a zero word
            // there means no block yet.
            ctx.R5 = 33796824u;
            ctx.R0 = Loads.Word(ctx.R5, 3506753796u);
            uint sub7 = ctx.R0 - 0u;
            ctx.Z = sub7 == 0u;
            ctx.C = ctx.R0 >= 0u;
            ctx.V = (int)((ctx.R0 ^ 0u) & ((ctx.R0 ^ sub7))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // With no block yet, MemoryAlloc is called with R0 = 164 and R1 = 8. The returned
                // R0 is stored back through R5, so later loads here and in sub_802BDEC read that
                // same pointer.
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 164u;
                uint movs8 = 8u;
                ctx.N = (int)movs8 < 0;
                ctx.Z = movs8 == 0u;
                ctx.R1 = movs8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134397247u;
                MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397246u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R5, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 7405681u);
            // The index in R6 goes to block+56. The entry address, block + 64 + 24 × R6, goes to
            // block+60; it is built as ((R6 << 1) + R6) << 3. For R6 = 2 that is 6 × 8 = 48, plus
            // 64 = 112.
            Memory.Write32(ctx.R0 + 56u, ctx.R6);
            ctx.R1 = ctx.R6 << 1;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + 64u;
            ctx.R1 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R0 + 60u, ctx.R1);
            // RestoreSavedWindows gets block+64, the first of the 24-byte entries, with flags set
            // by the add.
            uint add9 = ctx.R0 + 64u;
            ctx.N = (int)add9 < 0;
            ctx.Z = add9 == 0u;
            ctx.C = add9 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ add9) & ((64u ^ add9))) < 0;
            ctx.R0 = add9;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397271u;
            RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397270u)) return;
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 2, 3, 7, 2);
            // Recomputes the same entry address from the index just stored at block+56. It then
            // copies 24 bytes from address 135134324 into the entry as two rounds of three words.
            // R0 and R1 advance by 12 after each round, as a load-multiple and store-multiple with
            // writeback would.
            ctx.R1 = Loads.Word(ctx.R5, 5242960u);
            ctx.R2 = Loads.Word(ctx.R1 + 56u, 411048064u);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 + 64u;
            ctx.R0 = 135134324u;
            uint r0v_11 = ctx.R0;
            uint r0b_12 = r0v_11;
            ctx.R2 = Memory.Read32(r0b_12, 3364669580u);
            ctx.R3 = Memory.Read32(r0b_12 + 4u, 3364669580u);
            ctx.R7 = Memory.Read32(r0b_12 + 8u, 3364669580u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r0b_12, 3);
            ctx.R0 = r0v_11 + 12u;
            uint r1v_13 = ctx.R1;
            uint r1b_14 = r1v_13;
            Memory.Write32(r1b_14, ctx.R2);
            Memory.Write32(r1b_14 + 4u, ctx.R3);
            Memory.Write32(r1b_14 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r1b_14, 3);
            ctx.R1 = r1v_13 + 12u;
            uint r0v_15 = ctx.R0;
            uint r0b_16 = r0v_15;
            ctx.R2 = Memory.Read32(r0b_16, 1747609642u);
            ctx.R3 = Memory.Read32(r0b_16 + 4u, 1747609642u);
            ctx.R7 = Memory.Read32(r0b_16 + 8u, 1747609642u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r0b_16, 3);
            ctx.R0 = r0v_15 + 12u;
            uint r1v_17 = ctx.R1;
            uint r1b_18 = r1v_17;
            Memory.Write32(r1b_18, ctx.R2);
            Memory.Write32(r1b_18 + 4u, ctx.R3);
            Memory.Write32(r1b_18 + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r1b_18, 3);
            ctx.R1 = r1v_17 + 12u;
            // Through the entry address read back from block+60, the entry's word at offset 20 is
            // set to block+160.
            ctx.R2 = Loads.Word(ctx.R5, 470817808u);
            ctx.R1 = Loads.Word(ctx.R2 + 60u, 815804576u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 160u;
            Memory.Write32(ctx.R1 + 20u, ctx.R0);
            // When R1 was nonzero on entry, the word it points to is stored at block + 72 + 24 ×
            // index, which is offset 8 of the same entry. A zero R1 leaves that word as copied
            // from address 135134324.
            uint sub19 = ctx.R4 - 0u;
            ctx.N = (int)sub19 < 0;
            ctx.Z = sub19 == 0u;
            ctx.C = ctx.R4 >= 0u;
            ctx.V = (int)((ctx.R4 ^ 0u) & ((ctx.R4 ^ sub19))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 2);
                ctx.R1 = Loads.Word(ctx.R2 + 56u, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 72u;
                uint add20 = ctx.R1 + ctx.R0;
                ctx.N = (int)add20 < 0;
                ctx.Z = add20 == 0u;
                ctx.C = add20 < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ add20) & ((ctx.R0 ^ add20))) < 0;
                ctx.R1 = add20;
                ctx.R0 = Loads.Word(ctx.R4, 1747478568u);
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // sub_8012D34 gets the entry address in R0, and in R1 the caller's R2, kept in R8.
            ctx.R0 = Loads.Word(ctx.R5, 1178682945u);
            ctx.R0 = Loads.Word(ctx.R0 + 60u, 4159109094u);
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397337u;
            sub_8012D34(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397336u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397341u;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397340u)) return;
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // ShowWindows gets block+64 with R1 = 1 and R2 = 1.
            ctx.R0 = Loads.Word(ctx.R5, 553722113u);
            uint r0v_21 = ctx.R0;
            uint add22 = r0v_21 + 64u;
            ctx.C = add22 < r0v_21;
            ctx.V = (int)((r0v_21 ^ add22) & ((64u ^ add22))) < 0;
            ctx.R0 = add22;
            ctx.R1 = 1u;
            uint movs23 = 1u;
            ctx.N = (int)movs23 < 0;
            ctx.Z = movs23 == 0u;
            ctx.R2 = movs23;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397353u;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397352u)) return;
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R4 now holds block+4 across the CountEmptyMailSlots call. That call's R0 result
            // moves to R1 for CreateMenuOnWindowTwoLinesEntry, with R0 = block+4, R2 from R8 and
            // R3 = the entry index from R6.
            ctx.R4 = Loads.Word(ctx.R5, 4026593280u);
            uint r4v_24 = ctx.R4;
            uint add25 = r4v_24 + 4u;
            ctx.N = (int)add25 < 0;
            ctx.Z = add25 == 0u;
            ctx.C = add25 < r4v_24;
            ctx.V = (int)((r4v_24 ^ add25) & ((4u ^ add25))) < 0;
            ctx.R4 = add25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397361u;
            CountEmptyMailSlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397360u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R0 = ctx.R4;
            ctx.R2 = ctx.R8;
            uint r6v_26 = ctx.R6;
            uint add27 = r6v_26 + 0u;
            ctx.N = (int)add27 < 0;
            ctx.Z = add27 == 0u;
            ctx.C = add27 < r6v_26;
            ctx.V = (int)((r6v_26 ^ add27) & ((0u ^ add27))) < 0;
            ctx.R3 = add27;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397373u;
            CreateMenuOnWindowTwoLinesEntry(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397372u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 3, 1);
            // The halfword just past the block-pointer slot, at 33796828, is copied to block+28
            // before MenuUpdatePagesData runs on block+4.
            ctx.R0 = Loads.Word(ctx.R5, 2282326025u);
            ctx.R1 = 33796828u;
            ctx.R1 = Loads.Halfword(ctx.R1, 805580804u);
            Memory.Write16(ctx.R0 + 28u, (ushort)ctx.R1);
            uint r0v_28 = ctx.R0;
            uint add29 = r0v_28 + 4u;
            ctx.N = (int)add29 < 0;
            ctx.Z = add29 == 0u;
            ctx.C = add29 < r0v_28;
            ctx.V = (int)((r0v_28 ^ add29) & ((4u ^ add29))) < 0;
            ctx.R0 = add29;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397387u;
            MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397386u)) return;
            // sub_802BF30 and CreateMailMenu get no new arguments and see whatever registers the
            // previous call left. The same pair ends the cursor-update path of sub_802BDEC.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397391u;
            sub_802BF30(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397390u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397395u;
            CreateMailMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397394u)) return;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // The full path returns 1 in R0 and falls into L0.
            uint movs30 = 1u;
            ctx.N = (int)movs30 < 0;
            ctx.Z = movs30 == 0u;
            ctx.R0 = movs30;
            // Epilogue: R8 is popped through R3, then R4–R7, then the saved return address into
            // R1. This leaves R13 where the caller had it; R1 and R3 are overwritten and R0
            // carries the result.
            L0:
            Scheduler.Cycles += 0 + 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint r13v31 = ctx.R13;
            uint r13b_32 = r13v31;
            ctx.R3 = Memory.Read32(r13b_32, 3169893616u);
            ctx.R13 = r13v31 + 4u;
            ctx.R8 = ctx.R3;
            uint r13v33 = ctx.R13;
            uint r13b_34 = r13v33;
            ctx.R4 = Memory.Read32(r13b_34, 1191724808u);
            ctx.R5 = Memory.Read32(r13b_34 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(r13b_34 + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(r13b_34 + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13b_34, 4);
            ctx.R13 = r13v33 + 16u;
            uint r13v35 = ctx.R13;
            uint r13b_36 = r13v35;
            ctx.R1 = Memory.Read32(r13b_36, 0u);
            ctx.R13 = r13v35 + 4u;
            uint jumpTgt_37 = ctx.R1 + 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTgt_37, (jumpTgt_37 & 1u) != 0u);
            // A target equal to pc is a normal return, handled by leaving this method. Otherwise
            // the unsigned difference from 134397206 is tested against 214, so targets below that
            // base wrap to large values and fail the test. A target inside that window throws
            // JumpError; any other target goes through Recomp.IndirectJump.
            if ((jumpTgt_37 & 4294967294u) != pc)
            {
                if (((jumpTgt_37 & 4294967294u) - (134397206u + 0u) < 214u))
                {
                    throw Recomp.JumpError("sub_802BD14", 134397404u, jumpTgt_37);
                }
                Recomp.IndirectJump(ctx, jumpTgt_37);
            }
        }

        /// <summary>
        /// Takes a flag in the low byte of R0 and returns a code in R0. The code is 0 when the flag
        /// is zero or the cursor update reports zero, 1 after rebuilding the menu, and 2, 3 or 4
        /// for GetKeyPress results 2, 1 and 4. Only R14 is saved, and the epilogue overwrites R1.
        /// </summary>
        public static void sub_802BDEC(RecompContext ctx)
        {
            uint pc = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13v = ctx.R13;
            Memory.Write32(r13v - 4u, ctx.R14);
            ctx.R13 = r13v - 4u;
            // Only the low byte of R0 decides the branch. When it is zero, sub_8013660 runs on
            // block+4 and 0 is returned.
            ctx.R0 = ctx.R0 << 24;
            uint lsr = ctx.R0 << 0;
            ctx.Z = lsr == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 33796824u;
                ctx.R0 = Loads.Word(ctx.R0, 4159174631u);
                uint r0v = ctx.R0;
                uint add = r0v + 4u;
                ctx.N = (int)add < 0;
                ctx.Z = add == 0u;
                ctx.C = add < r0v;
                ctx.V = (int)((r0v ^ add) & ((4u ^ add))) < 0;
                ctx.R0 = add;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134397439u;
                sub_8013660(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397438u)) return;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint movs = 0u;
                ctx.N = (int)movs < 0;
                ctx.Z = movs == 0u;
                ctx.R0 = movs;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += 0 + 1 + 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 33796824u;
            // GetKeyPress gets block+4. Its result is tested in order: equal to 2; otherwise
            // signed greater than 2, then equal to 4; otherwise equal to 1. Any other value, such
            // as 0 or 3, ends at L2.
            ctx.R0 = Loads.Word(ctx.R0, 4159109094u);
            uint r0v2 = ctx.R0;
            uint add3 = r0v2 + 4u;
            ctx.N = (int)add3 < 0;
            ctx.Z = add3 == 0u;
            ctx.C = add3 < r0v2;
            ctx.V = (int)((r0v2 ^ add3) & ((4u ^ add3))) < 0;
            ctx.R0 = add3;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397459u;
            GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397458u)) return;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmp = ctx.R0 - 2u;
            ctx.Z = cmp == 0u;
            ctx.C = ctx.R0 >= 2u;
            ctx.V = (int)((ctx.R0 ^ 2u) & ((ctx.R0 ^ cmp))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmp5 = ctx.R0 - 2u;
                ctx.N = (int)cmp5 < 0;
                ctx.Z = cmp5 == 0u;
                ctx.V = (int)((ctx.R0 ^ 2u) & ((ctx.R0 ^ cmp5))) < 0;
                // Signed greater-than test, taken when Z is clear and N equals V. A result of 3 or
                // 5 goes on to the compare with 4, while 0, 1 or any negative value goes to the
                // compare with 1.
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint cmp6 = ctx.R0 - 1u;
                    ctx.Z = cmp6 == 0u;
                    ctx.C = ctx.R0 >= 1u;
                    ctx.V = (int)((ctx.R0 ^ 1u) & ((ctx.R0 ^ cmp6))) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    else
                    {
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                }
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint cmp7 = ctx.R0 - 4u;
                ctx.Z = cmp7 == 0u;
                ctx.C = ctx.R0 >= 4u;
                ctx.V = (int)((ctx.R0 ^ 4u) & ((ctx.R0 ^ cmp7))) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                else
                {
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
            }
            // Result 2: PlayMenuSoundEffect runs with R0 = 1, then 2 is returned.
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint movs10 = 1u;
            ctx.N = (int)movs10 < 0;
            ctx.Z = movs10 == 0u;
            ctx.R0 = movs10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397489u;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397488u)) return;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint movs11 = 2u;
            ctx.N = (int)movs11 < 0;
            ctx.Z = movs11 == 0u;
            ctx.R0 = movs11;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
            // Result 1: sound 0 is played and 3 is returned, so the return code differs from the
            // key value here.
            L0:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint movs12 = 0u;
            ctx.N = (int)movs12 < 0;
            ctx.Z = movs12 == 0u;
            ctx.R0 = movs12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397499u;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397498u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint movs13 = 3u;
            ctx.N = (int)movs13 < 0;
            ctx.Z = movs13 == 0u;
            ctx.R0 = movs13;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
            // Result 4: sound 4 is played and 4 is returned.
            L1:
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint movs14 = 4u;
            ctx.N = (int)movs14 < 0;
            ctx.Z = movs14 == 0u;
            ctx.R0 = movs14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397509u;
            PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397508u)) return;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint movs15 = 4u;
            ctx.N = (int)movs15 < 0;
            ctx.Z = movs15 == 0u;
            ctx.R0 = movs15;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
            // Every other result: MenuCursorUpdate gets block+4 and R1 = 1. A zero low byte from
            // it returns 0; otherwise the menu is rebuilt with sub_802BF30 and CreateMailMenu and
            // 1 is returned.
            L2:
            Scheduler.Cycles += 0 + 1 + 1 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 33796824u;
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            uint r0v16 = ctx.R0;
            uint add17 = r0v16 + 4u;
            ctx.C = add17 < r0v16;
            ctx.V = (int)((r0v16 ^ add17) & ((4u ^ add17))) < 0;
            ctx.R0 = add17;
            uint movs18 = 1u;
            ctx.N = (int)movs18 < 0;
            ctx.Z = movs18 == 0u;
            ctx.R1 = movs18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397525u;
            MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397524u)) return;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint lsr19 = ctx.R0 << 0;
            uint sub20 = lsr19 - 0u;
            ctx.N = (int)sub20 < 0;
            ctx.Z = sub20 == 0u;
            ctx.C = lsr19 >= 0u;
            ctx.V = (int)((lsr19 ^ 0u) & ((lsr19 ^ sub20))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint movs21 = 0u;
                ctx.N = (int)movs21 < 0;
                ctx.Z = movs21 == 0u;
                ctx.R0 = movs21;
                Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397545u;
            sub_802BF30(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397544u)) return;
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134397549u;
            CreateMailMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134397548u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint movs22 = 1u;
            ctx.N = (int)movs22 < 0;
            ctx.Z = movs22 == 0u;
            ctx.R0 = movs22;
            // Pops the one saved word into R1 and returns through the same target check as
            // sub_802BD14, here with window base 134397422 and span 132.
            L3:
            Scheduler.Cycles += 0 + 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13v23 = ctx.R13;
            uint r13b_24 = r13v23;
            ctx.R1 = Memory.Read32(r13b_24, 0u);
            ctx.R13 = r13v23 + 4u;
            uint jumpTgt_25 = ctx.R1 + 0u;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTgt_25, (jumpTgt_25 & 1u) != 0u);
            if ((jumpTgt_25 & 4294967294u) != pc)
            {
                if (((jumpTgt_25 & 4294967294u) - (134397422u + 0u) < 132u))
                {
                    throw Recomp.JumpError("sub_802BDEC", 134397552u, jumpTgt_25);
                }
                Recomp.IndirectJump(ctx, jumpTgt_25);
            }
        }
    }
}
