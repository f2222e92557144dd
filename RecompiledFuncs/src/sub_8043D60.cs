/*
 * Walks three sets of entities reached through the base pointer stored at 0x0203b418, then calls
 * ClearAllItemsWithFlag with 2. It works on the shared RecompContext registers and emulated
 * memory. The first pass visits 16 slots of the table at base + 0x1358c and calls
 * HandleFaint_Async for each valid entity whose record passes three byte tests. The second pass
 * visits 4 slots at base + 0x1357c, rewrites fields of each valid entity and its record, and calls
 * ResetMonEntityData and GetMoveBasePP. The third pass scans a 56 by 32 grid through GetTileMut
 * and rewrites one trap byte. Every block adds to Scheduler.Cycles, and each call is followed by
 * an unwinding check that can end the method early.
 */
using System;
using System.Buffers.Binary;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;


namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes its inputs from ctx and returns through the saved link register. R4 to R9 are
            /// pushed at entry and popped at the end; R0 to R3 and the flags are left as the last
            /// steps wrote them.
            /// </summary>
            public static void sub_8043D60(RecompContext ctx)
            {
                // The link register with its low bit cleared. The final pop compares the popped
                // target against this value to choose between a plain return and an indirect jump.
                uint _retAddr = ctx.R14 & ~1u;
                uint _sp;
                // Charges the entry block. Events run here, before any register is saved, once the
                // total reaches the next scheduled event.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4 to R7 and the link register as a 20-byte frame, lowest address first,
                // so R14 sits at offset 16. The final one-word pop reads that slot back as the
                // return target.
                _sp = ctx.R13; _sp -= 20; Memory.Write32(_sp + 0, ctx.R4); Memory.Write32(_sp + 4, ctx.R5); Memory.Write32(_sp + 8, ctx.R6); Memory.Write32(_sp + 12, ctx.R7); Memory.Write32(_sp + 16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5); ctx.R13 = _sp;
                // R9 and R8 are copied through R7 and R6 and pushed as a second 8-byte block. This
                // is needed because the second pass uses R8 as a zero source and R9 as an address
                // holder; the epilogue pops this block first to restore them.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                _sp = ctx.R13; _sp -= 8; Memory.Write32(_sp + 0, ctx.R6); Memory.Write32(_sp + 4, ctx.R7); Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2); ctx.R13 = _sp;
                // Slot index for the first pass.
                ctx.R5 = 0;
                while (true)
                {
                    // Each iteration charges its cycles and services due events at the top, so a
                    // long loop cannot run far past a scheduled event.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Reads the base pointer held at 0x0203b418 and fetches the word at base +
                    // 0x1358c + index*4. For index 3 that is base + 0x13598. The fetched word is
                    // the entity pointer, kept in R4 for the whole iteration.
                    ctx.R0 = 0x0203b418u;
                    ctx.R0 = Loads.Word(ctx.R0, 1242384909u);
                    ctx.R1 = (uint)(ctx.R5 << 2);
                    ctx.R2 = 0x0001358cu;
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                    ctx.R4 = Loads.Word((ctx.R0), 4026658817u);
                    // alu ADDS (Rd=Rn+#0): Rd=R0, Rn=R4
                    { uint _x = (uint)(ctx.R4); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R0 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The return address is one past the instruction after the call with the low
                    // bit set. The same address, without that bit, is what TryResumeAt is asked to
                    // resume at.
                    ctx.R14 = 0x8043d7eu + 1;
                    // Receives the entity pointer in R0 and returns its answer in R0.
                    Funcs.EntityIsValid(ctx);
                    // If the call left the runtime unwinding and resuming at the recorded address
                    // is refused, the method returns at once, skipping the pops at the end.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043d7eu))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts. Shifting left by 24 drops the upper
                    // bytes, so a result of 0x100 is treated as zero and the slot is skipped.
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 3, 0, 3);
                        // Loads the record pointer stored at entity offset 112. The tests below
                        // read bytes at record offsets 8, 0x40 and 0xa4.
                        ctx.R2 = Loads.Word((ctx.R4 + 112), 2047900176u);
                        ctx.R1 = (uint)(1);
                        // Sets R1 to 1 when the byte at offset 8 is not 1, and to 0 when it is.
                        // XOR with 1 gives zero only for 1, and (-x | x) >> 31 is 1 for any
                        // nonzero x. For a byte of 3, x is 2, -2 | 2 is 0xFFFFFFFE, and the shift
                        // gives 1.
                        ctx.R0 = Memory.Read8((ctx.R2 + 8), 1111573057u);
                        ctx.R0 = (uint)(ctx.R0 ^ ctx.R1);
                        ctx.R1 = (uint)(0 - ctx.R0);
                        ctx.R1 = (uint)(ctx.R1 | ctx.R0);
                        ctx.R1 >>= 31;
                        ctx.R0 = (uint)(ctx.R2);
                        ctx.R0 = (uint)(ctx.R0 + 0x00000040);
                        // The byte at offset 0x40 is matched against 0x4a and then 0x47. Either
                        // match sets R0 to 1; any other value gives 0.
                        ctx.R0 = Memory.Read8((ctx.R0), 3489779713u);
                        bool _match;
                        ctx.Z = (uint)(ctx.R0 - 0x0000004au) == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            _match = true;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = (uint)(ctx.R0 - 0x00000047u) == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            _match = ctx.Z;
                        }
                        if (_match)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = (uint)(1);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = (uint)(0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // alu TST: Rn=R0
                        ctx.Z = ctx.R0 == 0;
                        // A match clears R1, which skips the call below.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = (uint)(0);
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = (uint)(ctx.R2);
                        ctx.R0 = (uint)(ctx.R0 + 0x000000a4);
                        // A byte of 1 at record offset 0xa4 also clears R1.
                        ctx.R0 = Memory.Read8((ctx.R0), 3506491648u);
                        ctx.Z = (uint)(ctx.R0 - 0x00000001u) == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = (uint)(0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // alu TST: Rn=R1
                        ctx.Z = ctx.R1 == 0;
                        // R1 is still nonzero only when all three tests passed: offset 8 is not 1,
                        // offset 0x40 is neither 0x4a nor 0x47, and offset 0xa4 is not 1.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                            // HandleFaint_Async receives the entity pointer in both R0 and R2, and
                            // 0x207 in R1.
                            ctx.R0 = (uint)(ctx.R4);
                            ctx.R1 = (uint)(0x00000207);
                            // alu ADDS (Rd=Rn+#0): Rd=R2, Rn=R4
                            { uint _x = (uint)(ctx.R4); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R2 = _r; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8043dceu + 1;
                            Funcs.HandleFaint_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043dceu))
                                return;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The compare is signed and made after the increment, so the loop exits once
                    // R5 exceeds 15. Slots 0 to 15 are visited, 16 in all.
                    ctx.R5 += 1;
                    // alu CMP: Rn=R5, #0x0f
                    { uint _x = (uint)(ctx.R5); uint _y = 0x0000000fu; uint _r = (uint)(_x - _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_x ^ _y) & (_x ^ _r)) < 0; }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // MOV imm8: ctx.R5 = 0x00000000
                ctx.R5 = 0x00000000;
                // Setup for the second pass. R5 is the slot index, running 0 to 3. R9 keeps the
                // address 0x0203b418 so the base pointer can be reloaded after calls. R8 holds
                // zero for the byte stores below.
                ctx.R0 = 0x0203b418u;
                ctx.R9 = (uint)(ctx.R0);
                ctx.R8 = (uint)(ctx.R5);
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = (uint)(ctx.R9);
                    ctx.R0 = Loads.Word((ctx.R1), 1245268537u);
                    ctx.R1 = (uint)(ctx.R5 << 2);
                    // Same lookup as the first pass, but at base + 0x1357c + index*4.
                    ctx.R2 = 0x0001357cu;
                    ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                    ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                    ctx.R4 = Loads.Word((ctx.R0), 4026658817u);
                    // alu ADDS (Rd=Rn+#0): Rd=R0, Rn=R4
                    { uint _x = (uint)(ctx.R4); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R0 = _r; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8043df0u + 1;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043df0u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    // The next index is kept in R7 because R4 and R5 are reused as cursors inside
                    // the valid-entity branch. R5 is restored from R7 at the loop tail.
                    ctx.R7 = (uint)(ctx.R5 + 1);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 4, 5, 5, 2);
                        // Writes 0 from R8 to the entity byte at offset 0x22, and 1 to the byte at
                        // offset 0x20.
                        ctx.R0 = (uint)(ctx.R4);
                        ctx.R0 = (uint)(ctx.R0 + 0x00000022);
                        ctx.R1 = (uint)(ctx.R8);
                        Memory.Write8((ctx.R0), (byte)(ctx.R1));
                        ctx.R1 = (uint)(ctx.R4);
                        ctx.R1 = (uint)(ctx.R1 + 0x00000020);
                        ctx.R0 = (uint)(1);
                        Memory.Write8((ctx.R1), (byte)(ctx.R0));
                        // From here on, R4 is the record pointer taken from entity offset 112, not
                        // the entity.
                        ctx.R4 = Loads.Word((ctx.R4 + 112), 2178974176u);
                        // Copies the halfword at record offset 16 to offset 14.
                        ctx.R0 = Loads.Halfword((ctx.R4 + 16), 580788894u);
                        Memory.Write16((ctx.R4 + 14), (ushort)(ctx.R0));
                        // 158 shifted left by one is 316, so the word at record offset 320 is
                        // copied to offset 316.
                        ctx.R2 = (uint)(158);
                        ctx.R2 = (uint)(ctx.R2 << 1);
                        ctx.R1 = (uint)(ctx.R4 + ctx.R2);
                        ctx.R2 = (uint)(ctx.R2 + 0x00000004);
                        ctx.R0 = (uint)(ctx.R4 + ctx.R2);
                        ctx.R0 = Loads.Word((ctx.R0), 1179207241u);
                        Memory.Write32((ctx.R1), (uint)(ctx.R0));
                        ctx.R1 = (uint)(ctx.R9);
                        // Reloads the base pointer through R9 and clears the byte at base + 0x676.
                        ctx.R0 = Loads.Word((ctx.R1), 411048064u);
                        ctx.R2 = (uint)(0x00000676);
                        ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                        ctx.R1 = (uint)(ctx.R8);
                        Memory.Write8((ctx.R0), (byte)(ctx.R1));
                        { uint _x = (uint)(ctx.R4); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R0 = _r; }
                        { uint _r = (uint)(0x00000000); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.R1 = _r; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8043e30u + 1;
                        // Called with the record pointer in R0 and 0 in R1. The lines after it
                        // keep using R4 as the record pointer.
                        Funcs.ResetMonEntityData(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043e30u))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                        // Copies the halfword at record offset 2 to offset 4, then clears the byte
                        // at offset 0xfd.
                        ctx.R0 = Loads.Halfword((ctx.R4 + 2), 471866400u);
                        Memory.Write16((ctx.R4 + 4), (ushort)(ctx.R0));
                        ctx.R0 = (uint)(ctx.R4);
                        ctx.R0 = (uint)(ctx.R0 + 0x000000fd);
                        ctx.R2 = (uint)(ctx.R8);
                        Memory.Write8((ctx.R0), (byte)(ctx.R2));
                        // 140 shifted left by one is 280. R4 and R5 both point at record offset
                        // 280, the first of four 8-byte entries, and R6 counts down from 3.
                        ctx.R0 = (uint)(140);
                        ctx.R0 = (uint)(ctx.R0 << 1);
                        ctx.R5 = (uint)(ctx.R4 + ctx.R0);
                        ctx.R4 = (uint)(ctx.R5);
                        ctx.R6 = (uint)(3);
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // Only entries whose first byte has bit 0 set are updated.
                            ctx.R1 = Memory.Read8((ctx.R4), 1074282504u);
                            ctx.R0 = (uint)(1);
                            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
                            // alu TST: Rn=R0
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // alu ADDS (Rd=Rn+#0): Rd=R0, Rn=R5
                                { uint _x = (uint)(ctx.R5); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R0 = _r; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8043e56u + 1;
                                // GetMoveBasePP receives the entry address taken from R5. The low
                                // byte of its result is stored at entry offset 4.
                                Funcs.GetMoveBasePP(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043e56u))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write8((ctx.R4 + 4), (byte)(ctx.R0));
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // Both cursors step to the next entry.
                            ctx.R4 = (uint)(ctx.R4 + 8);
                            ctx.R5 = (uint)(ctx.R5 + 8);
                            // The loop continues while the decremented count is non-negative. R6
                            // goes 3, 2, 1, 0, and the loop ends when it becomes -1, so entries at
                            // offsets 280, 288, 296 and 304 are checked.
                            ctx.R6 = (uint)(ctx.R6 - 1);
                            // alu CMP: Rn=R6, #0
                            { uint _x = (uint)(ctx.R6); uint _y = 0x00000000u; uint _r = (uint)(_x - _y); ctx.N = (int)_r < 0; ctx.V = (int)((_x ^ _y) & (_x ^ _r)) < 0; }
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                continue;
                            }
                            break;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Restores the index from R7 and exits once it exceeds 3, so slots 0 to 3 are
                    // visited.
                    ctx.R5 = (uint)(ctx.R7);
                    // alu CMP: Rn=R5, #0x03
                    { uint _x = (uint)(ctx.R5); uint _y = 0x00000003u; uint _r = (uint)(_x - _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_x ^ _y) & (_x ^ _r)) < 0; }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Third pass: R6 runs 0 to 31 as the outer index, and R5 runs 0 to 55 as the inner
                // index.
                ctx.R6 = (uint)(0);
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R5 = (uint)(0);
                    // R7 holds the next outer index, because R6 is read again only after the inner
                    // loop.
                    ctx.R7 = (uint)(ctx.R6 + 1);
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // GetTileMut gets the inner index in R0 and the outer index in R1 and
                        // returns a pointer in R0. The word at offset 20 of that pointer is taken
                        // as the entity to test.
                        ctx.R0 = (uint)(ctx.R5);
                        // alu ADDS (Rd=Rn+#0): Rd=R1, Rn=R6
                        { uint _x = (uint)(ctx.R6); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R1 = _r; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8043e76u + 1;
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043e76u))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R4 = Loads.Word((ctx.R0 + 20), 4026658817u);
                        // alu ADDS (Rd=Rn+#0): Rd=R0, Rn=R4
                        { uint _x = (uint)(ctx.R4); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R0 = _r; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8043e7eu + 1;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043e7eu))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Same low-byte validity test as the earlier passes.
                        ctx.R0 <<= 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            { uint _x = (uint)(ctx.R4); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R0 = _r; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8043e8au + 1;
                            // Only entities whose GetEntityType result equals 2 go on to
                            // GetTrapInfo.
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043e8au))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = (uint)(ctx.R0 - 0x00000002u) == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                { uint _x = (uint)(ctx.R4); uint _y = (uint)(0x00000000u); uint _r = (uint)(_x + _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _x; ctx.V = (int)((_x ^ _r) & (_y ^ _r)) < 0; ctx.R0 = _r; }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8043e94u + 1;
                                Funcs.GetTrapInfo(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043e94u))
                                    return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // GetTrapInfo returns a pointer. If the byte it points at is 0x1b,
                                // it is overwritten with 5; any other value is left as is.
                                ctx.R1 = (uint)(ctx.R0);
                                ctx.R0 = Memory.Read8((ctx.R1), 3506557185u);
                                ctx.Z = (uint)(ctx.R0 - 0x0000001bu) == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R0 = (uint)(5);
                                    Memory.Write8((ctx.R1), (byte)(ctx.R0));
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Exits after R5 passes 55, giving 56 inner steps per outer index.
                        ctx.R5 = (uint)(ctx.R5 + 1);
                        // alu CMP: Rn=R5, #0x37
                        { uint _x = (uint)(ctx.R5); uint _y = 0x00000037u; uint _r = (uint)(_x - _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_x ^ _y) & (_x ^ _r)) < 0; }
                        if (!ctx.Z && ctx.N == ctx.V)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Exits after R6 passes 31, giving 32 rows and 1792 GetTileMut calls in all.
                    ctx.R6 = (uint)(ctx.R7);
                    // alu CMP: Rn=R6, #0x1f
                    { uint _x = (uint)(ctx.R6); uint _y = 0x0000001fu; uint _r = (uint)(_x - _y); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _x >= _y; ctx.V = (int)((_x ^ _y) & (_x ^ _r)) < 0; }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint _r = (uint)(2); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.R0 = _r; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8043eb2u + 1;
                // Called with 2 in R0 once all three passes are done.
                Funcs.ClearAllItemsWithFlag(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8043eb2u))
                    return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Pops the 8-byte block first, in reverse order of the pushes, and moves the
                // values through R3 and R4 back into R8 and R9. R3 is left holding the saved R8.
                _sp = ctx.R13;
                // pop_multi: Count=2
                ctx.R3 = Memory.Read32(_sp, 1184974497u);
                ctx.R4 = Memory.Read32(_sp + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                ctx.R13 = _sp + 8;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                // Then restores R4 to R7 from the 20-byte frame.
                _sp = ctx.R13;
                // pop_multi: Count=4
                ctx.R4 = Memory.Read32(_sp, 1191200512u);
                ctx.R5 = Memory.Read32(_sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_sp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(_sp + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _sp + 16;
                _sp = ctx.R13;
                // The last frame word, the saved link register, is popped into R0 and used as the
                // jump target. As a result, R0 no longer holds the value returned by
                // ClearAllItemsWithFlag.
                ctx.R0 = Memory.Read32(_sp, 0u);
                ctx.R13 = _sp + 4;
                uint _target = ctx.R0;
                // Charges jump cycles, passing whether the target's low bit is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
                // A target equal to the entry link register, ignoring the low bit, is a normal
                // return, and the method simply ends.
                if ((_target & ~1u) != _retAddr)
                {
                    // Unsigned subtraction makes this a single range test: targets below 0x8043d62
                    // wrap to large values. Only targets from 0x8043d62 through 0x8043ecf, the
                    // span holding this method's call return addresses, raise a jump error; any
                    // other target goes to IndirectJump.
                    if ((_target & ~1u) - 0x8043d62u < 366u)
                    {
                        throw Recomp.JumpError("sub_8043D60", 0x8043ebcu, _target);
                    }
                    Recomp.IndirectJump(ctx, _target);
                }
            }

        }
    }
}
