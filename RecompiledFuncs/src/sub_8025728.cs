/*
 * Builds a table of 8-byte word pairs inside the state block whose address is stored at 0x203B2B4,
 * then makes sure the word at state+112 names a usable entry. It saves R4–R7 and R14 on the
 * emulated stack and picks an 88-byte record from the array whose base is stored at 0x203B45C. It
 * then fills the table with leading entries, chosen by whether the state's first word is zero and
 * by the results of GetFriendArea, GetNumberOfFilledInventorySlots, FriendListMenu_isOnTeam and
 * IsPokemonRenamed, followed by fixed entries and a terminator. R6 counts entries across all
 * branches, and halfwords at state+264 are indexed in step with the table. The closing search
 * keeps state+112 if it equals the second word of an entry whose halfword is zero; otherwise it
 * copies the second word of the first such entry, if there is one.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Arithmetic;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8025728(RecompContext ctx)
        {
            // The entry return address with bit 0 cleared; the epilogue compares the popped return
            // address against it to decide between a plain return and an indirect jump.
            uint LR = ctx.R14 & ~1U;
            // Each block charges its cycle cost up front, and pending scheduler events are
            // serviced once the total reaches NextEvent.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 3, 3, 4, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint t = ctx.R13;
                // Pushes R4–R7 and R14 in ascending address order into the 20 bytes below SP; SP
                // is lowered only after all five stores are done.
                uint zz = t - 20;
                Memory.Write32(zz, ctx.R4);
                Memory.Write32(zz + 4, ctx.R5);
                Memory.Write32(zz + 8, ctx.R6);
                Memory.Write32(zz + 12, ctx.R7);
                Memory.Write32(zz + 16, ctx.R14);
                // Cycles are reduced by CPUTiming.SequentialSaving for the five consecutive words
                // just written.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(zz, 5);
                ctx.R13 = t - 20;
            }
            // R3 holds the address where the record array's base pointer is stored; R5 holds the
            // address of the state pointer and is re-read throughout.
            ctx.R3 = 0x203B45C;
            ctx.R5 = 0x203B2B4;
            ctx.R0 = Loads.Word(ctx.R5, 0x5E425E42);
            ctx.R1 = (uint)14;
            // Signed halfword at state+14 is the record index, e.g. 3 selects the record at byte
            // offset 264.
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x434A434A);
            ctx.R1 = (uint)88;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
            {
                uint t = ctx.R2;
                // Multiplies by 88, the record stride; a negative index wraps in uint and so lands
                // before the array base.
                ctx.R2 = (uint)(ctx.R1 * t);
            }
            ctx.R1 = Loads.Word(ctx.R3, 0x22842284);
            // R7 keeps the selected record's address for the calls to FriendListMenu_isOnTeam and
            // IsPokemonRenamed and for the halfword test at record+8.
            ctx.R7 = (uint)(ctx.R1 + ctx.R2);
            ctx.R2 = (uint)132;
            ctx.R2 <<= 1;
            // 132 << 1 = 264, so R0 is state+264, the start of the per-entry halfwords.
            ctx.R0 = (uint)Add(ctx.R0, ctx.R2, out ctx.C, out ctx.V);
            ctx.R1 = (uint)0;
            ctx.R2 = (uint)16;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802574B;
            // Receives state+264, 0 and 16 in R0–R2; R14 holds the resume address with bit 0 set.
            Funcs.MemoryFill16(ctx);
            // If the call unwinds and execution cannot resume at the address after the call, this
            // routine returns at once without touching more state.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802574Au)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R4 = Loads.Word(ctx.R5, 0x28002800);
            // The state's first word picks the branch: nonzero writes one leading entry, zero
            // writes two.
            ctx.R0 = Loads.Word(ctx.R4, 0xD146D146);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 4, 2, 2);
                // Entry 0 sits at state+0xC8 (first word) and state+0xCC (second word); later
                // entries follow at 8-byte steps.
                ctx.R1 = ctx.R4;
                ctx.R1 += 0xC8;
                ctx.R0 = 0x80DD2CC;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = (uint)Add(ctx.R1, 4, out ctx.C, out ctx.V);
                ctx.R0 = (uint)7;
                Memory.Write32(ctx.R1, ctx.R0);
                // Argument for GetFriendArea is the signed halfword at offset 8 of the object
                // pointed to by state+28.
                ctx.R0 = Loads.Word(ctx.R4 + 28, 0x5E805E80);
                ctx.R2 = (uint)8;
                ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0xF9D8F9D8);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80257F9;
                Funcs.GetFriendArea(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80257F8u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R4 + 12, 0x0E000E00);
                // Shifting left then right by 24 keeps only the low byte of the result for
                // comparison with the byte at state+12.
                ctx.R0 <<= 24;
                ctx.R0 >>= 24;
                {
                    uint t = ctx.R1 - ctx.R0;
                    ctx.Z = t == 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 0x640064);
                    ctx.R4 = (uint)132;
                    ctx.R4 <<= 1;
                    ctx.R0 += ctx.R4;
                    ctx.R1 = (uint)1;
                    // A match sets the halfword for entry 0 (state+264) to 1.
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // One entry written so far; R6 is the index where the next entry goes.
                ctx.R6 = (uint)1;
            }
            else
            {
                // Zero branch: entry 0 gets the pair (0x80DD2B0, 10).
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 3, 1, 1);
                ctx.R1 = ctx.R4;
                ctx.R1 += 0xC8;
                ctx.R0 = 0x80DD2B0;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = (uint)Add(ctx.R1, 4, out ctx.C, out ctx.V);
                ctx.R0 = (uint)10;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025765;
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025764u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0;
                // A zero result from GetNumberOfFilledInventorySlots sets entry 0's halfword to 1.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 0x640064);
                    ctx.R4 = (uint)132;
                    ctx.R4 <<= 1;
                    ctx.R0 += ctx.R4;
                    ctx.R1 = (uint)1;
                    Memory.Write16(ctx.R0, (ushort)ctx.R1);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 4, 1, 2);
                // Entry 1 is written at state+0xD0/0xD4, which is 0xC8/0xCC plus 8.
                ctx.R6 = (uint)1;
                ctx.R1 = Loads.Word(ctx.R5, 0x32D032D0);
                ctx.R2 = ctx.R1;
                ctx.R2 += 0xD0;
                ctx.R0 = 0x80DD2B8;
                Memory.Write32(ctx.R2, ctx.R0);
                ctx.R1 = (uint)Add(ctx.R1, 0xD4, out ctx.C, out ctx.V);
                ctx.R0 = (uint)11;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802578B;
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802578Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint t = ctx.R0;
                    uint r = t - 19;
                    ctx.N = (int)r < 0; ctx.Z = r == 0;
                    // Signed comparison of the call result against 19 via the N, Z and V flags; V
                    // records signed overflow of t − 19.
                    ctx.V = (int)((t ^ 19) & (t ^ r)) < 0;
                }
                bool storeSlot = true;
                // Taken only when the result is above 19, e.g. 20 gives r = 1 with N and V both
                // false; a result of 19 sets Z and falls to the byte test.
                if (!ctx.Z && ctx.N == ctx.V) /* signed greater-than */
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 0x28002800);
                    // When the result is 19 or less, a nonzero byte at state+24 skips the store; a
                    // zero byte still stores.
                    ctx.R0 = Memory.Read8(ctx.R0 + 24, 0xD104D104);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        storeSlot = false;
                    }
                }
                if (storeSlot)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 0x490049);
                    ctx.R1 = (uint)133;
                    ctx.R1 <<= 1;
                    ctx.R0 += ctx.R1;
                    // R6 is 1 here, so this writes 1 into entry 1's halfword at state+266.
                    Memory.Write16(ctx.R0, (ushort)ctx.R6);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Two entries now exist; R6 = 2.
                ctx.R6 += 1;
                // R0 = the selected record, passed as the argument.
                ctx.R0 = (uint)Add(ctx.R7, 0, out ctx.C, out ctx.V);
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80257A9;
                Funcs.FriendListMenu_isOnTeam(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80257A8u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result decides; any nonzero low byte appends an entry.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 3, 2, 2);
                    ctx.R0 = 0x203B2B4;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C101C10);
                    // Byte offset of entry R6, e.g. R6 = 2 gives 16, so the pair lands at
                    // state+0xD8/0xDC.
                    ctx.R3 = ctx.R6 << 3;
                    ctx.R0 = ctx.R2;
                    ctx.R0 += 0xC8;
                    ctx.R0 += ctx.R3;
                    ctx.R1 = 0x80DD2C0;
                    Memory.Write32(ctx.R0, ctx.R1);
                    ctx.R2 += 0xCC;
                    ctx.R2 += ctx.R3;
                    ctx.R0 = (uint)9;
                    Memory.Write32(ctx.R2, ctx.R0);
                    // The optional entry advances the count to 3.
                    ctx.R6 += 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = (uint)8;
            // Reached from both branches; the record's signed halfword at offset 8 must equal 317
            // for IsPokemonRenamed to be consulted.
            ctx.R1 = Loads.SignedHalfword(ctx.R7 + ctx.R0, 0x42814281);
            ctx.R0 = (uint)317;
            {
                uint t = ctx.R1 - ctx.R0;
                ctx.Z = t == 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)Add(ctx.R7, 0, out ctx.C, out ctx.V);
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025821;
                // R0 = the selected record; a nonzero low byte in the result appends the pair
                // (0x80DD2D4, 8).
                Funcs.IsPokemonRenamed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025820u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 3, 3, 2, 2);
                    ctx.R0 = 0x203B2B4;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C101C10);
                    ctx.R3 = ctx.R6 << 3;
                    ctx.R0 = ctx.R2;
                    ctx.R0 += 0xC8;
                    ctx.R0 += ctx.R3;
                    ctx.R1 = 0x80DD2D4;
                    Memory.Write32(ctx.R0, ctx.R1);
                    ctx.R2 += 0xCC;
                    ctx.R2 += ctx.R3;
                    ctx.R0 = (uint)8;
                    Memory.Write32(ctx.R2, ctx.R0);
                    ctx.R6 += 1;
                }
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(23, 9, 9, 4, 4);
            ctx.R4 = 0x203B2B4;
            ctx.R5 = Loads.Word(ctx.R4, 0x1C2B1C2B);
            // R3 and R7 now hold state+0xC8 and state+0xCC, so the record pointer in R7 is no
            // longer available below.
            ctx.R1 = ctx.R6 << 3;
            ctx.R3 = ctx.R5;
            ctx.R3 += 0xC8;
            ctx.R2 = (uint)(ctx.R3 + ctx.R1);
            ctx.R0 = 0x80DD2DC;
            // Three fixed entries are appended at indices R6, R6+1 and R6+2, e.g. starting at 4
            // they fill 4, 5 and 6 and leave R6 = 7.
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R7 = ctx.R5;
            ctx.R7 += 0xCC;
            ctx.R1 = (uint)(ctx.R7 + ctx.R1);
            ctx.R0 = (uint)4;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R6 += 1;
            ctx.R1 = ctx.R6 << 3;
            ctx.R2 = (uint)(ctx.R3 + ctx.R1);
            ctx.R0 = 0x80DD2E4;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R1 = (uint)(ctx.R7 + ctx.R1);
            ctx.R0 = (uint)6;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R6 += 1;
            ctx.R1 = ctx.R6 << 3;
            ctx.R2 = (uint)(ctx.R3 + ctx.R1);
            ctx.R0 = 0x80DD2EC;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R1 = (uint)(ctx.R7 + ctx.R1);
            ctx.R0 = (uint)5;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R6 += 1;
            ctx.R1 = ctx.R6 << 3;
            ctx.R3 = (uint)(ctx.R3 + ctx.R1);
            ctx.R0 = (uint)0;
            // Terminator pair (0, 1) goes at index R6 without raising R6, so both searches below
            // stop before it.
            Memory.Write32(ctx.R3, ctx.R0);
            ctx.R1 = (uint)(ctx.R7 + ctx.R1);
            ctx.R0 = (uint)1;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R3 = (uint)0;
            // R12 keeps the address of the state pointer because R4 is reused as a cursor.
            ctx.R12 = ctx.R4;
            bool matched = false;
            {
                uint t = ctx.R3;
                uint r = t - ctx.R6;
                ctx.N = (int)r < 0;
                ctx.V = (int)((t ^ ctx.R6) & (t ^ r)) < 0;
            }
            // A count that is not positive skips the first search and leaves matched false.
            if (ctx.N == ctx.V) /* signed greater-or-equal */
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = (uint)132;
                ctx.R1 <<= 1;
                // R4 walks the halfwords at state+264 in 2-byte steps while R2 walks the second
                // words at state+0xCC in 8-byte steps, both indexed by R3.
                ctx.R4 = (uint)(ctx.R5 + ctx.R1);
                ctx.R2 = ctx.R7;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // An entry qualifies only if its halfword is zero.
                    ctx.R0 = Loads.Halfword(ctx.R4, 0xD103D103);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R2, 0x42814281);
                        // The qualifying entry's second word is compared with the word at
                        // state+112; equality ends the search with state+112 left as it is.
                        ctx.R0 = Loads.Word(ctx.R5 + 112, 0xD036D036);
                        {
                            uint t = ctx.R1;
                            uint r = t - ctx.R0;
                            ctx.N = (int)r < 0; ctx.Z = r == 0;
                            ctx.C = t >= ctx.R0;
                            ctx.V = (int)((t ^ ctx.R0) & (t ^ r)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            matched = true;
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 += 2;
                    ctx.R2 += 8;
                    ctx.R3 += 1;
                    {
                        uint t = ctx.R3;
                        uint r = t - ctx.R6;
                        ctx.N = (int)r < 0;
                        ctx.V = (int)((t ^ ctx.R6) & (t ^ r)) < 0;
                    }
                    // Stops after index R6−1, so the terminator is never compared.
                    if (ctx.N == ctx.V) /* signed greater-or-equal */
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // No qualifying entry held the current value, so state+112 is replaced from the first
            // entry whose halfword is zero.
            if (!matched)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = (uint)0;
                {
                    uint t = ctx.R3;
                    uint r = t - ctx.R6;
                    ctx.N = (int)r < 0; ctx.Z = r == 0;
                    ctx.C = t >= ctx.R6;
                    ctx.V = (int)((t ^ ctx.R6) & (t ^ r)) < 0;
                }
                if (ctx.N == ctx.V) /* signed greater-or-equal */
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    ctx.R2 = ctx.R12;
                    ctx.R1 = Loads.Word(ctx.R2, 0x640064);
                    ctx.R4 = (uint)132;
                    ctx.R4 <<= 1;
                    ctx.R0 = (uint)(ctx.R1 + ctx.R4);
                    // Entry 0's halfword is tested first; if it is zero, the else branch copies
                    // entry 0's second word directly.
                    ctx.R0 = Loads.Halfword(ctx.R0, 0xD113D113);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        bool exhausted = false;
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // Scans upward from index 1; reaching R6 sets exhausted, so state+112
                            // stays unchanged when every halfword is nonzero.
                            ctx.R3 += 1;
                            {
                                uint t = ctx.R3;
                                uint r = t - ctx.R6;
                                ctx.N = (int)r < 0; ctx.Z = r == 0;
                                ctx.C = t >= ctx.R6;
                                ctx.V = (int)((t ^ ctx.R6) & (t ^ r)) < 0;
                            }
                            if (ctx.N == ctx.V) /* signed greater-or-equal */
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                exhausted = true;
                                break;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                            ctx.R0 = ctx.R12;
                            // R2 is reloaded as the state pointer on every pass, and the copy
                            // below relies on that after the break.
                            ctx.R2 = Loads.Word(ctx.R0, 0x24842484);
                            ctx.R0 = ctx.R3 << 1;
                            ctx.R4 = (uint)132;
                            ctx.R4 <<= 1;
                            ctx.R1 = (uint)(ctx.R2 + ctx.R4);
                            ctx.R1 += ctx.R0;
                            ctx.R0 = Loads.Halfword(ctx.R1, 0xD1F2D1F2);
                            ctx.Z = ctx.R0 == 0;
                            // First zero halfword found; R3 is its index.
                            if (ctx.Z) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        if (!exhausted)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 0, 1, 1);
                            // Reads the second word of entry R3 at state+0xCC+8·R3 and stores it
                            // at state+112.
                            ctx.R0 = ctx.R3 << 3;
                            ctx.R1 = ctx.R2;
                            ctx.R1 += 0xCC;
                            ctx.R1 = (uint)Add(ctx.R1, ctx.R0, out ctx.C, out ctx.V);
                            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                            ctx.R0 = Loads.Word(ctx.R1, 0xBCF0BCF0);
                            Memory.Write32(ctx.R2 + 112, ctx.R0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        // R1 still holds the state pointer loaded above, so this copies entry 0's
                        // second word into state+112.
                        ctx.R0 = ctx.R1;
                        ctx.R0 = (uint)Add(ctx.R0, 0xCC, out ctx.C, out ctx.V);
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                        ctx.R0 = Loads.Word(ctx.R0, 0xE021E021);
                        Memory.Write32(ctx.R1 + 112, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint t = ctx.R13;
                uint zz = t;
                // Restores the caller's R4–R7 from the stack and moves SP past them.
                ctx.R4 = Memory.Read32(zz, 0x47004700);
                ctx.R5 = Memory.Read32(zz + 4, 0x47004700);
                ctx.R6 = Memory.Read32(zz + 8, 0x47004700);
                ctx.R7 = Memory.Read32(zz + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(zz, 4);
                ctx.R13 = t + 16;
            }
            {
                uint t = ctx.R13;
                uint zz = t;
                // The saved R14 is popped into R0 and used as the return target.
                ctx.R0 = Memory.Read32(zz, 0xB5F0B5F0);
                ctx.R13 = t + 4;
                uint dest = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1) != 0);
                // A target that differs from the entry LR goes through Recomp.IndirectJump instead
                // of a plain return.
                if ((uint)(dest & ~1) != LR)
                {
                    // The unsigned subtraction makes this a single range test: only targets from
                    // 0x802572A through 0x802591B (0x802572A + 498 − 1) raise Recomp.JumpError,
                    // and lower targets wrap to large values and pass through.
                    if ((uint)(dest & ~1) - 0x802572A < 498)
                        throw Recomp.JumpError("sub_8025728", 0x802591A, dest);
                    Recomp.IndirectJump(ctx, dest);
                }
                return;
            }
        }
    }
}
