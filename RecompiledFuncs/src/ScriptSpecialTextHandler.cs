/*
 * Models three guest routines that share one record, reached through the pointer word at address
 * 50338660. One branches on a command code and may call helper routines; it then sets the textbox
 * type and fills that record from offset 1044 to 1072. Another reads offsets 1072 and 1056 of the
 * same record back, and the third sets a character mask and prints text taken from offset 12 of
 * it. Each routine keeps its registers in RecompContext and pushes state onto the emulated stack
 * at R13. It adds instruction costs to Scheduler.Cycles and services pending events once the count
 * reaches NextEvent.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {

        public static void ScriptSpecialTextHandler(RecompContext ctx)
        {
            // The entry return address with the Thumb bit cleared. The exit sequence compares the
            // popped address against it to decide whether a plain return is enough.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4 to R7 and R14 (five words, 20 bytes) below the stack pointer, lowest
            // register at the lowest address. SequentialSaving then refunds part of the cost,
            // because the stores are consecutive.
            Memory.Write32(ctx.R13 + 0xFFFFFFECu, ctx.R4);
            Memory.Write32(ctx.R13 + 0xFFFFFFF0u, ctx.R5);
            Memory.Write32(ctx.R13 + 0xFFFFFFF4u, ctx.R6);
            Memory.Write32(ctx.R13 + 0xFFFFFFF8u, ctx.R7);
            Memory.Write32(ctx.R13 + 0xFFFFFFFCu, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0xFFFFFFEC, 5);
            ctx.R13 += 0xFFFFFFEC;
            // The four arguments move into R4 to R7 so they survive the helper calls below. The
            // record block at LAB_8134DE4 stores them later.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R7 = ctx.R3;
            // Command 11 gives a zero result here and takes the first branch. Command 12 is tested
            // next, and every other value goes straight to the record setup.
            uint cmpVal_134D44 = ctx.R4 - 11u;
            ctx.Z = cmpVal_134D44 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_8134D5A;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmpVal_134D54 = ctx.R4 - 12u;
            ctx.N = (int)cmpVal_134D54 < 0;
            ctx.Z = cmpVal_134D54 == 0;
            ctx.C = ctx.R4 >= 12u;
            ctx.V = (int)((ctx.R4 ^ 12u) & (ctx.R4 ^ cmpVal_134D54)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_8134D7C;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_8134DE4;
            }
        LAB_8134D5A:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Passes the second argument to sub_8021700. Adding zero only sets flags, so C always
            // comes out false here.
            ctx.R0 = ctx.R5;
            uint addVal_134D5A = ctx.R0 + 0u;
            ctx.N = (int)addVal_134D5A < 0;
            ctx.Z = addVal_134D5A == 0;
            ctx.C = addVal_134D5A < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ addVal_134D5A) & (0u ^ addVal_134D5A)) < 0;
            ctx.R0 = addVal_134D5A;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809B1EF;
            Funcs.sub_8021700(ctx);
            // If an unwind is in progress and execution cannot resume at this call's return point,
            // the routine stops without restoring the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809B1EEu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LAB_8134D9E;
        LAB_8134D7C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // For command 12, sub_8001D88 runs first and HasZeroAvailableDungeons runs second. The
            // R0 left by the second call falls through into the test at LAB_8134D9E.
            ctx.R14 = 0x0809B1F5;
            Funcs.sub_8001D88(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809B1F4u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809B1F9;
            Funcs.HasZeroAvailableDungeons(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809B1F8u)) return;
        LAB_8134D9E:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the helper's result. A zero byte goes
            // to the record setup. A nonzero byte makes the routine return 0 without touching the
            // record.
            uint ubVal_134D9E = ctx.R0 << 24;
            ctx.R0 = ubVal_134D9E;
            uint cmpVal_134D9E = ctx.R0 - 0u;
            ctx.Z = cmpVal_134D9E == 0;
            // Subtracting zero never borrows, so carry is always set.
            ctx.C = true;
            ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ cmpVal_134D9E)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_8134DE4;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint movVal_134D9E = 0u;
                ctx.N = (int)movVal_134D9E < 0;
                ctx.Z = movVal_134D9E == 0;
                ctx.R0 = movVal_134D9E;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_8134E12;
            }
        LAB_8134DE4:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // SetTextboxType is called with R0 = 4 and R1 = 0.
            uint movVal_134DE4 = 4u;
            ctx.R0 = movVal_134DE4;
            uint movVal2_134DE4 = 0u;
            ctx.N = (int)movVal2_134DE4 < 0;
            ctx.Z = movVal2_134DE4 == 0;
            ctx.R1 = movVal2_134DE4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809B20B;
            Funcs.SetTextboxType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809B20Au)) return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(15, 11, 9, 3, 1);
            uint memBase11 = 50338660u;
            ctx.R0 = memBase11;
            // R1 becomes the record pointer. Each store below uses a small offset from it.
            ctx.R1 = Loads.Word(ctx.R0, 411572360u);
            ctx.R2 = 1044u;
            ctx.R0 = ctx.R1 + ctx.R2;
            // Stores the command code at offset 1044.
            Memory.Write32(ctx.R0, ctx.R4);
            ctx.R3 = 131u;
            // 131 << 3 = 1048. Zero goes to offsets 1048 and 1052.
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R2 = 0u;
            Memory.Write32(ctx.R0, ctx.R2);
            ctx.R3 = ctx.R3 + 4u;
            ctx.R0 = ctx.R1 + ctx.R3;
            Memory.Write32(ctx.R0, ctx.R2);
            ctx.R0 = 132u;
            // 132 << 3 = 1056. The value 1 stored here is the word that sub_809B260 compares
            // against 3.
            ctx.R0 = ctx.R0 << 3;
            ctx.R2 = ctx.R1 + ctx.R0;
            ctx.R0 = 1u;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R2 = 1060u;
            ctx.R0 = ctx.R1 + ctx.R2;
            // The remaining arguments go to consecutive words. The second argument goes to 1060,
            // the third to 1064 (1052 + 12) and the fourth to 1068 (1060 + 8).
            Memory.Write32(ctx.R0, ctx.R5);
            ctx.R3 = ctx.R3 + 12u;
            ctx.R0 = ctx.R1 + ctx.R3;
            Memory.Write32(ctx.R0, ctx.R6);
            ctx.R2 = ctx.R2 + 8u;
            ctx.R0 = ctx.R1 + ctx.R2;
            Memory.Write32(ctx.R0, ctx.R7);
            // 1064 + 8 = 1072. The 0 − 1 below wraps to 0xFFFFFFFF, so offset 1072 gets all bits
            // set.
            ctx.R3 = ctx.R3 + 8u;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R0 = 1u;
            uint subVal_134DE4 = ctx.R0;
            ctx.R0 = 0u;
            uint rsbVal_134DE4 = ctx.R0 - subVal_134DE4;
            ctx.C = ctx.R0 >= subVal_134DE4;
            ctx.V = (int)((ctx.R0 ^ subVal_134DE4) & (ctx.R0 ^ rsbVal_134DE4)) < 0;
            ctx.R0 = rsbVal_134DE4;
            Memory.Write32(ctx.R1, ctx.R0);
            uint movVal3_134DE4 = 1u;
            ctx.N = (int)movVal3_134DE4 < 0;
            ctx.Z = movVal3_134DE4 == 0;
            // A completed setup returns 1 in R0.
            ctx.R0 = movVal3_134DE4;
        LAB_8134E12:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 to R7 from the four words pushed at entry. It then pops the saved return
            // address into R1, which leaves the R0 result untouched.
            uint MemPattern2603 = unchecked(ctx.R13);
            ctx.R4 = Memory.Read32(MemPattern2603, 1191724808u);
            ctx.R5 = Memory.Read32(MemPattern2603 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(MemPattern2603 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(MemPattern2603 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(MemPattern2603, 4);
            ctx.R13 += 16;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint jumpAddr134E12 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr134E12, (jumpAddr134E12 & 1U) != 0);
            // Reaching here with lr means an ordinary return. A different target inside this
            // routine's own address range raises JumpError, and any other target goes to
            // Recomp.IndirectJump.
            if ((jumpAddr134E12 & ~1u) != lr)
            {
                if ((jumpAddr134E12 & ~1u) >= 0x0809B1D6u && (jumpAddr134E12 & ~1u) <= 0x0809B25Fu)
                    throw Recomp.JumpError("ScriptSpecialTextHandler", 0x0809B250u, jumpAddr134E12);
                Recomp.IndirectJump(ctx, jumpAddr134E12);
            }
            return;
        }


        /// <summary>
        /// Optionally copies the word at record offset 1072 into the location named by R0. It then
        /// returns 1 in R0 when the word at offset 1056 equals 3, and 0 otherwise. The write is
        /// skipped when R0 is zero. With the values that ScriptSpecialTextHandler leaves (1 at
        /// offset 1056), it returns 0.
        /// </summary>
        public static void sub_809B260(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 + 0xFFFFFFFCu, ctx.R14);
            ctx.R13 += 0xFFFFFFFC;
            ctx.R1 = ctx.R0;
            // R2 holds the pointer's address across both blocks, so the record is looked up again
            // after the optional write.
            ctx.R2 = 50338660u;
            ctx.R0 = ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto LAB_8134E4C;
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 2);
                ctx.R0 = Loads.Word(ctx.R2, 0xDB00DBu);
                ctx.R3 = 134u;
                // 134 << 3 = 1072.
                ctx.R3 = ctx.R3 << 3;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Loads.Word(ctx.R0, 553656576u);
                Memory.Write32(ctx.R1, ctx.R0);
            }
        LAB_8134E4C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R1 = 0u;
            ctx.R0 = Loads.Word(ctx.R2, 0xD200D2u);
            ctx.R2 = 132u;
            // 132 << 3 = 1056.
            ctx.R2 = ctx.R2 << 3;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 3506491648u);
            uint cmpVal_134E52 = ctx.R0 - 3u;
            ctx.Z = cmpVal_134E52 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1u;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = ctx.R1;
            // Adding zero only sets the flags from the 0 or 1 result. Carry is always false.
            uint addVal_134E52 = ctx.R0 + 0u;
            ctx.N = (int)addVal_134E52 < 0;
            ctx.Z = addVal_134E52 == 0;
            ctx.C = addVal_134E52 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ addVal_134E52) & (0u ^ addVal_134E52)) < 0;
            ctx.R0 = addVal_134E52;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint jumpAddr134E52 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr134E52, (jumpAddr134E52 & 1U) != 0);
            // Same exit check as the other routines, using this routine's own address range.
            if ((jumpAddr134E52 & ~1u) != lr)
            {
                if ((jumpAddr134E52 & ~1u) >= 0x0809B262u && (jumpAddr134E52 & ~1u) <= 0x0809B293u)
                    throw Recomp.JumpError("sub_809B260", 0x0809B28Cu, jumpAddr134E52);
                Recomp.IndirectJump(ctx, jumpAddr134E52);
            }
            return;
        }


        /// <summary>
        /// Calls SetCharacterMask with 3, then calls ScriptPrintTextInternal with R0 = record
        /// pointer + 12, R1 = 0, R2 = 0xFFFFFFFF and R3 = 0.
        /// </summary>
        public static void ResetTextbox(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 + 0xFFFFFFFCu, ctx.R14);
            ctx.R13 += 0xFFFFFFFC;
            ctx.R0 = 3u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809B29D;
            Funcs.SetCharacterMask(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809B29Cu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            uint memBase3 = 50338660u;
            ctx.R0 = memBase3;
            ctx.R0 = Loads.Word(ctx.R0, 570499585u);
            ctx.R0 = ctx.R0 + 12u;
            ctx.R2 = 1u;
            uint subVal_134E68 = ctx.R2;
            ctx.R2 = 0u;
            // 0 − 1 wraps to 0xFFFFFFFF, which becomes the R2 argument.
            uint rsbVal_134E68 = ctx.R2 - subVal_134E68;
            ctx.C = ctx.R2 >= subVal_134E68;
            ctx.V = (int)((ctx.R2 ^ subVal_134E68) & (ctx.R2 ^ rsbVal_134E68)) < 0;
            ctx.R2 = rsbVal_134E68;
            ctx.R1 = 0u;
            ctx.R3 = 0u;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809B2AF;
            Funcs.ScriptPrintTextInternal(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809B2AEu)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint MemPattern2614 = unchecked(ctx.R13);
            // The return address is popped into R0, not R1, so whatever ScriptPrintTextInternal
            // left in R1 survives this routine's return.
            ctx.R0 = Memory.Read32(MemPattern2614, 0u);
            ctx.R13 += 4;
            uint jumpAddr134E90 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddr134E90, (jumpAddr134E90 & 1U) != 0);
            if ((jumpAddr134E90 & ~1u) != lr)
            {
                if ((jumpAddr134E90 & ~1u) >= 0x0809B296u && (jumpAddr134E90 & ~1u) <= 0x0809B2B7u)
                    throw Recomp.JumpError("ResetTextbox", 0x0809B2B0u, jumpAddr134E90);
                Recomp.IndirectJump(ctx, jumpAddr134E90);
            }
            return;
        }
    }

}
