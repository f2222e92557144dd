/*
 * Three routines work on an emulated CPU held in ctx: registers R0–R14 and the N, Z, C and V
 * flags, memory through Memory reads and writes, and time added to Scheduler.Cycles, with pending
 * events handled whenever the count reaches Scheduler.NextEvent. Each routine saves its registers
 * and return address on the emulated stack, does its work, restores them and jumps to the popped
 * address. That jump returns normally when the address equals the entry link register, throws
 * Recomp.JumpError for a fixed address range, and otherwise goes to Recomp.IndirectJump. Two of
 * them work on tables of 4 groups of 32 bytes, each group holding four 8-byte entries whose first
 * byte carries flag bits. One routine reserves a 512-byte stack buffer and passes it in R1 to two
 * calls in turn; one scans a table for an entry with bits 0x01 and 0x80 both set; one clears a
 * table and then fills it from four source entries grouped by bit 0x02.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Reserves a 512-byte stack buffer and calls unk_GetLinkedSequences8_v2 with the
            /// caller's R0 and the buffer in R1. It then calls unk_LinkedSequencesToMoves8_v2 with
            /// the same R0 and buffer, and frees the buffer before returning. R4 holds the caller's
            /// R0 across the first call, which is why R4 is saved on entry.
            /// </summary>
            public static void unk_FixLinkedMovesSetEnabled8_v2(RecompContext ctx)
            {
                // This is the entry return address with bit 0 cleared; the popped target is
                // compared against it to tell a normal return from any other jump.
                uint lr = ctx.R14 & ~1u;
                // The cycle cost is added before the body runs, and pending events are handled
                // once Cycles reaches NextEvent; the loops in the other methods repeat this check
                // on each pass.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint spTop = sp - 8;
                // Saves R4 and the return address in two consecutive words below the stack
                // pointer; SequentialSaving is taken off the cycle count for them.
                Memory.Write32(spTop, (uint)ctx.R4);
                Memory.Write32(spTop + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spTop, 2);
                ctx.R13 = sp - 8;
                ctx.R4 = 0xFFFFFE00;
                // Adding 0xFFFFFE00 wraps modulo 2^32, so the stack pointer drops by 512; for
                // example 0x03007E00 becomes 0x03007C00. The buffer starts at the new R13 and is
                // released by the matching add of 512 near the end.
                ctx.R13 = (uint)(ctx.R13 + (long)ctx.R4);
                // Adding zero copies R0 into R4 while setting N and Z from the value; C and V
                // always come out clear.
                uint tmp0 = ctx.R0;
                uint tmp1 = 0;
                uint tmp2 = tmp0 + tmp1;
                ctx.N = (int)tmp2 < 0;
                ctx.Z = (tmp2 == 0);
                ctx.C = (tmp2 < tmp0);
                ctx.V = (int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0;
                ctx.R4 = tmp2;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // This return address is handed to the callee with its low bit set; the resume
                // address checked after the call is the same value with that bit cleared.
                ctx.R14 = 0x0809372B;
                Funcs.unk_GetLinkedSequences8_v2(ctx);
                // If the call ends with unwinding in progress and resuming at the point after the
                // call is refused, this method leaves at once and skips its own epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809372A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint tmp3 = ctx.R4;
                uint tmp4 = 0;
                uint tmp5 = tmp3 + tmp4;
                ctx.N = (int)tmp5 < 0;
                ctx.Z = (tmp5 == 0);
                ctx.C = (tmp5 < tmp3);
                ctx.V = (int)((tmp3 ^ tmp5) & (tmp4 ^ tmp5)) < 0;
                // The second call gets the original R0 back from R4 and the same buffer in R1, so
                // it sees whatever the first call left there.
                ctx.R0 = tmp5;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08093733;
                Funcs.unk_LinkedSequencesToMoves8_v2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08093732)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                ctx.R3 = 0x80;
                // Shifting 0x80 left by 2 gives 0x200, the 512 bytes reserved earlier; C takes bit
                // 30 of the unshifted value, which is 0 here.
                ulong tmp6 = (uint)(ctx.R3 << 2);
                ctx.N = (int)((tmp6) & 0x80000000) != 0;
                ctx.Z = (tmp6 == 0);
                ctx.C = ((ctx.R3 >> 30) & 1) != 0;
                ctx.R3 = (uint)(tmp6);
                ctx.R13 = (uint)(ctx.R13 + (long)ctx.R3);
                uint tmp7 = ctx.R13;
                uint tmp8 = (uint)(tmp7);
                // Pops the saved R4, then pops the saved return address into R0.
                ctx.R4 = Memory.Read32(tmp8, 0x47004700);
                ctx.R13 = tmp7 + 4;
                uint tmp9 = ctx.R13;
                uint tmp10 = (uint)(tmp9);
                ctx.R0 = Memory.Read32(tmp10, 0x0);
                ctx.R13 = tmp9 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                uint target0 = ctx.R0;
                // A target equal to the entry return address falls through, and the method returns
                // to its caller.
                if ((target0 & ~1u) != lr)
                {
                    // The unsigned subtraction makes this true only for targets from 0x0809371E to
                    // 0x08093743; those throw, and any other target goes to IndirectJump.
                    if ((target0 & ~1u) - 0x0809371E < 38)
                    {
                         throw Recomp.JumpError("unk_FixLinkedMovesSetEnabled8_v2", 0x0809373C, target0);
                    }
                    Recomp.IndirectJump(ctx, target0);
                }
            }

            /// <summary>
            /// Scans 4 groups of 32 bytes at R0, each holding four 8-byte entries, in order. It
            /// returns in R0 the index of the first group that holds an entry whose first byte has
            /// both bit 0x01 and bit 0x80 set, or 0xFFFFFFFF (-1) if there is none. Only the group
            /// index is returned, not the slot of the entry within it.
            /// </summary>
            public static void unk_FindMarkedMoveInLinkedSequences44(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint spTop = sp - 20;
                Memory.Write32(spTop, (uint)ctx.R4);
                Memory.Write32(spTop + 4, (uint)ctx.R5);
                Memory.Write32(spTop + 8, (uint)ctx.R6);
                Memory.Write32(spTop + 12, (uint)ctx.R7);
                Memory.Write32(spTop + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spTop, 5);
                ctx.R13 = sp - 20;
                // R7 is the table base, R4 the group index, and R6 and R5 are the two bit masks
                // tested on each entry's first byte.
                ctx.R7 = ctx.R0;
                ctx.R4 = 0;
                ctx.R6 = 1;
                ctx.R5 = 128;
                // Set on a match so that the outer loop stops as well.
                bool found = false;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R3 = 0;
                    // A group starts at base plus index times 32; for example, group 2 starts at
                    // R7 + 64.
                    ctx.R0 = ctx.R4 << 5;
                    ctx.R2 = (uint)(ctx.R0 + ctx.R7);
                    while (true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // Only the entry's first byte is read; an entry with bit 0x01 clear is
                        // skipped without testing bit 0x80.
                        ctx.R1 = (uint)(Memory.Read8(ctx.R2, 0x40084008));
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = (ctx.R0 == 0);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = (ctx.R0 == 0);
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Copies the group index into R0 as the result, with flags set by
                                // adding zero.
                                uint tmp0 = ctx.R4;
                                uint tmp1 = 0;
                                uint tmp2 = tmp0 + tmp1;
                                ctx.N = (int)tmp2 < 0;
                                ctx.Z = (tmp2 == 0);
                                ctx.C = (tmp2 < tmp0);
                                ctx.V = (int)((tmp0 ^ tmp2) & (tmp1 ^ tmp2)) < 0;
                                ctx.R0 = tmp2;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Steps to the next 8-byte entry in the group.
                        ctx.R2 = (uint)((long)ctx.R2 + 8);
                        ctx.R3 = (uint)(ctx.R3 + 1);
                        ulong tmp6 = (uint)(ctx.R3);
                        ulong tmp7 = 3;
                        ulong tmp8 = (tmp6 - tmp7);
                        ctx.N = (int)((tmp8) & 0x80000000) != 0;
                        ctx.Z = (tmp8 == 0);
                        ctx.V = ((((tmp6 ^ tmp7) & (tmp6 ^ tmp8)) >> 31) & 1) != 0;
                        // Exits when the slot count is signed greater than 3, so slots 0 to 3 are
                        // checked: after slot 3 the count is 4 and the loop ends.
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    if (found) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = (uint)(ctx.R4 + 1);
                    ulong tmp12 = (uint)(ctx.R4);
                    ulong tmp13 = 3;
                    ulong tmp14 = (tmp12 - tmp13);
                    ctx.N = (int)((tmp14) & 0x80000000) != 0;
                    ctx.Z = (tmp14 == 0);
                    ctx.V = ((((tmp12 ^ tmp13) & (tmp12 ^ tmp14)) >> 31) & 1) != 0;
                    // The same signed greater-than test ends the outer loop after group 3, so 16
                    // entries over 128 bytes are checked.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                if (!found)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // With no match it computes 0 - 1, which leaves R0 = 0xFFFFFFFF with N set and
                    // C clear.
                    ctx.R0 = 1;
                    ulong tmp15 = (uint)(0);
                    ulong tmp16 = (uint)(ctx.R0);
                    ulong tmp17 = (tmp15 - tmp16);
                    ctx.N = (int)((tmp17) & 0x80000000) != 0;
                    ctx.Z = (tmp17 == 0);
                    ctx.C = (tmp15 >= tmp16);
                    ctx.V = ((((tmp15 ^ tmp16) & (tmp15 ^ tmp17)) >> 31) & 1) != 0;
                    ctx.R0 = (uint)(tmp17);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint tmp18 = ctx.R13;
                uint tmp19 = (uint)(tmp18);
                // Restores R4–R7 from the four saved words, then pops the return address into R1
                // so that the result in R0 is kept.
                ctx.R4 = Memory.Read32(tmp19, 0x47084708);
                ctx.R5 = Memory.Read32(tmp19 + 4, 0x47084708);
                ctx.R6 = Memory.Read32(tmp19 + 8, 0x47084708);
                ctx.R7 = Memory.Read32(tmp19 + 12, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp19, 4);
                ctx.R13 = tmp18 + 16;
                uint tmp20 = ctx.R13;
                uint tmp21 = (uint)(tmp20);
                ctx.R1 = Memory.Read32(tmp21, 0x0);
                ctx.R13 = tmp20 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, ((ctx.R1 & 1) != 0));
                uint target1 = ctx.R1;
                if ((target1 & ~1u) != lr)
                {
                    // Targets from 0x08093746 to 0x08093781 throw; any other target goes to
                    // IndirectJump.
                    if ((target1 & ~1u) - 0x08093746 < 60)
                    {
                         throw Recomp.JumpError("unk_FindMarkedMoveInLinkedSequences44", 0x08093780, target1);
                    }
                    Recomp.IndirectJump(ctx, target1);
                }
            }

            /// <summary>
            /// Clears the first byte of each entry in a table at R1 made of 4 groups of four 8-byte
            /// entries, then copies four consecutive 8-byte entries from R0 into it. A copied entry
            /// goes to the next slot of the current group when its first byte has bit 0x02 set, and
            /// to slot 0 of the next group otherwise; the first entry always opens group 0. Bit
            /// 0x02 is cleared in each copy.
            /// </summary>
            public static void unk_GetLinkedSequences4(RecompContext ctx)
            {
                uint lr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint spTop = sp - 20;
                Memory.Write32(spTop, (uint)ctx.R4);
                Memory.Write32(spTop + 4, (uint)ctx.R5);
                Memory.Write32(spTop + 8, (uint)ctx.R6);
                Memory.Write32(spTop + 12, (uint)ctx.R7);
                Memory.Write32(spTop + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(spTop, 5);
                ctx.R13 = sp - 20;
                // R6 walks the source entries, while R1 keeps the destination base through the
                // clearing loop.
                ctx.R6 = ctx.R0;
                ctx.R2 = 0;
                ctx.R4 = 0;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R2 << 5;
                    ctx.R2 = (uint)(ctx.R2 + 1);
                    ctx.R3 = 3;
                    // Points at the group's last entry, at offset 24, so the inner loop clears
                    // offsets 24, 16, 8 and 0 in that order.
                    ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                    ctx.R0 = (uint)((long)ctx.R0 + 24);
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // Writes the low byte of R4, which is 0, so only first bytes are cleared
                        // and the other seven bytes of each entry are left as they are.
                        Memory.Write8(ctx.R0, (byte)(ctx.R4));
                        ctx.R0 = (uint)((long)ctx.R0 + -8);
                        ctx.R3 = (uint)(ctx.R3 - 1);
                        uint tmp0 = ctx.R3;
                        uint tmp1 = 0;
                        uint tmp2 = tmp0 - tmp1;
                        ctx.N = (int)tmp2 < 0;
                        ctx.V = (int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0;
                        // Stops once R3 turns negative: it counts 3, 2, 1 and 0 across the four
                        // writes and reaches -1 after the last one.
                        if (ctx.N != ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ulong tmp6 = (uint)(ctx.R2);
                    ulong tmp7 = 3;
                    ulong tmp8 = (tmp6 - tmp7);
                    ctx.N = (int)((tmp8) & 0x80000000) != 0;
                    ctx.Z = (tmp8 == 0);
                    ctx.V = ((((tmp6 ^ tmp7) & (tmp6 ^ tmp8)) >> 31) & 1) != 0;
                    // R2 was incremented before this test, so groups 0 to 3 are cleared and the
                    // loop ends when R2 is 4.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 = 0;
                ctx.R5 = 0;
                // R4 starts one group before the table; since the first pass always counts as not
                // linked, it moves to R1 before the first copy. R1 has to be captured here because
                // it is reused as scratch below.
                ctx.R4 = ctx.R1;
                ctx.R4 = (uint)((long)ctx.R4 - 32);
                // Mask for the bit that decides whether an entry stays in the current group.
                ctx.R7 = 2;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    bool linked = false;
                    // R5 counts the copied entries; for the first one no byte is read.
                    ctx.Z = (ctx.R5 == 0);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Tests the first byte of the source entry about to be copied, since R6
                        // already points past the previous entry.
                        ctx.R1 = (uint)(Memory.Read8(ctx.R6, 0x40084008));
                        ctx.R0 = ctx.R7;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = (ctx.R0 == 0);
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            linked = true;
                        }
                    }
                    if (!linked)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Starts a new group: the next 32-byte block, at slot 0.
                        ctx.R4 = (uint)(ctx.R4 + 32);
                        ctx.R3 = 0;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 3, 1);
                    // The destination is group start plus slot times 8. For example, if source
                    // entries 1 and 3 have bit 0x02 set and entry 2 does not, the four entries
                    // land at R1+0, R1+8, R1+32 and R1+40.
                    ctx.R2 = (uint)(ctx.R3 << 3);
                    ctx.R2 = (uint)(ctx.R2 + ctx.R4);
                    uint tmp9 = ctx.R6;
                    uint tmp10 = (uint)(tmp9);
                    ctx.R0 = Memory.Read32(tmp10, 0x60516051);
                    ctx.R1 = Memory.Read32(tmp10 + 4, 0x60516051);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp10, 2);
                    ctx.R6 = tmp9 + 8;
                    Memory.Write32(ctx.R2, ctx.R0);
                    Memory.Write32(ctx.R2 + 4, ctx.R1);
                    ctx.R1 = (uint)(Memory.Read8(ctx.R2, 0x40084008));
                    // 253 clears bit 0x02 in the copied first byte and keeps the other bits.
                    ctx.R0 = 253;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    Memory.Write8(ctx.R2, (byte)(ctx.R0));
                    ctx.R3 = (uint)(ctx.R3 + 1);
                    ctx.R5 = (uint)(ctx.R5 + 1);
                    ulong tmp11 = (uint)(ctx.R5);
                    ulong tmp12 = 3;
                    ulong tmp13 = (tmp11 - tmp12);
                    ctx.N = (int)((tmp13) & 0x80000000) != 0;
                    ctx.Z = (tmp13 == 0);
                    ctx.C = (tmp11 >= tmp12);
                    ctx.V = ((((tmp11 ^ tmp12) & (tmp11 ^ tmp13)) >> 31) & 1) != 0;
                    // Ends after four copies, when R5 reaches 4; with only four copies the slot
                    // index never goes past 3.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint tmp14 = ctx.R13;
                uint tmp15 = (uint)(tmp14);
                ctx.R4 = Memory.Read32(tmp15, 0x47004700);
                ctx.R5 = Memory.Read32(tmp15 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(tmp15 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(tmp15 + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp15, 4);
                ctx.R13 = tmp14 + 16;
                uint tmp16 = ctx.R13;
                uint tmp17 = (uint)(tmp16);
                // Pops the return address into R0, so on leaving R0 holds that address rather than
                // a result.
                ctx.R0 = Memory.Read32(tmp17, 0xB5F0B5F0);
                ctx.R13 = tmp16 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ((ctx.R0 & 1) != 0));
                uint target2 = ctx.R0;
                if ((target2 & ~1u) != lr)
                {
                    // Targets from 0x08093786 to 0x080937DF throw; any other target goes to
                    // IndirectJump.
                    if ((target2 & ~1u) - 0x08093786 < 90)
                    {
                         throw Recomp.JumpError("unk_GetLinkedSequences4", 0x080937DE, target2);
                    }
                    Recomp.IndirectJump(ctx, target2);
                }
            }
        }
    }
}
