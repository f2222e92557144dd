/*
 * Saves R4–R7 and R14 on the emulated stack, then calls RestoreSavedWindows on the block 208 bytes
 * into the structure whose pointer is stored at 0x0203B290. It then reads a state word at offset 4
 * of that structure and, depending on it, copies 24-byte entries from a fixed table at 0x080DC534
 * into 24-byte slots at offsets 208 to 280. Afterwards it calls ResetUnusedInputStruct and
 * ShowWindows, restores the registers, and returns or jumps to the popped address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8021D5C(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared, so the address popped at the
            // end can be compared with it.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Each block adds its cost to Scheduler.Cycles; pending events run once the total
            // reaches Scheduler.NextEvent.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            uint stack = ctx.R13;
            // Five words go into the 20 bytes below SP, lowest register lowest, and the epilogue
            // reads them back in the same order.
            uint frame = stack - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // The five writes form one sequential burst, so the SequentialSaving discount comes
            // off the cycles already charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stack - 20u;

            ctx.R4 = 0x0203B290u;
            // R0 becomes the structure pointer plus 208, with flags set as a flag-setting add
            // would set them.
            ctx.R0 = Loads.Word(ctx.R4, 4158978020u);
            ctx.R0 = AddWithFlags(ctx, ctx.R0, 208u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with bit 0 set. If the callee leaves the context
            // unwinding, execution goes on only when TryResumeAt accepts that address without bit
            // 0; otherwise it returns at once. Every call below follows this pattern.
            ctx.R14 = 0x08021D69u;
            Funcs.RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08021D68u))
                return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 671688713u);
            // R1 keeps the structure pointer for the copies below, and R0 takes the state word at
            // offset 4.
            ctx.R0 = Loads.Word(ctx.R1 + 4u, 3677084459u);

            uint state = ctx.R0;
            uint belowNine = state - 9u;
            // Signed compare with 9: N differs from V exactly when state < 9 as a signed value, so
            // 0xFFFFFFFF (-1) takes the loop while 9 does not.
            ctx.N = (int)belowNine < 0;
            ctx.V = (int)((state ^ 9u) & (state ^ belowNine)) < 0;

            bool runLoop;
            bool useAlternateTable = false;
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                runLoop = true;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint value = ctx.R0;
                uint belowTen = value - 10u;
                ctx.N = (int)belowTen < 0;
                ctx.Z = belowTen == 0u;
                ctx.V = (int)((value ^ 10u) & (value ^ belowTen)) < 0;
                // The state is at least 9 here, so this test holds only for 9 or 10.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    runLoop = false;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Only state 11 selects the single-slot update; 12 or more falls back to the
                    // loop, as states below 9 do.
                    ctx.Z = ctx.R0 - 11u == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLoop = false;
                        useAlternateTable = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        runLoop = true;
                    }
                }
            }

            if (runLoop)
            {
                // R12 holds the address of the pointer, so the pointer is re-read each pass. R4 is
                // the source entry, R3 the slot offset and R2 the counter.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 0, 2);
                ctx.R0 = 0x0203B290u;
                ctx.R12 = ctx.R0;
                ctx.R4 = 0x080DC534u;
                ctx.R3 = 0u;
                ctx.R2 = 3u;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);

                    ctx.R5 = ctx.R12;
                    // The destination is the pointer plus R3 plus 208. R0 restarts at R4 each
                    // pass, so every slot gets the same first entry.
                    ctx.R1 = Loads.Word(ctx.R5, 835727824u);
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R1 = ctx.R1 + 208u;
                    ctx.R0 = ctx.R4;

                    (ctx.R5, ctx.R6, ctx.R7) = LoadTriple(ctx.R0, 3370174688u);
                    ctx.R0 = ctx.R0 + 12u;
                    StoreTriple(ctx.R1, ctx.R5, ctx.R6, ctx.R7);
                    ctx.R1 = ctx.R1 + 12u;

                    (ctx.R5, ctx.R6, ctx.R7) = LoadTriple(ctx.R0, 857223960u);
                    ctx.R0 = ctx.R0 + 12u;
                    StoreTriple(ctx.R1, ctx.R5, ctx.R6, ctx.R7);
                    ctx.R1 = ctx.R1 + 12u;

                    ctx.R3 = ctx.R3 + 24u;
                    // The loop ends only when the counter goes negative. Starting at 3 it runs
                    // four passes (R2 = 2, 1, 0, then -1 exits), filling offsets 208, 232, 256 and
                    // 280.
                    ctx.R2 = ctx.R2 - 1u;
                    uint remaining = ctx.R2;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.N != ctx.V)
                        break;

                    // The branch back is charged only on passes that repeat.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                if (useAlternateTable)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 0, 0, 1);
                    // 128 << 1 = 256, so the destination is pointer plus 256. The source is the
                    // second entry, 24 bytes past 0x080DC534.
                    ctx.R0 = 128u;
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R1 = AddWithFlags(ctx, ctx.R1, ctx.R0);
                    ctx.R0 = 0x080DC54Cu;
                }
                else
                {
                    Scheduler.Cycles += 8 + CPUTiming.ROMFetch(5, 2, 4, 8, 4);
                    // For states 9 and 10, the first entry goes to offsets 208 and 256. The shared
                    // tail then copies the entry 48 bytes past the table start to offset 232, and
                    // offset 280 is left unchanged.
                    ctx.R2 = 0x080DC534u;
                    ctx.R1 = ctx.R1 + 208u;
                    ctx.R0 = ctx.R2;

                    (ctx.R3, ctx.R5, ctx.R6) = LoadTriple(ctx.R0, 3366504616u);
                    ctx.R0 = ctx.R0 + 12u;
                    StoreTriple(ctx.R1, ctx.R3, ctx.R5, ctx.R6);
                    ctx.R1 = ctx.R1 + 12u;

                    (ctx.R3, ctx.R5, ctx.R7) = LoadTriple(ctx.R0, 1746954272u);
                    ctx.R0 = ctx.R0 + 12u;
                    StoreTriple(ctx.R1, ctx.R3, ctx.R5, ctx.R7);
                    ctx.R1 = ctx.R1 + 12u;

                    // R2 was not advanced by the first copy, so the next loads read the first
                    // entry again.
                    ctx.R0 = Loads.Word(ctx.R4, 7733366u);
                    ctx.R6 = 128u;
                    ctx.R6 = ctx.R6 << 1;
                    ctx.R0 = ctx.R0 + ctx.R6;

                    (ctx.R1, ctx.R3, ctx.R7) = LoadTriple(ctx.R2, 3403729632u);
                    ctx.R2 = ctx.R2 + 12u;
                    StoreTriple(ctx.R0, ctx.R1, ctx.R3, ctx.R7);
                    ctx.R0 = ctx.R0 + 12u;

                    (ctx.R5, ctx.R6, ctx.R7) = LoadTriple(ctx.R2, 1747019809u);
                    ctx.R2 = ctx.R2 + 12u;
                    StoreTriple(ctx.R0, ctx.R5, ctx.R6, ctx.R7);
                    ctx.R0 = ctx.R0 + 12u;

                    // This sets the tail's destination to pointer plus 232 and its source to
                    // 0x080DC564.
                    ctx.R1 = Loads.Word(ctx.R4, 1208109058u);
                    ctx.R1 = AddWithFlags(ctx, ctx.R1, 232u);
                    ctx.R0 = 0x080DC564u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 3, 1);
                (ctx.R2, ctx.R3, ctx.R4) = LoadTriple(ctx.R0, 3370174688u);
                ctx.R0 = ctx.R0 + 12u;
                StoreTriple(ctx.R1, ctx.R2, ctx.R3, ctx.R4);
                ctx.R1 = ctx.R1 + 12u;

                (ctx.R5, ctx.R6, ctx.R7) = LoadTriple(ctx.R0, 3759464468u);
                ctx.R0 = ctx.R0 + 12u;
                StoreTriple(ctx.R1, ctx.R5, ctx.R6, ctx.R7);
                ctx.R1 = ctx.R1 + 12u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08021DF1u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08021DF0u))
                return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // ShowWindows receives pointer plus 208 in R0 and 1 in both R1 and R2.
            ctx.R0 = 0x0203B290u;
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            uint windowBase = ctx.R0;
            uint windowAddress = windowBase + 208u;
            ctx.C = windowAddress < windowBase;
            ctx.V = (int)((windowBase ^ windowAddress) & (208u ^ windowAddress)) < 0;
            ctx.R0 = windowAddress;
            ctx.R1 = 1u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08021DFFu;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08021DFEu))
                return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            // Four saved words go back into R4–R7, then the saved R14 is popped into R0 as the
            // jump target.
            ctx.R4 = Memory.Read32(saved, 1191200512u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(saved + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(saved + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 4);
            ctx.R13 = saved + 16u;

            uint top = ctx.R13;
            ctx.R0 = Memory.Read32(top, 2995827344u);
            ctx.R13 = top + 4u;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address ends in a plain return; any other target
            // leaves through an indirect jump.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // The unsigned difference is below 174 only for targets in the range starting at
                // 0x08021D5E, and those raise a jump error. For example, 0x08021D70 gives 0x12 and
                // throws, while a lower address wraps to a huge value and jumps.
                if ((target & 0xFFFFFFFEu) - 0x08021D5Eu < 174u)
                    throw Recomp.JumpError("sub_8021D5C", 0x08021E02u, target);
                Recomp.IndirectJump(ctx, target);
            }

            // Sets N, Z, C and V as a flag-setting add: C on unsigned wrap, V when both operands'
            // signs differ from the result's. For example, 0x7FFFFFFF + 1 sets N and V but not C.
            static uint AddWithFlags(RecompContext context, uint left, uint right)
            {
                uint sum = left + right;
                context.N = (int)sum < 0;
                context.Z = sum == 0u;
                context.C = sum < left;
                context.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }

            // Reads three consecutive words as one burst, applying the sequential discount once;
            // the tag goes unchanged to each read.
            static (uint, uint, uint) LoadTriple(uint address, uint tag)
            {
                uint first = Memory.Read32(address, tag);
                uint second = Memory.Read32(address + 4u, tag);
                uint third = Memory.Read32(address + 8u, tag);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
                return (first, second, third);
            }

            // Writes three consecutive words with one sequential discount; callers advance their
            // own pointers by 12.
            static void StoreTriple(uint address, uint first, uint second, uint third)
            {
                Memory.Write32(address, first);
                Memory.Write32(address + 4u, second);
                Memory.Write32(address + 8u, third);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
            }
        }
    }
}
