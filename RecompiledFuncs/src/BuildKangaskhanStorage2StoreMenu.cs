/*
 * Builds a three-entry menu list in a block whose address is the word stored at 0x203B20C, in a
 * store variant and a take variant, then settles which entry a saved selection word in that block
 * names. Each method keeps ARM-style registers and N/Z/C/V flags on RecompContext, adds to
 * Scheduler.Cycles as it goes, and runs HandleEvents once the count reaches Scheduler.NextEvent.
 * Both pass the block address plus 0x60, 0 and 0x10 to MemoryFill16, write two-word entries at
 * offsets 0x20, 0x28 and 0x30, and may set the halfword at 0x60 to 1 from the result of a helper
 * call. The halfwords at 0x60 and 0x62 pair with entries 0 and 1. The selection is kept if it
 * equals the second word of an entry whose halfword is zero; otherwise it becomes the second word
 * of the first such entry, or is left alone if there is none. Normal exits pass through a shared
 * epilogue that restores R4–R7 and follows the saved return address.
 */
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Store variant: entry 0 takes the word at 0x80D4958 with value 2, and its halfword is set
        /// when sub_801ADA0 returns a zero low byte. The selection lives at block offset 0x18. On a
        /// normal exit R4–R7 and R13 are as on entry, while R0–R3, R12, R14 and the flags are left
        /// changed.
        /// </summary>
        public static void BuildKangaskhanStorage2StoreMenu(RecompContext ctx)
        {
            // lrMask clears bit 0, the Thumb state bit, so reg_lr is the caller's return address
            // in the same form used by the comparison at the end.
            const uint lrMask = 0xFFFFFFFEu;
            uint reg_lr = ctx.R14 & lrMask;
            Scheduler.Cycles += 2;
            Scheduler.Cycles += ROMFetch(5, 2, 1, 2, 0);
            // Pending scheduler events run before any work once the cycle count has reached
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words, lowest register at the lowest address, and
            // lowers R13 by 20; the epilogue pops the same layout back in the same order.
            uint sp = ctx.R13;
            uint addr = sp - 20;
            Write32(addr, ctx.R4);
            Write32(addr + 4, ctx.R5);
            Write32(addr + 8, ctx.R6);
            Write32(addr + 12, ctx.R7);
            Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(addr, 5);
            sp -= 20;
            ctx.R13 = sp;
            // R4 holds the address of the pointer word, not the block itself, and the block base
            // is loaded again from it at each stage.
            ctx.R4 = 0x203B20Cu;
            ctx.R0 = Word(ctx.R4, 553656576u);
            uint reg_r0 = ctx.R0;
            uint reg_r1;
            uint reg_r2;
            uint reg_r3;
            uint reg_r5;
            uint result;
            // C is set on unsigned wrap, when the sum is smaller than an operand, and V is set
            // when both operands' signs differ from the sum's, as ARM ADDS does; base + 0x60 wraps
            // only for a base above 0xFFFFFFA0.
            reg_r1 = 0x60u;
            result = reg_r0 + reg_r1;
            ctx.C = result < reg_r0;
            ctx.V = ((reg_r0 ^ result) & (reg_r1 ^ result)) >> 31 != 0;
            reg_r0 = result;
            ctx.R0 = reg_r0;
            ctx.R1 = 0x0u;
            // MemoryFill16 gets its arguments in R0–R2: the address base + 0x60, the value 0 and
            // 0x10.
            reg_r2 = 0x10u;
            ctx.N = ((int)reg_r2) < 0;
            ctx.Z = reg_r2 == 0;
            ctx.R2 = reg_r2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address past the call with bit 0 set, and TryResumeAt gets the same
            // address with bit 0 clear. If IsUnwinding is set and TryResumeAt returns false, the
            // method returns at once without running the epilogue.
            ctx.R14 = 0x801842Du;
            MemoryFill16(ctx);
            if (IsUnwinding && !TryResumeAt(0x801842Cu))
            {
                return;
            }
            Scheduler.Cycles += 4;
            Scheduler.Cycles += ROMFetch(1, 2, 3, 4, 1);
            // Entry 0 of the list at block offset 0x20 gets its first word from address 0x80D4958
            // and 2 as its second word.
            ctx.R1 = Word(ctx.R4, 1744857088u);
            ctx.R0 = 0x80D4958u;
            ctx.R0 = Word(ctx.R0, 537010178u);
            Write32(ctx.R1 + 32, ctx.R0);
            reg_r0 = 0x2u;
            ctx.N = ((int)reg_r0) < 0;
            ctx.Z = reg_r0 == 0;
            ctx.R0 = reg_r0;
            Write32(ctx.R1 + 36, ctx.R0);
            // sub_801ADA0 receives the word at block offset 12 in R0.
            ctx.R0 = Word(ctx.R1 + 12, 4239522993u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801843Fu;
            sub_801ADA0(ctx);
            if (IsUnwinding && !TryResumeAt(0x801843Eu))
            {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the returned R0. A result of 0x100 or
            // 0 therefore counts as zero, takes the else branch, and writes 1 to the halfword at
            // base + 0x60 that pairs with entry 0.
            ctx.R0 = ctx.R0 << 24;
            reg_r0 = ctx.R0;
            ctx.Z = reg_r0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1;
                Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 553722113u);
                ctx.R0 = ctx.R0 + 0x60u;
                ctx.R1 = 0x1u;
                Write16(ctx.R0, (ushort)ctx.R1);
            }
            // Entries 1 and 2 follow entry 0 in eight-byte steps: offset 0x28 gets the word at
            // 0x80D4970 and 4, and offset 0x30 gets 0 and 1.
            Scheduler.Cycles += 3;
            Scheduler.Cycles += ROMFetch(7, 3, 4, 3, 2);
            ctx.R2 = Word(ctx.R4, 1209354261u);
            ctx.R1 = 0x1u;
            ctx.R0 = 0x80D4970u;
            ctx.R0 = Word(ctx.R0, 537141252u);
            Write32(ctx.R2 + 40, ctx.R0);
            ctx.R0 = 0x4u;
            Write32(ctx.R2 + 44, ctx.R0);
            // R5 = 2 bounds both scans below, so only entries 0 and 1 are examined and entry 2 is
            // never chosen.
            ctx.R5 = 0x2u;
            ctx.R0 = 0x0u;
            Write32(ctx.R2 + 48, ctx.R0);
            Write32(ctx.R2 + 52, ctx.R1);
            ctx.R3 = 0x0u;
            // R6 keeps the pointer address because R4 becomes the cursor over the halfwords at
            // base + 0x60. R12 keeps the base, and R2 walks the entries' second words from base +
            // 0x24.
            ctx.R6 = ctx.R4;
            ctx.R12 = ctx.R2;
            ctx.R4 = ctx.R12;
            ctx.R4 = ctx.R4 + 0x60u;
            ctx.R2 = ctx.R2 + 0x24u;
            // First scan, for i = 0 and 1: an entry whose halfword is zero and whose second word
            // equals the selection at base + 0x18 means the selection already stands, so the
            // method jumps to the epilogue. Example: with both halfwords zero and selection 4,
            // entry 0 (2) fails and entry 1 (4) matches.
            while (true)
            {
                Scheduler.Cycles += 1;
                Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                ctx.R0 = Halfword(ctx.R4, 3506753796u);
                reg_r0 = ctx.R0;
                ctx.Z = reg_r0 == 0;
                // A nonzero halfword skips the comparison for that entry.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2;
                    Scheduler.Cycles += ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = Word(ctx.R2, 1773693368u);
                    ctx.R7 = ctx.R12;
                    ctx.R0 = Word(ctx.R7 + 24, 3492270119u);
                    reg_r1 = ctx.R1;
                    reg_r0 = ctx.R0;
                    result = reg_r1 - reg_r0;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = reg_r1 >= reg_r0;
                    ctx.V = ((reg_r1 ^ reg_r0) & (reg_r1 ^ result)) >> 31 != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto Epilogue;
                    }
                }
                // The cursors step by 2 (one halfword) and 8 (one entry). After R3 - R5, N == V is
                // the signed greater-or-equal test, so the scan ends once R3 reaches 2.
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x2u;
                ctx.R2 = ctx.R2 + 0x8u;
                ctx.R3 = ctx.R3 + 0x1u;
                reg_r3 = ctx.R3;
                reg_r5 = ctx.R5;
                result = reg_r3 - reg_r5;
                ctx.N = ((int)result) < 0;
                ctx.V = ((reg_r3 ^ reg_r5) & (reg_r3 ^ result)) >> 31 != 0;
                if (ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // R3 restarts at 0 and is compared with R5 = 2. The result 0 - 2 sets N and leaves V
            // clear, so N differs from V and control goes into the else branch that searches for a
            // replacement.
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = 0x0u;
            reg_r3 = ctx.R3;
            reg_r5 = ctx.R5;
            result = reg_r3 - reg_r5;
            ctx.N = ((int)result) < 0;
            ctx.Z = result == 0;
            ctx.C = reg_r3 >= reg_r5;
            ctx.V = ((reg_r3 ^ reg_r5) & (reg_r3 ^ result)) >> 31 != 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2;
                Scheduler.Cycles += ROMFetch(2, 0, 2, 0, 2);
                // If entry 0's halfword is zero, the selection at base + 0x18 becomes entry 0's
                // second word, read from base + 0x24, and the method ends.
                ctx.R1 = Word(ctx.R6, 811610208u);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 0x60u;
                ctx.R0 = Halfword(ctx.R0, 3507015944u);
                reg_r0 = ctx.R0;
                reg_r1 = 0x0u;
                result = reg_r0 - reg_r1;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = reg_r0 >= reg_r1;
                ctx.V = ((reg_r0 ^ reg_r1) & (reg_r0 ^ result)) >> 31 != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1;
                    Scheduler.Cycles += ROMFetch(0, 0, 1, 1, 1);
                    ctx.R0 = Word(ctx.R1 + 36, 3759595542u);
                    Write32(ctx.R1 + 24, ctx.R0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto Epilogue;
                }
                // Checks entries from 1 upward. Reaching R3 = 2 with no zero halfword leaves the
                // selection unchanged. R2 is loaded with the base on each pass and stays set for
                // the store after the loop.
                while (true)
                {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    ctx.R3 = ctx.R3 + 0x1u;
                    reg_r3 = ctx.R3;
                    reg_r5 = ctx.R5;
                    result = reg_r3 - reg_r5;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = reg_r3 >= reg_r5;
                    ctx.V = ((reg_r3 ^ reg_r5) & (reg_r3 ^ result)) >> 31 != 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto Epilogue;
                    }
                    Scheduler.Cycles += 2;
                    Scheduler.Cycles += ROMFetch(4, 0, 2, 0, 2);
                    ctx.R2 = Word(ctx.R6, 470883345u);
                    ctx.R0 = ctx.R3 << 1;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 0x60u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Halfword(ctx.R1, 3522482676u);
                    reg_r0 = ctx.R0;
                    ctx.Z = reg_r0 == 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // R1 = base + 0x24 + R3 * 8 addresses the second word of the first entry with a
                // zero halfword, and that word becomes the selection. Example: halfwords 1 and 0
                // stop the loop at R3 = 1, so the word at base + 0x2C (4) is stored at base +
                // 0x18.
                Scheduler.Cycles += 1;
                Scheduler.Cycles += ROMFetch(4, 0, 0, 1, 1);
                ctx.R0 = ctx.R3 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 0x24u;
                reg_r1 = ctx.R1;
                reg_r0 = ctx.R0;
                result = reg_r1 + reg_r0;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < reg_r1;
                ctx.V = ((reg_r1 ^ result) & (reg_r0 ^ result)) >> 31 != 0;
                ctx.R1 = result;
                ctx.R0 = Word(ctx.R1, 3169893616u);
                Write32(ctx.R2 + 24, ctx.R0);
            }
        // Pops R4–R7 from the frame built on entry, then pops the saved R14 into R0. R0 on exit
        // therefore holds the return address rather than a result.
        Epilogue:
            Scheduler.Cycles += 2;
            Scheduler.Cycles += ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            uint popAddr = sp;
            ctx.R4 = Read32(popAddr, 1191200512u);
            ctx.R5 = Read32(popAddr + 4, 1191200512u);
            ctx.R6 = Read32(popAddr + 8, 1191200512u);
            ctx.R7 = Read32(popAddr + 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(popAddr, 4);
            sp = sp + 16;
            ctx.R13 = sp;
            sp = ctx.R13;
            uint retAddr = sp;
            ctx.R0 = Read32(retAddr, 3052451312u);
            sp = sp + 4;
            ctx.R13 = sp;
            uint retTarget = ctx.R0;
            // A target equal, apart from bit 0, to the R14 seen on entry ends with an ordinary C#
            // return. A target inside 0x0801841E–0x080184D3, which holds the resume addresses
            // 0x801842C and 0x801843E used above, throws JumpError. Any other target goes to
            // IndirectJump.
            Scheduler.Cycles += JumpCycles(retTarget, (retTarget & 1) != 0);
            if ((retTarget & lrMask) != reg_lr)
            {
                if ((retTarget & lrMask) >= 0x0801841Eu && (retTarget & lrMask) <= 0x080184D3u)
                {
                    throw JumpError("BuildKangaskhanStorage2StoreMenu", 0x80184D2u, retTarget);
                }
                else
                {
                    IndirectJump(ctx, retTarget);
                }
            }
        }
        /// <summary>
        /// Take variant: same layout and scans as the store variant, with three differences. Entry
        /// 0 takes the word at 0x80D4964 with value 3, its halfword is set from
        /// GetNumberOfFilledInventorySlots, and the selection lives at block offset 0x1C instead of
        /// 0x18.
        /// </summary>
        public static void BuildKangaskhanStorage2TakeMenu(RecompContext ctx)
        {
            const uint lrMask = 0xFFFFFFFEu;
            uint reg_lr = ctx.R14 & lrMask;
            Scheduler.Cycles += 2;
            Scheduler.Cycles += ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            uint addr = sp - 20;
            Write32(addr, ctx.R4);
            Write32(addr + 4, ctx.R5);
            Write32(addr + 8, ctx.R6);
            Write32(addr + 12, ctx.R7);
            Write32(addr + 16, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(addr, 5);
            sp -= 20;
            ctx.R13 = sp;
            ctx.R4 = 0x203B20Cu;
            ctx.R0 = Word(ctx.R4, 553656576u);
            uint reg_r0 = ctx.R0;
            uint reg_r1;
            uint reg_r2;
            uint reg_r3;
            uint reg_r5;
            uint result;
            reg_r1 = 0x60u;
            result = reg_r0 + reg_r1;
            ctx.C = result < reg_r0;
            ctx.V = ((reg_r0 ^ result) & (reg_r1 ^ result)) >> 31 != 0;
            reg_r0 = result;
            ctx.R0 = reg_r0;
            ctx.R1 = 0x0u;
            reg_r2 = 0x10u;
            ctx.N = ((int)reg_r2) < 0;
            ctx.Z = reg_r2 == 0;
            ctx.R2 = reg_r2;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The call protocol is the same as for MemoryFill16 above: the return address with bit
            // 0 set goes in R14, and the bit-0-clear form goes to TryResumeAt.
            ctx.R14 = 0x80184E5u;
            MemoryFill16(ctx);
            if (IsUnwinding && !TryResumeAt(0x80184E4u))
            {
                return;
            }
            Scheduler.Cycles += 3;
            Scheduler.Cycles += ROMFetch(1, 2, 3, 3, 1);
            ctx.R1 = Word(ctx.R4, 1744857088u);
            ctx.R0 = 0x80D4964u;
            ctx.R0 = Word(ctx.R0, 537075715u);
            Write32(ctx.R1 + 32, ctx.R0);
            reg_r0 = 0x3u;
            ctx.N = ((int)reg_r0) < 0;
            ctx.Z = reg_r0 == 0;
            ctx.R0 = reg_r0;
            Write32(ctx.R1 + 36, ctx.R0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80184F5u;
            GetNumberOfFilledInventorySlots(ctx);
            if (IsUnwinding && !TryResumeAt(0x80184F4u))
            {
                return;
            }
            // R0 - 0x13 followed by Z or N != V is the signed less-or-equal test. A count up to 19
            // leaves entry 0 unmarked. A count of 20 or more (20 gives 1, with N and V clear)
            // writes 1 to the halfword at base + 0x60.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            reg_r0 = ctx.R0;
            reg_r1 = 0x13u;
            result = reg_r0 - reg_r1;
            ctx.N = ((int)result) < 0;
            ctx.Z = result == 0;
            ctx.V = ((reg_r0 ^ reg_r1) & (reg_r0 ^ result)) >> 31 != 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1;
                Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 553722113u);
                ctx.R0 = ctx.R0 + 0x60u;
                ctx.R1 = 0x1u;
                Write16(ctx.R0, (ushort)ctx.R1);
            }
            Scheduler.Cycles += 3;
            Scheduler.Cycles += ROMFetch(7, 3, 4, 3, 2);
            ctx.R2 = Word(ctx.R4, 1209354261u);
            ctx.R1 = 0x1u;
            ctx.R0 = 0x80D4970u;
            ctx.R0 = Word(ctx.R0, 537141252u);
            Write32(ctx.R2 + 40, ctx.R0);
            ctx.R0 = 0x4u;
            Write32(ctx.R2 + 44, ctx.R0);
            ctx.R5 = 0x2u;
            ctx.R0 = 0x0u;
            Write32(ctx.R2 + 48, ctx.R0);
            Write32(ctx.R2 + 52, ctx.R1);
            ctx.R3 = 0x0u;
            ctx.R6 = ctx.R4;
            ctx.R12 = ctx.R2;
            ctx.R4 = ctx.R12;
            ctx.R4 = ctx.R4 + 0x60u;
            ctx.R2 = ctx.R2 + 0x24u;
            // The first scan works as in the store variant, but it compares against the selection
            // at base + 0x1C (offset 28).
            while (true)
            {
                Scheduler.Cycles += 1;
                Scheduler.Cycles += ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                ctx.R0 = Halfword(ctx.R4, 3506753796u);
                reg_r0 = ctx.R0;
                ctx.Z = reg_r0 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2;
                    Scheduler.Cycles += ROMFetch(1, 0, 2, 0, 2);
                    ctx.R1 = Word(ctx.R2, 1777887736u);
                    ctx.R7 = ctx.R12;
                    ctx.R0 = Word(ctx.R7 + 28, 3492270119u);
                    reg_r1 = ctx.R1;
                    reg_r0 = ctx.R0;
                    result = reg_r1 - reg_r0;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = reg_r1 >= reg_r0;
                    ctx.V = ((reg_r1 ^ reg_r0) & (reg_r1 ^ result)) >> 31 != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto Epilogue;
                    }
                }
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 0x2u;
                ctx.R2 = ctx.R2 + 0x8u;
                ctx.R3 = ctx.R3 + 0x1u;
                reg_r3 = ctx.R3;
                reg_r5 = ctx.R5;
                result = reg_r3 - reg_r5;
                ctx.N = ((int)result) < 0;
                ctx.V = ((reg_r3 ^ reg_r5) & (reg_r3 ^ result)) >> 31 != 0;
                if (ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = 0x0u;
            reg_r3 = ctx.R3;
            reg_r5 = ctx.R5;
            result = reg_r3 - reg_r5;
            ctx.N = ((int)result) < 0;
            ctx.Z = result == 0;
            ctx.C = reg_r3 >= reg_r5;
            ctx.V = ((reg_r3 ^ reg_r5) & (reg_r3 ^ result)) >> 31 != 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2;
                Scheduler.Cycles += ROMFetch(2, 0, 2, 0, 2);
                ctx.R1 = Word(ctx.R6, 811610208u);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 0x60u;
                ctx.R0 = Halfword(ctx.R0, 3507015944u);
                reg_r0 = ctx.R0;
                reg_r1 = 0x0u;
                result = reg_r0 - reg_r1;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = reg_r0 >= reg_r1;
                ctx.V = ((reg_r0 ^ reg_r1) & (reg_r0 ^ result)) >> 31 != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1;
                    Scheduler.Cycles += ROMFetch(0, 0, 1, 1, 1);
                    // A zero halfword for entry 0 copies its second word, at base + 0x24, into the
                    // selection at base + 0x1C.
                    ctx.R0 = Word(ctx.R1 + 36, 3759595542u);
                    Write32(ctx.R1 + 28, ctx.R0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto Epilogue;
                }
                while (true)
                {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    ctx.R3 = ctx.R3 + 0x1u;
                    reg_r3 = ctx.R3;
                    reg_r5 = ctx.R5;
                    result = reg_r3 - reg_r5;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = reg_r3 >= reg_r5;
                    ctx.V = ((reg_r3 ^ reg_r5) & (reg_r3 ^ result)) >> 31 != 0;
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto Epilogue;
                    }
                    Scheduler.Cycles += 2;
                    Scheduler.Cycles += ROMFetch(4, 0, 2, 0, 2);
                    ctx.R2 = Word(ctx.R6, 470883345u);
                    ctx.R0 = ctx.R3 << 1;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 0x60u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Halfword(ctx.R1, 3522482676u);
                    reg_r0 = ctx.R0;
                    ctx.Z = reg_r0 == 0;
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1;
                Scheduler.Cycles += ROMFetch(4, 0, 0, 1, 1);
                // Same index arithmetic as the store variant: R3 = 1 reads base + 0x2C and stores
                // that word, 4, at base + 0x1C.
                ctx.R0 = ctx.R3 << 3;
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 0x24u;
                reg_r1 = ctx.R1;
                reg_r0 = ctx.R0;
                result = reg_r1 + reg_r0;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < reg_r1;
                ctx.V = ((reg_r1 ^ result) & (reg_r0 ^ result)) >> 31 != 0;
                ctx.R1 = result;
                ctx.R0 = Word(ctx.R1, 3169893616u);
                Write32(ctx.R2 + 28, ctx.R0);
            }
        Epilogue:
            Scheduler.Cycles += 2;
            Scheduler.Cycles += ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            uint popAddr = sp;
            ctx.R4 = Read32(popAddr, 1191200512u);
            ctx.R5 = Read32(popAddr + 4, 1191200512u);
            ctx.R6 = Read32(popAddr + 8, 1191200512u);
            ctx.R7 = Read32(popAddr + 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(popAddr, 4);
            sp = sp + 16;
            ctx.R13 = sp;
            sp = ctx.R13;
            uint retAddr = sp;
            ctx.R0 = Read32(retAddr, 3037771024u);
            sp = sp + 4;
            ctx.R13 = sp;
            uint retTarget = ctx.R0;
            Scheduler.Cycles += JumpCycles(retTarget, (retTarget & 1) != 0);
            // The guard range here is 0x080184D6–0x08018587, which holds this method's resume
            // addresses 0x80184E4 and 0x80184F4.
            if ((retTarget & lrMask) != reg_lr)
            {
                if ((retTarget & lrMask) >= 0x080184D6u && (retTarget & lrMask) <= 0x08018587u)
                {
                    throw JumpError("BuildKangaskhanStorage2TakeMenu", 0x8018586u, retTarget);
                }
                else
                {
                    IndirectJump(ctx, retTarget);
                }
            }
        }
    }
}
