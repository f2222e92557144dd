/*
 * Walks a rectangle of cells on the emulated register context and clears the bit of value 4 in
 * each cell's halfword. It also sets the bit of value 8 on cells that qualify and have more than
 * two matching neighbours. R0 starts the outer counter and R2 bounds it, while R1 starts the inner
 * counter and R3 bounds it; R1 and R2 are parked in a 16-byte stack area because the loops need
 * those registers. Each cell's pointer comes from GetTileMut, and each neighbour is read through
 * GetTile with the same two-coordinate convention (R0 outer, R1 inner). Cycle costs are added to
 * Scheduler.Cycles throughout, due events run at entry and at each loop head, and the routine
 * leaves through the pushed R14 value.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // 0x0804B534
        public static void sub_804B534(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared; the exit compares the popped value against
            // it to choose between a plain C# return and an indirect jump.
            uint sub_804B534_ra = ctx.R14 & ~1u;
            // The entry fetch cost is charged before the event check, so any handlers that run see
            // a cycle count that already includes this block.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 3, 3, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as a 20-byte block, lowest register at the lowest address, then
            // subtracts SequentialSaving once for the five consecutive stores; the epilogue pops
            // this block last.
            var savedRegs_804B534_0 = ctx.R13 - 20u;
            Memory.Write32(savedRegs_804B534_0 + 0, ctx.R4);
            Memory.Write32(savedRegs_804B534_0 + 4, ctx.R5);
            Memory.Write32(savedRegs_804B534_0 + 8, ctx.R6);
            Memory.Write32(savedRegs_804B534_0 + 12, ctx.R7);
            Memory.Write32(savedRegs_804B534_0 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegs_804B534_0, 5);
            ctx.R13 = savedRegs_804B534_0;
            // R8–R10 are copied into R5–R7 so they can be pushed with the same block pattern; the
            // epilogue pops them into R3–R5 and copies them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var savedRegs_804B534_1 = ctx.R13 - 12u;
            Memory.Write32(savedRegs_804B534_1 + 0, ctx.R5);
            Memory.Write32(savedRegs_804B534_1 + 4, ctx.R6);
            Memory.Write32(savedRegs_804B534_1 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegs_804B534_1, 3);
            ctx.R13 = savedRegs_804B534_1;
            // Reserves 16 bytes of locals: offset 0 holds the starting inner value (R1), 4 the
            // outer bound (R2), 8 the current cell pointer and 12 the neighbour count. The last
            // two are stored before each GetTile call and reloaded after it.
            ctx.R13 -= 16;
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            Memory.Write32(ctx.R13 + 4, ctx.R2);
            // R10 keeps the inner bound and R5 the current outer value for the whole walk; R0 to
            // R3 serve as scratch and call arguments.
            ctx.R10 = ctx.R3;
            ctx.R5 = ctx.R0;

            // Each flag computation below uses its own three of these temporaries.
            uint t0; uint t1; uint t2; uint t3; uint t4; uint t5; uint t6; uint t7; uint t8; uint t9; uint t10; uint t11; uint t12; uint t13; uint t14; uint t15; uint t16; uint t17; uint t18; uint t19; uint t20; uint t21; uint t22; uint t23; uint t24; uint t25; uint t26; uint t27; uint t28; uint t29; uint t30; uint t31; uint t32; uint t33; uint t34; uint t35; uint t36; uint t37; uint t38; uint t39; uint t40; uint t41; uint t42; uint t43; uint t44; uint t45; uint t46; uint t47;

            // Signed test R5 < R2 built from subtraction flags: the walk runs only when N differs
            // from V. Example: 5 minus 10 gives 0xFFFFFFFB, so N is set and V clear, and the loop
            // is entered; if R5 equals R2, the range is empty and control goes straight to the
            // epilogue.
            t0 = ctx.R5; t1 = ctx.R2; t2 = t0 - t1;
            ctx.N = ((int)t2) < 0;
            ctx.Z = t2 == 0;
            ctx.C = t0 >= t1;
            ctx.V = ((int)((t0 ^ t1) & (t0 ^ t2))) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Outer loop with its test at the bottom, so the check above is the only one
                // before the first pass.
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The inner start is reloaded from offset 0 on every outer pass. The next
                    // outer value is computed into R9 because R9 is not used as scratch anywhere
                    // in the walk.
                    ctx.R4 = Loads.Word(ctx.R13, 1182877313u);
                    ctx.R0 = ctx.R5 + 1u;
                    ctx.R9 = ctx.R0;
                    t3 = ctx.R4; t4 = ctx.R10; t5 = t3 - t4;
                    ctx.N = ((int)t5) < 0;
                    ctx.V = ((int)((t3 ^ t4) & (t3 ^ t5))) < 0;
                    // The same signed test for the inner range: if the start is not below R10, the
                    // inner loop is skipped and only the outer value advances.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // R8 = 3 is the mask for the last three neighbour checks; it is set once
                        // per outer pass, before the inner loop.
                        ctx.R6 = 3;
                        ctx.R8 = ctx.R6;
                        // Inner loop over R4, from the stored start up to but excluding R10.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 2, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // Every cell starts with a count of zero in slot 12, so a cell that
                            // fails the checks below never reaches the bit-8 test with a stale
                            // count.
                            ctx.R3 = 0;
                            ctx.R0 = ctx.R5;
                            // Adding zero copies R4 into R1 as the second coordinate; the flags it
                            // sets are overwritten by the byte test before any branch reads them.
                            t6 = ctx.R4; t7 = 0u; t8 = t6 + t7; ctx.N = ((int)t8) < 0; ctx.Z = t8 == 0; ctx.C = t8 < t6; ctx.V = ((int)((t6 ^ t8) & (t7 ^ t8))) < 0; ctx.R1 = t8;
                            Memory.Write32(ctx.R13 + 12, ctx.R3);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 gets the resume address before the call. The check that follows
                            // uses the same value with bit 0 cleared (134526311 becomes
                            // 134526310); if unwinding is under way and cannot resume here, the
                            // method returns at once without running its epilogue. The same
                            // pattern guards every GetTile call below.
                            ctx.R14 = 134526311u;
                            Funcs.GetTileMut(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526310u)) { return; }
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 2, 2);
                            ctx.R2 = ctx.R0;
                            // The returned cell pointer moves to R2, and its halfword is reloaded
                            // from there.
                            ctx.R0 = Loads.Halfword(ctx.R2, 472980529u);
                            // 65531 clears only the bit of value 4. The halfword is written back
                            // before any test, so every cell in the range loses that bit, and R1
                            // keeps the masked value for the check at the next step.
                            ctx.R6 = 65531;
                            ctx.R1 = ctx.R6;
                            ctx.R1 = ctx.R1 & ctx.R0;
                            Memory.Write16(ctx.R2, (ushort)ctx.R1);
                            // The byte at offset 9 of the cell must equal 255 before any neighbour
                            // is checked. R6 = R4 + 1 is set here because this test can jump
                            // straight to the loop end, which takes R6 as the next inner value.
                            ctx.R0 = Memory.Read8(ctx.R2 + 9, 2600704771u);
                            ctx.R6 = ctx.R4 + 1u;
                            ctx.R3 = Loads.Word(ctx.R13 + 12, 3511341386u);
                            t9 = ctx.R0 - 255u; ctx.Z = t9 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // The cell itself qualifies when the low two bits of its masked
                                // halfword equal 1. Example: 0x0005 masks to 0x0001 and passes,
                                // while 0x0003 gives 3 and fails.
                                ctx.R7 = 3;
                                ctx.R0 = ctx.R1;
                                ctx.R0 = ctx.R0 & ctx.R7;
                                t10 = ctx.R0 - 1u; ctx.Z = t10 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // The outer-minus-one neighbour (R5 - 1, same R4) is checked
                                    // only when R5 > 0 signed, so no lookup uses a negative outer
                                    // coordinate.
                                    t11 = ctx.R5; t12 = 0u; t13 = t11 - t12; ctx.N = ((int)t13) < 0; ctx.Z = t13 == 0; ctx.V = ((int)((t11 ^ t12) & (t11 ^ t13))) < 0;
                                    if (ctx.Z || (ctx.N != ctx.V))
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 0, 0);
                                        ctx.R0 = ctx.R5 - 1u;
                                        t14 = ctx.R4; t15 = 0u; t16 = t14 + t15; ctx.N = ((int)t16) < 0; ctx.Z = t16 == 0; ctx.C = t16 < t14; ctx.V = ((int)((t14 ^ t16) & (t15 ^ t16))) < 0; ctx.R1 = t16;
                                        // The cell pointer is stored before the call; it and the
                                        // count are reloaded from slots 8 and 12 after GetTile
                                        // returns.
                                        Memory.Write32(ctx.R13 + 8, ctx.R2);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134526357u;
                                        Funcs.GetTile(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526356u)) { return; }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                        // A neighbour matches when its halfword's low two bits
                                        // equal 1; R7 = 3 is the mask here, and R8 = 3 is used in
                                        // the later checks.
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                        ctx.R0 = ctx.R7;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        ctx.R2 = Loads.Word(ctx.R13 + 8, 671164417u);
                                        ctx.R3 = Loads.Word(ctx.R13 + 12, 3506491648u);
                                        t17 = ctx.R0 - 1u; ctx.Z = t17 == 0;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            // The first neighbour sets the count to 1 directly;
                                            // because the count starts at zero, this is the same
                                            // as an increment.
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R3 = 1;
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // The inner-minus-one neighbour (same R5, R4 - 1) is checked
                                    // only when R4 > 0 signed.
                                    t18 = ctx.R4; t19 = 0u; t20 = t18 - t19; ctx.N = ((int)t20) < 0; ctx.Z = t20 == 0; ctx.V = ((int)((t18 ^ t19) & (t18 ^ t20))) < 0;
                                    if (ctx.Z || (ctx.N != ctx.V))
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 0);
                                        ctx.R1 = ctx.R4 - 1u;
                                        t21 = ctx.R5; t22 = 0u; t23 = t21 + t22; ctx.N = ((int)t23) < 0; ctx.Z = t23 == 0; ctx.C = t23 < t21; ctx.V = ((int)((t21 ^ t23) & (t22 ^ t23))) < 0; ctx.R0 = t23;
                                        Memory.Write32(ctx.R13 + 8, ctx.R2);
                                        Memory.Write32(ctx.R13 + 12, ctx.R3);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134526389u;
                                        Funcs.GetTile(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526388u)) { return; }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                        ctx.R0 = ctx.R8;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        ctx.R2 = Loads.Word(ctx.R13 + 8, 671164417u);
                                        ctx.R3 = Loads.Word(ctx.R13 + 12, 3506491648u);
                                        t24 = ctx.R0 - 1u; ctx.Z = t24 == 0;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R3 = ctx.R3 + 1u;
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // The outer-plus-one neighbour (from R9) is skipped when R5 >
                                    // 53 signed, so outer values of 54 and up never look past that
                                    // edge.
                                    t25 = ctx.R5; t26 = 53u; t27 = t25 - t26; ctx.N = ((int)t27) < 0; ctx.Z = t27 == 0; ctx.V = ((int)((t25 ^ t26) & (t25 ^ t27))) < 0;
                                    if (!ctx.Z && (ctx.N == ctx.V))
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 0);
                                        ctx.R0 = ctx.R9;
                                        t28 = ctx.R4; t29 = 0u; t30 = t28 + t29; ctx.N = ((int)t30) < 0; ctx.Z = t30 == 0; ctx.C = t30 < t28; ctx.V = ((int)((t28 ^ t30) & (t29 ^ t30))) < 0; ctx.R1 = t30;
                                        Memory.Write32(ctx.R13 + 8, ctx.R2);
                                        Memory.Write32(ctx.R13 + 12, ctx.R3);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134526421u;
                                        Funcs.GetTile(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526420u)) { return; }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                        ctx.R0 = ctx.R8;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        ctx.R2 = Loads.Word(ctx.R13 + 8, 671164417u);
                                        ctx.R3 = Loads.Word(ctx.R13 + 12, 3506491648u);
                                        t31 = ctx.R0 - 1u; ctx.Z = t31 == 0;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R3 = ctx.R3 + 1u;
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // R6 is set to R4 + 1 again; it serves both as the next inner
                                    // value and as the coordinate of the last neighbour.
                                    ctx.R6 = ctx.R4 + 1u;
                                    // The inner-plus-one neighbour is checked only when R4 is at
                                    // most 29 signed.
                                    t32 = ctx.R4; t33 = 29u; t34 = t32 - t33; ctx.N = ((int)t34) < 0; ctx.Z = t34 == 0; ctx.V = ((int)((t32 ^ t33) & (t32 ^ t34))) < 0;
                                    if (!ctx.Z && (ctx.N == ctx.V))
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 0);
                                        ctx.R0 = ctx.R5;
                                        t35 = ctx.R6; t36 = 0u; t37 = t35 + t36; ctx.N = ((int)t37) < 0; ctx.Z = t37 == 0; ctx.C = t37 < t35; ctx.V = ((int)((t35 ^ t37) & (t36 ^ t37))) < 0; ctx.R1 = t37;
                                        Memory.Write32(ctx.R13 + 8, ctx.R2);
                                        Memory.Write32(ctx.R13 + 12, ctx.R3);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134526455u;
                                        Funcs.GetTile(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134526454u)) { return; }
                                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u);
                                        ctx.R0 = ctx.R8;
                                        ctx.R0 = ctx.R0 & ctx.R1;
                                        ctx.R2 = Loads.Word(ctx.R13 + 8, 671164417u);
                                        ctx.R3 = Loads.Word(ctx.R13 + 12, 3506491648u);
                                        t38 = ctx.R0 - 1u; ctx.Z = t38 == 0;
                                        if (!ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R3 = ctx.R3 + 1u;
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // When the count is above 2 (at least three of the up to four
                                    // neighbours matched), the bit of value 8 is ORed in. The
                                    // halfword is reread first, so the earlier clearing of bit
                                    // value 4 is kept.
                                    t39 = ctx.R3; t40 = 2u; t41 = t39 - t40; ctx.N = ((int)t41) < 0; ctx.Z = t41 == 0; ctx.V = ((int)((t39 ^ t40) & (t39 ^ t41))) < 0;
                                    if (ctx.Z || (ctx.N != ctx.V))
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                        ctx.R1 = Loads.Halfword(ctx.R2, 1124614920u);
                                        ctx.R0 = 8;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R2, (ushort)ctx.R0);
                                    }
                                }
                            }
                            // R4 advances to R6, and the loop repeats while it stays below R10
                            // signed; on exit, the not-taken fetch cost on the following line is
                            // not charged.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R4 = ctx.R6;
                            t42 = ctx.R4; t43 = ctx.R10; t44 = t42 - t43;
                            ctx.N = ((int)t44) < 0;
                            ctx.V = ((int)((t42 ^ t43) & (t42 ^ t44))) < 0;
                            if (ctx.N == ctx.V) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Moves to the next outer value from R9 and compares it with the outer bound
                    // at offset 4. C and Z are set as well, but only N and V decide the exit.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R5 = ctx.R9;
                    ctx.R0 = Loads.Word(ctx.R13 + 4, 3684031381u);
                    t45 = ctx.R5; t46 = ctx.R0; t47 = t45 - t46; ctx.N = ((int)t47) < 0; ctx.Z = t47 == 0; ctx.C = t45 >= t46; ctx.V = ((int)((t45 ^ t46) & (t45 ^ t47))) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Frees the 16-byte locals, then pops the block that holds the saved R8–R10 values
            // into R3–R5.
            ctx.R13 += 16;
            var poppedRegs_804B614_0 = ctx.R13;
            ctx.R3 = Memory.Read32(poppedRegs_804B614_0 + 0, 1184974497u);
            ctx.R4 = Memory.Read32(poppedRegs_804B614_0 + 4, 1184974497u);
            ctx.R5 = Memory.Read32(poppedRegs_804B614_0 + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(poppedRegs_804B614_0, 3);
            ctx.R13 += 12;
            // Copies the saved values back to R8–R10 before R4–R7 are popped, so the callee-saved
            // registers leave with their entry values.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var poppedRegs_804B61C_0 = ctx.R13;
            ctx.R4 = Memory.Read32(poppedRegs_804B61C_0 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(poppedRegs_804B61C_0 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(poppedRegs_804B61C_0 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(poppedRegs_804B61C_0 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(poppedRegs_804B61C_0, 4);
            ctx.R13 += 16;
            var poppedRegs_804B61E_0 = ctx.R13;
            // The pushed R14 is popped into R0, which replaces whatever R0 held at the end of the
            // walk.
            ctx.R0 = Memory.Read32(poppedRegs_804B61E_0 + 0, 4294705147u);
            ctx.R13 += 4;
            var __target0820 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__target0820, (__target0820 & 1) != 0);
            // When the popped address matches the one recorded at entry, the method simply returns
            // to its C# caller.
            if ((__target0820 & ~1u) != sub_804B534_ra)
            {
                // Unsigned subtraction makes the range test one comparison. A target whose
                // bit-0-cleared value lies from 134526262 through 134526515 throws a JumpError
                // naming this function.
                if (((__target0820 & ~1u) - 134526262u) < 254u)
                {
                    throw Recomp.JumpError("sub_804B534", 134526510u, __target0820);
                }
                // Any other mismatched target is handed to Recomp.IndirectJump along with the
                // context.
                Recomp.IndirectJump(ctx, __target0820);
            }
        }
    }
}
