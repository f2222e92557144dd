/*
 * Stores the entry R0 and R2 in the block at 0x02039978, zeroes its halfword at offset 20, and
 * passes 0x02039980 to sub_809985C. Then, for entry R0 values 1 to 14, it dispatches through a
 * word table in ROM to write 0x100 into the halfword at offset 12 of one, both or neither of the
 * blocks at 0x02039968 and 0x02039958. Registers, flags and the stack all live in the shared
 * RecompContext, and every step adds its cost to the scheduler's Cycles counter. sub_8099B94 later
 * tests the word this routine writes at 0x02039978.
 */
using System;
using System.Runtime;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs 
{
    public static partial class Original
    {
        public static void sub_8099A5C(RecompContext ctx)
        {
            // Caller's return address with the Thumb bit cleared; the epilogue compares the popped
            // return address with it to choose between a plain C# return and IndirectJump.
            uint _saveR14 = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + CPUTiming.ROMFetch(4, 4, 3, 4, 0);
            // Pending scheduler events are handled only here at entry, not again before exit.
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 8u;
            // Pushes R4 and R14 as a pair at R13-8, with R4 at the lower address, then reserves
            // one more word below them for R2.
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 4u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
            ctx.R13 = stackTop - 8u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R4 = ctx.R0;
            // R2 is parked on the stack and read straight back by the Loads.Word below, so the
            // word written at 0x0203997C equals the caller's R2.
            Write32(ctx.R13, ctx.R2);
            ctx.R0 = 0x02039978;
            Write32(ctx.R0, ctx.R4);
            ctx.R2 = Loads.Word(ctx.R13, 570434048u);
            Write32(ctx.R0 + 4u, ctx.R2);
            ctx.R2 = 0;
            Write16(ctx.R0 + 20u, (ushort)ctx.R2);
            // Adding 8 forms the argument 0x02039980 for sub_809985C and sets all four flags, as
            // an ADDS would.
            uint addLhs = ctx.R0;
            uint addRhs = 8u;
            uint addResult = addLhs + addRhs;
            ctx.N = ((int)(addResult) < 0);
            ctx.Z = (addResult == 0);
            ctx.C = (addResult < addLhs);
            ctx.V = (int)((addLhs ^ addResult) & (addRhs ^ addResult)) < 0;
            ctx.R0 = addResult;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume address with bit 0 set; if the scheduler unwinds during the
            // call and TryResumeAt refuses 0x08099A76, the method returns at once without popping
            // its frame.
            ctx.R14 = 0x08099A77;
            Funcs.sub_809985C(ctx);
            if (IsUnwinding && !TryResumeAt(0x08099A76))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R4 still holds the entry R0. Subtracting 1 and comparing unsigned with 13 sends
            // entry values 1 to 14 to the table; 0 wraps to 0xFFFFFFFF and, like anything above
            // 14, goes straight to the epilogue.
            ctx.R0 = (ctx.R4 - 1);
            uint cmpLhs = ctx.R0;
            uint cmpRhs = 0xd;
            uint cmpResult = cmpLhs - cmpRhs;
            ctx.N = ((int)(cmpResult) < 0);
            ctx.Z = (cmpResult == 0);
            ctx.C = (cmpLhs >= cmpRhs);
            ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
            // C set with Z clear is the unsigned higher-than test.
            if (ctx.C && !ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Index times 4 picks a word from the table at 0x08099A90; for entry R0 = 3, index
                // 2 gives offset 8 and the word at 0x08099A98 is read.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x08099A90;
                uint tableOffset = ctx.R0;
                uint tableBase = ctx.R1;
                uint tableEntry = tableOffset + tableBase;
                ctx.N = ((int)(tableEntry) < 0);
                ctx.Z = (tableEntry == 0);
                ctx.C = (tableEntry < tableOffset);
                ctx.V = (int)((tableOffset ^ tableEntry) & (tableBase ^ tableEntry)) < 0;
                ctx.R0 = tableEntry;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint jumpTarget = ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The loaded word with bit 0 cleared must match one of four known targets; any
                // other value throws SwitchError instead of jumping.
                uint branchTarget = jumpTarget & 0xFFFFFFFE;
                if (branchTarget <= 134847200)
                {
                    switch (branchTarget)
                    {
                        case 134847176: goto WriteBoth;
                        case 134847200: goto SelectFirst;
                    }
                }
                else
                {
                    switch (branchTarget)
                    {
                        case 134847208: goto SelectSecond;
                        case 134847216: goto Epilogue;
                    }
                }
                throw SwitchError("sub_8099A5C", 0x08099A84, jumpTarget);
            WriteBoth:
                Cycles += 2 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                ctx.R0 = 0x02039968;
                ctx.R1 = 0x80;
                // 0x80 shifted left once gives 0x100; C takes the bit shifted out of 0x80, which
                // is 0.
                uint bothValue = ctx.R1 << 1;
                ctx.N = (int)(bothValue) < 0;
                ctx.Z = (bothValue == 0);
                ctx.C = ((ctx.R1 & 0x80000000) != 0);
                ctx.R1 = bothValue;
                // Both blocks get 0x100 at offset 12, while the other targets write only one block
                // or neither.
                Write16(ctx.R0 + 12u, (ushort)ctx.R1);
                ctx.R0 = 0x02039958;
                Write16(ctx.R0 + 12u, (ushort)ctx.R1);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            SelectFirst:
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 0x02039968;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto WriteSelected;
            SelectSecond:
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R1 = 0x02039958;
            // SelectFirst arrives here by goto and SelectSecond by falling through, so R1 alone
            // decides which block receives 0x100.
            WriteSelected:
                Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                ctx.R0 = 0x80;
                uint selectedValue = ctx.R0 << 1;
                ctx.N = (int)(selectedValue) < 0;
                ctx.Z = (selectedValue == 0);
                ctx.C = ((ctx.R0 & 0x80000000) != 0);
                ctx.R0 = selectedValue;
                Write16(ctx.R1 + 12u, (ushort)ctx.R0);
            }
        Epilogue:
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Skips the R2 slot, restores R4, then pops the return address into R0, so R0 carries
            // no result back.
            ctx.R13 = ctx.R13 + 4u;
            uint savedR4Slot = ctx.R13;
            ctx.R4 = Read32(savedR4Slot, 1191200512u);
            ctx.R13 = savedR4Slot + 4u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 2572720472u);
            ctx.R13 = returnSlot + 4u;
            uint returnAddress = ctx.R0;
            Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            if ((returnAddress & 0xFFFFFFFEu) == _saveR14) return;
            // A return address inside the 158 bytes from 134847070 throws JumpError; any other
            // mismatch with the entry R14 goes through IndirectJump.
            if ((returnAddress & 0xFFFFFFFEu) - 134847070u < 158u)
            {
                throw JumpError("sub_8099A5C", 0x08099AF6, returnAddress);
            }
            IndirectJump(ctx, returnAddress);
        }
    }
}
