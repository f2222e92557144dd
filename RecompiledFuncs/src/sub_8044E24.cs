/*
 * Emulates four Thumb routines on a RecompContext register file. Each instruction's fetch cost is
 * charged to Scheduler.Cycles, and the N, Z, C and V flags are stepped the way the ARM
 * instructions would set them. Three of the routines share a table of 4-byte entries at
 * 0x0202EE44, whose count word sits at 0x0202EE6C, 0x28 bytes further on, just past ten entries.
 * AddActionToDungeonSubMenu appends entries, GetDungeonSubMenuItemString turns an entry into a
 * string pointer, and CanSubMenuItemBeChosen reads an entry's +3 byte. sub_8044E24 works on a
 * record returned by sub_8044D90 and either delegates to sub_8044DF0 or rewrites the record's
 * bytes, in one case through RemoveGroundItem and SpawnItem. Every routine pushes the registers it
 * uses and its return address on the emulated stack at R13, pops them in reverse and returns
 * through the popped address.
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
        /// Takes R0, R1 and R2 as arguments and keeps them in R4, R6 and R7 across calls. It stacks
        /// R4–R7 and R14, then R8, then one scratch word at R13 that the respawn branch uses as a
        /// 4-byte buffer.
        /// </summary>
        public static void sub_8044E24(RecompContext ctx)
        {
            // The caller's return address without its Thumb bit; the epilogue compares the popped
            // address against it to tell a plain return from a jump elsewhere.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            // Lets due scheduler events run, before any register or memory work, once the charged
            // cycles reach NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            ctx.R13 -= 5 * 4;
            Memory.Write32(ctx.R13 + 0 * 4, ctx.R4);
            Memory.Write32(ctx.R13 + 1 * 4, ctx.R5);
            Memory.Write32(ctx.R13 + 2 * 4, ctx.R6);
            Memory.Write32(ctx.R13 + 3 * 4, ctx.R7);
            Memory.Write32(ctx.R13 + 4 * 4, ctx.R14);
            // Refunds the cycles that the five sequential stores overlap, as SequentialSaving
            // computes them for the stack address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

            // R8 cannot be pushed directly in Thumb, so it is copied into the already-saved R7 and
            // stored in its own slot; the epilogue undoes this through R3.
            ctx.R7 = ctx.R8;
            ctx.R13 -= 1 * 4;
            Memory.Write32(ctx.R13 + 0 * 4, ctx.R7);

            // Reserves the scratch word at R13; its address is later passed to SpawnItem in R1.
            ctx.R13 -= 4;
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.N = (int)ctx.R7 < 0;
            ctx.Z = ctx.R7 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // bl sub_8044D90
            ctx.R14 = 0x08044E37u;
            // sub_8044D90 gets the same R0–R2 the caller passed, since nothing has changed them.
            // Its R0 result becomes R5, the base of a record whose word at +0 and bytes at +1 and
            // +2 are used below.
            Funcs.sub_8044D90(ctx);
            // If an unwind is in progress and execution cannot resume at the instruction after the
            // call, the routine stops at once without running its epilogue; the same check follows
            // every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044E36u))
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
            ctx.R5 = ctx.R0;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0;
            ctx.C = false;
            ctx.V = false;
            // R8 takes the word at R4+0x70, the base for the 8-byte slots indexed by R6 in the
            // category-5 branch.
            ctx.R0 = Loads.Word(ctx.R4 + 0x70, 0x78A878A8u);
            ctx.R8 = ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R5 + 0x2, 0xFBAFFBAFu);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // bl IsHMItem
            ctx.R14 = 0x08044E43u;
            // IsHMItem receives the byte at R5+2. Only the low byte of its result counts, because
            // the result is shifted left 24 before the zero test.
            Funcs.IsHMItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044E42u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // cmp r0, #0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // A nonzero low byte skips straight to the epilogue, leaving the record unchanged.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 2, 0xFEC1FEC1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl GetItemCategory
                ctx.R14 = 0x08044E4Fu;
                Funcs.GetItemCategory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044E4Eu))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Sign-extends the low byte of GetItemCategory's result, so only a category byte
                // equal to 5 takes the rewrite path.
                ctx.R0 = (ctx.R0 << 24) >> 24;
                // cmp r0, #5
                ctx.Z = ctx.R0 == 5;
                if (!ctx.Z)
                {
                    // Any other category hands the three original arguments, restored from R4, R6
                    // and R7, to sub_8044DF0 and then returns.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R6;
                    ctx.R2 = ctx.R7;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // bl sub_8044DF0
                    ctx.R14 = 0x08044EBBu;
                    Funcs.sub_8044DF0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044EBAu))
                    {
                        return;
                    }
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Indexes 8-byte slots: the byte tested is at R8 + R6*8 + 0x48, so for R6 = 2
                    // it is at R8 + 0x58.
                    ctx.R1 = ctx.R6 << 3;
                    ctx.R2 = ctx.R8;
                    ctx.R0 = ctx.R2 + ctx.R1;
                    ctx.R0 += 0x48;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD11FD11Fu);
                    // cmp r0, #0x80
                    ctx.Z = ctx.R0 == 0x80;
                    // A slot byte other than 0x80 rewrites the record in place; 0x80 instead
                    // removes and respawns an item at that slot.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 2, 3, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R5 + 2, 0x70687068u);
                        uint itemId = ctx.R0;
                        // Byte +1 gets the byte at +2 minus 0x7D, truncated to 8 bits, and byte +2
                        // becomes 0x7C. For example, 0x80 gives +1 = 3, while 0x7C wraps to 0xFF.
                        uint shifted = itemId - 0x7D;
                        ctx.C = itemId >= 0x7D;
                        ctx.V = (int)((itemId ^ 0x7Du) & (itemId ^ shifted)) < 0;
                        ctx.R0 = shifted;
                        Memory.Write8(ctx.R5 + 1, (byte)ctx.R0);
                        ctx.R0 = 0x7C;
                        ctx.N = false;
                        ctx.Z = false;
                        Memory.Write8(ctx.R5 + 2, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                        // Copies the record's first word into the scratch slot, so the edits below
                        // go to the copy and not to the record.
                        ctx.R0 = Loads.Word(ctx.R5, 0x188C188Cu);
                        Memory.Write32(ctx.R13, ctx.R0);
                        // R1 and R2 still hold R6*8 and R8, so R4 = R8 + R6*8 + 0x4C. That address
                        // goes to RemoveGroundItem with R1 = 1 and is later passed again to
                        // SpawnItem.
                        ctx.R4 = ctx.R1 + ctx.R2;
                        ctx.R4 += 0x4C;
                        ctx.R0 = ctx.R4;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = 1;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // bl RemoveGroundItem
                        ctx.R14 = 0x08044E75u;
                        Funcs.RemoveGroundItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044E74u))
                        {
                            return;
                        }

                        // Charges the whole straight-line block up to the SpawnItem call in one
                        // step, before it runs.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(12, 3, 4, 1, 3);
                        ctx.R1 = Memory.Read8(ctx.R5 + 2, 0x06090609u);
                        ctx.R1 -= 0x7D;
                        // (x << 24) >> 16 moves the low byte of x into bits 8–15; for example,
                        // 0x80 - 0x7D = 3 becomes 0x0300.
                        ctx.R1 = (ctx.R1 << 24) >> 16;
                        ctx.R2 = 0xFFFF00FF;
                        ctx.R0 = Loads.Word(ctx.R13, 0x43084308u);
                        // Replaces byte 1 of the copied word with that value, then clears byte 2
                        // and sets it to 0x7C, since 0xF8 << 15 is 0x7C0000. This matches the two
                        // byte writes of the in-place branch.
                        ctx.R0 &= ctx.R2;
                        ctx.R0 |= ctx.R1;
                        ctx.R1 = 0xFF00FFFF;
                        ctx.R0 &= ctx.R1;
                        ctx.R1 = 0xF8;
                        ctx.R1 <<= 15;
                        ctx.R0 |= ctx.R1;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = ctx.R4;
                        ctx.C = false;
                        ctx.V = false;
                        // SpawnItem gets the same R4 address, the scratch word's address in R1 and
                        // 1 in R2.
                        ctx.R1 = ctx.R13;
                        ctx.R2 = 1;
                        ctx.N = false;
                        ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // bl SpawnItem
                        ctx.R14 = 0x08044E9Bu;
                        Funcs.SpawnItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044E9Au))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Drops the scratch word, pops the saved R8 through R3, then R4–R7, then the return
            // address through R0.
            ctx.R13 += 1 * 4;
            ctx.R3 = Memory.Read32(ctx.R13 + 0, 0xBCF0BCF0u);
            ctx.R13 += 1 * 4;
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13 + 0 * 4, 0x47004700u);
            ctx.R5 = Memory.Read32(ctx.R13 + 1 * 4, 0x47004700u);
            ctx.R6 = Memory.Read32(ctx.R13 + 2 * 4, 0x47004700u);
            ctx.R7 = Memory.Read32(ctx.R13 + 3 * 4, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 4 * 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 1 * 4;
            uint dest = ctx.R0;
            // JumpCycles charges the branch cost, told whether the target's low bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
            // A popped address other than the entry LR is a jump. A target inside this routine's
            // own span, 0x08044E26 up to but not including 0x08044EC6, raises JumpError; the
            // unsigned subtraction makes lower addresses wrap high and pass. Any other target goes
            // to IndirectJump.
            if ((dest & ~1u) != lr)
            {
                if ((dest & ~1u) - 0x08044E26u < 0xA0u)
                {
                    throw Recomp.JumpError("sub_8044E24", 0x08044EC4u, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Returns in R0 a pointer read from one of three places, chosen by the action halfword of
        /// entry R0 in the 0x0202EE44 table.
        /// </summary>
        public static void GetDungeonSubMenuItemString(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            ctx.R13 -= 3 * 4;
            Memory.Write32(ctx.R13 + 0 * 4, ctx.R4);
            Memory.Write32(ctx.R13 + 1 * 4, ctx.R5);
            Memory.Write32(ctx.R13 + 2 * 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);

            ctx.R5 = ctx.R0;
            ctx.R1 = 0x0202EE44;
            // Entries are 4 bytes, so entry n's action halfword is at 0x0202EE44 + 4n; for
            // example, n = 3 reads 0x0202EE50.
            ctx.R0 = ctx.R5 << 2;
            ctx.R0 += ctx.R1;
            ctx.R4 = Loads.Halfword(ctx.R0, 0xD10BD10Bu);
            // cmp r4, #0x26
            uint actionDiff = ctx.R4 - 0x26;
            ctx.N = (int)actionDiff < 0;
            ctx.Z = actionDiff == 0;
            ctx.C = ctx.R4 >= 0x26;
            ctx.V = (int)((ctx.R4 ^ 0x26u) & (ctx.R4 ^ actionDiff)) < 0;
            bool floorString = false;
            // Only action 0x26 asks GetFloorType; a sign-extended result of 2 selects the address
            // 0x080F91EC and skips the action table.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl GetFloorType
                ctx.R14 = 0x08044EDDu;
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044EDCu))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0 << 24) >> 24;
                // cmp r0, #2
                uint floorDiff = ctx.R0 - 2;
                ctx.N = (int)floorDiff < 0;
                ctx.Z = floorDiff == 0;
                ctx.C = ctx.R0 >= 2;
                ctx.V = (int)((ctx.R0 ^ 2u) & (ctx.R0 ^ floorDiff)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080F91EC;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // floorString bypasses the table lookup but still reaches the final word load,
                    // so the result is the word stored at 0x080F91EC, not that address.
                    floorString = true;
                }
            }

            bool stringLoaded = false;
            if (!floorString)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
                ctx.R1 = 0x080F7C50;
                // Action entries are 8 bytes from 0x080F7C50, so action 3 uses 0x080F7C68. Its
                // first word is a string pointer that strcmp compares against the string at
                // 0x080F697C.
                ctx.R0 = ctx.R4 << 3;
                uint entryOffset = ctx.R0;
                uint entryBase = ctx.R1;
                uint entryAddress = entryOffset + entryBase;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0;
                ctx.C = entryAddress < entryOffset;
                ctx.V = (int)((entryOffset ^ entryAddress) & (entryBase ^ entryAddress)) < 0;
                ctx.R4 = entryAddress;
                ctx.R0 = Loads.Word(ctx.R4, 0xF06DF06Du);
                ctx.R1 = 0x080F697C;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // bl strcmp
                ctx.R14 = 0x08044EFFu;
                Funcs.strcmp(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044EFEu))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #0
                ctx.Z = ctx.R0 == 0;
                // strcmp's result is reduced to 0 for equal strings and 1 otherwise, then tested
                // through its low byte.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0x00000001;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // cmp r0, #0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                // Equal strings mean the entry's own string is not returned. Instead
                // GetItemActionType, given byte +2 of the same submenu entry, picks an 8-byte
                // entry from 0x080F7B14 whose word at +4 is returned; type 2 reads 0x080F7B28.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
                    ctx.R4 = 0x080F7B14;
                    ctx.R1 = 0x0202EE44;
                    ctx.R0 = ctx.R5 << 2;
                    uint slotOffset = ctx.R0;
                    uint slotBase = ctx.R1;
                    uint slotAddress = slotOffset + slotBase;
                    ctx.N = (int)slotAddress < 0;
                    ctx.Z = slotAddress == 0;
                    ctx.C = slotAddress < slotOffset;
                    ctx.V = (int)((slotOffset ^ slotAddress) & (slotBase ^ slotAddress)) < 0;
                    ctx.R0 = slotAddress;
                    ctx.R0 = Memory.Read8(ctx.R0 + 2, 0xFF23FF23u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // bl GetItemActionType
                    ctx.R14 = 0x08044F27u;
                    Funcs.GetItemActionType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08044F26u))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R4 = ctx.R4 + 0x4;
                    uint typeOffset = ctx.R0;
                    uint typeBase = ctx.R4;
                    uint typeAddress = typeOffset + typeBase;
                    ctx.N = (int)typeAddress < 0;
                    ctx.Z = typeAddress == 0;
                    ctx.C = typeAddress < typeOffset;
                    ctx.V = (int)((typeOffset ^ typeAddress) & (typeBase ^ typeAddress)) < 0;
                    ctx.R0 = typeAddress;
                }
                else
                {
                    // Different strings return the entry's first word, the same pointer strcmp was
                    // given.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    stringLoaded = true;
                }
            }

            if (!stringLoaded)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                // Final load shared by the floor case and the action-type case; R0 holds the
                // address whose word is returned.
                ctx.R0 = Loads.Word(ctx.R0, 0xBC02BC02u);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R0 carries the result, so the return address is popped through R1.
            ctx.R4 = Memory.Read32(ctx.R13 + 0 * 4, 0x47084708u);
            ctx.R5 = Memory.Read32(ctx.R13 + 1 * 4, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 2 * 4;
            ctx.R1 = Memory.Read32(ctx.R13, 0x7B147B14u);
            ctx.R13 += 1 * 4;
            uint dest = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
            // Same jump check as in sub_8044E24, over 0x08044ECA up to but not including
            // 0x08044F3C.
            if ((dest & ~1u) != lr)
            {
                if ((dest & ~1u) - 0x08044ECAu < 0x72u)
                {
                    throw Recomp.JumpError("GetDungeonSubMenuItemString", 0x08044F32u, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Returns in R0 the byte at +3 of entry R0 in the 0x0202EE44 table, or 0 when R0 is
        /// negative as a signed value.
        /// </summary>
        public static void CanSubMenuItemBeChosen(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            ctx.R13 -= 1 * 4;
            Memory.Write32(ctx.R13 + 0 * 4, ctx.R14);

            ctx.R1 = ctx.R0;
            // cmp r1, #0
            ctx.N = (int)ctx.R1 < 0;
            ctx.C = true;
            ctx.V = false;
            // A compare with 0 cannot overflow, so V is false and the N != V test reduces to R0
            // being negative.
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x00000000;
                ctx.N = false;
                ctx.Z = true;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 = 0x0202EE44;
                ctx.R1 = ctx.R1 << 2;
                uint slotOffset = ctx.R1;
                uint slotBase = ctx.R0;
                uint slotAddress = slotOffset + slotBase;
                ctx.N = (int)slotAddress < 0;
                ctx.Z = slotAddress == 0;
                ctx.C = slotAddress < slotOffset;
                ctx.V = (int)((slotOffset ^ slotAddress) & (slotBase ^ slotAddress)) < 0;
                ctx.R1 = slotAddress;
                // AddActionToDungeonSubMenu sets this byte to 1 for every entry it appends, so
                // those entries read back as 1 here.
                ctx.R0 = Memory.Read8(ctx.R1 + 0x3, 0x00000000);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Only R14 was pushed, so the single popped word is the return address; targets from
            // 0x08044F3E up to but not including 0x08044F5A raise JumpError.
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 1 * 4;
            uint dest = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
            if ((dest & ~1u) != lr)
            {
                if ((dest & ~1u) - 0x08044F3Eu < 0x1Cu)
                {
                    throw Recomp.JumpError("CanSubMenuItemBeChosen", 0x08044F58u, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }

        /// <summary>
        /// Appends an entry for the action in R0 with the byte in R1, unless the count is above 9
        /// or the action is already listed.
        /// </summary>
        public static void AddActionToDungeonSubMenu(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            ctx.R13 -= 5 * 4;
            Memory.Write32(ctx.R13 + 0 * 4, ctx.R4);
            Memory.Write32(ctx.R13 + 1 * 4, ctx.R5);
            Memory.Write32(ctx.R13 + 2 * 4, ctx.R6);
            Memory.Write32(ctx.R13 + 3 * 4, ctx.R7);
            Memory.Write32(ctx.R13 + 4 * 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);

            // Truncates R0 to 16 bits and R1 to 8 bits, the widths of the entry fields they are
            // stored into.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            ctx.R1 = ctx.R1 << 24;
            ctx.R7 = ctx.R1 >> 24;
            ctx.R0 = 0x0202EE6C;
            ctx.R2 = Loads.Word(ctx.R0, 0x2A092A09u);
            ctx.R6 = ctx.R0;
            // cmp r2, #9
            uint countDiff = ctx.R2 - 9;
            ctx.N = (int)countDiff < 0;
            ctx.Z = countDiff == 0;
            ctx.C = ctx.R2 >= 9;
            ctx.V = (int)((ctx.R2 ^ 9u) & (ctx.R2 ^ countDiff)) < 0;
            // Signed greater-than: a count of 10 or more leaves the table untouched, so this
            // routine writes at most entries 0 through 9.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R3 = 0;
                ctx.R5 = 0x0202EE44;
                // cmp r3, r2
                uint startDiff = ctx.R3 - ctx.R2;
                ctx.N = (int)startDiff < 0;
                ctx.V = (int)((ctx.R3 ^ ctx.R2) & (ctx.R3 ^ startDiff)) < 0;
                bool alreadyPresent = false;
                // With a count of 0 the scan is skipped and the new entry goes to index 0.
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = ctx.R2;
                    ctx.R2 = ctx.R5;
                    // Linear scan of the action halfwords of entries 0 to count-1, stepping 4
                    // bytes and letting scheduler events run on each pass; a match ends the
                    // routine with no change.
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Loads.Halfword(ctx.R2, 0xD010D010u);
                        // cmp r0, r4
                        uint actionDiff = ctx.R0 - ctx.R4;
                        ctx.N = (int)actionDiff < 0;
                        ctx.Z = actionDiff == 0;
                        ctx.C = ctx.R0 >= ctx.R4;
                        ctx.V = (int)((ctx.R0 ^ ctx.R4) & (ctx.R0 ^ actionDiff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            alreadyPresent = true;
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 0x4;
                        ctx.R3 = ctx.R3 + 0x1;
                        // cmp r3, r1
                        uint indexDiff = ctx.R3 - ctx.R1;
                        ctx.N = (int)indexDiff < 0;
                        ctx.V = (int)((ctx.R3 ^ ctx.R1) & (ctx.R3 ^ indexDiff)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                if (!alreadyPresent)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 3, 1);
                    // The count is reloaded for each field write. Entry `count` gets the action at
                    // +0, the R1 byte at +2 and 1 at +3, then the count is incremented; a count of
                    // 2 writes at 0x0202EE4C and becomes 3.
                    ctx.R0 = Loads.Word(ctx.R6, 0x19401940u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 += ctx.R5;
                    Memory.Write16(ctx.R0, (ushort)ctx.R4);
                    Memory.Write8(ctx.R0 + 0x2, (byte)ctx.R7);
                    ctx.R0 = Loads.Word(ctx.R6, 0x19401940u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 += ctx.R5;
                    ctx.R1 = 0x00000001;
                    Memory.Write8(ctx.R0 + 0x3, (byte)ctx.R1);
                    ctx.R0 = Loads.Word(ctx.R6, 0x60306030u);
                    uint oldCount = ctx.R0;
                    uint newCount = oldCount + 1;
                    ctx.N = (int)newCount < 0;
                    ctx.Z = newCount == 0;
                    ctx.C = newCount < oldCount;
                    ctx.V = (int)((oldCount ^ newCount) & (1u ^ newCount)) < 0;
                    ctx.R0 = newCount;
                    Memory.Write32(ctx.R6, ctx.R0);
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4–R7 and returns; targets from 0x08044F5E up to but not including
            // 0x08044FB4 raise JumpError.
            ctx.R4 = Memory.Read32(ctx.R13 + 0 * 4, 0x47004700u);
            ctx.R5 = Memory.Read32(ctx.R13 + 1 * 4, 0x47004700u);
            ctx.R6 = Memory.Read32(ctx.R13 + 2 * 4, 0x47004700u);
            ctx.R7 = Memory.Read32(ctx.R13 + 3 * 4, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 += 4 * 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 1 * 4;
            uint dest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
            if ((dest & ~1u) != lr)
            {
                if ((dest & ~1u) - 0x08044F5Eu < 0x56u)
                {
                    throw Recomp.JumpError("AddActionToDungeonSubMenu", 0x08044FA8u, dest);
                }
                Recomp.IndirectJump(ctx, dest);
            }
        }
    }
}
