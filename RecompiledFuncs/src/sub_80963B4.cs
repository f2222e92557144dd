/*
 * Routines that read and fill fixed-size slot records, working entirely on the shared
 * RecompContext registers R0 to R14, the N, Z, C and V flags, and emulated Memory.
 * GetMailboxSlotInfo turns a slot index in R0 into the record's base address. Arguments and
 * results pass in R0, and the return address arrives in R14. Callee-saved registers are pushed
 * below R13 on entry and popped before the exit jump. Each call stores a resume address in R14 and
 * is followed by an unwind check. Instruction costs are added to Scheduler.Cycles, and
 * Recomp.HandleEvents runs at entry and at each loop head once NextEvent is reached.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Flags;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns R0 = 1 after writing bytes 1, 98 and the low byte of sub_8096E2C's result at
        /// offsets 0, 4 and 5 of the slot whose index is the CountFilledMailboxSlots result. It
        /// returns R0 = 0 when that count is above 3 signed, when CheckQuest(14) gives a zero low
        /// byte, or when the sub_8096E2C byte exceeds 49. Example: count 2, CheckQuest nonzero and
        /// byte 30 write slot 2 and return 1; byte 50 writes nothing and returns 0.
        /// </summary>
        public static void sub_80963B4(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared; the exit jump compares the popped
            // target against it to decide whether a plain C# return is enough.
            uint ra = ctx.R14 & ~1u;
            // The entry cost is charged first, so that events already due are serviced before any
            // register or memory changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                // Pushes R4, R5, R6 and R14 as one 16-byte block, lowest register at the lowest
                // address. The pops at the end read them back in the same order, so both layouts
                // must stay matched.
                uint addr = sp - 16u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R5);
                Memory.Write32(addr + 8u, ctx.R6);
                Memory.Write32(addr + 12u, ctx.R14);
                // SequentialSaving gives back the cycles saved by moving 4 consecutive words in
                // one transfer.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, (byte)(4));
                ctx.R13 = sp - 16u;
            }
            {
                // R6 holds the result flag. It stays 0 unless a slot gets written below.
                uint i = 0u;
                ctx.N = (i & BIT_31) != 0u;
                ctx.Z = i == 0u;
                ctx.R6 = i;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume address with bit 0 set; the address passed to TryResumeAt is
            // that same value minus 1.
            ctx.R14 = 134833085u;
            Funcs.sub_8096E2C(ctx);
            // If an unwind is in progress and this resume point is not accepted, the routine
            // returns at once without popping its saved registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833084u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shifting left 24 and then right 24 keeps only the low byte, zero-extended, and C
            // takes bit 23 of the shifted value, the last bit shifted out. For example, 0x1234
            // becomes 0x34.
            ctx.R0 = ctx.R0 << 24;
            {
                uint i = ctx.R0 >> 24;
                ctx.N = (i & BIT_31) != 0u;
                ctx.Z = i == 0u;
                ctx.C = (ctx.R0 & BIT_23) != 0u;
                ctx.R5 = i;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134833093u;
            Funcs.CountFilledMailboxSlots(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833092u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R4 keeps the filled-slot count. It is both the guard below and the index of the slot
            // written later.
            ctx.R4 = ctx.R0;
            {
                uint a = ctx.R4;
                uint c = 3u;
                uint r = a - c;
                ctx.N = (r & BIT_31) != 0u;
                ctx.Z = r == 0u;
                ctx.C = a >= c;
                ctx.V = (((a ^ c) & (a ^ r)) & BIT_31) != 0u;
            }
            // Z set or N different from V is the signed less-or-equal test. Counts up to 3, and
            // any value with bit 31 set, take this branch; larger counts go to the else branch,
            // which returns 0.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Argument 14 for CheckQuest.
                    uint i = 14u;
                    ctx.N = (i & BIT_31) != 0u;
                    ctx.Z = i == 0u;
                    ctx.R0 = i;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134833109u;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833108u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of CheckQuest's result matters. Shifted to the top, it sets Z
                // exactly when that byte is 0, and in that case R6 stays 0.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint i = ctx.R0;
                    ctx.Z = i == 0u;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R5;
                        uint c = 49u;
                        uint r = a - c;
                        ctx.Z = r == 0u;
                        ctx.C = a >= c;
                        ctx.V = (((a ^ c) & (a ^ r)) & BIT_31) != 0u;
                    }
                    // C set with Z clear is the unsigned greater-than test. R5 above 49 skips the
                    // write and leaves R6 at 0, while R5 = 49 still writes.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The slot index is the low byte of the count kept in R4.
                        ctx.R0 = ctx.R4 << 24;
                        {
                            uint i = ctx.R0 >> 24;
                            ctx.N = (i & BIT_31) != 0u;
                            ctx.Z = i == 0u;
                            ctx.C = (ctx.R0 & BIT_23) != 0u;
                            ctx.R0 = i;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833127u;
                        Funcs.GetMailboxSlotInfo(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833126u)) return;
                        // GetMailboxSlotInfo returns the slot's base address in R0. Three byte
                        // writes fill offsets 0, 4 and 5, and R6 = 1 records the write.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 1, 0);
                        ctx.R1 = 1u;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R1 = 98u;
                        Memory.Write8(ctx.R0 + 4u, (byte)ctx.R1);
                        Memory.Write8(ctx.R0 + 5u, (byte)ctx.R5);
                        ctx.R6 = 1u;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    // Adding 0 copies the flag into the return register: 1 when the slot was
                    // written, 0 otherwise.
                    uint a = ctx.R6;
                    uint b = 0u;
                    uint r = a + b;
                    ctx.N = (r & BIT_31) != 0u;
                    ctx.Z = r == 0u;
                    ctx.C = r < a;
                    ctx.V = (((a ^ r) & (b ^ r)) & BIT_31) != 0u;
                    ctx.R0 = r;
                }
            }
            else
            {
                // Count above 3: returns 0 without touching any slot.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint i = 0u;
                    ctx.N = (i & BIT_31) != 0u;
                    ctx.Z = i == 0u;
                    ctx.R0 = i;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Restores R4 to R6 from the 12 bytes pushed at entry. It then pops the saved R14 into
            // R1, so the result in R0 survives.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R4 = Memory.Read32(addr, 1191724808u);
                ctx.R5 = Memory.Read32(addr + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(addr + 8u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, (byte)(3));
                ctx.R13 = sp + 12u;
            }
            {
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R1 = Memory.Read32(addr, 0u);
                ctx.R13 = sp + 4u;
            }
            {
                // If the popped target equals the entry return address, the method ends with a
                // normal C# return. A target inside this routine's own range [134833078,
                // 134833146) raises JumpError, and any other target is dispatched through
                // Recomp.IndirectJump.
                uint tt = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tt, (tt & 1u) != 0u);
                if ((tt & ~1u) != ra)
                {
                    // The unsigned subtraction makes this a single range test, because addresses
                    // below the start wrap to large values and fail it.
                    if ((tt & ~1u) - (uint)(134833078) < (uint)(68))
                        throw Recomp.JumpError("sub_80963B4", 134833144u, tt);
                    Recomp.IndirectJump(ctx, tt);
                    return;
                }
            }
        }

        /// <summary>
        /// Walks slots 0 to 3 and resets each one whose first byte is not 1. It then calls
        /// ShiftMailboxSlotsDown and builds a new record in the slot indexed by
        /// CountFilledMailboxSlots. It finishes with another shift and SortMailboxSlots.
        /// </summary>
        public static void sub_80963FC(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                uint addr = sp - 16u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R5);
                Memory.Write32(addr + 8u, ctx.R6);
                Memory.Write32(addr + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, (byte)(4));
                ctx.R13 = sp - 16u;
            }
            {
                // R6 is the loop index. The do-while runs its body at least once, and its only
                // exit is the break after the new record is built.
                ctx.R6 = 0u;
                do
                {
                    // Events are checked at the top of every pass, so the loop still yields to the
                    // scheduler.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // R4 and R0 both get the low byte of the index. R4 keeps the copy passed to
                    // ResetMailboxSlot, because R0 is replaced by GetMailboxSlotInfo's result.
                    ctx.R0 = ctx.R6 << 24;
                    {
                        uint a = ctx.R0 >> 24;
                        uint c = 0u;
                        uint r = a + c;
                        ctx.N = (r & BIT_31) != 0u;
                        ctx.Z = r == 0u;
                        ctx.C = r < a;
                        ctx.V = (((a ^ r) & (c ^ r)) & BIT_31) != 0u;
                        ctx.R4 = r;
                        ctx.R0 = r;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134833163u;
                    Funcs.GetMailboxSlotInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833162u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R5 = ctx.R0;
                    // First byte of the slot record. Subtracting 1 sets Z only when the byte
                    // equals 1, and such slots are left as they are.
                    ctx.R0 = Memory.Read8(ctx.R5, 3489845250u);
                    {
                        uint r = ctx.R0 - 1u;
                        ctx.Z = r == 0u;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint a = ctx.R4;
                            uint b = 0u;
                            uint r = a + b;
                            ctx.N = (r & BIT_31) != 0u;
                            ctx.Z = r == 0u;
                            ctx.C = r < a;
                            ctx.V = (((a ^ r) & (b ^ r)) & BIT_31) != 0u;
                            ctx.R0 = r;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833177u;
                        Funcs.ResetMailboxSlot(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833176u)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // After the increment, Z clear with N equal to V is the signed greater-than
                    // test. The tail therefore runs once R6 reaches 4, after passes for indices 0,
                    // 1, 2 and 3.
                    ctx.R6 = ctx.R6 + 1u;
                    {
                        uint a = ctx.R6;
                        uint c = 3u;
                        uint r = a - c;
                        ctx.N = (r & BIT_31) != 0u;
                        ctx.Z = r == 0u;
                        ctx.C = a >= c;
                        ctx.V = (((a ^ c) & (a ^ r)) & BIT_31) != 0u;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833187u;
                        // ShiftMailboxSlotsDown runs before the count, so the index used for the
                        // new record is the count taken after the shift.
                        Funcs.ShiftMailboxSlotsDown(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833186u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833191u;
                        Funcs.CountFilledMailboxSlots(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833190u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint i = ctx.R0 >> 24;
                            ctx.N = (i & BIT_31) != 0u;
                            ctx.Z = i == 0u;
                            ctx.C = (ctx.R0 & BIT_23) != 0u;
                            ctx.R0 = i;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833199u;
                        Funcs.GetMailboxSlotInfo(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833198u)) return;
                        // R5 holds the new record's base address for every field write below. R4 =
                        // 5 is written at offset 0 and again at offset 17.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 3, 4, 2, 0);
                        {
                            uint a = ctx.R0;
                            uint b = 0u;
                            uint r = a + b;
                            ctx.C = r < a;
                            ctx.V = (((a ^ r) & (b ^ r)) & BIT_31) != 0u;
                            ctx.R5 = r;
                        }
                        // Initial fields are offset 0 = 5, offsets 1 and 2 = 0, offset 4 = 2 and
                        // offset 5 = 3; offset 3 is not written here.
                        ctx.R0 = 0u;
                        ctx.R4 = 5u;
                        Memory.Write8(ctx.R5, (byte)ctx.R4);
                        Memory.Write8(ctx.R5 + 1u, (byte)ctx.R0);
                        Memory.Write8(ctx.R5 + 2u, (byte)ctx.R0);
                        ctx.R0 = 2u;
                        Memory.Write8(ctx.R5 + 4u, (byte)ctx.R0);
                        {
                            uint i = 3u;
                            ctx.N = (i & BIT_31) != 0u;
                            ctx.Z = i == 0u;
                            ctx.R0 = i;
                        }
                        Memory.Write8(ctx.R5 + 5u, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833223u;
                        // The Rand32Bit result is masked to its low 24 bits and stored as a word
                        // at offset 8. For example, 0xABCDEF12 is stored as 0x00CDEF12.
                        Funcs.Rand32Bit(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833222u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 3, 4, 2, 1);
                        ctx.R1 = 16777215u;
                        ctx.R1 = ctx.R1 & ctx.R0;
                        Memory.Write32(ctx.R5 + 8u, ctx.R1);
                        {
                            // Value 16 goes into both halfwords, at offsets 12 and 14.
                            uint i = 16u;
                            ctx.N = (i & BIT_31) != 0u;
                            ctx.Z = i == 0u;
                            ctx.R0 = i;
                        }
                        Memory.Write16(ctx.R5 + 12u, (ushort)ctx.R0);
                        Memory.Write16(ctx.R5 + 14u, (ushort)ctx.R0);
                        // The byte just stored at offset 4 (value 2) is reread from memory and
                        // passed to sub_8095F28. The low byte of its result lands at offset 16.
                        ctx.R0 = Memory.Read8(ctx.R5 + 4u, 4251516264u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833241u;
                        Funcs.sub_8095F28(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833240u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                        Memory.Write8(ctx.R5 + 16u, (byte)ctx.R0);
                        Memory.Write8(ctx.R5 + 17u, (byte)ctx.R4);
                        // sub_803C37C receives the byte at offset 1 in R1, the address of offset 4
                        // in R0 and the address of offset 18 in R2. It is called again for as long
                        // as the byte at offset 18 equals the byte at offset 16.
                        do
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            ctx.R1 = Memory.Read8(ctx.R5 + 1u, 472521770u);
                            ctx.R0 = ctx.R5 + 4u;
                            ctx.R2 = ctx.R5;
                            {
                                uint a = ctx.R2;
                                uint b = 18u;
                                uint r = a + b;
                                ctx.N = (r & BIT_31) != 0u;
                                ctx.Z = r == 0u;
                                ctx.C = r < a;
                                ctx.V = (((a ^ r) & (b ^ r)) & BIT_31) != 0u;
                                ctx.R2 = r;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134833257u;
                            Funcs.sub_803C37C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833256u)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            ctx.R0 = Memory.Read8(ctx.R5 + 16u, 1116226184u);
                            ctx.R1 = Memory.Read8(ctx.R5 + 18u, 3505770741u);
                            {
                                uint a = ctx.R0;
                                uint b = ctx.R1;
                                uint r = a - b;
                                // Only Z decides here: equal bytes repeat the call, and different
                                // bytes leave the loop.
                                ctx.Z = r == 0u;
                                ctx.C = a >= b;
                                ctx.V = (((a ^ b) & (a ^ r)) & BIT_31) != 0u;
                            }
                            if (!ctx.Z)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } while (true);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                        {
                            uint i = 0u;
                            ctx.N = (i & BIT_31) != 0u;
                            ctx.Z = i == 0u;
                            ctx.R0 = i;
                        }
                        // Offset 19 is cleared once the retry loop has ended.
                        Memory.Write8(ctx.R5 + 19u, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833273u;
                        // A second shift, then a sort, complete the table, and the break after
                        // them leaves the outer slot loop.
                        Funcs.ShiftMailboxSlotsDown(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833272u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134833277u;
                        Funcs.SortMailboxSlots(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833276u)) return;
                        break;
                    }
                    // Reaching this point means R6 is still 3 or below, so the next slot index is
                    // processed.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops R4 to R6, then pops the saved return address into R0, replacing whatever R0
                // held.
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(addr + 8u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, (byte)(3));
                ctx.R13 = sp + 12u;
            }
            {
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R0 = Memory.Read32(addr, 0u);
                ctx.R13 = sp + 4u;
            }
            {
                // This is the same exit check as in the other routines, with the self range
                // [134833150, 134833288) raising JumpError.
                uint tt = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tt, (tt & 1u) != 0u);
                if ((tt & ~1u) != ra)
                {
                    if ((tt & ~1u) - (uint)(134833150) < (uint)(138))
                        throw Recomp.JumpError("sub_80963FC", 134833280u, tt);
                    Recomp.IndirectJump(ctx, tt);
                    return;
                }
            }
        }

        /// <summary>
        /// Resets slots 0 through 3 with ResetMailboxSlot. It then writes 1 at offset 0, 98 at
        /// offset 4 and 0 at offset 5 of slot 0. These are the bytes sub_80963B4 writes, except
        /// that offset 5 gets 0 instead of a byte from sub_8096E2C.
        /// </summary>
        public static void sub_8096488(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                // Only R4 and R14 are pushed, 8 bytes in all.
                uint addr = sp - 8u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, (byte)(2));
                ctx.R13 = sp - 8u;
            }
            {
                // R4 counts from 0. The break comes once it exceeds 3 signed, after exactly four
                // resets.
                ctx.R4 = 0u;
                do
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R4 << 24;
                    {
                        uint i = ctx.R0 >> 24;
                        ctx.N = (i & BIT_31) != 0u;
                        ctx.Z = i == 0u;
                        ctx.C = (ctx.R0 & BIT_23) != 0u;
                        ctx.R0 = i;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134833301u;
                    Funcs.ResetMailboxSlot(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833300u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    {
                        uint a = ctx.R4;
                        uint c = 3u;
                        uint r = a - c;
                        ctx.N = (r & BIT_31) != 0u;
                        ctx.Z = r == 0u;
                        ctx.C = a >= c;
                        ctx.V = (((a ^ c) & (a ^ r)) & BIT_31) != 0u;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint i = 0u;
                ctx.N = (i & BIT_31) != 0u;
                ctx.Z = i == 0u;
                ctx.R0 = i;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134833313u;
            // R0 = 0 selects slot 0, and the slot's base address comes back in R0.
            Funcs.GetMailboxSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833312u)) return;
            // R2 = 0 is the value stored at offset 5.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 3, 0);
            ctx.R2 = 0u;
            ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            {
                uint i = 98u;
                ctx.N = (i & BIT_31) != 0u;
                ctx.Z = i == 0u;
                ctx.R1 = i;
            }
            Memory.Write8(ctx.R0 + 4u, (byte)ctx.R1);
            Memory.Write8(ctx.R0 + 5u, (byte)ctx.R2);
            {
                // R4 and the return address are popped one word at a time. The target lands in R0,
                // replacing the slot address.
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R13 = sp + 4u;
            }
            {
                uint sp = ctx.R13;
                uint addr = sp;
                ctx.R0 = Memory.Read32(addr, 0u);
                ctx.R13 = sp + 4u;
            }
            {
                // The self range for JumpError here is [134833290, 134833330).
                uint tt = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(tt, (tt & 1u) != 0u);
                if ((tt & ~1u) != ra)
                {
                    if ((tt & ~1u) - (uint)(134833290) < (uint)(40))
                        throw Recomp.JumpError("sub_8096488", 134833328u, tt);
                    Recomp.IndirectJump(ctx, tt);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns R0 = 1 when the byte 805 bytes past a loaded base address is nonzero, or when
        /// that byte is zero but sub_8096E80(53) yields a nonzero low byte. It returns 0 only when
        /// both are zero. Example: byte 0 with sub_8096E80 low byte 0 gives 0, while byte 7 gives 1
        /// without calling sub_8096E80.
        /// </summary>
        public static void sub_80964B4(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1u;
            // All costs up to the first branch are charged in one step.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                // Only R14 is pushed, because the routine itself changes no register other than R0
                // and R1.
                Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
            }
            // Loads.Word takes the constant as an address, and the word it returns is used as a
            // base pointer. The byte 805 bytes past it is the value tested below.
            ctx.R0 = 33797264u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 805u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3507212555u);
            {
                // Comparing with 0 sets Z only for a zero byte. A nonzero byte skips straight to
                // returning 1.
                uint a = ctx.R0;
                uint b = 0u;
                uint r = a - b;
                ctx.Z = r == 0u;
                ctx.C = a >= b;
                ctx.V = (((a ^ b) & (a ^ r)) & BIT_31) != 0u;
            }
            // returnsZero marks the one path that leaves R0 = 0, keeping it apart from the two
            // paths that reach the shared R0 = 1 assignment.
            bool returnsZero = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint i = 53u;
                    ctx.N = (i & BIT_31) != 0u;
                    ctx.Z = i == 0u;
                    ctx.R0 = i;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134833355u;
                Funcs.sub_8096E80(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134833354u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of sub_8096E80's result counts. Shifted into the top 8 bits,
                // any nonzero byte clears Z.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint a = ctx.R0;
                    uint b = 0u;
                    uint r = a - b;
                    ctx.Z = r == 0u;
                    ctx.C = a >= b;
                    ctx.V = (((a ^ b) & (a ^ r)) & BIT_31) != 0u;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint i = 0u;
                        ctx.N = (i & BIT_31) != 0u;
                        ctx.Z = i == 0u;
                        ctx.R0 = i;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    returnsZero = true;
                }
            }
            // Reached with returnsZero false after a nonzero table byte or a nonzero sub_8096E80
            // byte.
            if (!returnsZero)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                {
                    uint i = 1u;
                    ctx.N = (i & BIT_31) != 0u;
                    ctx.Z = i == 0u;
                    ctx.R0 = i;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                uint addr = sp;
                // The return address is popped into R1, so R0 keeps the 0 or 1 result.
                ctx.R1 = Memory.Read32(addr, 0u);
                ctx.R13 = sp + 4u;
            }
            {
                // The self range [134833334, 134833378) raises JumpError. Other targets that
                // differ from the entry return address go through IndirectJump.
                uint tt = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tt, (tt & 1u) != 0u);
                if ((tt & ~1u) != ra)
                {
                    if ((tt & ~1u) - (uint)(134833334) < (uint)(44))
                        throw Recomp.JumpError("sub_80964B4", 134833376u, tt);
                    Recomp.IndirectJump(ctx, tt);
                    return;
                }
            }
        }
    }
}
