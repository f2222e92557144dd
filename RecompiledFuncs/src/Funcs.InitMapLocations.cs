/*
 * Builds, for each of 32 records, eight link slots, then sets up one selected record. The work
 * goes through the emulated Thumb registers in ctx, through emulated memory and through the cycle
 * scheduler. Let P be the word at 0x203B0E4. The first pass does three things for each 80-byte
 * record at P + 0x4018 + 80*i: it clears the record's slots, writes its leading flag byte from
 * IsFriendAreaShownOnMap results, and calls AxResInitFile for each flagged record. The second pass
 * reads those flag bytes, so it must come after the first; it fills each flagged record's slots
 * from direct links, from two words in P's block, and from the nearest flagged record in each
 * slot's angle range. The end stores the selected index and its halfword pair into P's block,
 * calls the two FriendAreasMap routines and returns through the popped link value.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes the byte argument in R0 and the return address in R14. It uses 96 bytes of
            /// stack below R13 and puts R4-R10 and R13 back before it returns. On a normal return,
            /// R0 holds the popped return address rather than a result.
            /// </summary>
            public static void InitMapLocations(RecompContext ctx)
            {
                // Bit 0 of the link value can carry the Thumb state bit. Clearing it gives the
                // plain address that the popped value is compared with at the end, so an ordinary
                // return needs no IndirectJump.
                uint returnAddress = ctx.R14 & ~1u;
                uint lhs, rhs, result;
                // Charges the entry block's cycles and services any scheduler events that have
                // come due. Every loop head below repeats this check, so no loop can run far past
                // NextEvent without events being handled.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 6, 5, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    HandleEvents(ctx);
                // Emulates push {r4-r7,r14}: five words go below the current stack pointer, with
                // the lowest register at the lowest address. R13 drops by 20 only after all five
                // stores.
                uint n_psp = ctx.R13; // push {r4-r7,r14}
                // The cost of the five consecutive stores is lowered by the sequential-access
                // saving for a run of that length.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(n_psp - 20, 5);
                Memory.Write32(n_psp - 20, ctx.R4);
                Memory.Write32(n_psp - 16, ctx.R5);
                Memory.Write32(n_psp - 12, ctx.R6);
                Memory.Write32(n_psp - 8, ctx.R7);
                Memory.Write32(n_psp - 4, ctx.R14);
                ctx.R13 -= 20;
                // Thumb push cannot name R8-R10. They are copied into R5-R7, which are already
                // saved, and pushed as a second group. The epilogue reverses this through R3-R5.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint n_psp_1 = ctx.R13; // push {r5-r7}
                Scheduler.Cycles -= CPUTiming.SequentialSaving(n_psp_1 - 12, 3);
                Memory.Write32(n_psp_1 - 12, ctx.R5);
                Memory.Write32(n_psp_1 - 8, ctx.R6);
                Memory.Write32(n_psp_1 - 4, ctx.R7);
                // The second push is finished here; the next line opens the local frame.
                ctx.R13 -= 12;
                // Reserves a 64-byte frame. Slots used: 0x0-0x8 stack words for AxResInitFile,
                // 0xC/0x10 the pair passed to Atan2_4096, 0x14 the argument byte, 0x18 the
                // selected index, 0x1C the current 32-byte record, 0x20/0x24 best index and best
                // squared distance, 0x28/0x2C saved loop counters, 0x30 slot byte offset, 0x34
                // selected index times 32, 0x38 running record offset, 0x3C a spill.
                ctx.R13 -= 0x40;
                // Only the low byte of the argument is kept. It is later compared with bytes from
                // Read8, so an argument of 0x105 would match a byte of 5.
                ctx.R0 = (byte)(ctx.R0);
                Memory.Write32(ctx.R13 + 0x14, ctx.R0);
                ctx.R0 = 0;
                // The selected index starts at 0. If no passing byte ever equals the argument, the
                // final step uses record 0.
                Memory.Write32(ctx.R13 + 0x18, ctx.R0);
                // R8 is the first-pass record index i, running from 0.
                ctx.R8 = ctx.R0;
                ctx.R1 = 0x203B0E4;
                // R9 holds the address 0x203B0E4 for the whole first pass. The word stored there
                // (P) is reread each time it is needed.
                ctx.R9 = ctx.R1;
                ctx.R2 = 0x4018;
                // Offset of record 0 in the 80-byte array. It grows by 80 per record, so record i
                // sits at P + 0x4018 + 80*i; for example, i = 2 gives P + 0x40B8.
                Memory.Write32(ctx.R13 + 0x38, ctx.R2);
                do
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 1, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);
                    // Both flags are reset for each record. R7 becomes 1 once any of the eight
                    // bytes passes the IsFriendAreaShownOnMap test. R10 becomes 1 once such a
                    // passing byte is zero.
                    ctx.R7 = 0;
                    ctx.R3 = 0;
                    ctx.R10 = ctx.R3;
                    ctx.R4 = ctx.R9;
                    ctx.R0 = Word(ctx.R4, 0x18461846);
                    ctx.R1 = Word(ctx.R13 + 0x38, 0x4A264A26);
                    // R6 is the current 80-byte record: P plus the running offset from SP+0x38.
                    ctx.R6 = ctx.R0 + ctx.R1;
                    ctx.R2 = 16404;
                    // The word at P + 16404 (0x4014) is the base of an array of 32-byte records.
                    ctx.R0 += ctx.R2;
                    ctx.R3 = ctx.R8;
                    ctx.R1 = ctx.R3 << 5;
                    ctx.R0 = Word(ctx.R0, 0x1CB11CB1);
                    // R2 is that base plus 32*i, the 32-byte record paired with record i.
                    ctx.R2 = ctx.R0 + ctx.R1;
                    // R1 walks the eight halfword slots that begin at offset 2 of the 80-byte
                    // record. R5 counts down from 7.
                    ctx.R1 = ctx.R6 + 2;
                    ctx.R5 = 7;
                    do
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            HandleEvents(ctx);
                        // The halfword is read and ORed with 0xFFFF, so 0xFFFF is stored whatever
                        // was there. A slot holding 0xFFFF reads as -1 when sign-extended, and the
                        // second pass treats that as empty.
                        ctx.R0 = Halfword(ctx.R1, 0x43204320);
                        ctx.R4 = 65535;
                        ctx.R0 |= ctx.R4;
                        Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                        ctx.R1 = ctx.R1 + 2;
                        ctx.R5 = ctx.R5 - 1;
                        // The loop ends once R5 goes negative after its decrement. It therefore
                        // runs for R5 = 7 down to 0, filling eight slots at byte offsets 2 through
                        // 16.
                        ctx.N = (int)ctx.R5 < 0;
                        ctx.V = false;
                        if (ctx.N != ctx.V)
                        {
                            break;
                        }
                        // These cycles are added only when the loop repeats.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R5 = j indexes eight bytes starting at offset 8 of the 32-byte record; R1 is
                    // the address of the first of them.
                    ctx.R5 = 0;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 8;
                    do
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            HandleEvents(ctx);
                        lhs = ctx.R1;
                        rhs = ctx.R5;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        // R4 becomes the address of byte j (R1 + j). The flags set here are
                        // overwritten before anything reads them.
                        ctx.R4 = result;
                        // Byte j is passed in R0 to IsFriendAreaShownOnMap.
                        ctx.R0 = Memory.Read8(ctx.R4, 0xF000F000); // ldrb r0, [r4, #0]
                        // R1 is spilled to SP+0x3C because the call may change it, and it is
                        // reloaded right after.
                        Memory.Write32(ctx.R13 + 0x3C, ctx.R1);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets the return point with bit 0 set for Thumb state. TryResumeAt
                        // gets the same address with that bit clear.
                        ctx.R14 = 0x800FCBB; // bl
                        Funcs.IsFriendAreaShownOnMap(ctx);
                        // If unwinding is in progress and execution cannot resume at the call's
                        // return point, the method returns at once. It then skips the rest of the
                        // work and the register restores.
                        if (IsUnwinding && !TryResumeAt(0x800FCBA)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // Shifting left by 24 drops all but the low byte of the result. Only bits
                        // 0-7 decide whether the byte passed.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R1 = Word(ctx.R13 + 0x3C, 0xD010D010);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // The byte is read again through R4, relying on R4 holding the same
                            // address after the call. It is then compared with the argument byte
                            // saved at SP+0x14.
                            ctx.R0 = Memory.Read8(ctx.R4, 0x42B842B8); // ldrb r0, [r4, #0]
                            ctx.R7 = Word(ctx.R13 + 0x14, 0xD101D101);
                            ctx.Z = ctx.R0 - ctx.R7 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R2 = ctx.R8;
                                // A match stores i as the selected index. A later matching record
                                // overwrites it, so the last matching record is what remains.
                                Memory.Write32(ctx.R13 + 0x18, ctx.R2);
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // This zero test is separate from the argument match. A passing byte
                            // of value 0 also records i and sets R10.
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                                ctx.R3 = ctx.R9;
                                ctx.R0 = Word(ctx.R3, 0x19001900);
                                ctx.R4 = 18980;
                                // R0 is P + 18980 (0x4A24). The last record with a passing zero
                                // byte is the index left at that word.
                                ctx.R0 += ctx.R4;
                                ctx.R7 = ctx.R8;
                                Memory.Write32(ctx.R0, ctx.R7);
                                ctx.R0 = 1;
                                // R10 = 1 makes this record's AxResInitFile call use 12 instead of
                                // 1 in R2.
                                ctx.R10 = ctx.R0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // R7 = 1 marks that at least one byte of this record passed.
                            ctx.R7 = 1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 1;
                        lhs = ctx.R5;
                        rhs = 7;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // !Z && N == V is the signed greater-than test. So j runs from 0 through
                        // 7, and the loop stops when j reaches 8.
                        if (!ctx.Z && (ctx.N == ctx.V))
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R7 == 0;
                    // If no byte passed, the record's first byte is cleared (R7 is 0 here). The
                    // second pass skips records whose first byte is 0.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write8(ctx.R6, (byte)(ctx.R7));
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 1, 1);
                        ctx.R5 = 0;
                        ctx.R4 = 1;
                        // Otherwise the record's first byte is set to 1, and AxResInitFile is
                        // prepared for this record.
                        Memory.Write8(ctx.R6, (byte)(ctx.R4));
                        ctx.R3 = ctx.R6;
                        // R3 is record + 20; it is moved into R0 as the first argument just before
                        // the call.
                        ctx.R3 = ctx.R3 + 20;
                        ctx.R1 = ctx.R9;
                        ctx.R0 = Word(ctx.R1, 0x22012201);
                        // R1 is the word at offset 8 of the block that P points to.
                        ctx.R1 = Word(ctx.R0 + 8, 0x46574657);
                        ctx.R2 = 1;
                        ctx.R7 = ctx.R10;
                        ctx.Z = ctx.R7 == 0;
                        // R2 is 1 by default, or 12 when R10 shows that a zero byte passed for
                        // this record.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 12;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 2, 0);
                        ctx.R0 = 64;
                        // The words 64, 0 and 1 are written at SP+0, SP+4 and SP+8, the bottom of
                        // the frame, just before the call.
                        Memory.Write32(ctx.R13 + 0, ctx.R0);
                        Memory.Write32(ctx.R13 + 4, ctx.R5);
                        Memory.Write32(ctx.R13 + 8, ctx.R4);
                        // Moves record + 20 into R0 with the flags an add of zero would set. R3 is
                        // then cleared to 0.
                        lhs = ctx.R3;
                        rhs = 0;
                        result = lhs + rhs;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R3 = 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x800FD19; // bl
                        Funcs.AxResInitFile(ctx);
                        // As after the first call, an unwinding that cannot resume here ends the
                        // method early.
                        if (IsUnwinding && !TryResumeAt(0x800FD18)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ctx.R0 = Word(ctx.R13 + 0x38, 0x900E900E);
                    ctx.R0 = ctx.R0 + 80;
                    // Advances the running offset by 80 for the next record.
                    Memory.Write32(ctx.R13 + 0x38, ctx.R0);
                    ctx.R1 = 1;
                    ctx.R8 = ctx.R8 + ctx.R1;
                    ctx.R2 = ctx.R8;
                    lhs = ctx.R2;
                    rhs = 0x1F;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // R8 holds i + 1 here. The pass stops once it exceeds 31, so records 0 through
                    // 31 are each handled once.
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R3 = 0;
                // Second pass: R8 = k restarts at 0 and walks the same 32 records.
                ctx.R8 = ctx.R3;
                ctx.R4 = Word(ctx.R13 + 0x18, 0x940D940D);
                // The selected index times 32 is kept at SP+0x34 for the final lookup of its
                // 32-byte record; for example, index 3 gives offset 96.
                ctx.R4 = ctx.R4 << 5;
                Memory.Write32(ctx.R13 + 0x34, ctx.R4);
                do
                {
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 5, 6, 2, 4);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        HandleEvents(ctx);
                    ctx.R7 = ctx.R8;
                    ctx.R0 = ctx.R7 << 2;
                    ctx.R0 = ctx.R0 + ctx.R8;
                    // (k*4 + k)*16 = 80*k. For example, k = 5 gives 400, so the offset becomes
                    // 0x4018 + 400 = 0x41A8.
                    ctx.R0 = ctx.R0 << 4;
                    ctx.R1 = 0x4018;
                    ctx.R0 += ctx.R1;
                    ctx.R2 = 0x203B0E4;
                    ctx.R1 = Word(ctx.R2, 0x4C614C61);
                    // R3 is the 80-byte record for k, at P plus that offset.
                    ctx.R3 = ctx.R1 + ctx.R0;
                    ctx.R4 = 16404;
                    ctx.R1 += ctx.R4;
                    ctx.R2 = ctx.R7 << 5;
                    ctx.R0 = Word(ctx.R1, 0x90079007);
                    ctx.R0 += ctx.R2;
                    // The 32-byte record for k is saved at SP+0x1C. Its signed halfwords at
                    // offsets 4 and 6 serve as the reference pair for this record's distances.
                    Memory.Write32(ctx.R13 + 0x1C, ctx.R0);
                    // Reads the flag byte written by the first pass.
                    ctx.R0 = Memory.Read8(ctx.R3, 0x970A970A); // ldrb r0, [r3, #0]
                    ctx.R7 += 1;
                    // k + 1 is stored at SP+0x28 because R7 and R8 are reused inside; it becomes
                    // the next k at the loop's end.
                    Memory.Write32(ctx.R13 + 0x28, ctx.R7);
                    ctx.Z = ctx.R0 == 0;
                    // An unflagged record keeps all eight slots at 0xFFFF from the first pass.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 0, 2);
                        ctx.R5 = 0;
                        ctx.R3 = ctx.R3 + 2;
                        // R10 is record + 2, the slot array. It stays fixed while record k is
                        // processed and is where every link for k is written.
                        ctx.R10 = ctx.R3;
                        ctx.R4 = Word(ctx.R13 + 0x1C, 0x4E574E57);
                        // R4 is the 32-byte record + 16: eight signed halfwords read as candidate
                        // links, one per slot.
                        ctx.R4 = ctx.R4 + 16;
                        ctx.R6 = 0x203B0E4;
                        do
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                HandleEvents(ctx);
                            ctx.R0 = ctx.R5 << 1;
                            ctx.R1 = ctx.R10;
                            ctx.R2 = ctx.R1 + ctx.R0;
                            ctx.R1 = 65535;
                            // Slot m is reset to 0xFFFF before its link is checked. It stays empty
                            // unless the check below succeeds.
                            Memory.Write16(ctx.R2, (ushort)(ctx.R1));
                            ctx.R1 = ctx.R4 + ctx.R0;
                            ctx.R3 = Halfword(ctx.R1, 0x5FC85FC8);
                            ctx.R7 = 0;
                            // The same halfword is read twice: unsigned into R3 for storing and
                            // sign-extended into R0 for testing. A value such as 0xFFFF (-1) is
                            // negative and means no link.
                            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R7, 0xDB0BDB0B);
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.V = false;
                            // With V cleared, N != V simply means the value is negative; the sign
                            // tests below use the same pattern.
                            if (ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                                ctx.R1 = ctx.R0;
                                ctx.R0 = ctx.R1 << 2;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = ctx.R0 << 4;
                                ctx.R1 = 0x4018;
                                // A non-negative link t is turned into the offset of record t
                                // (0x4018 + 80*t). The lines after it add P and read record t's
                                // flag byte.
                                ctx.R0 += ctx.R1;
                                ctx.R1 = Word(ctx.R6, 0x78087808);
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R1, 0xD000D000); // ldrb r0, [r1, #0]
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    // Only a link to a flagged record is copied into slot m; the
                                    // unsigned copy in R3 is stored.
                                    Memory.Write16(ctx.R2, (ushort)(ctx.R3));
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R5 = ctx.R5 + 1;
                            lhs = ctx.R5;
                            rhs = 7;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            // Same signed greater-than test as before, so m covers 0 through 7.
                            if (!ctx.Z && (ctx.N == ctx.V))
                            {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } while (true);
                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 3, 3, 3, 3);
                        ctx.R3 = 0x203B0E4;
                        ctx.R2 = Word(ctx.R3, 0x19101910);
                        ctx.R4 = 18984;
                        // R1 is the word at P + 18984 (0x4A28).
                        ctx.R0 = ctx.R2 + ctx.R4;
                        ctx.R1 = Word(ctx.R0, 0x19D019D0);
                        ctx.R7 = 18972;
                        ctx.R0 = ctx.R2 + ctx.R7;
                        // R3 is the word at P + 18972 (0x4A1C).
                        ctx.R3 = Word(ctx.R0, 0xDB10DB10);
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.V = false;
                        // If R1 is negative nothing is written. The next test skips the same way
                        // when R3 is negative.
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.N = (int)ctx.R3 < 0;
                            ctx.V = false;
                            if (ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                                ctx.R0 = ctx.R3 << 2;
                                ctx.R0 = ctx.R0 + ctx.R3;
                                ctx.R0 = ctx.R0 << 4;
                                ctx.R4 = 0x4018;
                                ctx.R0 += ctx.R4;
                                // R3 is used as a record index: the address P + 0x4018 + 80*R3 is
                                // built so that record's flag byte can be checked.
                                ctx.R0 = ctx.R2 + ctx.R0;
                                ctx.R0 = Memory.Read8(ctx.R0, 0xD005D005); // ldrb r0, [r0, #0]
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 0, 0, 0);
                                    ctx.R1 = ctx.R1 + 4;
                                    ctx.R0 = 7;
                                    // The target slot is (R1 + 4) & 7, four steps round from R1
                                    // modulo 8. For example, R1 = 1 gives slot 5 and R1 = 6 gives
                                    // slot 2.
                                    ctx.R1 &= ctx.R0;
                                    ctx.R0 = ctx.R1 << 1;
                                    ctx.R0 = ctx.R0 + ctx.R10;
                                    // R3 is stored in that slot, replacing any direct link put
                                    // there. This runs for every flagged k whose check passes, not
                                    // just one record.
                                    Memory.Write16(ctx.R0, (ushort)(ctx.R3));
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Last slot loop, s = 0..7. Each slot that is still empty gets the nearest
                        // flagged record whose angle falls in that slot's range.
                        ctx.R5 = 0;
                        do
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 3, 3, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                HandleEvents(ctx);
                            ctx.R7 = 1;
                            ctx.R7 = 0u - ctx.R7;
                            // For each slot the best index starts at -1.
                            Memory.Write32(ctx.R13 + 0x20, ctx.R7);
                            ctx.R0 = 0xF423F;
                            // The best squared distance starts at 0xF423F (999999). Only a
                            // candidate whose squared distance is below that can be chosen.
                            Memory.Write32(ctx.R13 + 0x24, ctx.R0);
                            ctx.R0 = ctx.R5 << 1;
                            ctx.R2 = ctx.R10;
                            ctx.R1 = ctx.R2 + ctx.R0;
                            ctx.R3 = 0;
                            ctx.R1 = SignedHalfword(ctx.R1 + ctx.R3, 0x1C6C1C6C);
                            // 2*s goes to SP+0x30 and s + 1 to SP+0x2C, because R0, R4 and R5 are
                            // reused by the search.
                            Memory.Write32(ctx.R13 + 0x30, ctx.R0);
                            ctx.R4 = ctx.R5 + 1;
                            Memory.Write32(ctx.R13 + 0x2C, ctx.R4);
                            ctx.N = (int)(ctx.R1) < 0;
                            ctx.V = false;
                            // A non-negative slot already holds a link and is left alone. Only a
                            // slot still at -1 is searched.
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                // R6 = t runs over all 32 records as candidates.
                                ctx.R6 = 0;
                                do
                                {
                                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 3, 4, 1, 4);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                                        HandleEvents(ctx);
                                    ctx.R0 = ctx.R6 << 2;
                                    ctx.R0 = ctx.R0 + ctx.R6;
                                    ctx.R0 = ctx.R0 << 4;
                                    ctx.R7 = 0x4018;
                                    ctx.R0 += ctx.R7;
                                    ctx.R2 = 0x203B0E4;
                                    ctx.R1 = Word(ctx.R2, 0x4C304C30);
                                    // R3 is candidate t's 80-byte record; R2 becomes its 32-byte
                                    // record, built the same way as for k.
                                    ctx.R3 = ctx.R1 + ctx.R0;
                                    ctx.R4 = 16404;
                                    ctx.R1 += ctx.R4;
                                    ctx.R2 = ctx.R6 << 5;
                                    ctx.R0 = Word(ctx.R1, 0x1C771C77);
                                    ctx.R2 = ctx.R0 + ctx.R2;
                                    ctx.R7 = ctx.R6 + 1;
                                    // R9 holds t + 1 for the loop step, because R7 is reused
                                    // below.
                                    ctx.R9 = ctx.R7;
                                    // The record being filled is never its own candidate.
                                    ctx.Z = ctx.R6 - ctx.R8 == 0;
                                    bool candidate = false;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        // An unflagged candidate is skipped as well; candidate
                                        // stays false in both cases.
                                        ctx.R0 = Memory.Read8(ctx.R3, 0xD100D100); // ldrb r0, [r3, #0]
                                        ctx.Z = ctx.R0 == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 6, 1, 4);
                                            ctx.R1 = 4;
                                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x24042404);
                                            ctx.R3 = Word(ctx.R13 + 0x1C, 0x5F195F19);
                                            ctx.R4 = 4;
                                            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R4, 0x02000200);
                                            ctx.R0 = ctx.R0 - ctx.R1;
                                            ctx.R0 = ctx.R0 << 8;
                                            // dx is the signed halfword at offset 4 of t's 32-byte
                                            // record minus the one for k, shifted left 8 and
                                            // stored at SP+0xC.
                                            Memory.Write32(ctx.R13 + 0xC, ctx.R0);
                                            ctx.R7 = 6;
                                            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R7, 0x5E995E99);
                                            ctx.R2 = 6;
                                            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R2, 0x02000200);
                                            lhs = ctx.R0;
                                            rhs = ctx.R1;
                                            result = lhs - rhs;
                                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                            ctx.R0 = result;
                                            result = ctx.R0 << 8;
                                            ctx.N = (int)result < 0;
                                            ctx.Z = result == 0;
                                            ctx.C = (ctx.R0 & 0x1000000) != 0;
                                            ctx.R0 = result;
                                            // dy is built the same way from offset 6 and stored at
                                            // SP+0x10.
                                            Memory.Write32(ctx.R13 + 0x10, ctx.R0);
                                            // Atan2_4096 receives the address of the pair in R0,
                                            // not the values.
                                            ctx.R0 = ctx.R13 + 0xC;
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x800FE61; // bl
                                            Funcs.Atan2_4096(ctx);
                                            if (IsUnwinding && !TryResumeAt(0x800FE60)) return;
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                            // The result in R0 is kept in R2 as the angle for the
                                            // range tests.
                                            ctx.R2 = ctx.R0;
                                            // The pair is reread from the frame after the call.
                                            ctx.R0 = Word(ctx.R13 + 0xC, 0xDA00DA00);
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.V = false;
                                            if (ctx.N == ctx.V)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                // Each value is divided by 4 rounding toward zero:
                                                // negatives get +3 before the arithmetic shift. For
                                                // example, -2560 becomes -2557 >> 2 = -640, while
                                                // 2560 >> 2 = 640.
                                                ctx.R0 = ctx.R0 + 3;
                                            }
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 0);
                                            ctx.R1 = (uint)((int)ctx.R0 >> 2);
                                            Memory.Write32(ctx.R13 + 0xC, ctx.R1);
                                            ctx.R0 = Word(ctx.R13 + 0x10, 0xDA00DA00);
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.V = false;
                                            if (ctx.N == ctx.V)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R0 + 3;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                            ctx.R0 = (uint)((int)ctx.R0 >> 2);
                                            Memory.Write32(ctx.R13 + 0x10, ctx.R0);
                                            ctx.N = (int)ctx.R1 < 0;
                                            ctx.V = false;
                                            if (ctx.N == ctx.V)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                // Both are then divided by 256 the same way (+255
                                                // for negatives). The net effect is the original
                                                // difference divided by 4, truncated: dx = 10 gives
                                                // 2560, then 640, then 2; dx = -10 gives -2.
                                                ctx.R1 = ctx.R1 + 255;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                            ctx.R1 = (uint)((int)ctx.R1 >> 8);
                                            Memory.Write32(ctx.R13 + 0xC, ctx.R1);
                                            ctx.N = (int)ctx.R0 < 0;
                                            ctx.V = false;
                                            if (ctx.N == ctx.V)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R0 = ctx.R0 + 255;
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                                            ctx.R0 = (uint)((int)ctx.R0 >> 8);
                                            Memory.Write32(ctx.R13 + 0x10, ctx.R0);
                                            // A zero component is replaced by 1, so each squared
                                            // term below is at least 1.
                                            ctx.Z = ctx.R1 == 0;
                                            if (!ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R0 = 1;
                                                Memory.Write32(ctx.R13 + 0xC, ctx.R0);
                                            }
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                            ctx.R0 = Word(ctx.R13 + 0x10, 0xD101D101);
                                            // Same replacement for the second component at
                                            // SP+0x10.
                                            ctx.Z = ctx.R0 == 0;
                                            if (!ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R0 = 1;
                                                Memory.Write32(ctx.R13 + 0x10, ctx.R0);
                                            }
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                            // R7 = 1 marks an angle inside the slot's range. Slot
                                            // 2 takes its own path below.
                                            ctx.R7 = 0;
                                            ctx.Z = ctx.R5 - 2 == 0;
                                            bool checkFlag = true;
                                            if (!ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                                                ctx.R0 = 0x80D3EBC;
                                                ctx.R1 = ctx.R5 << 2;
                                                // The table at 0x80D3EBC holds one pair of signed
                                                // halfwords per slot, 4 bytes apart: a lower bound
                                                // at +0 and an upper bound at +2.
                                                ctx.R1 = ctx.R1 + ctx.R0;
                                                ctx.R3 = 0;
                                                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 0xDC04DC04);
                                                lhs = ctx.R0;
                                                rhs = ctx.R2;
                                                result = lhs - rhs;
                                                ctx.N = (int)result < 0;
                                                ctx.Z = result == 0;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                // A lower bound greater than the angle rejects.
                                                // Otherwise the upper bound must be strictly
                                                // greater, so the accepted range is lower <= angle <
                                                // upper, with the angle used as returned.
                                                if (!ctx.Z && (ctx.N == ctx.V))
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                    ctx.R4 = 2;
                                                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4, 0xDD00DD00);
                                                    lhs = ctx.R0;
                                                    rhs = ctx.R2;
                                                    result = lhs - rhs;
                                                    ctx.N = (int)result < 0;
                                                    ctx.Z = result == 0;
                                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                    if (ctx.Z || (ctx.N != ctx.V))
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                        ctx.R7 = 1;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                                                // Slot 2: R3 = 8 selects the table pair at offset 8
                                                // (2*4), and the angle is first wrapped into
                                                // 0..4095.
                                                ctx.R1 = 4095;
                                                ctx.R4 = 0x80D3EBC;
                                                ctx.R3 = 8;
                                                lhs = ctx.R2;
                                                rhs = ctx.R1;
                                                result = lhs - rhs;
                                                ctx.N = (int)result < 0;
                                                ctx.Z = result == 0;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                if (ctx.Z || (ctx.N != ctx.V))
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                                    // While the angle exceeds 4095, 4096 is subtracted
                                                    // (0xFFFFF000 is -4096); for example, 5000 becomes
                                                    // 904.
                                                    ctx.R0 = 0xFFFFF000;
                                                    do
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                                                            HandleEvents(ctx);
                                                        ctx.R2 = ctx.R2 + ctx.R0;
                                                        lhs = ctx.R2;
                                                        rhs = ctx.R1;
                                                        result = lhs - rhs;
                                                        ctx.N = (int)result < 0;
                                                        ctx.Z = result == 0;
                                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                        // Z || N != V is the signed less-or-equal test, so
                                                        // this loop stops as soon as the angle is 4095 or
                                                        // less.
                                                        if (ctx.Z || (ctx.N != ctx.V))
                                                        {
                                                            break;
                                                        }
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } while (true);
                                                }
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                ctx.N = (int)ctx.R2 < 0;
                                                ctx.V = false;
                                                if (ctx.N == ctx.V)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                    ctx.R0 = 0x80;
                                                    // 0x80 << 5 is 4096. While the angle is negative it
                                                    // adds 4096; for example, -100 becomes 3996.
                                                    ctx.R0 = ctx.R0 << 5;
                                                    do
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                                                            HandleEvents(ctx);
                                                        ctx.R2 = ctx.R2 + ctx.R0;
                                                        ctx.N = (int)ctx.R2 < 0;
                                                        ctx.V = false;
                                                        if (ctx.N == ctx.V)
                                                        {
                                                            break;
                                                        }
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    } while (true);
                                                }
                                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                                // R1 is the table address + 8, the bounds for slot
                                                // 2.
                                                ctx.R1 = ctx.R3 + ctx.R4;
                                                ctx.R3 = 0;
                                                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 0xDB27DB27);
                                                lhs = ctx.R0;
                                                rhs = ctx.R2;
                                                result = lhs - rhs;
                                                ctx.N = (int)result < 0;
                                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                // Slot 2's range can wrap past 4095. An angle above
                                                // the lower bound is accepted at once; otherwise one
                                                // below the upper bound is accepted. The test is
                                                // therefore angle > lower or angle < upper.
                                                if (ctx.N != ctx.V)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    candidate = true;
                                                    checkFlag = false;
                                                }
                                                else
                                                {
                                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                    ctx.R4 = 2;
                                                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4, 0xDD21DD21);
                                                    lhs = ctx.R0;
                                                    rhs = ctx.R2;
                                                    result = lhs - rhs;
                                                    ctx.N = (int)result < 0;
                                                    ctx.Z = result == 0;
                                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                                    if (ctx.Z || (ctx.N != ctx.V))
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        candidate = true;
                                                        checkFlag = false;
                                                    }
                                                }
                                            }
                                            // Reached only when no candidate was decided above; it
                                            // accepts when the plain range check set R7. For slot
                                            // 2, R7 is still 0 here, so a rejected angle stays
                                            // rejected.
                                            if (checkFlag)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                                ctx.Z = ctx.R7 == 0;
                                                if (ctx.Z)
                                                {
                                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    candidate = true;
                                                }
                                            }
                                        }
                                    }
                                    // Candidates are ranked by the reduced pair's squared length:
                                    // x*x + y*y, so x = 3, y = 4 gives 25.
                                    if (candidate)
                                    {
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 4, 1, 4);
                                        ctx.R0 = Word(ctx.R13 + 0xC, 0x43414341);
                                        ctx.R1 = ctx.R0;
                                        // The cost of each multiply is charged from its multiplier
                                        // value.
                                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                                        ctx.R1 = ctx.R0 * ctx.R1;
                                        ctx.R0 = Word(ctx.R13 + 0x10, 0x43474347);
                                        ctx.R7 = ctx.R0;
                                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R7);
                                        ctx.R7 = ctx.R0 * ctx.R7;
                                        ctx.R0 = ctx.R7;
                                        ctx.R1 = ctx.R1 + ctx.R0;
                                        ctx.R0 = Word(ctx.R13 + 0x24, 0xDD01DD01);
                                        lhs = ctx.R0;
                                        rhs = ctx.R1;
                                        result = lhs - rhs;
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0;
                                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                        // Only a strictly smaller distance replaces the best.
                                        // Since t counts upward, the lowest t wins among equal
                                        // distances.
                                        if (ctx.Z || (ctx.N != ctx.V))
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                                            // Stores the new best distance and R6 (t) as the best
                                            // index.
                                            Memory.Write32(ctx.R13 + 0x24, ctx.R1);
                                            Memory.Write32(ctx.R13 + 0x20, ctx.R6);
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // t advances from R9; candidates 0 through 31 are all tried
                                    // before the slot is decided.
                                    ctx.R6 = ctx.R9;
                                    lhs = ctx.R6;
                                    rhs = 0x1F;
                                    result = lhs - rhs;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    if (!ctx.Z && (ctx.N == ctx.V))
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } while (true);
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R1 = Word(ctx.R13 + 0x20, 0xDB02DB02);
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.V = false;
                                // If a best index was found, it is written into slot s, at byte
                                // offset 2*s from SP+0x30, of R10's array. With none, the slot
                                // stays 0xFFFF.
                                if (ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                                    ctx.R0 = Word(ctx.R13 + 0x30, 0x80018001);
                                    ctx.R0 = ctx.R0 + ctx.R10;
                                    Memory.Write16(ctx.R0, (ushort)(ctx.R1));
                                }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // s + 1 comes back from SP+0x2C. The slot loop ends after s = 7.
                            ctx.R5 = Word(ctx.R13 + 0x2C, 0xDC00DC00);
                            lhs = ctx.R5;
                            rhs = 7;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z && (ctx.N == ctx.V))
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } while (true);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R3 = Word(ctx.R13 + 0x28, 0x2B1F2B1F);
                    // k + 1 comes back from SP+0x28 into R8. The pass ends after record 31.
                    ctx.R8 = ctx.R3;
                    lhs = ctx.R3;
                    rhs = 0x1F;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 4, 4, 3, 2);
                ctx.R4 = 0x203B0E4;
                ctx.R1 = Word(ctx.R4, 0x19C819C8);
                ctx.R7 = 19472;
                lhs = ctx.R1;
                rhs = ctx.R7;
                result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                // Final AxResInitFile call: R0 is P + 19472 (0x4C10).
                ctx.R0 = result;
                // R1 is the word at offset 12 of P's block. R2 and R3 are 0, and the stack words
                // are 0, 0 and 1.
                ctx.R1 = Word(ctx.R1 + 12, 0x92009200);
                ctx.R2 = 0;
                Memory.Write32(ctx.R13 + 0, ctx.R2);
                Memory.Write32(ctx.R13 + 4, ctx.R2);
                ctx.R2 = 1;
                Memory.Write32(ctx.R13 + 8, ctx.R2);
                ctx.R2 = 0;
                ctx.N = false;
                ctx.Z = true;
                ctx.R3 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800FF7D; // bl
                Funcs.AxResInitFile(ctx);
                // On unwinding that cannot resume here, the method returns before writing the
                // selected record's data.
                if (IsUnwinding && !TryResumeAt(0x800FF7C)) return;
                Scheduler.Cycles += 12 + CPUTiming.ROMFetch(7, 7, 10, 7, 7);
                // R4 still holds 0x203B0E4 after the call, so R2 is P again.
                ctx.R2 = Word(ctx.R4, 0x18501850);
                ctx.R1 = 18968;
                ctx.R0 = ctx.R2 + ctx.R1;
                ctx.R3 = Word(ctx.R13 + 0x18, 0x4C144C14);
                // The selected index (the last argument match, or 0) is stored at P + 18968
                // (0x4A18).
                Memory.Write32(ctx.R0, ctx.R3);
                ctx.R4 = 19928;
                ctx.R1 = ctx.R2 + ctx.R4;
                ctx.R7 = 16404;
                ctx.R0 = ctx.R2 + ctx.R7;
                ctx.R0 = Word(ctx.R0, 0x18181818);
                ctx.R3 = Word(ctx.R13 + 0x34, 0x68406840);
                ctx.R0 = ctx.R3 + ctx.R0;
                // The 32-bit word at offset 4 of the selected 32-byte record, found at index*32
                // from SP+0x34, holds the halfwords at offsets 4 and 6.
                ctx.R0 = Word(ctx.R0 + 4, 0x88088808);
                // That word is copied to P + 19928 (0x4DD8).
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = Halfword(ctx.R1, 0x3C043C04);
                ctx.R0 = ctx.R0 - 120;
                ctx.R4 = ctx.R4 - 4;
                ctx.R1 = ctx.R2 + ctx.R4;
                // The halfword at P + 19928 minus 120 goes to P + 19924. Only 16 bits are stored,
                // so 200 gives 80 and 100 gives 0xFFEC (-20).
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R7 = 19930;
                ctx.R0 = ctx.R2 + ctx.R7;
                ctx.R0 = Halfword(ctx.R0, 0x490E490E);
                // The halfword at P + 19930 minus 80 is computed next; for example, 150 gives 70.
                ctx.R0 = ctx.R0 - 80;
                ctx.R1 = 19926;
                lhs = ctx.R2;
                rhs = ctx.R1;
                result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R2 = result;
                // That value is stored at P + 19926, right after the value stored at P + 19924.
                Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800FFB5; // bl
                // Both update routines run with whatever R0-R3 hold from the stores above. After
                // each, the method returns early if unwinding cannot resume.
                Funcs.FriendAreasMap_UpdateMonSpritePosition(ctx);
                if (IsUnwinding && !TryResumeAt(0x800FFB4)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800FFB9; // bl
                Funcs.FriendAreasMap_UpdateBg(ctx);
                if (IsUnwinding && !TryResumeAt(0x800FFB8)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Releases the 64-byte frame. The pops below undo the two pushes in reverse order.
                ctx.R13 += 0x40;
                uint n_psp_2 = ctx.R13; // pop {r3-r5}
                ctx.R3 = Memory.Read32(n_psp_2 + 0, 0x46A146A1);
                ctx.R4 = Memory.Read32(n_psp_2 + 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(n_psp_2 + 8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(n_psp_2 + 0, 3);
                ctx.R13 += 12;
                // The second push group comes back through R3-R5 and is moved into R8-R10,
                // restoring the caller's values.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                // Restores R4-R7 from the first push group.
                uint n_psp_3 = ctx.R13; // pop {r4-r7}
                ctx.R4 = Memory.Read32(n_psp_3 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(n_psp_3 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(n_psp_3 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(n_psp_3 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(n_psp_3 + 0, 4);
                ctx.R13 += 16;
                uint n_psp_4 = ctx.R13; // pop {r0}
                // The saved R14 is popped into R0 rather than into the program counter, so it
                // becomes the jump target.
                ctx.R0 = Memory.Read32(n_psp_4 + 0, 0x3EBC3EBC);
                ctx.R13 += 4;
                {
                    uint target = ctx.R0;
                    // The jump cost depends on the target and on whether bit 0 selects Thumb
                    // state.
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    // A target equal to the entry return address, ignoring bit 0, simply returns
                    // from this method.
                    if ((target & ~1u) != returnAddress)
                    {
                        // A target inside this method's own address range, 0x800FC5E to 0x800FFE7,
                        // raises JumpError.
                        if ((target & ~1u) >= 0x800FC5E && (target & ~1u) <= 0x800FFE7)
                        {
                            throw JumpError("InitMapLocations", 0x800FFC6, target);
                        }

                        // Any other target is handed to IndirectJump.
                        IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
