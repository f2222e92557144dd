/*
 * Calls HandleLeechSeed with the caller's R0 and R1 plus R2 = 1. It then sets a byte flag at
 * offset 251 of the pointer stored at offset 112 of the first argument, and always returns 1. R4
 * is saved and reused to keep the first argument across the call, and the return goes through the
 * same checked jump as the other actions here.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void LeechSeedMoveAction(RecompContext ctx)
        {
            // The entry return address with its low bit cleared, compared against the popped
            // address at exit.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint t0 = ctx.R13;
            uint t1 = t0 - 8;
            // Saves R4 and R14 in two words, and R13 drops by 8 only after both stores.
            Memory.Write32(t1 + 0, ctx.R4);
            Memory.Write32(t1 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 2);
            ctx.R13 = t0 - 8;
            uint t2 = ctx.R0;
            uint t3 = 0;
            uint t4 = t2 + t3;
            ctx.C = t4 < t2;
            ctx.V = (((t2 ^ t4) & (t3 ^ t4)) & 0x8000_0000U) != 0;
            // R4 keeps the first argument across the call; the add of zero clears C and V.
            ctx.R4 = t4;
            uint t5 = 1;
            ctx.N = (int)t5 < 0;
            ctx.Z = t5 == 0;
            // R2 = 1 is the third argument; N and Z are set from the constant, so both are false.
            ctx.R2 = t5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591999U;
            HandleLeechSeed(ctx);
            // If unwinding is active and resuming at the R14 value with its low bit cleared fails,
            // the method returns without restoring R4 or the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591998U)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R4 + 112U, 838545915U);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 251;
            // Reads the byte 251 bytes past the pointer found at offset 112 of the first argument.
            ctx.R0 = Memory.Read8(ctx.R1 + 0, 3506557185U);
            {
                uint t6 = ctx.R0;
                uint t7 = 0;
                uint t8 = t6 - t7;
                ctx.Z = t8 == 0;
                ctx.C = t6 >= t7;
                ctx.V = (((t6 ^ t7) & (t6 ^ t8)) & 0x8000_0000U) != 0;
            }
            // The flag is set to 1 only when it reads zero, so a nonzero value already there is
            // left as it is.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 1;
                Memory.Write8(ctx.R1 + 0, (byte)ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            uint t9 = 1;
            ctx.N = (int)t9 < 0;
            ctx.Z = t9 == 0;
            // The result is always 1, whatever the flag held.
            ctx.R0 = t9;
            {
                uint t10 = ctx.R13;
                uint t11 = t10;
                // Restores R4, then pops the saved return address into R1 for the checked jump.
                ctx.R4 = Memory.Read32(t11 + 0, 1191724808U);
                ctx.R13 = t10 + 4;
            }
            {
                uint t12 = ctx.R13;
                uint t13 = t12;
                ctx.R1 = Memory.Read32(t13 + 0, 0U);
                ctx.R13 = t12 + 4;
            }
            {
                uint npc2 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(npc2, (npc2 & 1) != 0);
                // A matching address returns normally. Otherwise the target goes through
                // IndirectJump, or throws if it lies within the 0x20 bytes from 0x805B5F6, a range
                // found with one unsigned compare.
                if ((npc2 & ~1u) != ra)
                {
                    if ((npc2 & ~1u) - 0x805B5F6U < 0x20U) throw Recomp.JumpError(nameof(LeechSeedMoveAction), 0x0805B614U, npc2);
                    Recomp.IndirectJump(ctx, npc2);
                }
            }
        }
    }
}
