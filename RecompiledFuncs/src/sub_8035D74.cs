/*
 * Emulated CPU routines that run against a block of memory whose address is stored at a fixed word
 * (33796940): they read, copy or clear its fields, or, for the larger two, set the block up and
 * tear it down. Each routine works only through the shared RecompContext registers and flags,
 * charges its cycles to Scheduler.Cycles, and lets pending events run once that count reaches
 * Scheduler.NextEvent. Before returning, each routine compares the address it jumps to with the
 * return address it was given. A mismatch either raises JumpError or hands control to
 * Recomp.IndirectJump. The setup routine allocates the block when the stored pointer is zero,
 * fills in several fields and then calls the window and menu helpers. The teardown routine frees
 * the block and sets the stored pointer back to zero, so a later setup allocates it again.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 the word at offset 60 of the structure whose pointer is stored at the
        /// fixed address 33796936.
        /// </summary>
        public static void sub_8035D74(RecompContext ctx)
        {
            // Keeps the caller's return address with bit 0 cleared, so the exit check ignores the
            // instruction-set bit.
            uint entryReturn = ctx.R14 & 4294967294u;
            // Charges this block's cycles and services scheduled events before any memory access,
            // so they see an up-to-date clock.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 33796936u;
            ctx.R0 = Loads.Word(ctx.R0, 1198540656u);
            ctx.R0 = Loads.Word(ctx.R0 + 60u, 3007886152u);
            var target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A normal return jumps back to entryReturn. A target inside this routine's own
            // 10-byte span starting at 134438262 cannot be followed and throws. Any other target
            // goes through IndirectJump.
            if ((target & 4294967294u) != entryReturn) { if ((target & 4294967294u) - 134438262u < 10u) { throw Recomp.JumpError("sub_8035D74", 134438266u, target); } Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Copies two words from the caller's R0 pointer to offsets 48 and 52 of the structure
        /// stored at 33796936.
        /// </summary>
        public static void sub_8035D80(RecompContext ctx)
        {
            uint entryReturn = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 1, 5, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R1 = 33796936u;
            ctx.R2 = Loads.Word(ctx.R1, 1744857088u);
            // R1 must be read before R0 is overwritten by the next load, because R0 still holds
            // the source pointer here.
            ctx.R1 = Loads.Word(ctx.R0 + 4u, 1662018320u);
            ctx.R0 = Loads.Word(ctx.R0, 1666278225u);
            AGBModern.Memory.Write32(ctx.R2 + 48u, ctx.R0);
            AGBModern.Memory.Write32(ctx.R2 + 52u, ctx.R1);
            var target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != entryReturn) { if ((target & 4294967294u) - 134438274u < 18u) { throw Recomp.JumpError("sub_8035D80", 134438284u, target); } Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Returns in R0 the stored structure pointer plus 48, and sets all four flags as an add
        /// would.
        /// </summary>
        public static void sub_8035D94(RecompContext ctx)
        {
            uint entryReturn = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R0 = 33796936u;
            ctx.R0 = Loads.Word(ctx.R0, 1198540656u);
            var temp_r0_3 = ctx.R0;
            var temp_r1_3 = 48u;
            var temp_sum = temp_r0_3 + temp_r1_3;
            // V is set only when both operands share a sign that differs from the result's sign;
            // with the constant 48 this needs a pointer near 0x7FFFFFFF.
            ctx.N = (int)temp_sum < 0; ctx.Z = temp_sum == 0u; ctx.C = temp_sum < temp_r0_3; ctx.V = (int)((temp_r0_3 ^ temp_sum) & (temp_r1_3 ^ temp_sum)) < 0;
            ctx.R0 = temp_sum;
            var target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != entryReturn) { if ((target & 4294967294u) - 134438294u < 10u) { throw Recomp.JumpError("sub_8035D94", 134438298u, target); } Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Clears the byte at offset 48 and the word at offset 52 of the structure stored at
        /// 33796936; R2 keeps the fixed address for the second load.
        /// </summary>
        public static void sub_8035DA0(RecompContext ctx)
        {
            uint entryReturn = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 3, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            ctx.R2 = 33796936u;
            ctx.R0 = Loads.Word(ctx.R2, 553656576u);
            var temp_r0 = ctx.R0;
            var temp_r1 = 48u;
            var temp_sum = temp_r0 + temp_r1;
            // Only C and V come from the add; N and Z are set afterwards from the zero that is
            // loaded into R1.
            ctx.C = temp_sum < temp_r0; ctx.V = (int)((temp_r0 ^ temp_sum) & (temp_r1 ^ temp_sum)) < 0;
            ctx.R0 = temp_sum;
            var temp_zero = 0u;
            ctx.N = (int)temp_zero < 0; ctx.Z = temp_zero == 0u;
            ctx.R1 = temp_zero;
            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
            // The pointer is loaded again because R0 now holds the offset-48 address rather than
            // the base.
            ctx.R0 = Loads.Word(ctx.R2, 1198540656u);
            AGBModern.Memory.Write32(ctx.R0 + 52u, ctx.R1);
            var target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != entryReturn) { if ((target & 4294967294u) - 134438306u < 18u) { throw Recomp.JumpError("sub_8035DA0", 134438318u, target); } Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Maps R0 to a result in R0: inputs 19 through 26 select a table entry, and any other
        /// input gives 8. The return address is pushed on entry and popped into R1 for the exit.
        /// </summary>
        public static void sub_8035DB4(RecompContext ctx)
        {
            uint entryReturn = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var temp_r13 = ctx.R13; AGBModern.Memory.Write32(temp_r13 - 4u, ctx.R14); ctx.R13 = temp_r13 - 4u;
            ctx.R1 = 8u;
            // Subtracting 19 turns the valid range into 0..7; an input below 19 wraps to a huge
            // unsigned value, for example 5 becomes 4294967282.
            ctx.R0 = ctx.R0 - 19u;
            var temp_r0_2 = ctx.R0; var temp_r1_2 = 7u; var temp_r1_3 = temp_r0_2 - temp_r1_2; ctx.Z = temp_r1_3 == 0u; ctx.C = temp_r0_2 >= temp_r1_2;
            // C set with Z clear means the unsigned value is above 7, so R1 keeps its default of
            // 8.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The index is scaled by 4 and added to the table base 134438348, so input 21
                // reads the word at 134438356.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2); ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134438348u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 1573674444u);
                var temp_r0_3 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each case address is 4 above the previous one, so R1 ends up as (entry -
                // 134438380) / 4. An entry at 134438392, for example, gives 3.
                switch (temp_r0_3 & 4294967294u)
                {
                    case 134438380u: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.R1 = 0u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                    case 134438384u: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.R1 = 1u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                    case 134438388u: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.R1 = 2u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                    case 134438392u: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.R1 = 3u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                    case 134438396u: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.R1 = 4u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                    case 134438400u: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.R1 = 5u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                    case 134438404u: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); ctx.R1 = 6u; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); break;
                    case 134438408u: Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); ctx.R1 = 7u; break;
                    // A loaded entry that matches none of the eight cases throws SwitchError
                    // instead of jumping to an unknown place.
                    default: throw Recomp.SwitchError("sub_8035DB4", 134438342u, temp_r0_3);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Moves the result into R0 with an add of zero, which also sets N and Z from it and
            // clears C and V.
            var temp_r1_4 = ctx.R1; var temp_zero = 0u; var temp_r0_4 = temp_r1_4 + temp_zero;
            ctx.N = (int)temp_r0_4 < 0; ctx.Z = temp_r0_4 == 0u; ctx.C = temp_r0_4 < temp_r1_4; ctx.V = (int)((temp_r1_4 ^ temp_r0_4) & (temp_zero ^ temp_r0_4)) < 0;
            ctx.R0 = temp_r0_4;
            var temp_r13_2 = ctx.R13;
            // The return address pushed on entry is popped into R1 and used as the jump target.
            ctx.R1 = AGBModern.Memory.Read32(temp_r13_2, 3052451312u);
            ctx.R13 = temp_r13_2 + 4u;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 4294967294u) != entryReturn) { if ((target & 4294967294u) - 134438326u < 90u) { throw Recomp.JumpError("sub_8035DB4", 134438414u, target); } Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Sets up the block whose pointer is stored at 33796940, allocating it first if that
        /// pointer is zero. It copies a 24-byte source at 135158216 into four slots, calls the
        /// window and menu helpers, and finally writes 1 into the block's first word.
        /// </summary>
        public static void DrawMainMenu(RecompContext ctx)
        {
            uint entryReturn = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and the return address as one block. SequentialSaving refunds part of
            // the per-word cost for consecutive stores.
            var temp_r13 = ctx.R13; var temp_r13_2 = temp_r13 - 20u; AGBModern.Memory.Write32(temp_r13_2, ctx.R4); AGBModern.Memory.Write32(temp_r13_2 + 4u, ctx.R5); AGBModern.Memory.Write32(temp_r13_2 + 8u, ctx.R6); AGBModern.Memory.Write32(temp_r13_2 + 12u, ctx.R7); AGBModern.Memory.Write32(temp_r13_2 + 16u, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 5); ctx.R13 = temp_r13 - 20u;
            // R8 can't be pushed directly, so it is copied through R7, which is already saved, and
            // pushed on its own.
            ctx.R7 = ctx.R8;
            var temp_r13_3 = ctx.R13; AGBModern.Memory.Write32(temp_r13_3 - 4u, ctx.R7); ctx.R13 = temp_r13_3 - 4u;
            ctx.R5 = 33796940u;
            ctx.R0 = Loads.Word(ctx.R5, 3507147018u);
            // A zero pointer means the block has not been allocated; a nonzero pointer skips
            // allocation, and the contents are then rewritten below.
            ctx.Z = ctx.R0 == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // 212 << 1 = 424 bytes, kept in R4 for both the allocation size and the fill
                // length.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); ctx.R4 = 212u;
                ctx.R4 = ctx.R4 << 1;
                var temp_r4_5 = ctx.R4; var temp_r5_3 = 0u; var temp_r0_4 = temp_r4_5 + temp_r5_3;
                ctx.C = temp_r0_4 < temp_r4_5; ctx.V = (int)((temp_r4_5 ^ temp_r0_4) & (temp_r5_3 ^ temp_r0_4)) < 0; ctx.R0 = temp_r0_4;
                var temp_r1_1 = 8u; ctx.N = (int)temp_r1_1 < 0; ctx.Z = temp_r1_1 == 0u; ctx.R1 = temp_r1_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438443u;
                // The call gets R14 set to the resume address plus 1. If an unwind is in progress
                // and can't resume here, the routine returns at once.
                Funcs.MemoryAlloc(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438442u)) { return; }
                // The new pointer returned in R0 is stored at 33796940 and then passed, with R1 =
                // 0 and R2 = 424, to MemoryFill8.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); AGBModern.Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 0u;
                var temp_r0_19 = ctx.R4; var temp_r1 = 0u; var temp_r2 = temp_r0_19 + temp_r1;
                ctx.N = (int)temp_r2 < 0; ctx.Z = temp_r2 == 0u; ctx.C = temp_r2 < temp_r0_19; ctx.V = (int)((temp_r0_19 ^ temp_r2) & (temp_r1 ^ temp_r2)) < 0; ctx.R2 = temp_r2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438453u;
                Funcs.MemoryFill8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438452u)) { return; }
            }
            // Loop setup: R12 holds the pointer's address, R8 = 162 << 1 = 324 is the first slot
            // offset, R4 is the source, R3 is the running offset and R2 is the counter.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1); ctx.R12 = ctx.R5;
            ctx.R0 = 162u;
            ctx.R0 = ctx.R0 << 1;
            ctx.R8 = ctx.R0;
            ctx.R4 = 135158216u;
            ctx.R3 = 0u;
            ctx.R2 = 3u;
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // The block pointer is reloaded from R12 on every pass, because R5 is overwritten
                // by the copies.
                ctx.R5 = ctx.R12;
                ctx.R1 = Loads.Word(ctx.R5, 1145128001u);
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R8;
                // R0 restarts from R4 each pass and R4 never advances, so every slot gets the same
                // 24 source bytes.
                ctx.R0 = ctx.R4;
                var temp_r0_7 = ctx.R0;
                ctx.R5 = AGBModern.Memory.Read32(temp_r0_7, 3370174688u); ctx.R6 = AGBModern.Memory.Read32(temp_r0_7 + 4u, 3370174688u); ctx.R7 = AGBModern.Memory.Read32(temp_r0_7 + 8u, 3370174688u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_7, 3); ctx.R0 = temp_r0_7 + 12u;
                var temp_r1_5 = ctx.R1; AGBModern.Memory.Write32(temp_r1_5, ctx.R5); AGBModern.Memory.Write32(temp_r1_5 + 4u, ctx.R6); AGBModern.Memory.Write32(temp_r1_5 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_5, 3); ctx.R1 = temp_r1_5 + 12u;
                var temp_r0_9 = ctx.R0;
                ctx.R5 = AGBModern.Memory.Read32(temp_r0_9, 857223960u); ctx.R6 = AGBModern.Memory.Read32(temp_r0_9 + 4u, 857223960u); ctx.R7 = AGBModern.Memory.Read32(temp_r0_9 + 8u, 857223960u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r0_9, 3); ctx.R0 = temp_r0_9 + 12u;
                var temp_r1_6 = ctx.R1; AGBModern.Memory.Write32(temp_r1_6, ctx.R5); AGBModern.Memory.Write32(temp_r1_6 + 4u, ctx.R6); AGBModern.Memory.Write32(temp_r1_6 + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1_6, 3); ctx.R1 = temp_r1_6 + 12u;
                // Each pass moves the destination by 24 bytes: two 12-byte, three-word copies.
                ctx.R3 = ctx.R3 + 24u;
                ctx.R2 = ctx.R2 - 1u;
                var temp_r2_1 = ctx.R2; var temp_zero = 0u; var temp_r2_2 = temp_r2_1 - temp_zero;
                ctx.N = (int)temp_r2_2 < 0; ctx.Z = temp_r2_2 == 0u; ctx.C = temp_r2_1 >= temp_zero; ctx.V = (int)((temp_r2_1 ^ temp_zero) & (temp_r2_1 ^ temp_r2_2)) < 0;
                // The loop exits only once R2 becomes negative. Starting from 3 it runs four
                // passes, at offsets 324, 348, 372 and 396, and the last one ends at byte 420 of
                // the 424-byte block.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438497u;
            Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438496u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1); ctx.R4 = 33796940u;
            // R0 is the block pointer plus 324, the first copied slot, and it is passed to
            // ShowWindows with R1 = 1 and R2 = 1.
            ctx.R0 = Loads.Word(ctx.R4, 7733366u);
            ctx.R6 = 162u;
            ctx.R6 = ctx.R6 << 1;
            var temp_r0_17 = ctx.R0; var temp_r6 = ctx.R6; var temp_r0_18 = temp_r0_17 + temp_r6;
            ctx.C = temp_r0_18 < temp_r0_17; ctx.V = (int)((temp_r0_17 ^ temp_r0_18) & (temp_r6 ^ temp_r0_18)) < 0; ctx.R0 = temp_r0_18;
            ctx.R1 = 1u;
            var temp_r2_3 = 1u; ctx.N = (int)temp_r2_3 < 0; ctx.Z = temp_r2_3 == 0u; ctx.R2 = temp_r2_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438515u;
            Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438514u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438519u;
            Funcs.SetMainMenuItems(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438518u)) { return; }
            // R4 still holds 33796940 here because it is saved across the calls, so the block
            // pointer is reloaded from it.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 3, 0, 1); ctx.R0 = Loads.Word(ctx.R4, 8323199u);
            ctx.R7 = 210u;
            ctx.R7 = ctx.R7 << 1;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R1 = 1u;
            // 0 - 1 produces 0xFFFFFFFF, which is stored at offset 420, the word just past the
            // four slots.
            var temp_r1_7 = ctx.R1; var temp_zero_2 = 0u; var temp_r1_8 = temp_zero_2 - temp_r1_7;
            ctx.N = (int)temp_r1_8 < 0; ctx.Z = temp_r1_8 == 0u; ctx.C = temp_zero_2 >= temp_r1_7; ctx.V = (int)((temp_zero_2 ^ temp_r1_7) & (temp_zero_2 ^ temp_r1_8)) < 0; ctx.R1 = temp_r1_8;
            AGBModern.Memory.Write32(ctx.R0, ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438537u;
            Funcs.SetMainMenuText(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438536u)) { return; }
            // Shifting left by 24 keeps only the low byte of SetMainMenuText's result. A nonzero
            // byte triggers an extra sub_8035CF4 call with R1 = 2 and R2 = 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); ctx.R0 = Loads.Word(ctx.R4, 553787650u);
                var temp_r0_31 = ctx.R0; var temp_r1_11 = 4u; var temp_r0_32 = temp_r0_31 + temp_r1_11;
                ctx.C = temp_r0_32 < temp_r0_31; ctx.V = (int)((temp_r0_31 ^ temp_r0_32) & (temp_r1_11 ^ temp_r0_32)) < 0; ctx.R0 = temp_r0_32;
                ctx.R1 = 2u;
                var temp_r2_4 = 0u; ctx.N = (int)temp_r2_4 < 0; ctx.Z = temp_r2_4 == 0u; ctx.R2 = temp_r2_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438555u;
                Funcs.sub_8035CF4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438554u)) { return; }
            }
            // This sub_8035CF4 call always happens: R0 is the block pointer plus 4, with R1 = 0
            // and R2 = 1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); ctx.R0 = Loads.Word(ctx.R4, 553656576u);
            var temp_r0_41 = ctx.R0; var temp_r1_15 = 4u; var temp_r0_42 = temp_r0_41 + temp_r1_15;
            ctx.C = temp_r0_42 < temp_r0_41; ctx.V = (int)((temp_r0_41 ^ temp_r0_42) & (temp_r1_15 ^ temp_r0_42)) < 0; ctx.R0 = temp_r0_42;
            ctx.R1 = 0u;
            var temp_r2_5 = 1u; ctx.N = (int)temp_r2_5 < 0; ctx.Z = temp_r2_5 == 0u; ctx.R2 = temp_r2_5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438567u;
            Funcs.sub_8035CF4(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438566u)) { return; }
            // The block's first word is set to 1 through the pointer loaded from 33796940.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0, 1, 3, 2, 2); ctx.R1 = Loads.Word(ctx.R4, 1611161608u);
            var temp_r0_29 = 1u; ctx.N = (int)temp_r0_29 < 0; ctx.Z = temp_r0_29 == 0u; ctx.R0 = temp_r0_29;
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            var temp_r13_4 = ctx.R13;
            // The pops undo the entry pushes in reverse order: R8 comes back through R3, then
            // R4–R7 as a block.
            ctx.R3 = AGBModern.Memory.Read32(temp_r13_4, 3169893616u);
            ctx.R13 = temp_r13_4 + 4u;
            ctx.R8 = ctx.R3;
            var temp_r13_5 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(temp_r13_5, 1191200512u); ctx.R5 = AGBModern.Memory.Read32(temp_r13_5 + 4u, 1191200512u); ctx.R6 = AGBModern.Memory.Read32(temp_r13_5 + 8u, 1191200512u); ctx.R7 = AGBModern.Memory.Read32(temp_r13_5 + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_5, 4); ctx.R13 = temp_r13_5 + 16u;
            var temp_r13_6 = ctx.R13;
            // The saved return address is popped into R0 and used as the jump target, so R0 does
            // not carry a result out.
            ctx.R0 = AGBModern.Memory.Read32(temp_r13_6, 0u);
            ctx.R13 = temp_r13_6 + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Targets inside this routine's 174-byte span starting at 134438418 are rejected with
            // JumpError.
            if ((target & 4294967294u) != entryReturn) { if ((target & 4294967294u) - 134438418u < 174u) { throw Recomp.JumpError("DrawMainMenu", 134438580u, target); } Recomp.IndirectJump(ctx, target); }
        }

        /// <summary>
        /// Calls ResetUnusedInputStruct and ShowWindows(0, 1, 1), then frees the block stored at
        /// 33796940 if one exists. Clearing the stored pointer afterwards lets the setup routine
        /// allocate a fresh block next time.
        /// </summary>
        public static void CleanMainMenu(RecompContext ctx)
        {
            uint entryReturn = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4 and the return address; R4 is used to hold the fixed address across the
            // MemoryFree call.
            var temp_r13 = ctx.R13; var temp_r13_2 = temp_r13 - 8u; AGBModern.Memory.Write32(temp_r13_2, ctx.R4); AGBModern.Memory.Write32(temp_r13_2 + 4u, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2, 2); ctx.R13 = temp_r13 - 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438599u;
            Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438598u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); ctx.R0 = 0u;
            ctx.R1 = 1u;
            var temp_r2 = 1u; ctx.N = (int)temp_r2 < 0; ctx.Z = temp_r2 == 0u; ctx.R2 = temp_r2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438609u;
            Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438608u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1); ctx.R4 = 33796940u;
            ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
            // Comparing with zero decides whether anything needs freeing; a zero pointer skips
            // both the free and the store.
            var temp_r0_55 = ctx.R0; var temp_r1_19 = 0u; var temp_r0_56 = temp_r0_55 - temp_r1_19;
            ctx.N = (int)temp_r0_56 < 0; ctx.Z = temp_r0_56 == 0u; ctx.C = temp_r0_55 >= temp_r1_19; ctx.V = (int)((temp_r0_55 ^ temp_r1_19) & (temp_r0_55 ^ temp_r0_56)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134438621u;
                // R0 still holds the loaded pointer from the compare, so it is the argument to
                // MemoryFree.
                Funcs.MemoryFree(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134438620u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                var temp_r0_60 = 0u; ctx.N = (int)temp_r0_60 < 0; ctx.Z = temp_r0_60 == 0u; ctx.R0 = temp_r0_60;
                // Storing 0 after the free keeps the stored pointer from referring to the released
                // block.
                AGBModern.Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); var temp_r29_3 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(temp_r29_3, 1191200512u);
            ctx.R13 = temp_r29_3 + 4u;
            var temp_r13_5 = ctx.R13;
            // The return address is popped into R0 and used as the jump target.
            ctx.R0 = AGBModern.Memory.Read32(temp_r13_5, 0u);
            ctx.R13 = temp_r13_5 + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Targets inside this routine's 42-byte span starting at 134438594 throw JumpError;
            // any other mismatch is passed to IndirectJump.
            if ((target & 4294967294u) != entryReturn) { if ((target & 4294967294u) - 134438594u < 42u) { throw Recomp.JumpError("CleanMainMenu", 134438628u, target); } Recomp.IndirectJump(ctx, target); }
        }
    }
}
