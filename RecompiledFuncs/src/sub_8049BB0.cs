/*
 * Computes neighbour masks for the tile at a coordinate pair and stores them into that tile. The
 * first coordinate a arrives in R0 and the second coordinate b in R1. The low two bits of the
 * first halfword of each of the eight surrounding tiles are read through GetTile, then turned into
 * three 8-bit masks plus a boundary mask, which go into bytes 10 to 13 of the address GetTileMut
 * returns for (a, b). Every step adds to Scheduler.Cycles, and due events run through
 * Recomp.HandleEvents at entry and on each pass of the flag loop. After each call an unwind can
 * end the routine early; otherwise R4 to R10 and R13 are rebuilt from the stack frame before the
 * popped return target is checked against the link register seen on entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Entry contract: R0 is a and R1 is b. On the normal path R4 to R10 get their entry values
        /// back and R13 returns to its entry value, because it drops by 20 + 12 + 68 = 100 bytes
        /// and rises by 68 + 12 + 16 + 4 = 100. R0 ends up holding the popped jump target.
        /// </summary>
        public static void sub_8049BB0(RecompContext ctx)
        {
            // Link register with bit 0 cleared. The exit compares the popped target against it to
            // choose between a plain C# return and Recomp.IndirectJump.
            var savedReturn = ctx.R14 & ~1u;
            // Charges the prologue fetch, then lets any event whose time has come run before
            // registers or memory are touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 4, 4, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6, R7 and R14 as five words, lowest address first. R14 lands at
            // R13+16, and that slot later supplies the return target.
            ctx.R13 -= 20; Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            // Takes off whatever SequentialSaving returns for a five-word burst at this address.
            // The same adjustment follows every multi-word push and pop here.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            // R8, R9 and R10 are copied into R5, R6 and R7, which are already saved, and pushed as
            // three more words. The epilogue undoes this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 -= 12; Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Reserves 68 bytes of locals. Words R13+0, +4, +8 and +12 hold the three masks and
            // the boundary mask. R13+24 to +52 hold eight neighbour values, R13+56 to +63 hold
            // eight flag bytes, and R13+64 keeps b.
            ctx.R13 -= 68;
            // R10 holds a for the rest of the routine and is read back after each call.
            ctx.R10 = ctx.R0;
            // b is parked at R13+64 because R1 is reused for call arguments. Every later use of b
            // reloads it from here.
            Memory.Write32(ctx.R13 + 64, ctx.R1);
            // Zeroes the first four mask words so the later OR steps start from nothing set.
            ctx.R0 = 0;
            Memory.Write32(ctx.R13, ctx.R0);
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            // R9 = b + 1, the second coordinate of neighbours 0, 1 and 7.
            ctx.R0 = ctx.R1;
            { var va = ctx.R0; var vb = (uint)1; var vr = va + vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            ctx.R9 = ctx.R0;
            // Neighbour 0 is GetTile(a, b + 1).
            ctx.R0 = ctx.R10;
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each call, R14 gets an odd return address that points back into this routine.
            // After the call, TryResumeAt gets that same address with bit 0 cleared. The same
            // pairing repeats for every call below.
            ctx.R14 = 134519769u;
            GetTile(ctx);
            // During an unwind whose resume point is refused, the routine returns at once and
            // leaves its stack frame and saved registers in place. Otherwise it continues here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519768u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
            // Reads the halfword at the address GetTile left in R0 and keeps its low two bits,
            // using R4 = 3 as the mask. So each neighbour value is 0 to 3; for example, a halfword
            // of 0x0006 gives 2.
            ctx.R1 = Loads.Halfword(ctx.R0, 0x1C201C20);
            ctx.R4 = 3;
            ctx.R0 = ctx.R4;
            ctx.R0 &= ctx.R1;
            // R6 points at the eight-word value array, where index k sits at R6 + 4k and later
            // controls bit 1<<k of each mask. The order is 0 (a, b+1), 1 (a+1, b+1), 2 (a+1, b), 3
            // (a+1, b-1), 4 (a, b-1), 5 (a-1, b-1), 6 (a-1, b), 7 (a-1, b+1). Each odd index
            // therefore lies between its two even neighbours, with 7 wrapping round to 0.
            ctx.R6 = ctx.R13 + 24;
            Memory.Write32(ctx.R13 + 24, ctx.R0);
            // R5 = a + 1 is the first coordinate of neighbours 1, 2 and 3.
            ctx.R5 = ctx.R10;
            ctx.R5 += 1;
            { var va = ctx.R5; var vb = (uint)0; var vr = va + vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            // Neighbour 1 is GetTile(a + 1, b + 1).
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134519793u;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519792u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
            ctx.R0 = ctx.R4;
            ctx.R0 &= ctx.R1;
            Memory.Write32(ctx.R6 + 4, ctx.R0);
            { var va = ctx.R5; var vb = (uint)0; var vr = va + vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            // Neighbour 2 is GetTile(a + 1, b), with b reloaded from R13+64.
            ctx.R1 = Loads.Word(ctx.R13 + 64, 0xFCA6FCA6);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134519809u;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519808u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
            ctx.R0 = ctx.R4;
            ctx.R0 &= ctx.R1;
            Memory.Write32(ctx.R6 + 8, ctx.R0);
            // R8 = b - 1 is the second coordinate of neighbours 3, 4 and 5.
            ctx.R0 = Loads.Word(ctx.R13 + 64, 0x46804680);
            ctx.R0 -= 1;
            ctx.R8 = ctx.R0;
            { var va = ctx.R5; var vb = (uint)0; var vr = va + vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            // Neighbour 3 is GetTile(a + 1, b - 1).
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134519831u;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519830u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
            { var va = ctx.R4; var vb = (uint)0; var vr = va + vb; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            { ctx.R0 &= ctx.R1; ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0; }
            Memory.Write32(ctx.R6 + 12, ctx.R0);
            // Neighbour 4 is GetTile(a, b - 1).
            ctx.R0 = ctx.R10;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134519847u;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519846u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
            ctx.R0 = ctx.R4;
            ctx.R0 &= ctx.R1;
            Memory.Write32(ctx.R6 + 16, ctx.R0);
            // R5 goes from a + 1 down to a - 1 for neighbours 5, 6 and 7.
            ctx.R5 -= 2;
            { var va = ctx.R5; var vb = (uint)0; var vr = va + vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            // Neighbour 5 is GetTile(a - 1, b - 1).
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134519865u;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519864u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
            ctx.R0 = ctx.R4;
            ctx.R0 &= ctx.R1;
            Memory.Write32(ctx.R6 + 20, ctx.R0);
            { var va = ctx.R5; var vb = (uint)0; var vr = va + vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            // Neighbour 6 is GetTile(a - 1, b).
            ctx.R1 = Loads.Word(ctx.R13 + 64, 0xFC82FC82);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134519881u;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519880u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            ctx.R1 = Loads.Halfword(ctx.R0, 0x40084008);
            ctx.R0 = ctx.R4;
            ctx.R0 &= ctx.R1;
            Memory.Write32(ctx.R6 + 24, ctx.R0);
            { var va = ctx.R5; var vb = (uint)0; var vr = va + vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = vr < va; ctx.V = ((int)((va ^ vr) & (vb ^ vr)) < 0); ctx.R0 = vr; }
            // Neighbour 7 is GetTile(a - 1, b + 1), using R9 = b + 1.
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134519897u;
            GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134519896u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R0 = Loads.Halfword(ctx.R0, 0x61F461F4);
            // The last value is masked straight into R4, so R4 no longer holds 3 after this line.
            // The loop setup gives R4 a new value.
            ctx.R4 &= ctx.R0;
            Memory.Write32(ctx.R6 + 28, ctx.R4);
            // The first mask, at R13+0, marks neighbours whose value equals 1. Here it handles the
            // even indices, which differ from (a, b) in one coordinate only: 0, 2, 4 and 6 give
            // bits 0x01, 0x04, 0x10 and 0x40.
            ctx.R1 = Loads.Word(ctx.R13 + 24, 0xD102D102);
            ctx.Z = ctx.R1 - 1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // R1 is known to be 1 on this path, so ORing it in sets bit 0x01.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 0x90009000);
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13, ctx.R0);
            }
            // Values 2, 4 and 6 equal to 1 set 0x04, 0x10 and 0x40 in turn, each by reading, ORing
            // and writing back the word at R13+0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD103D103);
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 0x43084308);
                ctx.R1 = 4;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD103D103);
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 0x43084308);
                ctx.R1 = 0x10;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD103D103);
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13, 0x43084308);
                ctx.R1 = 0x40;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // For the diagonal bits, odd index k sets 1<<k only when value k is exactly 1 and
            // values k-1 and k+1 are both nonzero. For example, values 0, 1 and 2 of 3, 1 and 2
            // set bit 0x02. R2 keeps value 0 for the wrap test at index 7.
            ctx.R2 = Loads.Word(ctx.R13 + 24, 0xD009D009);
            ctx.Z = ctx.R2 == 0;
            // skip1 is set only when value 2 is 0. The block it skips begins by testing value 2
            // for zero and would set nothing, so skipping leaves the mask unchanged. skip2 and
            // skip3 follow the same rule for values 4 and 6.
            var skip1 = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 4, 0xD106D106);
                ctx.Z = ctx.R0 - 1 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD010D010);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        skip1 = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13, 0x43084308);
                        ctx.R1 = 2;
                        ctx.R0 |= ctx.R1;
                        Memory.Write32(ctx.R13, ctx.R0);
                    }
                }
            }
            // Index 3 needs value 2 nonzero, value 3 equal to 1 and value 4 nonzero to set 0x08.
            var skip2 = false;
            if (!skip1)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD009D009);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 12, 0xD106D106);
                    ctx.Z = ctx.R0 - 1 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD010D010);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip2 = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13, 0x43084308);
                            ctx.R1 = 8;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13, ctx.R0);
                        }
                    }
                }
            }
            // Index 5 needs values 4 and 6 nonzero and value 5 equal to 1 to set 0x20.
            var skip3 = false;
            if (!skip2)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD009D009);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 20, 0xD106D106);
                    ctx.Z = ctx.R0 - 1 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD00FD00F);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip3 = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13, 0x43084308);
                            ctx.R1 = 0x20;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13, ctx.R0);
                        }
                    }
                }
            }
            // Index 7 needs value 6 nonzero and value 7 equal to 1 to set 0x80.
            if (!skip3)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD008D008);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 28, 0xD105D105);
                    ctx.Z = ctx.R0 - 1 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Index 7 wraps to index 0 through the value still in R2, which no step
                        // since its load has overwritten.
                        ctx.Z = ctx.R2 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13, 0x43084308);
                            ctx.R1 = 0x80;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13, ctx.R0);
                        }
                    }
                }
            }
            // The loop writes eight flag bytes at R13+56. R1 walks the value array, R2 walks the
            // bytes, and R3 counts down from 7. R7 and R5 hold the two bytes to store, 1 and 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R13 + 56;
            ctx.R7 = 1;
            ctx.R2 = ctx.R4;
            ctx.R1 = ctx.R6;
            ctx.R5 = 0;
            ctx.R3 = 7;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Due events run on every pass, as at entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Subtracts 1 from value v, then compares the result with 1 unsigned. The
                // higher-than branch stores 0. For v = 0 the result wraps to 0xFFFFFFFF and stores
                // 0; v = 1 gives 0 and stores 1; v = 2 gives 1, which is equal, and stores 1; v =
                // 3 gives 2 and stores 0. So a byte is 1 exactly for values 1 and 2.
                ctx.R0 = Loads.Word(ctx.R1, 0x28012801);
                ctx.R0 -= 1;
                ctx.Z = ctx.R0 - 1 == 0;
                ctx.C = ctx.R0 >= 1;
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write8(ctx.R2, (byte)ctx.R5);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write8(ctx.R2, (byte)ctx.R7);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                { ctx.R2 += 1; }
                { ctx.R1 += 4; }
                // The loop ends once R3 turns negative as a signed value. Counting 6, 5 and so on
                // down to 0, then -1, gives eight passes, one per neighbour.
                ctx.R3 -= 1;
                { var va = ctx.R3; var vb = (uint)0; var vr = va - vb; ctx.N = (int)vr < 0; ctx.V = ((int)((va ^ vb) & (va ^ vr)) < 0); }
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The second mask, at R13+4, uses the flag bytes. Nonzero bytes 0, 2, 4 and 6 set bits
            // 0x01, 0x04, 0x10 and 0x40.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4, 0xD003D003);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                ctx.R1 = 1;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 2, 0xD003D003);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                ctx.R1 = 4;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 4, 0xD003D003);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                ctx.R1 = 0x10;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R4 + 6, 0xD003D003);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                ctx.R1 = 0x40;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // For a diagonal bit in the second mask, flag byte k must be nonzero. The flanking
            // tests use the word values k-1 and k+1, not their flag bytes. R2 is reloaded with
            // value 0 and is not overwritten again before the end.
            ctx.R2 = Loads.Word(ctx.R13 + 24, 0xD009D009);
            ctx.Z = ctx.R2 == 0;
            var skip4 = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // For index 1, value 0 in R2 must be nonzero, flag byte 1 nonzero and value 2
                // nonzero to set 0x02. skip4 is set only when value 2 is 0.
                ctx.R0 = Memory.Read8(ctx.R4 + 1, 0xD006D006);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD010D010);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        skip4 = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                        ctx.R1 = 2;
                        ctx.R0 |= ctx.R1;
                        Memory.Write32(ctx.R13 + 4, ctx.R0);
                    }
                }
            }
            // Index 3 uses values 2 and 4 around flag byte 3. skip5 is set only when value 4 is 0,
            // which the next block would test first anyway.
            var skip5 = false;
            if (!skip4)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD009D009);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 3, 0xD006D006);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD010D010);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip5 = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                            ctx.R1 = 8;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13 + 4, ctx.R0);
                        }
                    }
                }
            }
            // Index 5 uses values 4 and 6 around flag byte 5. skip6 is set only when value 6 is 0,
            // which the next block also tests first.
            var skip6 = false;
            if (!skip5)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD009D009);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 5, 0xD006D006);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD00FD00F);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip6 = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                            ctx.R1 = 0x20;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13 + 4, ctx.R0);
                        }
                    }
                }
            }
            var skip7 = false;
            if (!skip6)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD008D008);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 7, 0xD005D005);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Index 7 wraps to value 0 in R2. skip7 is set only when R2 is 0, so the
                        // next R2 test that it bypasses could not pass either.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R2 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip7 = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 4, 0x43084308);
                            ctx.R1 = 0x80;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13 + 4, ctx.R0);
                        }
                    }
                }
            }
            // The third mask, at R13+8, begins here. Bit 0x01 ends up set exactly when value 0 is
            // nonzero, because both paths to this point depend on R2 alone.
            if (!skip7)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R2 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                    ctx.R1 = 1;
                    ctx.R0 |= ctx.R1;
                    Memory.Write32(ctx.R13 + 8, ctx.R0);
                }
            }
            // This mask counts any nonzero value, not only 1 or 2. Values 2, 4 and 6 set 0x04,
            // 0x10 and 0x40.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD003D003);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                ctx.R1 = 4;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD003D003);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                ctx.R1 = 0x10;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD003D003);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                ctx.R1 = 0x40;
                ctx.R0 |= ctx.R1;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
            }
            // A diagonal bit in the third mask needs value k and both values k-1 and k+1 to be
            // nonzero. skip8 to skip10 only bypass blocks whose first test would fail.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R2 == 0;
            var skip8 = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // For index 1, values 0, 1 and 2 must all be nonzero to set 0x02. skip8 is set
                // when value 2 is 0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 4, 0xD006D006);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD010D010);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        skip8 = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                        ctx.R1 = 2;
                        ctx.R0 |= ctx.R1;
                        Memory.Write32(ctx.R13 + 8, ctx.R0);
                    }
                }
            }
            var skip9 = false;
            if (!skip8)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 8, 0xD009D009);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 12, 0xD006D006);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD010D010);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip9 = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                            ctx.R1 = 8;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13 + 8, ctx.R0);
                        }
                    }
                }
            }
            var skip10 = false;
            if (!skip9)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 16, 0xD009D009);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 20, 0xD006D006);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD00FD00F);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skip10 = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                            ctx.R1 = 0x20;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13 + 8, ctx.R0);
                        }
                    }
                }
            }
            if (!skip10)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R6 + 24, 0xD008D008);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 28, 0xD005D005);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Index 7 checks value 0 through R2 once more for bit 0x80.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R2 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = Loads.Word(ctx.R13 + 8, 0x43084308);
                            ctx.R1 = 0x80;
                            ctx.R0 |= ctx.R1;
                            Memory.Write32(ctx.R13 + 8, ctx.R0);
                        }
                    }
                }
            }
            // The boundary mask at R13+12 starts at 255, allowing every neighbour bit. It then
            // loses the bits for neighbours that lie past the coordinate limits tested below.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R0 = 255;
            Memory.Write32(ctx.R13 + 12, ctx.R0);
            // When a <= 1 as a signed value, the mask becomes 31 = 0x1F. That drops 0x20, 0x40 and
            // 0x80, which are neighbours 5, 6 and 7 at a - 1. For example, a = 1 gives 31 and a =
            // 2 keeps 255.
            ctx.R0 = ctx.R10;
            { var va = ctx.R0; var vb = (uint)1; var vr = va - vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.V = ((int)((va ^ vb) & (va ^ vr)) < 0); }
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 31;
                Memory.Write32(ctx.R13 + 12, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // When b <= 1, the mask is ANDed with 0 - 0x39 = 0xFFFFFFC7, which equals ~0x38. That
            // clears 0x08, 0x10 and 0x20, the neighbours at b - 1. For example, a = 0 and b = 0
            // give 0x1F & 0xC7 = 0x07.
            ctx.R0 = Loads.Word(ctx.R13 + 64, 0xDC04DC04);
            { var va = ctx.R0; var vb = (uint)1; var vr = va - vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.V = ((int)((va ^ vb) & (va ^ vr)) < 0); }
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 12, 0x42494249);
                ctx.R1 = 0x39;
                // Negating 0x39 in two's complement gives ~0x38, so the AND clears exactly bits 3,
                // 4 and 5.
                ctx.R1 = 0 - ctx.R1;
                ctx.R0 &= ctx.R1;
                Memory.Write32(ctx.R13 + 12, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // When a > 0x35 as a signed value, the mask is ANDed with 0 - 0xF = ~0x0E. That clears
            // 0x02, 0x04 and 0x08, the neighbours at a + 1.
            ctx.R0 = ctx.R10;
            { var va = ctx.R0; var vb = (uint)0x35; var vr = va - vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.V = ((int)((va ^ vb) & (va ^ vr)) < 0); }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 12, 0x42494249);
                ctx.R1 = 0xF;
                ctx.R1 = 0 - ctx.R1;
                ctx.R0 &= ctx.R1;
                Memory.Write32(ctx.R13 + 12, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // When b > 0x1D as a signed value, the mask is ANDed with 0 - 0x84 = ~0x83. That
            // clears 0x01, 0x02 and 0x80, the neighbours at b + 1.
            ctx.R0 = Loads.Word(ctx.R13 + 64, 0xDD04DD04);
            { var va = ctx.R0; var vb = (uint)0x1D; var vr = va - vb; ctx.N = (int)vr < 0; ctx.Z = vr == 0; ctx.C = va >= vb; ctx.V = ((int)((va ^ vb) & (va ^ vr)) < 0); }
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 12, 0x42494249);
                ctx.R1 = 0x84;
                { var va = (uint)0; var vb = ctx.R1; var vr = va - vb; ctx.C = (va >= vb); ctx.V = ((int)((va ^ vb) & (va ^ vr)) < 0); ctx.R1 = vr; }
                { ctx.R0 &= ctx.R1; ctx.N = ((int)ctx.R0 < 0); ctx.Z = ctx.R0 == 0; }
                Memory.Write32(ctx.R13 + 12, ctx.R0);
            }
            // GetTileMut(a, b) is called again before each byte store, since R0 is reloaded as the
            // coordinate for each call. Each mask word is at most 0xFF, so storing only its low
            // byte loses nothing.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R0 = ctx.R10;
            ctx.R1 = Loads.Word(ctx.R13 + 64, 0xFB7AFB7A);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134520477u;
            GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134520476u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 1, 2);
            ctx.R1 = Loads.Word(ctx.R13, 0x46504650);
            // The first mask goes to byte 10 of the centre tile.
            Memory.Write8(ctx.R0 + 10, (byte)ctx.R1);
            ctx.R0 = ctx.R10;
            ctx.R1 = Loads.Word(ctx.R13 + 64, 0xFB74FB74);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134520489u;
            GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134520488u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 1, 2);
            ctx.R1 = Loads.Word(ctx.R13 + 4, 0x46504650);
            // The second mask goes to byte 11.
            Memory.Write8(ctx.R0 + 11, (byte)ctx.R1);
            ctx.R0 = ctx.R10;
            ctx.R1 = Loads.Word(ctx.R13 + 64, 0xFB6EFB6E);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134520501u;
            GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134520500u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 1, 2);
            ctx.R1 = Loads.Word(ctx.R13 + 8, 0x46504650);
            // The third mask goes to byte 12.
            Memory.Write8(ctx.R0 + 12, (byte)ctx.R1);
            ctx.R0 = ctx.R10;
            ctx.R1 = Loads.Word(ctx.R13 + 64, 0xFB68FB68);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134520513u;
            GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134520512u))
            {
                return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 3, 2, 3);
            ctx.R1 = Loads.Word(ctx.R13 + 12, 0xB011B011);
            // The boundary mask goes to byte 13.
            Memory.Write8(ctx.R0 + 13, (byte)ctx.R1);
            // Releases the 68 bytes of locals so that R13 points at the three words pushed from R5
            // to R7.
            ctx.R13 += 68;
            var highRegsBase = ctx.R13;
            // Pops those three words into R3, R4 and R5 and copies them on to R8, R9 and R10,
            // matching the prologue order.
            ctx.R3 = Memory.Read32(highRegsBase, 0x46A146A1);
            ctx.R4 = Memory.Read32(highRegsBase + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(highRegsBase + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highRegsBase, 3);
            ctx.R13 = highRegsBase + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var lowRegsBase = ctx.R13;
            // Pops R4 to R7 from the first push, leaving R13 at the word pushed from R14.
            ctx.R4 = Memory.Read32(lowRegsBase, 0x47004700);
            ctx.R5 = Memory.Read32(lowRegsBase + 4, 0x47004700);
            ctx.R6 = Memory.Read32(lowRegsBase + 8, 0x47004700);
            ctx.R7 = Memory.Read32(lowRegsBase + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(lowRegsBase, 4);
            ctx.R13 = lowRegsBase + 16;
            var returnSlot = ctx.R13;
            // The word pushed from R14 is popped into R0 as the jump target, so R0 is overwritten
            // on exit.
            ctx.R0 = Memory.Read32(returnSlot, 0xB5F0B5F0);
            ctx.R13 = returnSlot + 4;
            var target = ctx.R0;
            // Charges the jump cost, passing bit 0 of the target as the mode flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the target equals the entry return address, ignoring bit 0, the method returns
            // straight to its C# caller.
            if ((target & ~1u) != savedReturn)
            {
                // A target from 0x8049BB2 to 0x8049ED3 raises Recomp.JumpError. The unsigned
                // subtraction makes any address below 0x8049BB2 wrap to a huge value and fail the
                // < 802 test. For example, 0x8049C00 gives 0x4E = 78 and throws, while 0x8000000
                // wraps and goes to IndirectJump.
                if ((target & ~1u) - 0x8049BB2u < 802u)
                {
                    throw Recomp.JumpError("sub_8049BB0", 0x8049ED2u, target);
                }
                // Any other target goes to Recomp.IndirectJump with the context as it stands after
                // the frame has been popped.
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
