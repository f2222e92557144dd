/*
 * Builds a rectangle in a 16-byte stack frame from the two words at R1 and the object at R0. Each
 * word at R1 and R1+4 has the object's words at offsets 20 and 24 subtracted and added. The four
 * results are checked with signed compares against the object's words at offsets 40, 44, 48 and
 * 52, and any failed check returns 1 at once. Only a rectangle passing all four checks is handed
 * with the object to sub_80A9488. If that call returns 0, the rectangle is copied into the object
 * at offsets 0x144 and 0x14C and 0 is returned; a nonzero result is returned unchanged.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R5 keeps the object pointer across the call to sub_80A9488, which is why it is saved in
        /// the frame with R4 and R14.
        /// </summary>
        public static void sub_80A9F20(RecompContext ctx)
        {
            // Return address with its low bit cleared, compared against the popped address in the
            // epilogue.
            uint lr = ctx.R14 & ~1U;
            uint diff;
            Scheduler.Cycles += 6 + ROMFetch(3, 5, 6, 5, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Saves R4, R5 and R14 (12 bytes), then reserves 16 more bytes for the rectangle at
            // R13 to R13+15.
            uint sp = ctx.R13 - 12;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(sp, 3);
            ctx.R13 -= 12;
            ctx.R13 -= 16;
            ctx.R5 = ctx.R0;
            // Layout: [sp] = x - dx, [sp+4] = y - dy, [sp+8] = x + dx, [sp+12] = y + dy. Here x
            // and y are the words at R1 and R1+4, and dx and dy are the object's words at offsets
            // 20 and 24; e.g. x = 100 and dx = 8 give 92 and 108.
            ctx.R2 = Word(ctx.R1, 454040336u);
            ctx.R4 = Word(ctx.R5 + 20, 2415955968u);
            ctx.R0 = ctx.R2 - ctx.R4;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R3 = Word(ctx.R1 + 4, 441981528u);
            ctx.R1 = Word(ctx.R5 + 24, 2416021505u);
            ctx.R0 = ctx.R3 - ctx.R1;
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R2 += ctx.R4;
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            ctx.R3 += ctx.R1;
            // R2 is set to sp+8 only to address the last slot; R3 still holds y + dy, which the
            // final check reuses directly.
            ctx.R2 = ctx.R13 + 8;
            Memory.Write32(ctx.R2 + 4, ctx.R3);
            ctx.R1 = Word(ctx.R5 + 40, 1116226184u);
            ctx.R0 = Word(ctx.R13, 3674921738u);
            // N != V after the subtraction means signed less-than; e.g. a value of -5 against a
            // limit of 0 gives diff -5 with N set and V clear, so 1 is returned.
            diff = ctx.R0 - ctx.R1;
            ctx.N = (int)diff < 0;
            ctx.C = ctx.R0 >= ctx.R1;
            ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ diff)) < 0;
            if (ctx.N != ctx.V)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Word(ctx.R5 + 48, 1116226184u);
                ctx.R0 = Word(ctx.R13 + 8, 3657882118u);
                diff = ctx.R0 - ctx.R1;
                ctx.N = (int)diff < 0;
                ctx.C = ctx.R0 >= ctx.R1;
                ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ diff)) < 0;
                // The word at [sp+8] must be signed less than the word at offset 48, else 1 is
                // returned.
                if (ctx.N == ctx.V)
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Word(ctx.R5 + 44, 1116226184u);
                    // The word at [sp+4] must not be below the word at offset 44.
                    ctx.R0 = Word(ctx.R13 + 4, 3674397442u);
                    diff = ctx.R0 - ctx.R1;
                    ctx.N = (int)diff < 0;
                    ctx.C = ctx.R0 >= ctx.R1;
                    ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ diff)) < 0;
                    if (ctx.N != ctx.V)
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Word(ctx.R5 + 52, 3674331905u);
                        // R3 = y + dy must be below the word at offset 52; only this branch
                        // reaches CallCheck.
                        diff = ctx.R3 - ctx.R0;
                        ctx.N = (int)diff < 0;
                        ctx.C = ctx.R3 >= ctx.R0;
                        ctx.V = (int)((ctx.R3 ^ ctx.R0) & (ctx.R3 ^ diff)) < 0;
                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto CallCheck;
                        }
                    }
                }
            }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Any failed check returns 1.
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
        CallCheck:
            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            // sub_80A9488 receives the object in R0 and the rectangle's stack address in R1.
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address with the low bit set. If the callee unwinds and
            // resuming there fails, this method returns at once without popping its frame.
            ctx.R14 = 134913898u | 1U;
            Funcs.sub_80A9488(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134913898u))
                return;
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            // A nonzero result skips the copy and is returned as is.
            if (!ctx.Z)
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Scheduler.Cycles += 4 + ROMFetch(5, 0, 2, 6, 2);
                // 0xA2 << 1 = 0x144 receives the first two words and 0xA6 << 1 = 0x14C the last
                // two, so all 16 bytes are copied in order.
                ctx.R0 = 0xA2;
                ctx.R0 <<= 1;
                ctx.R2 = ctx.R5 + ctx.R0;
                ctx.R0 = Word(ctx.R13, 1611685904u);
                ctx.R1 = Word(ctx.R13 + 4, 1615945809u);
                Memory.Write32(ctx.R2, ctx.R0);
                Memory.Write32(ctx.R2 + 4, ctx.R1);
                ctx.R0 = 0xA6;
                ctx.R0 <<= 1;
                uint sum = ctx.R5 + ctx.R0;
                ctx.C = sum < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ sum) & (ctx.R0 ^ sum)) < 0;
                ctx.R2 = sum;
                ctx.R0 = Word(ctx.R13 + 8, 1611685904u);
                ctx.R1 = Word(ctx.R13 + 12, 1615945809u);
                Memory.Write32(ctx.R2, ctx.R0);
                Memory.Write32(ctx.R2 + 4, ctx.R1);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
        Epilogue:
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Releases the 16-byte rectangle, then pops R4, R5 and the return address.
            ctx.R13 += 16;
            uint frame = ctx.R13;
            ctx.R4 = Memory.Read32(frame, 1191724808u);
            ctx.R5 = Memory.Read32(frame + 4, 1191724808u);
            Scheduler.Cycles -= SequentialSaving(frame, 2);
            ctx.R13 += 8;
            ctx.R1 = Memory.Read32(ctx.R13, 3044062576u);
            ctx.R13 += 4;
            uint addr1 = ctx.R1;
            Scheduler.Cycles += JumpCycles(addr1, (addr1 & 1U) != 0);
            // As on entry, a matching address returns normally. An address in [134913826,
            // 134913826 + 114) throws JumpError, and any other goes through IndirectJump.
            if ((addr1 & ~1U) != lr)
            {
                if ((addr1 & ~1U) - 134913826u < 114u)
                    throw Recomp.JumpError("sub_80A9F20", 134913938u, addr1);
                Recomp.IndirectJump(ctx, addr1);
            }
        }
    }
}
