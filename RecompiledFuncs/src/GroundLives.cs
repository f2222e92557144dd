/*
 * Sets up, resets, frees and fills a table held in two blocks whose addresses are kept at fixed
 * words 50338688 (an 824-byte block) and 50338692 (24 slots of 496 bytes). Every method works on
 * the shared register set in ctx, on emulated memory and on the global scheduler cycle count.
 * AllocGroundLives allocates both blocks, sets the halfword at offset 2 of every slot to 0xFFFF,
 * and then calls DeleteGroundLives. DeleteGroundLives reads through both block pointers, so
 * FreeGroundLives calls it before releasing the blocks and zeroing the pointers.
 * GroundLives_Select logs its arguments and calls GroundLives_Add once for each entry of a list it
 * finds through two pointer tables. Each method saves registers on the emulated stack, charges
 * cycles as it goes, and ends by popping its saved return address, returning normally only when
 * that address matches the caller's R14.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void AllocGroundLives(LibRecomp.RecompContext ctx)
        {
            // Kept so the closing pop can tell a normal return from a jump elsewhere. The check is
            // whether the popped address equals this value, with bit 0 ignored.
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            // Charges the block's cost first. If the count has reached NextEvent, pending
            // scheduler events run before any register or memory is touched.
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 0));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
            // Pushes R4, R5 and R14 as three words with the lowest address first, then lowers R13
            // by 12. R4 and R5 serve as scratch below and are restored before the return.
            // SequentialSaving is taken back off the count because the three stores are back to
            // back.
            uint r13 = ctx.R13;
            uint sp = r13 - 12u;
            AGBModern.Memory.Write32(sp + 0u, ctx.R4);
            AGBModern.Memory.Write32(sp + 4u, ctx.R5);
            AGBModern.Memory.Write32(sp + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = r13 - 12u;
            }
            // R4 keeps the address of the first pointer word across the MemoryAlloc call, so the
            // result can be stored there afterwards.
            ctx.R4 = 50338688u;
            ctx.R0 = 206u;
            {
                // Size argument is 206 << 2 = 824 bytes. C takes the last bit shifted out, which
                // is bit 30 of 206 and so 0.
                uint shiftResult = ctx.R0 << (int)(2u);
                ctx.C = (ctx.R0 & (1u << (32 - 2))) != 0;
                ctx.R0 = shiftResult;
            }
            ctx.R1 = 6u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with bit 0 set, and TryResumeAt gets the same
            // address with bit 0 clear. While unwinding, execution carries on here only if
            // TryResumeAt accepts this point; otherwise the method returns at once.
            ctx.R14 = 134903815u;
            Funcs.MemoryAlloc(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134903814u)) { return; }
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 0));
            // Stores MemoryAlloc's result, the 824-byte block's address, at 50338688.
            AGBModern.Memory.Write32(ctx.R4 + 0u, ctx.R0);
            ctx.R4 = 50338692u;
            // Second block is 186 << 6 = 11904 bytes, exactly 24 slots of 496 bytes. Its address
            // goes to 50338692.
            ctx.R0 = 186u;
            {
                uint shiftResult = ctx.R0 << (int)(6u);
                ctx.C = (ctx.R0 & (1u << (32 - 6))) != 0;
                ctx.R0 = shiftResult;
            }
            ctx.R1 = 6u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134903829u;
            Funcs.MemoryAlloc(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134903828u)) { return; }
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(6, 2, 2, 0, 1));
            AGBModern.Memory.Write32(ctx.R4 + 0u, ctx.R0);
            // R1 walks the slots from the new block's start. R5 holds 0xFFFF and R4 the 496-byte
            // stride (248 << 1). R2 and R3 both hold 65536 (128 << 9), so the upper half of R2
            // counts passes.
            ctx.R1 = ctx.R0;
            ctx.R0 = 65535u;
            ctx.R5 = ctx.R0;
            ctx.R4 = 248u;
            ctx.R4 = ctx.R4 << 1;
            ctx.R2 = 128u;
            ctx.R2 = ctx.R2 << 9;
            ctx.R3 = ctx.R2;
            // Runs 24 times. R0 takes R2 >> 16 before R2 grows, giving 1, 2, ..., 24, and the
            // signed greater-than test against 23 exits once R0 is 24. OR-ing R5 into the loaded
            // halfword makes the stored value 0xFFFF whatever was there.
            while (true)
            {
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 1));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1 + 2u, 2152235080u);
                ctx.R0 = ctx.R0 | ctx.R5;
                AGBModern.Memory.Write16(ctx.R1 + 2u, (ushort)ctx.R0);
                ctx.R0 = ctx.R2;
                ctx.R2 = ctx.R2 + ctx.R3;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R1 = ctx.R1 + ctx.R4;
                {
                    uint left = ctx.R0;
                    uint right = 23u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000u) != 0;
                }
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1));
            // Reloads the first block's address and points R1 at offset 203 << 2 = 812 inside it.
            // GetFunctionScript then gets R0 = 0, R1 = that address and R2 = 25.
            ctx.R4 = 50338688u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 0u, 8388736u);
            ctx.R0 = 203u;
            ctx.R0 = ctx.R0 << 2;
            {
                uint left = ctx.R1;
                uint right = ctx.R0;
                uint sum = left + right;
                ctx.C = sum < left;
                ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000u) != 0;
                ctx.R1 = sum;
            }
            ctx.R0 = 0u;
            ctx.R2 = 25u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134903883u;
            Funcs.GetFunctionScript(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134903882u)) { return; }
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 0, 1));
            // Reads the block pointer again after the call and stores the halfword 1 at offset 204
            // << 2 = 816. DeleteGroundLives, called next, writes only offsets 0 to 40 and 44 to
            // 811 of this block, so offsets 812 and 816 keep their values.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 8978569u);
            ctx.R1 = 204u;
            ctx.R1 = ctx.R1 << 2;
            {
                uint left = ctx.R0;
                uint right = ctx.R1;
                uint sum = left + right;
                ctx.C = sum < left;
                ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000u) != 0;
                ctx.R0 = sum;
            }
            ctx.R1 = 1u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Memory.Write16(ctx.R0 + 0u, (ushort)ctx.R1);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134903899u;
            Funcs.DeleteGroundLives(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134903898u)) { return; }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            {
            // Restores R4 and R5 from the two lower stack words and raises R13 by 8, leaving the
            // saved return address on top.
            uint spHdr = ctx.R13;
            uint sp = spHdr;
            ctx.R4 = AGBModern.Memory.Read32(sp + 0u, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = spHdr + 8u;
            }
            {
            // Pops the saved return address. If it matches returnAddr (bit 0 ignored), the method
            // simply returns. A target inside this method's own range, 134903802 up to 114 bytes
            // beyond, raises JumpError. Any other target goes to IndirectJump.
            uint popSp = ctx.R13;
            uint addr = popSp;
            ctx.R0 = AGBModern.Memory.Read32(addr + 0u, 461380480u);
            ctx.R13 = popSp + 4u;
            uint popRes = ctx.R0;
            uint popTarget = popRes;
            // JumpCycles is charged using bit 0 of the target as its flag, before the target is
            // compared.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0u);
            if ((popTarget & 0xFFFFFFFEu) != returnAddr)
            {
                if ((popTarget & 0xFFFFFFFEu) >= 134903802u && (popTarget & 0xFFFFFFFEu) < (134903802u + 114u))
                {
                    throw LibRecomp.Recomp.JumpError("AllocGroundLives", 134903902u, popTarget);
                }
                LibRecomp.Recomp.IndirectJump(ctx, popTarget);
            } else { return; }
            }
        }

        /// <summary>
        /// Calls GroundLives_Delete with the index of each of the 24 slots whose halfword at offset
        /// 2 is not -1. It then resets the 824-byte block: three 12-byte records at offset 0 become
        /// {0, 0, -1}, the word at 36 becomes -1, the byte at 40 becomes 255, and 64 records of 12
        /// bytes from offset 44 become zero. Both pointer words must already hold allocated blocks.
        /// </summary>
        public static void DeleteGroundLives(LibRecomp.RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 2, 0));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
            // Pushes R4, R5, R6 and R14 (16 bytes). R4, R5 and R6 carry loop state across the
            // GroundLives_Delete calls.
            uint r13 = ctx.R13;
            uint sp = r13 - 16u;
            AGBModern.Memory.Write32(sp + 0u, ctx.R4);
            AGBModern.Memory.Write32(sp + 4u, ctx.R5);
            AGBModern.Memory.Write32(sp + 8u, ctx.R6);
            AGBModern.Memory.Write32(sp + 12u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = r13 - 16u;
            }
            // R4 points at slot 0 of the 496-byte block and R1 starts at index 0. R6 holds -1 (0 -
            // 1) as the skip marker, and R5 = 65536 counts in its upper half.
            ctx.R0 = 50338692u;
            ctx.R4 = LibRecomp.Loads.Word(ctx.R0 + 0u, 637609473u);
            ctx.R1 = 0u;
            ctx.R6 = 1u;
            ctx.R6 = 0u - ctx.R6;
            ctx.R5 = 128u;
            ctx.R5 = ctx.R5 << 9;
            // Makes 24 passes, for indices 0 to 23. R1 is 0 on the first pass; after that it is R5
            // >> 16, taken before R5 grows, so R1 already holds the next index when it is tested
            // against 23. The loop ends when that next index is 24.
            while (true)
            {
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R2 = 2u;
                // Sign-extends the halfword, so the 0xFFFF written by AllocGroundLives compares
                // equal to -1 and the slot is skipped.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 3489845250u);
                {
                    uint left = ctx.R0;
                    uint right = ctx.R6;
                    uint result = left - right;
                    ctx.Z = result == 0;
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Copies the slot index into R0 as GroundLives_Delete's argument.
                        uint left = ctx.R1;
                        uint right = 0u;
                        uint sum = left + right;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < left;
                        ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000u) != 0;
                        ctx.R0 = sum;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134903947u;
                    Funcs.GroundLives_Delete(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134903946u)) { return; }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(10, 0, 0, 0, 0);
                // The next index comes from R5, not from the old R1, so nothing GroundLives_Delete
                // leaves in R1 affects the count. R4 steps to the next slot by 248 << 1 = 496
                // bytes.
                ctx.R0 = ctx.R5;
                ctx.R1 = 128u;
                ctx.R1 = ctx.R1 << 9;
                ctx.R5 = ctx.R5 + ctx.R1;
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                ctx.R2 = 248u;
                ctx.R2 = ctx.R2 << 1;
                ctx.R4 = ctx.R4 + ctx.R2;
                {
                    uint left = ctx.R1;
                    uint right = 23u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000u) != 0;
                }
                if (!ctx.Z && (ctx.N == ctx.V))
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(5, 3, 3, 1, 1));
            // R2 = -1 is stored at offset 36 of the 824-byte block and reused as the third word of
            // each record in the next loop. The byte at offset 40 gets 255.
            ctx.R3 = 50338688u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 0u, 1112687186u);
            ctx.R2 = 1u;
            ctx.R2 = 0u - ctx.R2;
            AGBModern.Memory.Write32(ctx.R0 + 36u, ctx.R2);
            ctx.R0 = ctx.R0 + 40u;
            ctx.R1 = 255u;
            AGBModern.Memory.Write8(ctx.R0 + 0u, (byte)ctx.R1);
            // R5 is the zero to store, R4 the record offset, and R1 a countdown starting at 2.
            ctx.R5 = 0u;
            ctx.R4 = 0u;
            ctx.R1 = 2u;
            // Makes three passes, at offsets 0, 12 and 24. R1 goes 2, 1, 0, -1, and the signed
            // less-than-zero test (N differs from V) ends the loop after the third pass. The block
            // pointer is read again from 50338688 on every pass.
            while (true)
            {
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 2, 1));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R0 = LibRecomp.Loads.Word(ctx.R3 + 0u, 1619157122u);
                ctx.R0 = ctx.R0 + ctx.R4;
                AGBModern.Memory.Write32(ctx.R0 + 8u, ctx.R2);
                AGBModern.Memory.Write32(ctx.R0 + 0u, ctx.R5);
                AGBModern.Memory.Write32(ctx.R0 + 4u, ctx.R5);
                ctx.R4 = ctx.R4 + 12u;
                ctx.R1 = ctx.R1 - 1u;
                {
                    uint left = ctx.R1;
                    uint right = 0u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000u) != 0;
                }
                if (ctx.N != ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 1));
            // Clears 64 records of 12 bytes starting at offset 44. R1 counts 63 down to -1, so the
            // last record starts at 44 + 63 * 12 = 800 and clearing stops at offset 811, before
            // the fields at 812 and 816.
            ctx.R4 = 50338688u;
            ctx.R2 = 0u;
            ctx.R3 = 44u;
            ctx.R1 = 63u;
            while (true)
            {
                AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 2, 1));
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 1610768386u);
                ctx.R0 = ctx.R0 + ctx.R3;
                AGBModern.Memory.Write32(ctx.R0 + 0u, ctx.R2);
                AGBModern.Memory.Write32(ctx.R0 + 4u, ctx.R2);
                AGBModern.Memory.Write32(ctx.R0 + 8u, ctx.R2);
                ctx.R3 = ctx.R3 + 12u;
                ctx.R1 = ctx.R1 - 1u;
                {
                    uint left = ctx.R1;
                    uint right = 0u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000u) != 0;
                }
                if (ctx.N != ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1));
            {
            // Restores R4 to R6 and raises R13 by 12 before the return address is popped.
            uint spHdr = ctx.R13;
            uint sp = spHdr;
            ctx.R4 = AGBModern.Memory.Read32(sp + 0u, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 8u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = spHdr + 12u;
            }
            {
            // Uses the same return check as the other methods; here the range that raises
            // JumpError is 134903918 to 130 bytes beyond.
            uint popSp = ctx.R13;
            uint addr = popSp;
            ctx.R0 = AGBModern.Memory.Read32(addr + 0u, 0u);
            ctx.R13 = popSp + 4u;
            uint popRes = ctx.R0;
            uint popTarget = popRes;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0u);
            if ((popTarget & 0xFFFFFFFEu) != returnAddr)
            {
                if ((popTarget & 0xFFFFFFFEu) >= 134903918u && (popTarget & 0xFFFFFFFEu) < (134903918u + 130u))
                {
                    throw LibRecomp.Recomp.JumpError("DeleteGroundLives", 134904036u, popTarget);
                }
                LibRecomp.Recomp.IndirectJump(ctx, popTarget);
            } else { return; }
            }
        }

        /// <summary>
        /// Runs DeleteGroundLives first, because that walk reads both block pointers. It then frees
        /// the slot block and the 824-byte block in turn, storing 0 in each pointer word after its
        /// MemoryFree call.
        /// </summary>
        public static void FreeGroundLives(LibRecomp.RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
            // Pushes R4, R5 and R14. R4 then holds the address of the pointer word being cleared.
            uint r13 = ctx.R13;
            uint sp = r13 - 12u;
            AGBModern.Memory.Write32(sp + 0u, ctx.R4);
            AGBModern.Memory.Write32(sp + 4u, ctx.R5);
            AGBModern.Memory.Write32(sp + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = r13 - 12u;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134904055u;
            Funcs.DeleteGroundLives(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134904054u)) { return; }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1));
            // MemoryFree gets the address read from 50338692. The pointer word is cleared only
            // after the call has returned without unwinding away.
            ctx.R4 = 50338692u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 4252499319u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134904063u;
            Funcs.MemoryFree(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134904062u)) { return; }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 2, 0));
            // R5 = 0 is written to 50338692 here, and again to 50338688 after the second
            // MemoryFree.
            ctx.R5 = 0u;
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0;
            AGBModern.Memory.Write32(ctx.R4 + 0u, ctx.R5);
            ctx.R4 = 50338688u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0u, 4252106097u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134904075u;
            Funcs.MemoryFree(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134904074u)) { return; }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 2, 0));
            AGBModern.Memory.Write32(ctx.R4 + 0u, ctx.R5);
            {
            // Restores R4 and R5 and raises R13 by 8, leaving the return address on top.
            uint spHdr = ctx.R13;
            uint sp = spHdr;
            ctx.R4 = AGBModern.Memory.Read32(sp + 0u, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = spHdr + 8u;
            }
            {
            // Uses the same return check; this method's own range is 134904050 to 42 bytes beyond.
            uint popSp = ctx.R13;
            uint addr = popSp;
            ctx.R0 = AGBModern.Memory.Read32(addr + 0u, 0u);
            ctx.R13 = popSp + 4u;
            uint popRes = ctx.R0;
            uint popTarget = popRes;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0u);
            if ((popTarget & 0xFFFFFFFEu) != returnAddr)
            {
                if ((popTarget & 0xFFFFFFFEu) >= 134904050u && (popTarget & 0xFFFFFFFEu) < (134904050u + 42u))
                {
                    throw LibRecomp.Recomp.JumpError("FreeGroundLives", 134904080u, popTarget);
                }
                LibRecomp.Recomp.IndirectJump(ctx, popTarget);
            } else { return; }
            }
        }

        /// <summary>
        /// Narrows R0 and R1 to signed 16-bit values and R2 to a signed 8-bit value. It passes the
        /// first to GetGroundScript, logs all three, and then, for each entry of the list it finds,
        /// calls GroundLives_Add with R0 = -1, R1 = the entry, R2 = the second value and R3 = the
        /// third.
        /// </summary>
        public static void GroundLives_Select(LibRecomp.RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(10, 2, 2, 0, 1));
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            {
            // Pushes R4 to R7 and R14 (20 bytes), then reserves one more stack word to hold Log's
            // stack argument.
            uint r13 = ctx.R13;
            uint sp = r13 - 20u;
            AGBModern.Memory.Write32(sp + 0u, ctx.R4);
            AGBModern.Memory.Write32(sp + 4u, ctx.R5);
            AGBModern.Memory.Write32(sp + 8u, ctx.R6);
            AGBModern.Memory.Write32(sp + 12u, ctx.R7);
            AGBModern.Memory.Write32(sp + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = r13 - 20u;
            }
            ctx.R13 = ctx.R13 - 4u;
            // Sign-extends by shifting left and then arithmetic-shifting right. For example, R0 =
            // 0x0001FFFF gives R4 = -1, and R2 = 0x180 keeps only its low byte 0x80, giving R6 =
            // -128.
            ctx.R4 = ctx.R0;
            ctx.R4 = ctx.R4 << 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R1 = ctx.R1 << 16;
            ctx.R7 = (uint)((int)ctx.R1 >> 16);
            ctx.R2 = ctx.R2 << 24;
            ctx.R6 = (uint)((int)ctx.R2 >> 24);
            // GetGroundScript gets the first value in R0 and a fixed address in R1; its R0 result
            // is kept in R5.
            ctx.R1 = 135364748u;
            {
                uint left = ctx.R4;
                uint right = 0u;
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < left;
                ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000u) != 0;
                ctx.R0 = sum;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134904119u;
            Funcs.GetGroundScript(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134904118u)) { return; }
            AGBModern.Scheduler.Cycles += (1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1));
            ctx.R5 = ctx.R0;
            // Log gets R0 = 0, R1 = a fixed address, and R2 and R3 = the first two narrowed
            // values. The third value goes in the reserved stack word.
            ctx.R1 = 135364760u;
            AGBModern.Memory.Write32(ctx.R13 + 0u, ctx.R6);
            ctx.R0 = 0u;
            ctx.R2 = ctx.R4;
            {
                uint left = ctx.R7;
                uint right = 0u;
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0;
                ctx.C = sum < left;
                ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000u) != 0;
                ctx.R3 = sum;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134904135u;
            Funcs.Log(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134904134u)) { return; }
            AGBModern.Scheduler.Cycles += (4 + LibRecomp.CPUTiming.ROMFetch(5, 0, 3, 1, 3));
            // The table at [R5 + 4] has 8-byte rows chosen by R7 (R7 << 3). That row's word at +4
            // points to 40-byte rows chosen by R6 ((R6 << 2) + R6 = 5 * R6, then << 3). For R7 = 2
            // and R6 = 1 the chosen row is at [[R5 + 4] + 20] + 40. Its word at +0 is a count and
            // its word at +4 is the list pointer.
            ctx.R1 = ctx.R7 << 3;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 4u, 11600049u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R6 << 2;
            ctx.R1 = ctx.R1 + ctx.R6;
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 4u, 1749379141u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R5 = LibRecomp.Loads.Word(ctx.R0 + 4u, 671098880u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0u, 3708542219u);
            {
                uint left = ctx.R0;
                uint right = 0u;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000u) != 0;
            }
            // A count of zero or less (signed) skips the loop, so GroundLives_Add is not called.
            if (ctx.Z || (ctx.N != ctx.V))
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 counts down from the row's count, and R5 steps through the list 24 bytes at a
                // time. The loop stops when R4 reaches 0. For example, a count of 3 handles
                // entries at offsets 0, 24 and 48.
                ctx.R4 = ctx.R0;
                while (true)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 1u;
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R1 = ctx.R5;
                    ctx.R2 = ctx.R7;
                    {
                        uint left = ctx.R6;
                        uint right = 0u;
                        uint sum = left + right;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < left;
                        ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000u) != 0;
                        ctx.R3 = sum;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134904175u;
                    Funcs.GroundLives_Add(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134904174u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1u;
                    ctx.R5 = ctx.R5 + 24u;
                    {
                        uint left = ctx.R4;
                        uint right = 0u;
                        uint result = left - right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (((left ^ right) & (left ^ result)) & 0x80000000u) != 0;
                    }
                    if (ctx.Z)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += (2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1));
            // Drops the reserved stack word before R4 to R7 are restored.
            ctx.R13 = ctx.R13 + 4u;
            {
            uint spHdr = ctx.R13;
            uint sp = spHdr;
            ctx.R4 = AGBModern.Memory.Read32(sp + 0u, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(sp + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(sp + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(sp + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = spHdr + 16u;
            }
            {
            // Uses the same return check; this method's own range is 134904094 to 106 bytes
            // beyond.
            uint popSp = ctx.R13;
            uint addr = popSp;
            ctx.R0 = AGBModern.Memory.Read32(addr + 0u, 0u);
            ctx.R13 = popSp + 4u;
            uint popRes = ctx.R0;
            uint popTarget = popRes;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(popTarget, (popTarget & 1u) != 0u);
            if ((popTarget & 0xFFFFFFFEu) != returnAddr)
            {
                if ((popTarget & 0xFFFFFFFEu) >= 134904094u && (popTarget & 0xFFFFFFFEu) < (134904094u + 106u))
                {
                    throw LibRecomp.Recomp.JumpError("GroundLives_Select", 134904188u, popTarget);
                }
                LibRecomp.Recomp.IndirectJump(ctx, popTarget);
            } else { return; }
            }
        }
    }
}
