/*
 * Counterpart of sub_8099A5C with opposite values: it stores the entry R0 and R2 in the block at
 * 0x02039978, sets the halfword at offset 20 to 0x100, and passes 0x02039980 to sub_8099880. Then,
 * for entry R0 values 2 to 14, a ROM word table selects whether the halfword at offset 12 of the
 * block at 0x02039968, the one at 0x02039958, both or neither is cleared to 0. Stack, registers
 * and flags are kept in RecompContext, and each step adds its timing to Cycles.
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
        public static void sub_8099AFC(RecompContext ctx)
        {
            // Entry return address without the Thumb bit, matched against the popped address at
            // exit to decide between returning and IndirectJump.
            uint _saveR14 = ctx.R14 & 0xFFFFFFFE;
            Cycles += 2 + CPUTiming.ROMFetch(5, 4, 3, 4, 0);
            // Events are serviced only on entry.
            if (Cycles >= NextEvent)
                HandleEvents(ctx);
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 8u;
            // R4 and R14 are pushed as a pair below R13, then another word is reserved for R2.
            Write32(pushBase, ctx.R4);
            Write32(pushBase + 4u, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
            ctx.R13 = stackTop - 8u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R4 = ctx.R0;
            // The stacked R2 is read back at once, so the word at 0x0203997C receives the caller's
            // R2.
            Write32(ctx.R13, ctx.R2);
            ctx.R0 = 0x02039978;
            Write32(ctx.R0, ctx.R4);
            ctx.R2 = Loads.Word(ctx.R13, 578822784u);
            Write32(ctx.R0 + 4u, ctx.R2);
            ctx.R2 = 0x80;
            // 0x80 shifted left once is 0x100, where sub_8099A5C writes 0 at this same offset.
            ctx.R2 = ctx.R2 << 1;
            Write16(ctx.R0 + 20u, (ushort)ctx.R2);
            uint addLhs = ctx.R0;
            uint addRhs = 8u;
            uint addResult = addLhs + addRhs;
            ctx.N = ((int)(addResult) < 0);
            ctx.Z = (addResult == 0);
            ctx.C = (addResult < addLhs);
            ctx.V = (int)((addLhs ^ addResult) & (addRhs ^ addResult)) < 0;
            ctx.R0 = addResult;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Resume address with bit 0 set; if unwinding and TryResumeAt refuses 0x08099B18, the
            // method leaves without restoring R4 or R13.
            ctx.R14 = 0x08099B19;
            Funcs.sub_8099880(ctx);
            if (IsUnwinding && !TryResumeAt(0x08099B18))
            {
                return;
            }
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Entry R0 minus 2 compared unsigned with 12: values 2 to 14 reach the table, while 0
            // and 1 wrap to 0xFFFFFFFE and 0xFFFFFFFF and skip to the epilogue along with values
            // above 14.
            ctx.R0 = (ctx.R4 - 2);
            uint cmpLhs = ctx.R0;
            uint cmpRhs = 0xc;
            uint cmpResult = cmpLhs - cmpRhs;
            ctx.N = ((int)(cmpResult) < 0);
            ctx.Z = (cmpResult == 0);
            ctx.C = (cmpLhs >= cmpRhs);
            ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
            if (ctx.C && !ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // For entry R0 = 5, index 3 becomes offset 12, so the word at 0x08099B3C is read.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x08099B30;
                uint tableOffset = ctx.R0;
                uint tableBase = ctx.R1;
                uint tableEntry = tableOffset + tableBase;
                ctx.N = ((int)(tableEntry) < 0);
                ctx.Z = (tableEntry == 0);
                ctx.C = (tableEntry < tableOffset);
                ctx.V = (int)((tableOffset ^ tableEntry) & (tableBase ^ tableEntry)) < 0;
                ctx.R0 = tableEntry;
                ctx.R0 = Loads.Word(ctx.R0, 2574817656u);
                uint jumpTarget = ctx.R0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Only four targets are accepted; any other table word throws SwitchError.
                uint branchTarget = jumpTarget & 0xFFFFFFFE;
                if (branchTarget <= 134847352)
                {
                    switch (branchTarget)
                    {
                        case 134847332: goto ClearBoth;
                        case 134847352: goto SelectFirst;
                    }
                }
                else
                {
                    switch (branchTarget)
                    {
                        case 134847360: goto SelectSecond;
                        case 134847366: goto Epilogue;
                    }
                }
                throw SwitchError("sub_8099AFC", 0x08099B26, jumpTarget);
            ClearBoth:
                Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 1);
                ctx.R0 = 0x02039968;
                // Only N and Z are updated here; C and V keep their values from the table add.
                uint bothValue = 0;
                ctx.N = (int)(bothValue) < 0;
                ctx.Z = (bothValue == 0);
                ctx.R1 = bothValue;
                // Both blocks have the halfword at offset 12 cleared, while the other targets
                // clear one block or neither.
                Write16(ctx.R0 + 12u, (ushort)ctx.R1);
                ctx.R0 = 0x02039958;
                Write16(ctx.R0 + 12u, (ushort)ctx.R1);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            SelectFirst:
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 0x02039968;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ClearSelected;
            SelectSecond:
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R1 = 0x02039958;
            // Reached by goto from SelectFirst or by falling through from SelectSecond; R1 names
            // the block to clear.
            ClearSelected:
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint selectedValue = 0;
                ctx.N = (int)(selectedValue) < 0;
                ctx.Z = (selectedValue == 0);
                ctx.R0 = selectedValue;
                Write16(ctx.R1 + 12u, (ushort)ctx.R0);
            }
        Epilogue:
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Skips the R2 slot, restores R4, and pops the return address into R0, overwriting it.
            ctx.R13 = ctx.R13 + 4u;
            uint savedR4Slot = ctx.R13;
            ctx.R4 = Read32(savedR4Slot, 1191200512u);
            ctx.R13 = savedR4Slot + 4u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint returnAddress = ctx.R0;
            Cycles += CPUTiming.JumpCycles(returnAddress, (returnAddress & 1u) != 0u);
            if ((returnAddress & 0xFFFFFFFEu) == _saveR14) return;
            // A mismatch inside the 150 bytes from 134847230 throws JumpError; other mismatches go
            // through IndirectJump.
            if ((returnAddress & 0xFFFFFFFEu) - 134847230u < 150u)
            {
                throw JumpError("sub_8099AFC", 0x08099B8C, returnAddress);
            }
            IndirectJump(ctx, returnAddress);
        }
    }
}
