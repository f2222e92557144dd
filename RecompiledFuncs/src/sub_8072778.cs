/*
 * Runs one guest routine on the emulated CPU held in ctx. It saves registers and reserves a
 * 0xD0-byte local frame. It fills a halfword list at sp through GetMovesLearnedAtLevel and an
 * eight-entry table of 8-byte records at sp+0x20 through unk_CopyMoves4To8AndClearFlag2Unk4, and
 * it can place one list value, picked by the index DungeonRandInt returns, into the first record
 * whose bit 0 is clear. A loop then counts records with bit 0 set: at four or fewer it copies them
 * into four slots at R8+0x118, may show a message, and leaves; above four it calls sub_8063E70
 * (guarded by a flag at sp+0xCC) or sub_8072B24 and tries again, for at most 30 passes. Registers,
 * flags, stack and memory live in ctx and Memory, Scheduler.Cycles is charged per block, and every
 * call is followed by an unwind check that returns early unless Recomp.TryResumeAt accepts the
 * resume address.
 */
using AGBModern;
using LibRecomp;
using System;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8072778(RecompContext ctx)
        {
            // The incoming link value is kept with bit 0 cleared, so the return check at the end
            // compares addresses only; bit 0 is passed to JumpCycles separately.
            uint r14 = ctx.R14 & 0xFFFFFFFE;
            // The entry block is charged first, and pending scheduler events run before any guest
            // register or memory changes, so they see the state exactly as the caller left it.
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(8, 5, 5, 2, 0));
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and LR as five words in one 0x14-byte block, lowest register at the
            // lowest address; the epilogue pops them in the same order. The SequentialSaving
            // amount for the five-word burst is subtracted from Cycles.
            uint sp = ctx.R13;
            uint addr = sp;
            addr = (uint)(((int)addr) - 0x14);
            Memory.Write32(addr, (uint)ctx.R4);
            Memory.Write32((addr + 0x4), (uint)ctx.R5);
            Memory.Write32((addr + 0x8), (uint)ctx.R6);
            Memory.Write32((addr + 0xC), (uint)ctx.R7);
            Memory.Write32((addr + 0x10), (uint)ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
            ctx.R13 = addr;
            // The high registers R10, R9 and R8 are copied into R7, R6 and R5 and pushed as a
            // second 12-byte block, so the epilogue can restore R8–R10 through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint sp_0 = ctx.R13;
            uint addr_0 = sp_0;
            addr_0 = (uint)(((int)addr_0) - 0xC);
            Memory.Write32(addr_0, (uint)ctx.R5);
            Memory.Write32((addr_0 + 0x4), (uint)ctx.R6);
            Memory.Write32((addr_0 + 0x8), (uint)ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0, 3);
            ctx.R13 = addr_0;
            // This opens 0xD0 bytes of locals: the halfword list at sp, eight 8-byte records at
            // sp+0x20, a buffer at sp+0x60, and single words at sp+0xC4, sp+0xC8 and sp+0xCC.
            ctx.R13 = (uint)(((int)ctx.R13) - 0xD0);
            // R9 keeps the incoming second argument, which is passed as R0 to several calls
            // further down.
            ctx.R9 = ctx.R1;
            // Shifting left by 24 and then logically right by 24 keeps only the low byte. For
            // example, 0x12345678 becomes 0x78. The result is stored as a whole word at sp+0xC4.
            ctx.R2 = (uint)(ctx.R2 << 24);
            ctx.R2 = (uint)(ctx.R2 >> 24);
            Memory.Write32((ctx.R13 + 0xC4), (uint)ctx.R2);
            // The low byte of R3 is kept in the same way and stored at sp+0xC8. That word is
            // tested later before the sub_8063E70 path.
            ctx.R3 = (uint)(ctx.R3 << 24);
            ctx.R3 = (uint)(ctx.R3 >> 24);
            Memory.Write32((ctx.R13 + 0xC8), (uint)ctx.R3);
            // R8 becomes the pointer stored at offset 0x70 of the structure in R1. Every later
            // field access, at offsets 2, 6, 9, 0xC and 0x118, is relative to R8.
            ctx.R0 = Word(ctx.R1 + 0x70, 0x21002100);
            ctx.R8 = ctx.R0;
            // The word at sp+0xCC starts at 0 and is set to 1 just before sub_8063E70 runs. After
            // that, later passes take the sub_8072B24 branch instead, so sub_8063E70 runs at most
            // once per call.
            ctx.R1 = (uint)(0);
            Memory.Write32((ctx.R13 + 0xCC), (uint)ctx.R1);
            ctx.R0 = Memory.Read8(ctx.R0 + 6, 0xD003D003);
            uint val = ctx.R0;
            uint val_0 = (0b0);
            // The span holds {difference, left, right}, and the flags are computed from it as a
            // compare does: Z when the operands are equal, C when left is at least right unsigned,
            // and V on signed overflow of the subtraction.
            ReadOnlySpan<uint> temp_r0 = new uint[]{ unchecked(val - val_0), val, val_0 };
            ctx.Z = (temp_r0[0] == 0);
            ctx.C = (temp_r0[1] >= temp_r0[2]);
            ctx.V = (int)(((temp_r0[1] ^ temp_r0[2]) & (temp_r0[1] ^ temp_r0[0])) & 0x80000000) != 0;
            // A nonzero byte at R8+6 forces both stored argument bytes at sp+0xC4 and sp+0xC8 to
            // 0. This later suppresses the result message and the wait-and-message step.
            if (ctx.Z)
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 2, 1, 0, 0));
                ctx.R2 = (uint)(0);
                Memory.Write32((ctx.R13 + 0xC8), (uint)ctx.R2);
                ctx.R4 = (uint)(0);
                Memory.Write32((ctx.R13 + 0xC4), (uint)ctx.R4);
            }
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2));
            // Arguments are gathered from R8: R1 is the signed halfword at R8+2, R2 is the byte at
            // R8+9 and R3 is the signed halfword at R8+0xC. R0 is then replaced with SP, so the
            // callee receives the local halfword list as its first argument. R4 is set to 0xC only
            // as an offset, with N and Z set from it.
            ctx.R0 = (uint)ctx.R8;
            ctx.R2 = (uint)(0x2);
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R2, 0x240C240C);
            ctx.R2 = Memory.Read8(ctx.R0 + 9, 0x5F035F03);
            uint val_1 = (uint)(0xC);
            ctx.N = (int)val_1 < 0;
            ctx.Z = val_1 == 0;
            ctx.R4 = (uint)val_1;
            ctx.R3 = SignedHalfword(ctx.R0 + ctx.R4, 0xF01BF01B);
            ctx.R0 = (uint)ctx.R13;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            // The link register gets the resume address with bit 0 set. After the call, a pending
            // unwind may continue here only if TryResumeAt accepts the same address with bit 0
            // cleared. Otherwise this routine returns at once and leaves guest state as the callee
            // left it.
            ctx.R14 = 0x080727BB;
            Funcs.GetMovesLearnedAtLevel(ctx);
            if (Recomp.IsUnwinding)
            {
                if (Recomp.TryResumeAt(0x080727BA))
                {
                    // Resumed the unwind to this address, continue execution
                }
                else
                {
                    return;
                }
            }
            Scheduler.Cycles += (CPUTiming.ROMFetch(8, 0, 0, 0, 0));
            // R7 holds the R0 result of GetMovesLearnedAtLevel. It is both the zero test that
            // skips the random pick and the argument passed to DungeonRandInt.
            ctx.R7 = ctx.R0;
            // 0x8C shifted left by 1 is 0x118, so R1 = R8+0x118, the four destination slots, and
            // R0 = sp+0x20, the local record table. The table base is kept in R4 so it can be read
            // back after the call.
            ctx.R4 = (uint)(ctx.R13 + 0x20);
            ctx.R1 = (uint)(0x8C);
            ctx.R1 = (uint)(ctx.R1 << 1);
            ctx.R1 = (uint)(ctx.R1 + ctx.R8);
            uint val_2 = ctx.R4;
            uint val_3 = (0);
            // Adding 0 with flags moves R4 into R0 and updates N and Z from it. C and V always
            // come out false for an addend of 0.
            uint val_4 = unchecked(val_2 + val_3);
            uint carry_s = val_4;
            ctx.N = (int)carry_s < 0;
            ctx.Z = carry_s == 0;
            ctx.C = carry_s < val_2;
            ctx.V = (int)(((val_2 ^ carry_s) & (val_3 ^ carry_s)) & 0x80000000) != 0;
            ctx.R0 = (uint)carry_s;
            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            ctx.R14 = 0x080727CB;
            Funcs.unk_CopyMoves4To8AndClearFlag2Unk4(ctx);
            if (Recomp.IsUnwinding)
            {
                if (Recomp.TryResumeAt(0x080727CA))
                {
                    // Resumed the unwind to this address, continue execution
                }
                else
                {
                    return;
                }
            }
            Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
            // R4 is read back after the call and stored in R10. From here on R10 is the table
            // base, sp+0x20, and it is passed as R1 to sub_8063E70 and sub_8072B24.
            ctx.R10 = ctx.R4;
            uint val_5 = (uint)ctx.R7;
            ctx.Z = val_5 == 0;
            // With a count of zero there is nothing to pick, so the block that inserts one record
            // is skipped entirely.
            if (ctx.Z)
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                uint val_6 = (uint)ctx.R7;
                uint val_7 = (0);
                uint val_8 = unchecked(val_6 + val_7);
                ctx.N = (int)val_8 < 0;
                ctx.Z = val_8 == 0;
                ctx.C = val_8 < val_6;
                ctx.V = (int)(((val_6 ^ val_8) & (val_7 ^ val_8)) & 0x80000000) != 0;
                ctx.R0 = (uint)val_8;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 0x080727D7;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding)
                {
                    if (Recomp.TryResumeAt(0x080727D6))
                    {
                        // Resumed the unwind to this address, continue execution
                    }
                    else
                    {
                        return;
                    }
                }
                Scheduler.Cycles += (CPUTiming.ROMFetch(7, 0, 0, 0, 0));
                ctx.R2 = (uint)(0);
                // The result is doubled to index the halfword list at sp. A result of 2 gives R6 =
                // sp+4, the third halfword.
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R1 = (uint)ctx.R13;
                ctx.R6 = (uint)(ctx.R1 + ctx.R0);
                // Three cursors walk the table together: R5 points at byte 1 of each record
                // (sp+0x21, sp+0x29, and so on), R3 at the record start, and R2 holds the record
                // index.
                ctx.R5 = (uint)ctx.R13;
                ctx.R5 = (uint)(ctx.R5 + 0x21);
                ctx.R3 = (uint)ctx.R10;
                while (true)
                {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1));
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Record i starts at sp+0x20+8*i; for i = 3 that is sp+0x38. Bit 0 of its
                    // first byte marks it as occupied.
                    ctx.R0 = (uint)(ctx.R2 << 3);
                    ctx.R0 = (uint)(ctx.R0 + ctx.R13);
                    ctx.R0 = (uint)(ctx.R0 + 0x20);
                    ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
                    ctx.R0 = (0x1);
                    ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                    uint val_9 = (uint)ctx.R0;
                    ctx.Z = val_9 == 0;
                    // Records with bit 0 set are passed over. The first record with bit 0 clear
                    // receives the chosen halfword.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                        // The chosen halfword goes in R1 and the record address in R0 for the call
                        // that fills the record.
                        ctx.R1 = Halfword(ctx.R6, 0xF020F020);
                        uint val_10 = (uint)ctx.R3;
                        uint val_11 = (0);
                        uint val_12 = unchecked(val_10 + val_11);
                        ctx.N = (int)val_12 < 0;
                        ctx.Z = val_12 == 0;
                        ctx.C = val_12 < val_10;
                        ctx.V = (int)(((val_10 ^ val_12) & (val_11 ^ val_12)) & 0x80000000) != 0;
                        ctx.R0 = (uint)val_12;
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = 0x080727FD;
                        Funcs.InitPokemonMove(ctx);
                        if (Recomp.IsUnwinding)
                        {
                            if (Recomp.TryResumeAt(0x080727FC))
                            {
                                // Resumed the unwind to this address, continue execution
                            }
                            else
                            {
                                return;
                            }
                        }
                        // After the fill, bit 0x4 is set in byte 1 of that record. The copy loop
                        // further down looks for this bit, clears it and buffers a name for the
                        // message.
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1));
                        ctx.R1 = Memory.Read8(ctx.R5, 0x43084308);
                        ctx.R0 = (0x4);
                        ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                        Memory.Write8(ctx.R5, (byte)ctx.R0);
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        // Only one record is filled. If all eight records have bit 0 set, the loop
                        // ends after index 7 without filling any.
                        break;
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0, 0));
                    ctx.R5 = (uint)(ctx.R5 + 0x8);
                    ctx.R3 = (uint)(ctx.R3 + 0x8);
                    ctx.R2 = (uint)(ctx.R2 + 0x1);
                    uint val_13 = (uint)ctx.R2;
                    uint val_14 = (0x7);
                    ReadOnlySpan<uint> temp_r0_0 = new uint[]{ unchecked(val_13 - val_14), val_13, val_14 };
                    ctx.N = (int)temp_r0_0[0] < 0;
                    ctx.Z = (temp_r0_0[0] == 0);
                    ctx.V = (int)(((temp_r0_0[1] ^ temp_r0_0[2]) & (temp_r0_0[1] ^ temp_r0_0[0])) & 0x80000000) != 0;
                    // Not-Z together with N equal to V means signed greater-than. The scan
                    // therefore covers R2 = 0 to 7 and stops when R2 reaches 8.
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        break;
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
            }
            Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
            // R5 counts retry passes and R4 is the bit mask tested. This routine changes both only
            // in the branch that leaves the loop, so each repeated pass tests bit 0 again.
            ctx.R5 = (uint)(0);
            ctx.R4 = (uint)(0x1);
            while (true)
            {
                Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // R7 counts how many of the eight records have the R4 bit set in their first byte.
                ctx.R7 = (uint)(0);
                ctx.R2 = (uint)(0);
                while (true)
                {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1));
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = (uint)(ctx.R2 << 3);
                    ctx.R0 = (uint)(ctx.R0 + ctx.R13);
                    ctx.R0 = (uint)(ctx.R0 + 0x20);
                    ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
                    ctx.R0 = (uint)ctx.R4;
                    ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                    uint val_15 = (uint)ctx.R0;
                    ctx.Z = val_15 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                        ctx.R7 = (uint)(ctx.R7 + 0x1);
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    ctx.R2 = (uint)(ctx.R2 + 0x1);
                    uint val_16 = (uint)ctx.R2;
                    uint val_17 = (0x7);
                    ReadOnlySpan<uint> temp_r0_1 = new uint[]{ unchecked(val_16 - val_17), val_16, val_17 };
                    ctx.N = (int)temp_r0_1[0] < 0;
                    ctx.Z = (temp_r0_1[0] == 0);
                    ctx.V = (int)(((temp_r0_1[1] ^ temp_r0_1[2]) & (temp_r0_1[1] ^ temp_r0_1[0])) & 0x80000000) != 0;
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        break;
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
                Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                uint val_18 = (uint)ctx.R7;
                uint val_19 = (0x4);
                ReadOnlySpan<uint> temp_r0_2 = new uint[]{ unchecked(val_18 - val_19), val_18, val_19 };
                ctx.N = (int)temp_r0_2[0] < 0;
                ctx.Z = (temp_r0_2[0] == 0);
                ctx.V = (int)(((temp_r0_2[1] ^ temp_r0_2[2]) & (temp_r0_2[1] ^ temp_r0_2[0])) & 0x80000000) != 0;
                // A count above four (signed R7 > 4) skips to the retry path below. A count of
                // four or fewer runs the copy block, which always leaves the loop.
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
                else
                {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                    // R3 becomes 1 if any copied slot carried the 0x4 flag, and R5 is the slot
                    // index, starting at 0.
                    ctx.R3 = (uint)(0);
                    ctx.R5 = (uint)(0);
                    uint val_20 = (uint)ctx.R3;
                    uint val_21 = (uint)ctx.R7;
                    uint val_22 = unchecked(val_20 - val_21);
                    ctx.N = (int)val_22 < 0;
                    ctx.V = (int)(((val_20 ^ val_21) & (val_20 ^ val_22)) & 0x80000000) != 0;
                    // The subtraction 0 − R7 with N equal to V means 0 ≥ R7. So when R7 = 0, no
                    // records are copied.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                        // R4 points at slot R5 inside R8+0x118 and R6 at the matching source
                        // record at sp+0x20. Both advance by 8 per step.
                        ctx.R4 = (uint)(0x8C);
                        ctx.R4 = (uint)(ctx.R4 << 1);
                        ctx.R4 = (uint)(ctx.R4 + ctx.R8);
                        ctx.R6 = ctx.R10;
                        while (true)
                        {
                            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(8, 0, 1, 4, 1));
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // The first R7 records are copied by position, record k into slot k,
                            // as two words. For k = 2, this copies sp+0x30..0x37 to
                            // R8+0x128..0x12F.
                            ctx.R0 = (uint)(ctx.R5 << 3);
                            ctx.R2 = (uint)(0x8C);
                            ctx.R2 = (uint)(ctx.R2 << 1);
                            ctx.R2 = (uint)(ctx.R2 + ctx.R8);
                            ctx.R2 = (uint)(ctx.R2 + ctx.R0);
                            ctx.R0 = Word(ctx.R6, 0x60106010);
                            ctx.R1 = Word(ctx.R6 + 0x4, 0x60516051);
                            Memory.Write32(ctx.R2, (uint)ctx.R0);
                            Memory.Write32((ctx.R2 + 0x4), (uint)ctx.R1);
                            // R4+1 is byte 1 of the slot just written, so this tests the 0x4 flag
                            // as copied from the record.
                            ctx.R1 = Memory.Read8(ctx.R4 + 1, 0x40084008);
                            ctx.R0 = (0x4);
                            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                            uint val_23 = (uint)ctx.R0;
                            ctx.Z = val_23 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            }
                            else
                            {
                                Scheduler.Cycles += (CPUTiming.ROMFetch(6, 1, 1, 0, 0));
                                // Masking with 0xFB clears only bit 0x4 in the slot.
                                // BufferMoveName then gets R0 = sp+0x60, the buffer strcpy reads
                                // later, R1 = the slot address and R2 = 0.
                                ctx.R0 = (0xFB);
                                ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                                Memory.Write8(ctx.R4 + 0x1, (byte)ctx.R0);
                                ctx.R0 = (uint)(ctx.R13 + 0x60);
                                uint val_24 = (uint)ctx.R4;
                                uint val_25 = (0);
                                uint val_26 = unchecked(val_24 + val_25);
                                ctx.C = val_26 < val_24;
                                ctx.V = (int)(((val_24 ^ val_26) & (val_25 ^ val_26)) & 0x80000000) != 0;
                                ctx.R1 = (uint)val_26;
                                uint val_53 = (uint)(0);
                                ctx.N = (int)val_53 < 0;
                                ctx.Z = val_53 == 0;
                                ctx.R2 = (uint)val_53;
                                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                ctx.R14 = 0x08072871;
                                Funcs.BufferMoveName(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (Recomp.TryResumeAt(0x08072870))
                                    {
                                        // Resumed the unwind to this address, continue execution
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                                // R3 = 1 records that at least one copied slot had the flag. This
                                // allows the message block below to run.
                                ctx.R3 = (uint)(0x1);
                            }
                            Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0, 0));
                            ctx.R4 = (uint)(ctx.R4 + 0x8);
                            ctx.R6 = (uint)(ctx.R6 + 0x8);
                            ctx.R5 = (uint)(ctx.R5 + 0x1);
                            uint val_27 = (uint)ctx.R5;
                            uint val_28 = (uint)ctx.R7;
                            ReadOnlySpan<uint> temp_r0_3 = new uint[]{ unchecked(val_27 - val_28), val_27, val_28 };
                            ctx.N = (int)temp_r0_3[0] < 0;
                            ctx.V = (int)(((temp_r0_3[1] ^ temp_r0_3[2]) & (temp_r0_3[1] ^ temp_r0_3[0])) & 0x80000000) != 0;
                            // N equal to V on R5 − R7 means signed R5 ≥ R7, so exactly R7 slots
                            // are copied.
                            if (ctx.N == ctx.V)
                            {
                                break;
                            }
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                    // If R5 is 3 or less, the first byte of each remaining slot up to index 3 is
                    // set to 0. After two copies, slots 2 and 3 at R8+0x128 and R8+0x130 are
                    // cleared. With R7 = 4, R5 is already 4 and nothing is cleared.
                    uint val_29 = (uint)ctx.R5;
                    uint val_30 = (0b11);
                    uint val_31 = unchecked(val_29 - val_30);
                    ctx.N = (int)val_31 < 0;
                    ctx.Z = val_31 == 0;
                    ctx.V = (int)(((val_29 ^ val_30) & (val_29 ^ val_31)) & 0x80000000) != 0;
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                        ctx.R2 = (uint)(0x8C);
                        ctx.R2 = (uint)(ctx.R2 << 1);
                        ctx.R1 = (uint)(0);
                        while (true)
                        {
                            Scheduler.Cycles += (CPUTiming.ROMFetch(5, 1, 1, 0, 0));
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = (uint)(ctx.R5 << 3);
                            ctx.R0 = (uint)(ctx.R0 + ctx.R8);
                            ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R5 = (uint)(ctx.R5 + 0x1);
                            uint val_32 = (uint)ctx.R5;
                            uint val_33 = (0b11);
                            ReadOnlySpan<uint> temp_r0_4 = new uint[]{ unchecked(val_32 - val_33), val_32, val_33 };
                            ctx.N = (int)temp_r0_4[0] < 0;
                            ctx.Z = (temp_r0_4[0] == 0);
                            ctx.V = (int)(((temp_r0_4[1] ^ temp_r0_4[2]) & (temp_r0_4[1] ^ temp_r0_4[0])) & 0x80000000) != 0;
                            if (!ctx.Z && (ctx.N == ctx.V))
                            {
                                break;
                            }
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                    // If no copied slot had the flag, the loop ends here with no message.
                    uint val_34 = (uint)ctx.R3;
                    uint val_35 = (0);
                    ReadOnlySpan<uint> temp_r0_5 = new uint[]{ unchecked(val_34 - val_35), val_34, val_35 };
                    ctx.N = (int)temp_r0_5[0] < 0;
                    ctx.Z = (temp_r0_5[0] == 0);
                    ctx.C = (temp_r0_5[1] >= temp_r0_5[2]);
                    ctx.V = (int)(((temp_r0_5[1] ^ temp_r0_5[2]) & (temp_r0_5[1] ^ temp_r0_5[0])) & 0x80000000) != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        break;
                    }
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                    // If the byte kept at sp+0xC4 is zero, either from the caller or because R8+6
                    // was nonzero at entry, the loop also ends with no message.
                    ctx.R2 = Word(ctx.R13 + 0xC4, 0xD044D044);
                    uint val_36 = (uint)ctx.R2;
                    uint val_37 = (0);
                    ReadOnlySpan<uint> temp_r0_6 = new uint[]{ unchecked(val_36 - val_37), val_36, val_37 };
                    ctx.N = (int)temp_r0_6[0] < 0;
                    ctx.Z = (temp_r0_6[0] == 0);
                    ctx.C = (temp_r0_6[1] >= temp_r0_6[2]);
                    ctx.V = (int)(((temp_r0_6[1] ^ temp_r0_6[2]) & (temp_r0_6[1] ^ temp_r0_6[0])) & 0x80000000) != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        break;
                    }
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
                    // SetMessageArgument_2 is called with R0 = 0x0202DF98, R1 = R8 and R2 = 0.
                    // Then strcpy copies the buffer at sp+0x60 to 0x0202DE58.
                    ctx.R0 = (uint)(0x0202DF98);
                    ctx.R1 = (uint)ctx.R8;
                    uint val_38 = (0);
                    ctx.N = (int)val_38 < 0;
                    ctx.Z = val_38 == 0;
                    ctx.R2 = (uint)val_38;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x080728A9;
                    Funcs.SetMessageArgument_2(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (Recomp.TryResumeAt(0x080728A8))
                        {
                            // Resumed the unwind to this address, continue execution
                        }
                        else
                        {
                            return;
                        }
                    }
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1));
                    ctx.R0 = (uint)(0x0202DE58);
                    ctx.R1 = (uint)(ctx.R13 + 0x60);
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x080728B1;
                    Funcs.strcpy(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (Recomp.TryResumeAt(0x080728B0))
                        {
                            // Resumed the unwind to this address, continue execution
                        }
                        else
                        {
                            return;
                        }
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(5, 0, 0, 0, 0));
                    // 0x9C shifted left by 1 gives 0x138 as the second argument to sub_80421C0,
                    // with R9 as the first argument.
                    ctx.R0 = (uint)ctx.R9;
                    ctx.R1 = (uint)(0x9C);
                    uint val_52 = (uint)(ctx.R1 << 1);
                    ctx.N = (int)val_52 < 0;
                    ctx.Z = val_52 == 0;
                    ctx.C = (ctx.R1 & 0x80000000) != 0;
                    ctx.R1 = val_52;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x080728BB;
                    Funcs.sub_80421C0(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (Recomp.TryResumeAt(0x080728BA))
                        {
                            // Resumed the unwind to this address, continue execution
                        }
                        else
                        {
                            return;
                        }
                    }
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1));
                    // R1 is the word read from 0x080F9F04, passed with R9 to
                    // DisplayDungeonLoggableMessage. After this call the loop ends.
                    ctx.R0 = (uint)(0x080F9F04);
                    ctx.R1 = Word(ctx.R0, 0xF7E0F7E0);
                    ctx.R0 = (uint)ctx.R9;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x080728C5;
                    Funcs.DisplayDungeonLoggableMessage(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (Recomp.TryResumeAt(0x080728C4))
                        {
                            // Resumed the unwind to this address, continue execution
                        }
                        else
                        {
                            return;
                        }
                    }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    break;
                }
                // skipFallback marks a pass where sub_8063E70 ran, so sub_8072B24 is not called on
                // that pass.
                bool skipFallback = false;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                ctx.R1 = (uint)ctx.R8;
                // The byte at R8+6 is read again rather than reusing the value read at entry. If
                // it is nonzero now, the pass uses the sub_8072B24 branch.
                ctx.R0 = Memory.Read8(ctx.R1 + 6, 0xD11DD11D);
                uint val_39 = (uint)ctx.R0;
                uint val_40 = (0);
                ReadOnlySpan<uint> temp_r0_7 = new uint[]{ unchecked(val_39 - val_40), val_39, val_40 };
                ctx.N = (int)temp_r0_7[0] < 0;
                ctx.Z = (temp_r0_7[0] == 0);
                ctx.C = (temp_r0_7[1] >= temp_r0_7[2]);
                ctx.V = (int)(((temp_r0_7[1] ^ temp_r0_7[2]) & (temp_r0_7[1] ^ temp_r0_7[0])) & 0x80000000) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                }
                else
                {
                    Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                    // If the low byte of R3 kept at sp+0xC8 is zero, the pass uses the sub_8072B24
                    // branch.
                    ctx.R2 = Word(ctx.R13 + 0xC8, 0xD01AD01A);
                    uint val_41 = (uint)ctx.R2;
                    uint val_42 = (0);
                    ReadOnlySpan<uint> temp_r0_8 = new uint[]{ unchecked(val_41 - val_42), val_41, val_42 };
                    ctx.N = (int)temp_r0_8[0] < 0;
                    ctx.Z = (temp_r0_8[0] == 0);
                    ctx.C = (temp_r0_8[1] >= temp_r0_8[2]);
                    ctx.V = (int)(((temp_r0_8[1] ^ temp_r0_8[2]) & (temp_r0_8[1] ^ temp_r0_8[0])) & 0x80000000) != 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                    else
                    {
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                        // If the sp+0xCC flag is already set, sub_8063E70 has run on an earlier
                        // pass, so this pass uses the sub_8072B24 branch.
                        ctx.R0 = Word(ctx.R13 + 0xCC, 0xD10CD10C);
                        uint val_43 = (uint)ctx.R0;
                        uint val_44 = (0);
                        ReadOnlySpan<uint> temp_r0_9 = new uint[]{ unchecked(val_43 - val_44), val_43, val_44 };
                        ctx.Z = (temp_r0_9[0] == 0);
                        ctx.C = (temp_r0_9[1] >= temp_r0_9[2]);
                        ctx.V = (int)(((temp_r0_9[1] ^ temp_r0_9[2]) & (temp_r0_9[1] ^ temp_r0_9[0])) & 0x80000000) != 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                        else
                        {
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1));
                            // When sp+0xC4 is nonzero, a frame wait and a message come before
                            // sub_8063E70. When it is zero, sub_8063E70 is called directly.
                            ctx.R1 = Word(ctx.R13 + 0xC4, 0xD009D009);
                            uint val_45 = (uint)ctx.R1;
                            uint val_46 = (0);
                            ReadOnlySpan<uint> temp_r0_10 = new uint[]{ unchecked(val_45 - val_46), val_45, val_46 };
                            ctx.Z = (temp_r0_10[0] == 0);
                            ctx.C = (temp_r0_10[1] >= temp_r0_10[2]);
                            ctx.V = (int)(((temp_r0_10[1] ^ temp_r0_10[2]) & (temp_r0_10[1] ^ temp_r0_10[0])) & 0x80000000) != 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            }
                            else
                            {
                                Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                                // DungeonWaitFrames_Async is called with R0 = 0xA and R1 = 6.
                                ctx.R0 = (0xA);
                                uint val_47 = (0x6);
                                ctx.N = (int)val_47 < 0;
                                ctx.Z = val_47 == 0;
                                ctx.R1 = (uint)val_47;
                                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                ctx.R14 = 0x080728F7;
                                Funcs.DungeonWaitFrames_Async(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (Recomp.TryResumeAt(0x080728F6))
                                    {
                                        // Resumed the unwind to this address, continue execution
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1));
                                // DisplayDungeonMessage_Async is called with R0 = 0, R1 = the word
                                // read from 0x080F9FA4, and R2 = 1.
                                ctx.R0 = (uint)(0x080F9FA4);
                                ctx.R1 = Word(ctx.R0, 0x22012201);
                                ctx.R0 = (uint)(0x0);
                                uint val_48 = (uint)(0x1);
                                ctx.N = (int)val_48 < 0;
                                ctx.Z = val_48 == 0;
                                ctx.R2 = (uint)val_48;
                                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                                ctx.R14 = 0x08072903;
                                Funcs.DisplayDungeonMessage_Async(ctx);
                                if (Recomp.IsUnwinding)
                                {
                                    if (Recomp.TryResumeAt(0x08072902))
                                    {
                                        // Resumed the unwind to this address, continue execution
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                            Scheduler.Cycles += (CPUTiming.ROMFetch(5, 1, 1, 0, 0));
                            // The 1 written to sp+0xCC also stays in R2 as the third argument.
                            // sub_8063E70 receives R9, the table base in R10, 1 and 0.
                            ctx.R2 = (uint)(0x1);
                            Memory.Write32((ctx.R13 + 0xCC), (uint)ctx.R2);
                            ctx.R0 = (uint)ctx.R9;
                            ctx.R1 = (uint)ctx.R10;
                            uint val_49 = (uint)(0);
                            ctx.N = (int)val_49 < 0;
                            ctx.Z = val_49 == 0;
                            ctx.R3 = (uint)val_49;
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            ctx.R14 = 0x08072911;
                            Funcs.sub_8063E70(ctx);
                            if (Recomp.IsUnwinding)
                            {
                                if (Recomp.TryResumeAt(0x08072910))
                                {
                                    // Resumed the unwind to this address, continue execution
                                }
                                else
                                {
                                    return;
                                }
                            }
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            skipFallback = true;
                        }
                    }
                }
                if (!skipFallback)
                {
                    // In this branch, sub_8072B24 is called with R9 and the table base R10.
                    Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                    ctx.R0 = (uint)ctx.R9;
                    ctx.R1 = (uint)ctx.R10;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 0x08072921;
                    Funcs.sub_8072B24(ctx);
                    if (Recomp.IsUnwinding)
                    {
                        if (Recomp.TryResumeAt(0x08072920))
                        {
                            // Resumed the unwind to this address, continue execution
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                // A signed R5 above 0x1D ends the loop. Since R5 starts at 0, the 30th pass
                // through the retry path raises it to 30 and exits.
                ctx.R5 = (uint)(ctx.R5 + 0x1);
                uint val_50 = (uint)ctx.R5;
                uint val_51 = (0x1D);
                ReadOnlySpan<uint> temp_r0_11 = new uint[]{ unchecked(val_50 - val_51), val_50, val_51 };
                ctx.N = (int)temp_r0_11[0] < 0;
                ctx.Z = (temp_r0_11[0] == 0);
                ctx.C = (temp_r0_11[1] >= temp_r0_11[2]);
                ctx.V = (int)(((temp_r0_11[1] ^ temp_r0_11[2]) & (temp_r0_11[1] ^ temp_r0_11[0])) & 0x80000000) != 0;
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    break;
                }
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            // The 0xD0 bytes of locals are released. Then three words are popped into R3–R5 and
            // moved back into R8–R10, reversing the second push.
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2));
            ctx.R13 = (uint)(ctx.R13 + 0xD0);
            uint sp_1 = ctx.R13;
            uint addr_1 = sp_1;
            ctx.R3 = Memory.Read32(addr_1, 0x46A146A1);
            ctx.R4 = Memory.Read32(addr_1 + 0x4, 0x46A146A1);
            ctx.R5 = Memory.Read32(addr_1 + 0x8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 3);
            ctx.R13 = (uint)(addr_1 + 0xC);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint sp_2 = ctx.R13;
            uint addr_2 = sp_2;
            // R4–R7 are restored from the first pushed block, in the order they were saved.
            ctx.R4 = Memory.Read32(addr_2, 0x47004700);
            ctx.R5 = Memory.Read32(addr_2 + 0x4, 0x47004700);
            ctx.R6 = Memory.Read32(addr_2 + 0x8, 0x47004700);
            ctx.R7 = Memory.Read32(addr_2 + 0xC, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_2, 4);
            ctx.R13 = (uint)(addr_2 + 0x10);
            uint sp_3 = ctx.R13;
            uint addr_3 = sp_3;
            // The saved link value is popped into R0, so R0 holds the return address when this
            // routine finishes.
            ctx.R0 = Memory.Read32(addr_3, 0xB5F0B5F0);
            ctx.R13 = (uint)(sp_3 + 0x4);
            uint ret = ctx.R0;
            Scheduler.Cycles += (CPUTiming.JumpCycles(ret, (ret & 1) != 0));
            // If the popped address equals the entry link value, ignoring bit 0, returning from
            // this C# method is the guest return. A target inside the 0x1BE bytes starting at
            // 0x0807277A raises JumpError. Any other target is passed to Recomp.IndirectJump.
            if ((ret & 0xFFFFFFFE) != r14)
            {
                if ((ret & 0xFFFFFFFE) - 0x0807277A < 0x1BE)
                {
                    throw Recomp.JumpError("sub_8072778", (0x08072936), ret);
                }
                Recomp.IndirectJump(ctx, ret);
            }
        }
    }
}
