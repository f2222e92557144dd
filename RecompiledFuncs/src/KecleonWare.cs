/*
 * Keeps a table of four 4-byte slots that starts 0x250 bytes past the address held in the word at
 * 0x203B460; a slot counts as occupied when its first byte is nonzero. Each routine models one
 * Thumb routine on the shared RecompContext: arguments arrive in R0, results leave in R0, and
 * saved registers and the link value go on the emulated stack through R13. The routines count
 * occupied slots, return or empty one slot by index, move occupied slots to the front and empty
 * the rest, and sort the slots by a key that GetItemOrder gives for each first byte. The
 * compaction empties slots by calling the slot-emptying routine. As each block runs, its cost is
 * added to Scheduler.Cycles, and HandleEvents runs whenever the total reaches Scheduler.NextEvent.
 */
using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 the number of occupied slots among slots 0 through 3; the incoming R0 is
        /// not used. The link register is pushed because the routine ends by popping it into R1 and
        /// jumping there.
        /// </summary>
        public static void CountKecleonWareItems(RecompContext ctx)
        {
            // The low bit only marks Thumb state, so it is cleared before the final jump target is
            // compared with this value to tell a plain return from a redirected one.
            uint returnAddress = ctx.R14 & ~1u;
            // The entry block's fetch cost is added before any of its work runs. Pending events
            // are then handled, so they run before the table is read.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Pushes R14 onto the full-descending emulated stack: the word goes at SP - 4 and SP
            // moves down by 4.
            uint sp_p8 = ctx.R13;
            Memory.Write32(sp_p8 - 4, ctx.R14);
            ctx.R13 = sp_p8 - 4;
            ctx.R3 = 0x0;
            // The table base is read through the pointer stored at 0x203B460, so the slots are
            // wherever that pointer currently points.
            ctx.R0 = 0x203B460;
            ctx.R0 = Loads.Word(ctx.R0, 0x920092);
            // 0x94 << 2 is 0x250, so R1 ends up pointing at slot 0.
            ctx.R2 = 0x94;
            ctx.R2 = ctx.R2 << 2;
            ctx.R1 = ctx.R0 + ctx.R2;
            // R2 counts down from 3, and the loop exits only after R2 drops below zero. That makes
            // four passes, reading offsets 0x250, 0x254, 0x258 and 0x25C.
            ctx.R2 = 0x3;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // Only the first byte of each slot decides whether it is occupied; the other three
                // bytes are not inspected.
                ctx.R0 = Memory.Read8(ctx.R1, 0xD000D000);
                uint tmp0 = ctx.R0;
                ctx.Z = tmp0 == 0;
                // A zero byte means the slot is empty, so the counter is left alone; the extra
                // fetch charge stands for the taken branch.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 0x1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 0x4;
                ctx.R2 = ctx.R2 - 0x1;
                uint tmp1 = ctx.R2;
                uint tmp2 = 0;
                uint tmp3 = tmp1 - tmp2;
                // This is the signed test R2 >= 0 from a compare with zero. Subtracting zero
                // cannot overflow, so V is always false and the loop ends exactly when R2 turns
                // negative. R2 goes 2, 1, 0, -1, so the fourth pass breaks.
                ctx.N = (int)tmp3 < 0;
                ctx.V = (int)((tmp1 ^ tmp2) & (tmp1 ^ tmp3)) < 0;
                if (ctx.N != ctx.V)
                {
                    break;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Adding zero copies the count into R0 and sets the flags the way an add-immediate
            // does; C and V always come out false here.
            uint tmp4 = ctx.R3;
            uint tmp5 = 0;
            uint tmp6 = tmp4 + tmp5;
            ctx.N = (int)tmp6 < 0;
            ctx.Z = tmp6 == 0;
            ctx.C = tmp6 < tmp4;
            ctx.V = (int)((tmp4 ^ tmp6) & (tmp5 ^ tmp6)) < 0;
            ctx.R0 = tmp6;
            // Pops the saved link value into R1 and moves SP back up, undoing the push at entry.
            uint sp_p1 = ctx.R13;
            uint sp_addr2 = sp_p1;
            ctx.R1 = Memory.Read32(sp_addr2, 0);
            ctx.R13 = sp_p1 + 4;
            uint jumpAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            // If the popped target is not the caller's return address, a target inside the 42
            // bytes starting at 0x8091A4A raises JumpError naming this routine. Any other target
            // goes to IndirectJump. A matching target simply lets the C# method return.
            if ((jumpAddress & ~1u) != returnAddress)
            {
                if ((jumpAddress & ~1u) - 0x8091A4Au < 42)
                {
                    throw Recomp.JumpError(nameof(CountKecleonWareItems), 0x8091A6Cu, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Empties the slot whose index is the low byte of R0 by writing zero to its first two
        /// bytes; the slot's other two bytes keep their values. It is a leaf: nothing is pushed,
        /// and it returns straight through R14.
        /// </summary>
        public static void InitKecleonWareItem(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Shifting left 24 and then right 22 keeps the low 8 bits of R0 and multiplies them by
            // 4, giving the slot's byte offset. For R0 = 0x102 the low byte is 2, the offset is 8,
            // and slot 2 at base + 0x258 is cleared. The index is not bounded; values 0 to 3
            // address the four slots.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 0x203B460;
            ctx.R0 = ctx.R0 >> 22;
            ctx.R2 = 0x94;
            ctx.R2 = ctx.R2 << 2;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Loads.Word(ctx.R1, 0x20002000);
            // This add sets C and V the way ADDS does. The move of zero below then replaces N and
            // Z, leaving C and V from this add.
            uint tmp7 = ctx.R1;
            uint tmp8 = ctx.R0;
            uint tmp9 = tmp7 + tmp8;
            ctx.C = tmp9 < tmp7;
            ctx.V = (int)((tmp7 ^ tmp9) & (tmp8 ^ tmp9)) < 0;
            ctx.R1 = tmp9;
            uint tmp10 = 0;
            ctx.N = (int)tmp10 < 0;
            ctx.Z = tmp10 == 0;
            ctx.R0 = tmp10;
            // Byte 0 is the one every occupancy test reads, so after these stores the slot counts
            // as empty.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            Memory.Write8(ctx.R1 + 1, (byte)ctx.R0);
            // Returns by jumping to R14 itself; on a normal call that matches returnAddress, and
            // the C# method simply returns.
            uint jumpAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                // A target within the 26 bytes starting at 0x8091A76 raises JumpError; any other
                // target that is not the return address goes to IndirectJump.
                if ((jumpAddress & ~1u) - 0x8091A76u < 26)
                {
                    throw Recomp.JumpError(nameof(InitKecleonWareItem), 0x8091A8Au, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Returns in R0 the address of the slot whose index is the low byte of R0, computed as in
        /// InitKecleonWareItem; the only memory read is the table pointer. R0 = 3 gives base +
        /// 0x250 + 12, that is base + 0x25C.
        /// </summary>
        public static void GetKecleonWareItem(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = 0x203B460;
            ctx.R0 = ctx.R0 >> 22;
            ctx.R2 = 0x94;
            ctx.R2 = ctx.R2 << 2;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R1 = Loads.Word(ctx.R1, 0x1C081C08);
            ctx.R1 = ctx.R1 + ctx.R0;
            // Adding zero copies the address into R0 and sets N and Z from it; Z is set only if
            // the address wraps to zero.
            uint tmp11 = ctx.R1;
            uint tmp12 = 0;
            uint tmp13 = tmp11 + tmp12;
            ctx.N = (int)tmp13 < 0;
            ctx.Z = tmp13 == 0;
            ctx.C = tmp13 < tmp11;
            ctx.V = (int)((tmp11 ^ tmp13) & (tmp12 ^ tmp13)) < 0;
            ctx.R0 = tmp13;
            uint jumpAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                if ((jumpAddress & ~1u) - 0x8091A92u < 22)
                {
                    throw Recomp.JumpError(nameof(GetKecleonWareItem), 0x8091AA2u, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Moves every occupied slot down to the lowest free index while keeping their order, then
        /// empties each slot from the first unused index through slot 3 with InitKecleonWareItem.
        /// R2 is the read index, R3 its byte offset R2 * 4, and R4 the write index. R4 never passes
        /// R2, so a slot is overwritten only after its contents have been read. Slots holding [A,
        /// empty, B, empty] end as [A, B, empty, empty].
        /// </summary>
        public static void FillKecleonWareGaps(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Saves R4–R7 and the link value in one 20-byte block below SP, lowest register at the
            // lowest address as a Thumb PUSH lays them out. Subtracting SequentialSaving adjusts
            // the charge for this run of consecutive stores.
            uint sp_p8 = ctx.R13;
            uint sp_addr2 = sp_p8 - 20;
            Memory.Write32(sp_addr2, ctx.R4);
            Memory.Write32(sp_addr2 + 4, ctx.R5);
            Memory.Write32(sp_addr2 + 8, ctx.R6);
            Memory.Write32(sp_addr2 + 12, ctx.R7);
            Memory.Write32(sp_addr2 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr2, 5);
            ctx.R13 = sp_p8 - 20;
            // Throughout the routine, R7 holds the address of the table pointer and R6 the 0x250
            // slot offset. Both indices and the byte offset start at zero.
            ctx.R2 = 0x0;
            ctx.R4 = 0x0;
            ctx.R7 = 0x203B460;
            ctx.R6 = 0x94;
            ctx.R6 = ctx.R6 << 2;
            ctx.R3 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Entry jumps straight to the scan at Block5, so the first step is finding the first
            // occupied slot, not copying.
            goto Block5;
        Block1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // A copy happens only when the read index is ahead of the write index (signed R2 >
            // R4). When they are equal the slot is already in place, and the copy onto itself is
            // skipped.
            uint tmp13 = ctx.R2;
            uint tmp14 = ctx.R4;
            uint tmp15 = tmp13 - tmp14;
            ctx.N = (int)tmp15 < 0;
            ctx.Z = tmp15 == 0;
            ctx.V = (int)((tmp13 ^ tmp14) & (tmp13 ^ tmp15)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 2);
                // Copies the whole 32-bit slot at read offset R3 into the slot at R4 * 4. The
                // source slot keeps its old contents until a later copy overwrites it or the
                // clearing pass empties it.
                ctx.R0 = Loads.Word(ctx.R7, 0x19801980);
                ctx.R1 = ctx.R4 << 2;
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R1 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Loads.Word(ctx.R0, 0x33043304);
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // After each occupied slot, both indices advance by one whether or not it was copied,
            // and R3 stays equal to R2 * 4.
            ctx.R3 = ctx.R3 + 0x4;
            ctx.R2 = ctx.R2 + 0x1;
            ctx.R4 = ctx.R4 + 0x1;
        Block5:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Scan step. When R2 is at most 3 (signed), that slot's first byte is tested. When R2
            // is already past 3, the test is skipped and the R2 == 4 check below ends the
            // compaction.
            uint tmp21 = ctx.R2;
            uint tmp22 = 0x3;
            uint tmp23 = tmp21 - tmp22;
            ctx.N = (int)tmp23 < 0;
            ctx.Z = tmp23 == 0;
            ctx.V = (int)((tmp21 ^ tmp22) & (tmp21 ^ tmp23)) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R7, 0x19801980);
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R0 = Memory.Read8(ctx.R0, 0xD10CD10C);
                uint tmp24 = ctx.R0;
                ctx.Z = tmp24 == 0;
                // A nonzero byte means the slot is occupied; it is left for Block1 to move.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Empty slot: R2 and R3 advance until an occupied slot turns up or R2 passes
                    // 3. R5 and R1 hold the same pointer address and offset as R7 and R6.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R5 = 0x203B460;
                    ctx.R1 = 0x94;
                    ctx.R1 = ctx.R1 << 2;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            HandleEvents(ctx);
                        }
                        ctx.R3 = ctx.R3 + 0x4;
                        ctx.R2 = ctx.R2 + 0x1;
                        uint tmp28 = ctx.R2;
                        uint tmp29 = 0x3;
                        uint tmp30 = tmp28 - tmp29;
                        ctx.N = (int)tmp30 < 0;
                        ctx.Z = tmp30 == 0;
                        ctx.V = (int)((tmp28 ^ tmp29) & (tmp28 ^ tmp30)) < 0;
                        // Stops once R2 exceeds 3, which can only mean R2 == 4, since R2 grows by
                        // one from at most 3.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R5, 0x18401840);
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD0F5D0F5);
                        uint tmp31 = ctx.R0;
                        ctx.Z = tmp31 == 0;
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
            }
            // R2 == 4 means every slot has been read. Any other value, 0 to 3, is an occupied slot
            // waiting in Block1.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmp34 = ctx.R2 - 0x4;
            ctx.Z = tmp34 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Block1;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            }
            // R4 now equals the number of occupied slots. At 4 nothing is cleared; otherwise slots
            // R4 through 3 are emptied one at a time.
            uint tmp35 = ctx.R4;
            uint tmp36 = 0x3;
            uint tmp37 = tmp35 - tmp36;
            ctx.N = (int)tmp37 < 0;
            ctx.Z = tmp37 == 0;
            ctx.C = tmp35 >= tmp36;
            ctx.V = (int)((tmp35 ^ tmp36) & (tmp35 ^ tmp37)) < 0;
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        HandleEvents(ctx);
                    }
                    // Passes the write index to InitKecleonWareItem in R0, cut down to its low
                    // byte. C gets the last bit shifted out by the right shift.
                    ctx.R0 = ctx.R4 << 24;
                    uint tmp38 = ctx.R0 >> 24;
                    ctx.N = (int)tmp38 < 0;
                    ctx.Z = tmp38 == 0;
                    ctx.C = (ctx.R0 & 0x800000u) != 0;
                    ctx.R0 = tmp38;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the return point with the Thumb bit set, the value the callee
                    // compares its final jump against. If an unwind is in progress and TryResumeAt
                    // cannot resume at 0x8091B0E, this routine returns at once, leaving its saved
                    // registers on the emulated stack.
                    ctx.R14 = 0x8091B0F;
                    Funcs.InitKecleonWareItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091B0Eu))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R4 survives the call because InitKecleonWareItem changes only R0–R2 and
                    // flags.
                    ctx.R4 = ctx.R4 + 0x1;
                    uint tmp47 = ctx.R4;
                    uint tmp48 = 0x3;
                    uint tmp49 = tmp47 - tmp48;
                    ctx.N = (int)tmp49 < 0;
                    ctx.Z = tmp49 == 0;
                    ctx.C = tmp47 >= tmp48;
                    ctx.V = (int)((tmp47 ^ tmp48) & (tmp47 ^ tmp49)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Restores R4–R7 from the block saved at entry, in the same order.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint sp_p30 = ctx.R13;
            uint sp_addr31 = sp_p30;
            ctx.R4 = Memory.Read32(sp_addr31, 0x47004700);
            ctx.R5 = Memory.Read32(sp_addr31 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(sp_addr31 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(sp_addr31 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr31, 4);
            ctx.R13 = sp_p30 + 16;
            // The saved link value is popped into R0 rather than R14 and used as the jump target,
            // so R0 carries no result out of this routine.
            uint sp_p37 = ctx.R13;
            uint sp_addr38 = sp_p37;
            ctx.R0 = Memory.Read32(sp_addr38, 0);
            ctx.R13 = sp_p37 + 4;
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                // A target inside the 118 bytes starting at 0x8091AAA raises JumpError; any other
                // target that is not the return address goes to IndirectJump.
                if ((jumpAddress & ~1u) - 0x8091AAAu < 118)
                {
                    throw Recomp.JumpError(nameof(FillKecleonWareGaps), 0x8091B18u, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Sorts the four slots in place so the keys GetItemOrder returns for their first bytes
        /// ascend; slots with equal keys are put larger second byte first. For each position i from
        /// 0 to 2, it compares slot i with every later slot j and swaps the whole 4-byte entries
        /// when slot j should come first. Empty slots are keyed like any other, so where they land
        /// depends on the key given for a zero byte.
        /// </summary>
        public static void SortKecleonWareInventory(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // Saves R4–R7 and the link value in one 20-byte block below SP.
            uint sp_p8 = ctx.R13;
            uint sp_addr2 = sp_p8 - 20;
            Memory.Write32(sp_addr2, ctx.R4);
            Memory.Write32(sp_addr2 + 4, ctx.R5);
            Memory.Write32(sp_addr2 + 8, ctx.R6);
            Memory.Write32(sp_addr2 + 12, ctx.R7);
            Memory.Write32(sp_addr2 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr2, 5);
            ctx.R13 = sp_p8 - 20;
            // Thumb PUSH cannot take R8–R10, so they are copied into R5–R7 and pushed as a second
            // 12-byte block; the epilogue reverses this.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp_p31 = ctx.R13;
            uint sp_addr32 = sp_p31 - 12;
            Memory.Write32(sp_addr32, ctx.R5);
            Memory.Write32(sp_addr32 + 4, ctx.R6);
            Memory.Write32(sp_addr32 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr32, 3);
            ctx.R13 = sp_p31 - 12;
            ctx.R0 = 0x0;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // R8 keeps i + 1 for the outer-loop test, and R6 starts the inner index j at i +
                // 1.
                ctx.R1 = ctx.R0 + 0x1;
                ctx.R8 = ctx.R1;
                ctx.R6 = ctx.R8;
                uint tmp39 = ctx.R1;
                uint tmp40 = 0x3;
                uint tmp41 = tmp39 - tmp40;
                ctx.N = (int)tmp41 < 0;
                ctx.Z = tmp41 == 0;
                ctx.V = (int)((tmp39 ^ tmp40) & (tmp39 ^ tmp41)) < 0;
                // The inner loop runs only when j <= 3; with i at most 2, this holds on every
                // entry.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    // Values for the whole inner pass: R9 is the table pointer's address, R7 = i *
                    // 4 is slot i's offset, and R10 = 0x250. All are read again after each
                    // GetItemOrder call.
                    ctx.R1 = 0x203B460;
                    ctx.R9 = ctx.R1;
                    ctx.R7 = ctx.R0 << 2;
                    ctx.R0 = 0x94;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R10 = ctx.R0;
                    while (true)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            HandleEvents(ctx);
                        }
                        ctx.R1 = ctx.R9;
                        // Slot i is read afresh on every pass because an earlier swap in this pass
                        // may have replaced it.
                        ctx.R0 = Loads.Word(ctx.R1, 0x44504450);
                        uint tmp42 = ctx.R0;
                        uint tmp43 = ctx.R7;
                        uint tmp44 = tmp42 + tmp43;
                        ctx.N = (int)tmp44 < 0;
                        ctx.Z = tmp44 == 0;
                        ctx.C = tmp44 < tmp42;
                        ctx.V = (int)((tmp42 ^ tmp44) & (tmp43 ^ tmp44)) < 0;
                        ctx.R0 = tmp44;
                        ctx.R0 = ctx.R0 + ctx.R10;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xF8FAF8FA);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8091B51;
                        Funcs.GetItemOrder(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091B50u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 3, 0, 2);
                        // The key of slot i is kept in R4 while the key of slot j is fetched.
                        ctx.R4 = ctx.R0;
                        ctx.R1 = ctx.R9;
                        ctx.R0 = Loads.Word(ctx.R1, 0x19401940);
                        ctx.R5 = ctx.R6 << 2;
                        uint tmp50 = ctx.R0;
                        uint tmp51 = ctx.R5;
                        uint tmp52 = tmp50 + tmp51;
                        ctx.N = (int)tmp52 < 0;
                        ctx.Z = tmp52 == 0;
                        ctx.C = tmp52 < tmp50;
                        ctx.V = (int)((tmp50 ^ tmp52) & (tmp51 ^ tmp52)) < 0;
                        ctx.R0 = tmp52;
                        ctx.R0 = ctx.R0 + ctx.R10;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xF8F1F8F1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8091B63;
                        Funcs.GetItemOrder(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8091B62u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Signed comparison of the two keys. When slot i has the larger key, slot
                        // j belongs first, so control falls through to the swap.
                        uint tmp53 = ctx.R4;
                        uint tmp54 = ctx.R0;
                        uint tmp55 = tmp53 - tmp54;
                        ctx.N = (int)tmp55 < 0;
                        ctx.Z = tmp55 == 0;
                        ctx.V = (int)((tmp53 ^ tmp54) & (tmp53 ^ tmp55)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Slot i's key is smaller, so the pair is already in order and no swap
                            // happens.
                            uint tmp58 = ctx.R4 - ctx.R0;
                            ctx.Z = tmp58 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto Block27;
                            }
                            // Equal keys are settled by the second bytes, at offset 0x251,
                            // compared unsigned. Slot i keeps its place when its second byte is
                            // greater than or equal to slot j's. With keys 7 and 7 and second
                            // bytes 2 and 5, 2 < 5, so the slots swap.
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                            ctx.R1 = ctx.R9;
                            ctx.R0 = Loads.Word(ctx.R1, 0x490F413F);
                            ctx.R2 = ctx.R0 + ctx.R7;
                            ctx.R1 = 0x251;
                            ctx.R2 = ctx.R2 + ctx.R1;
                            ctx.R0 = ctx.R0 + ctx.R5;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R2, 0x42814281);
                            ctx.R0 = Memory.Read8(ctx.R0, 0xD208D208);
                            uint tmp56 = ctx.R1;
                            uint tmp57 = ctx.R0;
                            ctx.C = tmp56 >= tmp57;
                            if (ctx.C)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto Block27;
                            }
                        }
                        // Swaps the two whole 4-byte slots; both words are loaded before either is
                        // stored, so neither value is lost.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 2, 3);
                        ctx.R1 = ctx.R9;
                        ctx.R0 = Loads.Word(ctx.R1, 0x19C219C2);
                        ctx.R0 = ctx.R0 + ctx.R10;
                        ctx.R2 = ctx.R0 + ctx.R7;
                        ctx.R3 = Loads.Word(ctx.R2, 0x68016801);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R1 = Loads.Word(ctx.R0, 0x60036003);
                        Memory.Write32(ctx.R2, ctx.R1);
                        Memory.Write32(ctx.R0, ctx.R3);
                    Block27:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // j runs up to 3, and the pass ends after j = 3.
                        ctx.R6 = ctx.R6 + 0x1;
                        uint tmp69 = ctx.R6;
                        uint tmp70 = 0x3;
                        uint tmp71 = tmp69 - tmp70;
                        ctx.N = (int)tmp71 < 0;
                        ctx.Z = tmp71 == 0;
                        ctx.V = (int)((tmp69 ^ tmp70) & (tmp69 ^ tmp71)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The outer loop continues while i + 1 <= 2, so passes run for i = 0, 1 and 2.
                // Slot 3 gets no pass of its own; the earlier passes have already put the last
                // entry there.
                ctx.R0 = ctx.R8;
                uint tmp72 = ctx.R0;
                uint tmp73 = 0x2;
                uint tmp74 = tmp72 - tmp73;
                ctx.N = (int)tmp74 < 0;
                ctx.Z = tmp74 == 0;
                ctx.C = tmp72 >= tmp73;
                ctx.V = (int)((tmp72 ^ tmp73) & (tmp72 ^ tmp74)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Pops the three saved high-register values into R3–R5 and moves them back into
            // R8–R10.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint sp_p61 = ctx.R13;
            uint sp_addr62 = sp_p61;
            ctx.R3 = Memory.Read32(sp_addr62, 0x46A146A1);
            ctx.R4 = Memory.Read32(sp_addr62 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(sp_addr62 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr62, 3);
            ctx.R13 = sp_p61 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint sp_p70 = ctx.R13;
            uint sp_addr71 = sp_p70;
            // Restores R4–R7 from the first saved block.
            ctx.R4 = Memory.Read32(sp_addr71, 0x47004700);
            ctx.R5 = Memory.Read32(sp_addr71 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(sp_addr71 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(sp_addr71 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_addr71, 4);
            ctx.R13 = sp_p70 + 16;
            uint sp_p77 = ctx.R13;
            uint sp_addr78 = sp_p77;
            // The saved link value is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(sp_addr78, 0xB460B460);
            ctx.R13 = sp_p77 + 4;
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                // A target inside the 146 bytes starting at 0x8091B22 raises JumpError; any other
                // target that is not the return address goes to IndirectJump.
                if ((jumpAddress & ~1u) - 0x8091B22u < 146)
                {
                    throw Recomp.JumpError(nameof(SortKecleonWareInventory), 0x8091BAAu, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }
        }
    }
}
