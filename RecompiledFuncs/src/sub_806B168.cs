/*
 * Numbers four 100-byte records, collects up to four record pointers into an ordered stack list by
 * a fixed priority, and then, for each listed record, walks a table of signed coordinate offsets
 * looking for a position at which to call SpawnTeamMember. R4–R10 and the return address are saved
 * on the emulated stack on entry and restored at the end. A 60-byte frame below them holds two
 * four-slot pointer lists, call arguments and loop state that must survive the nested calls. Every
 * call into GetTile, sub_807034C, SpawnTeamMember and sub_806B678 is followed by an unwinding
 * check. Cycle costs are charged throughout, and pending scheduler events are serviced at each
 * loop head. The routine returns by popping its saved return address and either falling back to
 * the caller or handing that address to the indirect-jump handler.
 */
using System;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using LibRecomp;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// All inputs come from ctx registers and emulated memory: R13 is the stack pointer and
            /// R14 the return address. The routine's effect is seen only through memory writes and
            /// the calls it makes, since R0 on exit holds the popped return address.
            /// </summary>
            public static void sub_806B168(RecompContext ctx)
            {
                // Keeps the return address with its Thumb bit cleared so the popped target at the
                // end can be compared against it; R14 itself is overwritten by every call below.
                uint lr = ctx.R14 & ~1u;
                // Charges the entry cost and, if the cycle counter has reached the next scheduled
                // event, services events before any register is saved.
                Cycles += 6 + ROMFetch(7, 5, 6, 3, 3);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes R4–R7 and R14 as five consecutive words starting 20 bytes below SP,
                    // with R4 at the lowest address; SP is lowered only after all five stores, and
                    // SequentialSaving is subtracted for the five consecutive accesses.
                    uint temp_r13 = (ctx.R13 - 20);
                    Write32((temp_r13 + 0), ctx.R4);
                    Write32((temp_r13 + 4), ctx.R5);
                    Write32((temp_r13 + 8), ctx.R6);
                    Write32((temp_r13 + 12), ctx.R7);
                    Write32((temp_r13 + 16), ctx.R14);
                    Cycles -= SequentialSaving(temp_r13, 5);
                    ctx.R13 = (ctx.R13 - 20);
                }
                // R8–R10 are copied into R5–R7 so they can be pushed the same way; the epilogue
                // pops these words into R3–R5 and copies them back in the same order, so the saved
                // R8 sits at the lowest address.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint temp_r13 = (ctx.R13 - 12);
                    Write32((temp_r13 + 0), ctx.R5);
                    Write32((temp_r13 + 4), ctx.R6);
                    Write32((temp_r13 + 8), ctx.R7);
                    Cycles -= SequentialSaving(temp_r13, 3);
                    ctx.R13 = (ctx.R13 - 12);
                }
                // Reserves 60 bytes of locals: SP+0, +4 and +8 are stack arguments for
                // SpawnTeamMember, SP+12..+27 is the four-slot candidate list, SP+28..+43 the
                // four-slot ordered list whose base is kept at SP+48, SP+44 the reference byte,
                // SP+52 the next slot index and SP+56 a saved table pointer.
                ctx.R13 = (ctx.R13 - 60);
                // Reads the pointer stored at 0x0203B418; the signed halfwords at offsets 0xE218
                // and 0xE21A from it become R0 and R1 for the first GetTile call.
                ctx.R0 = 0x0203B418;
                ctx.R1 = Word(ctx.R0, 0x18881888);
                ctx.R2 = 0x0000E218;
                ctx.R0 = (ctx.R1 + ctx.R2);
                ctx.R3 = 0;
                // R3 is zero, so this reads the signed halfword exactly at pointer+0xE218, which
                // stays in R0 as the first GetTile argument.
                ctx.R0 = SignedHalfword((ctx.R0 + ctx.R3), 0x19091909);
                ctx.R4 = 0x0000E21A;
                {
                    uint Rm = ctx.R1;
                    uint Rn = ctx.R4;
                    uint @result = Rm + Rn;
                    ctx.C = @result < Rm;
                    ctx.V = (int)((Rm ^ @result) & (Rn ^ @result)) < 0;
                    ctx.R1 = @result;
                }
                // R2 is zero, so the load below reads exactly at pointer+0xE21A.
                ctx.R2 = 0;
                {
                    uint @result = ctx.R2;
                    ctx.N = (int)@result < 0;
                    ctx.Z = @result == 0;
                    ctx.R2 = @result;
                }
                // Second GetTile argument: the signed halfword at pointer+0xE21A.
                ctx.R1 = SignedHalfword((ctx.R1 + ctx.R2), 0xF9E0F9E0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with the Thumb bit set. If an unwind is in
                // progress and execution can't resume at that address with the bit cleared
                // (0x0806B18D becomes 0x0806B18C), this routine returns at once without restoring
                // its registers. The same check follows every later call.
                ctx.R14 = 0x0806B18D;
                Funcs.GetTile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806B18Cu)) return;
                Cycles += 3 + ROMFetch(4, 3, 1, 3, 1);
                // Takes the byte at offset 9 of the pointer GetTile returned in R0 and keeps it at
                // SP+44; the first offset search accepts only a position whose tile has this same
                // byte.
                ctx.R0 = Read8((ctx.R0 + 9), 0x23002300);
                Write32((ctx.R13 + 44), ctx.R0);
                // Sets up the numbering loop. R3 is the record index and R1 is the offset 0x8DF8
                // of record 0 from the base word at 0x0203B418+0x44. SP+28 is stored at SP+48 as
                // the base of the ordered list.
                ctx.R3 = 0;
                ctx.R4 = ctx.R13;
                ctx.R4 = (ctx.R4 + 28);
                Write32((ctx.R13 + 48), ctx.R4);
                ctx.R2 = 0x0203B45C;
                ctx.R1 = 0x00008DF8;
                while (true)
                {
                    {
                        // Writes each record's own index into its halfword at offset 12. The base
                        // word is reread on every pass, and records are 0x64 (100) bytes apart, so
                        // indices 0..3 land at base offsets 0x8E04, 0x8E68, 0x8ECC and 0x8F30.
                        Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = Word(ctx.R2, 0x81838183);
                        ctx.R0 = (ctx.R0 + ctx.R1);
                        Write16((ctx.R0 + 12), (ushort)ctx.R3);
                        ctx.R1 = (ctx.R1 + 0x00000064);
                        ctx.R3 = (ctx.R3 + 1);
                    }
                    {
                        // Signed compare of the incremented index with 3; the loop exits only when
                        // it is greater (Z clear and N equal to V). After the third write R3 is 3
                        // and the loop continues; after the fourth R3 is 4 and it stops, so all
                        // four records are numbered.
                        uint Rn = ctx.R3;
                        uint Rm = 0x00000003;
                        uint @result = Rn - Rm;
                        ctx.N = (int)@result < 0;
                        ctx.Z = @result == 0;
                        ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                    }
                    if (ctx.Z == false && ctx.N == ctx.V)
                        break;
                    // Extra fetch cost is charged only when the loop repeats.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 3 + ROMFetch(5, 2, 2, 1, 2);
                // Sets up the filter loop. R4 counts stored pointers, R3 is the record index, R7
                // the base word, R5 the mask 1 and R6 the write cursor into the candidate list at
                // SP+12. R8 keeps the address 0x0203B418 itself, not the word stored there.
                ctx.R4 = 0;
                ctx.R3 = 0;
                ctx.R0 = 0x0203B418;
                ctx.R8 = ctx.R0;
                ctx.R0 = 0x0203B45C;
                ctx.R7 = Word(ctx.R0, 0xAE03AE03);
                ctx.R5 = 1;
                ctx.R6 = (ctx.R13 + 12);
                while (true)
                {
                    {
                        // Record address = base + 0x8DF8 + index × 100, so index 2 gives base +
                        // 0x8EC0. Multiply adds a cycle cost that depends on the multiplier value
                        // in R0.
                        Cycles += 2 + ROMFetch(6, 1, 2, 1, 2);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R0 = 0x00000064;
                        Cycles += Multiply(ctx.R0);
                        ctx.R0 = (ctx.R3 * ctx.R0);
                        ctx.R1 = 0x00008DF8;
                        ctx.R0 = (ctx.R0 + ctx.R1);
                        ctx.R2 = (ctx.R7 + ctx.R0);
                        // Reads the record's first halfword; the record is listed only when bit 0
                        // and bit 1 are both set, so 0x0003 passes while 0x0001 or 0x0002 does
                        // not.
                        ctx.R1 = Halfword(ctx.R2, 0x40084008);
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        {
                            uint @result = ctx.R0;
                            ctx.Z = @result == 0;
                        }
                        if (ctx.Z != false)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(4, 0, 0, 0, 0);
                            // Bit 1 is tested by shifting right one place and masking with R5 = 1;
                            // a record failing either bit is skipped and the cursor stays put.
                            ctx.R0 = ctx.R1 >> 1;
                            ctx.R0 = ctx.R0 & ctx.R5;
                            {
                                uint @result = ctx.R0;
                                ctx.Z = @result == 0;
                            }
                            if (ctx.Z != false)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Appends the record address at the cursor, advances the cursor
                                // one word and increments the count. At most four records are
                                // tested, so these writes stay within SP+12..SP+27.
                                Cycles += ROMFetch(0, 1, 1, 0, 0);
                                {
                                    uint temp_r6 = ctx.R6;
                                    Write32(temp_r6, ctx.R2);
                                    ctx.R6 = (temp_r6 + 4);
                                    ctx.R4 = (ctx.R4 + 1);
                                }
                            }
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R3 = (ctx.R3 + 1);
                    }
                    {
                        // Same bound as the numbering loop: indices 0 to 3 are tested.
                        uint Rn = ctx.R3;
                        uint Rm = 0x00000003;
                        uint @result = Rn - Rm;
                        ctx.N = (int)@result < 0;
                        ctx.Z = @result == 0;
                        ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                    }
                    if (ctx.Z == false && ctx.N == ctx.V)
                        break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // If fewer than four records qualified, the remaining candidate slots are zeroed
                // from slot R4 on. The fill loop writes before it tests, so this guard keeps a
                // full list from being written past slot 3.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint Rn = ctx.R4;
                    uint Rm = 0x00000003;
                    uint @result = Rn - Rm;
                    ctx.N = (int)@result < 0;
                    ctx.Z = @result == 0;
                    ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                }
                if (ctx.Z == false && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = 0;
                    // The cursor starts at SP+12 + R4×4, the first unfilled slot; with R4 = 1 the
                    // zeros go to SP+16, SP+20 and SP+24, and the loop stops at R4 = 4.
                    ctx.R0 = ctx.R4 << 2;
                    ctx.R0 = (ctx.R0 + ctx.R13);
                    ctx.R0 = (ctx.R0 + 12);
                    while (true)
                    {
                        {
                            Cycles += ROMFetch(2, 1, 1, 0, 0);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            {
                                uint temp_r0 = ctx.R0;
                                Write32(temp_r0, ctx.R1);
                                ctx.R0 = (temp_r0 + 4);
                                ctx.R4 = (ctx.R4 + 1);
                            }
                        }
                        {
                            uint Rn = ctx.R4;
                            uint Rm = 0x00000003;
                            uint @result = Rn - Rm;
                            ctx.N = (int)@result < 0;
                            ctx.Z = @result == 0;
                            ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                        }
                        if (ctx.Z == false && ctx.N == ctx.V)
                            break;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // First ordering pass. It walks the four candidate slots from SP+12 while R3
                // counts down from 3, and moves each non-null entry whose byte at offset 2 is
                // nonzero into the ordered list. R4 restarts at zero and counts the entries
                // placed.
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R4 = 0;
                ctx.R6 = 0;
                ctx.R2 = (ctx.R13 + 12);
                // R5 is the ordered-list cursor, taken from the base saved at SP+48 (SP+28); R6 =
                // 0 is the value written back into each moved candidate slot so later passes skip
                // it.
                ctx.R5 = Word((ctx.R13 + 48), 0x68116811);
                ctx.R3 = 3;
                while (true)
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = Word(ctx.R2, 0xD005D005);
                    {
                        uint @result = ctx.R1;
                        ctx.Z = @result == 0;
                    }
                    if (ctx.Z != false)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // Only non-null slots are inspected; a null slot is skipped without
                        // reading memory through it.
                        ctx.R0 = Read8((ctx.R1 + 2), 0xD002D002);
                        {
                            uint @result = ctx.R0;
                            ctx.Z = @result == 0;
                        }
                        if (ctx.Z != false)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(0, 1, 1, 1, 0);
                            // Clears the candidate slot, then appends the record pointer to the
                            // ordered list and increments R4.
                            Write32((ctx.R2 + 0), ctx.R6);
                            {
                                uint temp_r5 = ctx.R5;
                                Write32(temp_r5, ctx.R1);
                                ctx.R5 = (temp_r5 + 4);
                                ctx.R4 = (ctx.R4 + 1);
                            }
                        }
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = (ctx.R2 + 4);
                    // The decrement test exits once R3 turns negative, so a start of 3 gives four
                    // passes (after-values 2, 1, 0, −1). V comes out false here, so N alone
                    // decides.
                    ctx.R3 = (ctx.R3 - 1);
                    {
                        uint @result = ctx.R3;
                        ctx.N = (int)@result < 0;
                        ctx.V = (int)((ctx.R3 ^ 0) & (ctx.R3 ^ @result)) < 0;
                    }
                    if (ctx.N != ctx.V)
                        break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // The second pass depends on the byte at offset 0x65C of the structure whose
                // pointer is stored at 0x0203B418 (R8 still holds that address); it runs only when
                // that byte is zero.
                Cycles += 3 + ROMFetch(3, 1, 2, 1, 2);
                ctx.R2 = ctx.R8;
                ctx.R0 = Word(ctx.R2, 0x18C018C0);
                ctx.R3 = 0x0000065C;
                ctx.R0 = (ctx.R0 + ctx.R3);
                ctx.R0 = Read8(ctx.R0, 0xD112D112);
                {
                    uint @result = ctx.R0;
                    ctx.Z = @result == 0;
                }
                if (ctx.Z == false)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Appends after the entries already placed: the cursor starts at list base +
                    // R4×4, so two earlier entries put it at SP+36. A remaining candidate moves
                    // when its byte at offset 4 equals 0x41, and its candidate slot is zeroed as
                    // before.
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R6 = 0;
                    ctx.R2 = (ctx.R13 + 12);
                    ctx.R0 = (ctx.R4 << 2);
                    ctx.R1 = Word((ctx.R13 + 48), 0x23032303);
                    ctx.R5 = (ctx.R0 + ctx.R1);
                    ctx.R3 = 3;
                    while (true)
                    {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = Word(ctx.R2, 0xD005D005);
                        {
                            uint @result = ctx.R1;
                            ctx.Z = @result == 0;
                        }
                        if (ctx.Z != false)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                            // The 0x41 test subtracts and checks only Z, so only an exact match
                            // moves the record.
                            ctx.R0 = Read8((ctx.R1 + 4), 0xD102D102);
                            {
                                uint @result = ctx.R0 - 0x00000041;
                                ctx.Z = @result == 0;
                            }
                            if (ctx.Z == false)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(0, 1, 1, 1, 0);
                                Write32((ctx.R2 + 0), ctx.R6);
                                {
                                    uint temp_r5 = ctx.R5;
                                    Write32(temp_r5, ctx.R1);
                                    ctx.R5 = (temp_r5 + 4);
                                    ctx.R4 = (ctx.R4 + 1);
                                }
                            }
                        }
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = (ctx.R2 + 4);
                        ctx.R3 = (ctx.R3 - 1);
                        {
                            uint @result = ctx.R3;
                            ctx.N = (int)@result < 0;
                            ctx.V = (int)((ctx.R3 ^ 0) & (ctx.R3 ^ @result)) < 0;
                        }
                        if (ctx.N != ctx.V)
                            break;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Final pass, always run: every candidate still non-null is appended in slot
                // order. The list therefore holds records with a nonzero byte at +2 first, then
                // those with 0x41 at +4 (when that pass ran), then the rest. Each record appears
                // at most once because each move zeroes its source slot, so no more than four
                // entries are placed.
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R5 = 0;
                ctx.R2 = (ctx.R13 + 12);
                ctx.R0 = (ctx.R4 << 2);
                ctx.R3 = Word((ctx.R13 + 48), 0x23032303);
                ctx.R0 = (ctx.R0 + ctx.R3);
                ctx.R3 = 3;
                while (true)
                {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // No byte test in this pass: any remaining non-null candidate is moved.
                    ctx.R1 = Word(ctx.R2, 0xD002D002);
                    {
                        uint @result = ctx.R1;
                        ctx.Z = @result == 0;
                    }
                    if (ctx.Z != false)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(0, 1, 1, 1, 0);
                        Write32((ctx.R2 + 0), ctx.R5);
                        {
                            uint temp_r0 = ctx.R0;
                            Write32(temp_r0, ctx.R1);
                            ctx.R0 = (temp_r0 + 4);
                            ctx.R4 = (ctx.R4 + 1);
                        }
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = (ctx.R2 + 4);
                    ctx.R3 = (ctx.R3 - 1);
                    {
                        uint @result = ctx.R3;
                        ctx.N = (int)@result < 0;
                        ctx.V = (int)((ctx.R3 ^ 0) & (ctx.R3 ^ @result)) < 0;
                    }
                    if (ctx.N != ctx.V)
                        break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Zero-fills the ordered list from slot R4 through slot 3, reading the list base
                // from SP+48, with the same guard as the candidate fill.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    uint Rn = ctx.R4;
                    uint Rm = 0x00000003;
                    uint @result = Rn - Rm;
                    ctx.N = (int)@result < 0;
                    ctx.Z = @result == 0;
                    ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                }
                if (ctx.Z == false && ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    ctx.R0 = ctx.R4 << 2;
                    ctx.R2 = Word((ctx.R13 + 48), 0xC002C002);
                    ctx.R0 = (ctx.R0 + ctx.R2);
                    while (true)
                    {
                        {
                            Cycles += ROMFetch(2, 1, 1, 0, 0);
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            {
                                uint temp_r0 = ctx.R0;
                                Write32(temp_r0, ctx.R1);
                                ctx.R0 = (temp_r0 + 4);
                                ctx.R4 = (ctx.R4 + 1);
                            }
                        }
                        {
                            uint Rn = ctx.R4;
                            uint Rm = 0x00000003;
                            uint @result = Rn - Rm;
                            ctx.N = (int)@result < 0;
                            ctx.Z = @result == 0;
                            ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                        }
                        if (ctx.Z == false && ctx.N == ctx.V)
                            break;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Main loop over the four ordered-list slots, with R3 as the slot index.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 0;
                while (true)
                {
                    Cycles += 2 + ROMFetch(4, 1, 3, 0, 2);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = (ctx.R3 << 2);
                    ctx.R4 = Word((ctx.R13 + 48), 0x68006800);
                    ctx.R0 = (ctx.R4 + ctx.R0);
                    // Reads slot R3 of the ordered list: the base from SP+48 plus index×4, so slot
                    // 2 is SP+36.
                    ctx.R0 = Word(ctx.R0, 0x1C581C58);
                    // R8 holds this slot's record pointer through the searches and calls below,
                    // while the low registers are reloaded from the stack after calls.
                    ctx.R8 = ctx.R0;
                    ctx.R0 = (ctx.R3 + 1);
                    // The next index is stored at SP+52 before the null test, so the loop test at
                    // the end can reload it on every path, including an empty slot.
                    Write32((ctx.R13 + 52), ctx.R0);
                    ctx.R1 = ctx.R8;
                    {
                        uint @result = ctx.R1;
                        ctx.Z = @result == 0;
                    }
                    // An empty slot (zero pointer) skips normalisation, searching and spawning and
                    // goes straight to the loop test.
                    if (ctx.Z != false)
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                        // Normalises the signed halfword at record+14: the values 0x179, 0x17B and
                        // 0x17A are each replaced by 0x178 (0xBC shifted left by one), and any
                        // other value is left as it is. R0 steps 0x179, then 0x17B, then 0x17A
                        // between the three compares.
                        ctx.R2 = 0x0000000E;
                        ctx.R1 = SignedHalfword((ctx.R1 + ctx.R2), 0x42814281);
                        ctx.R0 = 0x00000179;
                        // The store flag starts true and is cleared only when none of the three
                        // values matched.
                        bool store = true;
                        {
                            uint Rn = ctx.R1;
                            uint Rm = ctx.R0;
                            uint @result = Rn - Rm;
                            ctx.Z = @result == 0;
                        }
                        if (ctx.Z != false)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (ctx.R0 + 2);
                            {
                                uint Rn = ctx.R1;
                                uint Rm = ctx.R0;
                                uint @result = Rn - Rm;
                                ctx.Z = @result == 0;
                            }
                            if (ctx.Z != false)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = (ctx.R0 - 0x00000001);
                                {
                                    uint Rn = ctx.R1;
                                    uint Rm = ctx.R0;
                                    uint @result = Rn - Rm;
                                    ctx.Z = @result == 0;
                                }
                                if (ctx.Z == false)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    store = false;
                                }
                            }
                        }

                        if (store)
                        {
                            Cycles += ROMFetch(3, 1, 0, 0, 0);
                            ctx.R0 = 0x000000BC;
                            ctx.R0 = (ctx.R0 << 1);
                            ctx.R4 = ctx.R8;
                            Write16((ctx.R4 + 14), (ushort)ctx.R0);
                        }

                        // Reads the first entry of the offset table at 0x080F4598. The table is a
                        // run of four-byte entries ended by one whose low halfword is 0x63, so a
                        // table that ends immediately skips the first search.
                        Cycles += 4 + ROMFetch(3, 3, 3, 2, 2);
                        ctx.R0 = 0x080F4598;
                        // R2 and R0 are two views of the same entry: the full word, later split
                        // into coordinates, and the signed low halfword for the end test.
                        ctx.R2 = Word(ctx.R0, 0x5E405E40);
                        ctx.R1 = 0;
                        ctx.R0 = SignedHalfword((ctx.R0 + ctx.R1), 0x930D930D);
                        // Stores the next slot index again; R3 is then reused as the table
                        // pointer.
                        ctx.R3 = (ctx.R3 + 1);
                        Write32((ctx.R13 + 52), ctx.R3);
                        ctx.R3 = 0x080F4598;
                        // The spawn flag is set only when a search accepts a position; the second
                        // search runs only while it is still false.
                        bool spawn = false;
                        {
                            uint @result = ctx.R0 - 0x00000063;
                            ctx.Z = @result == 0;
                        }
                        if (ctx.Z != false)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // First search: R9 keeps the address 0x0203B418, R10 the offset 0xE218
                            // and R5 walks the table entries.
                            Cycles += 2 + ROMFetch(3, 2, 2, 0, 2);
                            ctx.R4 = 0x0203B418;
                            ctx.R9 = ctx.R4;
                            ctx.R0 = 0x0000E218;
                            ctx.R10 = ctx.R0;
                            ctx.R5 = ctx.R3;
                            while (true)
                            {
                                Cycles += 4 + ROMFetch(8, 2, 6, 0, 4);
                                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                                // Splits the entry into signed halves: R7 is the low halfword
                                // sign-extended and R6 the high halfword by arithmetic shift, so
                                // entry 0x0001FFFF gives R7 = −1 and R6 = 1.
                                ctx.R0 = (ctx.R2 << 16);
                                ctx.R7 = (uint)(((int)ctx.R0) >> 16);
                                ctx.R4 = ctx.R9;
                                ctx.R1 = Word(ctx.R4, 0x19081908);
                                ctx.R4 = ctx.R10;
                                ctx.R0 = (ctx.R1 + ctx.R4);
                                ctx.R4 = 0;
                                // GetTile is called with R0 = low half + the signed halfword at
                                // pointer+0xE218 and R1 = high half + the one at pointer+0xE21A,
                                // both reread through 0x0203B418 on every pass.
                                ctx.R0 = SignedHalfword((ctx.R0 + ctx.R4), 0x14161416);
                                ctx.R0 = (ctx.R7 + ctx.R0);
                                ctx.R6 = (uint)(((int)ctx.R2) >> 16);
                                ctx.R2 = 0x0000E21A;
                                ctx.R1 = (ctx.R1 + ctx.R2);
                                ctx.R4 = 0;
                                ctx.R1 = SignedHalfword((ctx.R1 + ctx.R4), 0x930E930E);
                                {
                                    uint Rn = ctx.R6;
                                    uint Rm = ctx.R1;
                                    uint @result = Rn + Rm;
                                    ctx.N = (int)@result < 0;
                                    ctx.Z = @result == 0;
                                    ctx.C = @result < Rn;
                                    ctx.V = (int)((Rn ^ @result) & (Rm ^ @result)) < 0;
                                    ctx.R1 = @result;
                                }
                                // Saves the table pointer in R3 at SP+56; it is reloaded right
                                // after GetTile and again after sub_807034C.
                                Write32((ctx.R13 + 56), ctx.R3);
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0806B2F7;
                                Funcs.GetTile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806B2F6u)) return;
                                Cycles += 3 + ROMFetch(2, 0, 1, 2, 1);
                                ctx.R1 = ctx.R0;
                                // A position qualifies here only if its tile's byte at offset 9
                                // equals the reference byte saved at SP+44.
                                ctx.R0 = Read8((ctx.R1 + 9), 0x9A0B9A0B);
                                ctx.R3 = Word((ctx.R13 + 56), 0x42904290);
                                ctx.R2 = Word((ctx.R13 + 44), 0xD120D120);
                                {
                                    uint Rn = ctx.R0;
                                    uint Rm = ctx.R2;
                                    uint @result = Rn - Rm;
                                    ctx.Z = @result == 0;
                                    ctx.C = Rn >= Rm;
                                    ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                                }
                                // A tile whose byte differs moves on to the next entry without
                                // calling sub_807034C.
                                if (ctx.Z == false)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 1 + ROMFetch(2, 0, 2, 0, 1);
                                    // Calls sub_807034C with R0 = the signed halfword at record+14
                                    // (after any normalisation above), R1 = the tile pointer from
                                    // GetTile and R2 = 14.
                                    ctx.R4 = ctx.R8;
                                    {
                                        uint @result = 0x0000000E;
                                        ctx.N = (int)@result < 0;
                                        ctx.Z = @result == 0;
                                        ctx.R2 = @result;
                                    }
                                    ctx.R0 = SignedHalfword((ctx.R4 + ctx.R2), 0xF820F820);
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x0806B30D;
                                    Funcs.sub_807034C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806B30Cu)) return;
                                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                    // The shift pair keeps only bits 0–7 of the result, so
                                    // 0x00000100 becomes 0 and counts as acceptance.
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R4 = ctx.R0 >> 24;
                                    ctx.R3 = Word((ctx.R13 + 56), 0xD116D116);
                                    {
                                        uint @result = ctx.R4;
                                        ctx.Z = @result == 0;
                                    }
                                    // A nonzero low byte rejects the position and the search
                                    // continues with the next entry.
                                    if (ctx.Z == false)
                                    {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        // On acceptance, loads what the spawn block expects: R0 =
                                        // the record's halfword at +14, R2 = the word at
                                        // 0x0203B418 and R3 = 0xE218, with R7 and R6 still holding
                                        // this entry's offsets and R4 zero.
                                        Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                                        ctx.R3 = ctx.R8;
                                        ctx.R1 = 0x0000000E;
                                        ctx.R0 = SignedHalfword((ctx.R3 + ctx.R1), 0x681A681A);
                                        ctx.R3 = ctx.R9;
                                        ctx.R2 = Word(ctx.R3, 0xE041E041);
                                        ctx.R3 = ctx.R10;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        spawn = true;
                                        break;
                                    }
                                }
                                // Advances to the next four-byte entry and ends the search when
                                // its low halfword is 0x63. R3 then holds the table start again
                                // through the reload after GetTile.
                                Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                                ctx.R5 = (ctx.R5 + 4);
                                ctx.R2 = Word(ctx.R5, 0x5F285F28);
                                ctx.R4 = 0;
                                ctx.R0 = SignedHalfword((ctx.R5 + ctx.R4), 0xD1C0D1C0);
                                {
                                    uint Rn = ctx.R0;
                                    uint Rm = 0x00000063;
                                    uint @result = Rn - Rm;
                                    ctx.Z = @result == 0;
                                }
                                if (ctx.Z != false)
                                    break;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }

                        // When the first search found nothing, Z is set from R0 = 0, which leads
                        // into the second search.
                        if (!spawn)
                        {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0;
                            {
                                uint @result = ctx.R0;
                                ctx.Z = @result == 0;
                            }
                            if (ctx.Z == false)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                                // Reloads the first table entry through R3. If its low halfword is
                                // 0x63, neither search can match and this slot spawns nothing.
                                ctx.R2 = Word(ctx.R3, 0x5E585E58);
                                ctx.R1 = 0;
                                ctx.R0 = SignedHalfword((ctx.R3 + ctx.R1), 0xD043D043);
                                {
                                    uint @result = ctx.R0 - 0x00000063;
                                    ctx.Z = @result == 0;
                                }
                                if (ctx.Z != false)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(2, 2, 1, 0, 2);
                                    ctx.R3 = 0x0203B418;
                                    ctx.R9 = ctx.R3;
                                    ctx.R5 = 0x080F4598;
                                    // R5 restarts at the table start and R9 keeps 0x0203B418. R10
                                    // is set only when the first search ran, so this search loads
                                    // 0xE218 itself on each pass. No tile byte is compared here,
                                    // so any position sub_807034C accepts is taken.
                                    while (true)
                                    {
                                        Cycles += 5 + ROMFetch(10, 2, 4, 1, 4);
                                        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                                        ctx.R0 = (ctx.R2 << 16);
                                        ctx.R7 = (uint)(((int)ctx.R0) >> 16);
                                        ctx.R4 = ctx.R9;
                                        ctx.R1 = Word(ctx.R4, 0x18C818C8);
                                        ctx.R3 = 0x0000E218;
                                        ctx.R0 = (ctx.R1 + ctx.R3);
                                        ctx.R4 = 0;
                                        ctx.R0 = SignedHalfword((ctx.R0 + ctx.R4), 0x14161416);
                                        ctx.R0 = (ctx.R7 + ctx.R0);
                                        ctx.R6 = (uint)(((int)ctx.R2) >> 16);
                                        ctx.R2 = 0x0000E21A;
                                        ctx.R1 = (ctx.R1 + ctx.R2);
                                        ctx.R3 = 0;
                                        ctx.R1 = SignedHalfword((ctx.R1 + ctx.R3), 0xF7DEF7DE);
                                        {
                                            uint Rn = ctx.R6;
                                            uint Rm = ctx.R1;
                                            uint @result = Rn + Rm;
                                            ctx.N = (int)@result < 0;
                                            ctx.Z = @result == 0;
                                            ctx.C = @result < Rn;
                                            ctx.V = (int)((Rn ^ @result) & (Rm ^ @result)) < 0;
                                            ctx.R1 = @result;
                                        }
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x0806B389;
                                        // The unwind check here resumes at 0x0806B388; GetTile's
                                        // tile pointer is then moved to R1 as the second argument
                                        // to sub_807034C.
                                        Funcs.GetTile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806B388u)) return;
                                        Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
                                        {
                                            uint Rn = ctx.R0;
                                            uint Rm = 0;
                                            uint @result = Rn + Rm;
                                            ctx.C = @result < Rn;
                                            ctx.V = (int)((Rn ^ @result) & (Rm ^ @result)) < 0;
                                            ctx.R1 = @result;
                                        }
                                        ctx.R4 = ctx.R8;
                                        {
                                            uint @result = 0x0000000E;
                                            ctx.N = (int)@result < 0;
                                            ctx.Z = @result == 0;
                                            ctx.R2 = @result;
                                        }
                                        ctx.R0 = SignedHalfword((ctx.R4 + ctx.R2), 0xFFDCFFDC);
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x0806B395;
                                        Funcs.sub_807034C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806B394u)) return;
                                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                                        // As in the first search, only the low byte of
                                        // sub_807034C's result decides, and zero accepts the
                                        // position.
                                        ctx.R0 = ctx.R0 << 24;
                                        ctx.R4 = ctx.R0 >> 24;
                                        {
                                            uint @result = ctx.R4;
                                            ctx.Z = @result == 0;
                                        }
                                        if (ctx.Z == false)
                                        {
                                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            // Same register setup as the first search's
                                            // acceptance, with R3 loaded with 0xE218 directly.
                                            Cycles += 3 + ROMFetch(3, 1, 1, 1, 2);
                                            ctx.R3 = ctx.R8;
                                            ctx.R1 = 0x0000000E;
                                            ctx.R0 = SignedHalfword((ctx.R3 + ctx.R1), 0x681A681A);
                                            ctx.R3 = ctx.R9;
                                            ctx.R2 = Word(ctx.R3, 0x18D118D1);
                                            ctx.R3 = 0x0000E218;
                                            spawn = true;
                                            break;
                                        }
                                        Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                                        ctx.R5 = (ctx.R5 + 4);
                                        ctx.R2 = Word(ctx.R5, 0x5F285F28);
                                        ctx.R4 = 0;
                                        ctx.R0 = SignedHalfword((ctx.R5 + ctx.R4), 0xD1BED1BE);
                                        {
                                            uint Rn = ctx.R0;
                                            uint Rm = 0x00000063;
                                            uint @result = Rn - Rm;
                                            ctx.Z = @result == 0;
                                        }
                                        if (ctx.Z != false)
                                            break;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                }
                            }
                        }

                        // Spawns at the accepted position with R1 = entry low half + the halfword
                        // at pointer+0xE218, R2 = entry high half + the one at pointer+0xE21A, R3
                        // = the record pointer and R0 = its halfword at +14. With halfwords 10 and
                        // 7 at those offsets and entry 0x0001FFFF, the call gets R1 = 9 and R2 =
                        // 8.
                        if (spawn)
                        {
                            Cycles += 3 + ROMFetch(6, 3, 5, 1, 3);
                            ctx.R1 = (ctx.R2 + ctx.R3);
                            ctx.R3 = 0;
                            ctx.R1 = SignedHalfword((ctx.R1 + ctx.R3), 0x4B094B09);
                            ctx.R1 = (ctx.R7 + ctx.R1);
                            ctx.R3 = 0x0000E21A;
                            ctx.R2 = (ctx.R2 + ctx.R3);
                            ctx.R3 = 0;
                            ctx.R2 = SignedHalfword((ctx.R2 + ctx.R3), 0x94009400);
                            {
                                uint Rn = ctx.R6;
                                uint Rm = ctx.R2;
                                uint @result = Rn + Rm;
                                ctx.C = @result < Rn;
                                ctx.V = (int)((Rn ^ @result) & (Rm ^ @result)) < 0;
                                ctx.R2 = @result;
                            }
                            // The stack arguments are 0, 1, 0 at SP+0, SP+4 and SP+8; R4 is zero
                            // here because both searches accept only a zero result byte.
                            Write32((ctx.R13 + 0), ctx.R4);
                            {
                                uint @result = 0x00000001;
                                ctx.N = (int)@result < 0;
                                ctx.Z = @result == 0;
                                ctx.R3 = @result;
                            }
                            Write32((ctx.R13 + 4), ctx.R3);
                            Write32((ctx.R13 + 8), ctx.R4);
                            ctx.R3 = ctx.R8;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0806B3C9;
                            // After SpawnTeamMember returns, control falls through to the
                            // slot-loop test, so at most one position is spawned per record.
                            Funcs.SpawnTeamMember(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806B3C8u)) return;
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }

                    // Reloads the next slot index from SP+52 and compares it with 3. Index 4 after
                    // slot 3 ends the loop; otherwise R3 carries the index into the next pass.
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R3 = Word((ctx.R13 + 52), 0xDC00DC00);
                    {
                        uint Rn = ctx.R3;
                        uint Rm = 0x00000003;
                        uint @result = Rn - Rm;
                        ctx.N = (int)@result < 0;
                        ctx.Z = @result == 0;
                        ctx.C = Rn >= Rm;
                        ctx.V = (int)((Rn ^ Rm) & (Rn ^ @result)) < 0;
                    }
                    if (ctx.Z == false && ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }

                // Once all four slots are done, sub_806B678 is called with no registers loaded for
                // it, so it sees R0–R3 as the last pass left them.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806B3F5;
                Funcs.sub_806B678(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806B3F4u)) return;
                Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                // Frees the 60-byte frame, then pops the saved R8–R10 words into R3–R5 and copies
                // them back before R4–R7 are restored from the next four words.
                ctx.R13 = (ctx.R13 + 60);
                {
                    uint temp_r13 = ctx.R13;
                    ctx.R3 = Read32((temp_r13 + 0), 0x46A146A1);
                    ctx.R4 = Read32((temp_r13 + 4), 0x46A146A1);
                    ctx.R5 = Read32((temp_r13 + 8), 0x46A146A1);
                    Cycles -= SequentialSaving(temp_r13, 3);
                    ctx.R13 = (temp_r13 + 12);
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint temp_r13 = ctx.R13;
                    ctx.R4 = Read32((temp_r13 + 0), 0x47004700);
                    ctx.R5 = Read32((temp_r13 + 4), 0x47004700);
                    ctx.R6 = Read32((temp_r13 + 8), 0x47004700);
                    ctx.R7 = Read32((temp_r13 + 12), 0x47004700);
                    Cycles -= SequentialSaving(temp_r13, 4);
                    ctx.R13 = (temp_r13 + 16);
                }
                {
                    uint temp_r13 = ctx.R13;
                    // Pops the saved R14 into R0 as the jump target, so R0 carries no result back.
                    ctx.R0 = Read32((temp_r13 + 0), 0xB5F0B5F0);
                    ctx.R13 = (temp_r13 + 4);
                }
                // Charges JumpCycles using the target's Thumb bit. A target equal to the entry
                // return address simply returns to the caller. A target inside this routine's own
                // range 0x0806B16A..0x0806B403 raises a JumpError; the single unsigned compare
                // covers this because addresses below the base wrap to large values. Any other
                // target goes to IndirectJump.
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != lr)
                {
                    if ((target & ~1u) - 0x0806B16Au < 0x29Au) throw Recomp.JumpError("sub_806B168", 0x0806B402u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

        }
    }
}
