/*
 * Runs a recompiled Thumb routine against the emulated CPU context. It reads a record pointer from
 * the word at R1+112 and returns early if the record's byte at offset 9 is 100 or its byte at
 * offset 64 is 74 or 71. Otherwise it adds R2 to the word at offset 24, caps that sum at 9999999,
 * and adds the difference between the capped sum and the old word to the word at offset 508.
 * Registers, flags, the emulated stack and Scheduler.Cycles are updated the way the emulated
 * instructions would update them, and the routine ends by popping the saved R14.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void AddExpPoints(RecompContext ctx)
        {
            // Bit 0 of R14 holds the Thumb state bit, so it is cleared here and the exit check
            // compares addresses only.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Pending events are handled only here at entry; cycles added later in the body are
            // not checked against NextEvent within this call.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint stackPointer = ctx.R13;
            // Pushes R14 onto the full-descending stack; every path reaches the pop at the end, so
            // R13 comes back balanced.
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;

            ctx.R3 = Loads.Word(ctx.R1 + 112u, 677652580u);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R3 + 9u, 3491680286u);
            uint level = ctx.R0;
            uint maxLevel = 100u;
            uint levelDiff = level - maxLevel;
            // The flags mirror CMP R0, #100, but only Z is tested, so a byte of exactly 100 skips
            // all the work.
            ctx.N = (int)levelDiff < 0;
            ctx.Z = levelDiff == 0u;
            ctx.C = level >= maxLevel;
            ctx.V = (int)((level ^ maxLevel) & (level ^ levelDiff)) < 0;

            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R3;
                ctx.R0 = ctx.R0 + 64u;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3489779713u);
                uint kindDiffFirst = ctx.R0 - 74u;
                ctx.Z = kindDiffFirst == 0u;

                bool excludedKind;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    excludedKind = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint kindDiffSecond = ctx.R0 - 71u;
                    ctx.Z = kindDiffSecond == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        excludedKind = false;
                    }
                    else
                    {
                        excludedKind = true;
                    }
                }

                // The result is kept as 1 or 0 in R0 because the next step tests it as a register
                // compare against zero.
                if (excludedKind)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint excludedFlag = ctx.R0;
                uint zero = 0u;
                uint excludedDiff = excludedFlag - zero;
                ctx.N = (int)excludedDiff < 0;
                ctx.Z = excludedDiff == 0u;
                ctx.C = excludedFlag >= zero;
                ctx.V = (int)((excludedFlag ^ zero) & (excludedFlag ^ excludedDiff)) < 0;

                // A nonzero flag, meaning kind 74 or 71, skips the update.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R1 = Loads.Word(ctx.R3 + 24u, 1208567817u);
                    // R2 is the caller-supplied amount. Only the old word stays in R1, so the
                    // amount actually gained can be recovered later.
                    ctx.R2 = ctx.R1 + ctx.R2;
                    ctx.R0 = 9999998u;
                    uint newExp = ctx.R2;
                    uint capLimit = ctx.R0;
                    uint capDiff = newExp - capLimit;
                    ctx.N = (int)capDiff < 0;
                    ctx.Z = capDiff == 0u;
                    ctx.V = (int)((newExp ^ capLimit) & (newExp ^ capDiff)) < 0;

                    // This is a signed less-than-or-equal test. For example, an old value of
                    // 9999990 plus 20 gives 10000010, which is greater than 9999998, so R2 becomes
                    // 9999999.
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R2 = 9999999u;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // In that example the amount gained is 9999999 − 9999990 = 9. When the old
                    // word is already 9999999 the result is 0, and the total is left alone.
                    ctx.R2 = ctx.R2 - ctx.R1;
                    uint gained = ctx.R2;
                    uint none = 0u;
                    uint gainedDiff = gained - none;
                    ctx.N = (int)gainedDiff < 0;
                    ctx.Z = gainedDiff == 0u;
                    ctx.C = gained >= none;
                    ctx.V = (int)((gained ^ none) & (gained ^ gainedDiff)) < 0;

                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
                        ctx.R0 = 254u;
                        // Shifting 254 left by one gives the offset 508.
                        ctx.R0 = ctx.R0 << 1;
                        ctx.R1 = ctx.R3 + ctx.R0;
                        ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
                        uint total = ctx.R0;
                        uint addend = ctx.R2;
                        uint sum = total + addend;
                        // Only C and V are updated here, as an ADDS would update them; N and Z
                        // keep their earlier values.
                        ctx.C = sum < total;
                        ctx.V = (int)((total ^ sum) & (addend ^ sum)) < 0;
                        ctx.R0 = sum;
                        // Only offset 508 is written. Offset 24 is read but never stored back.
                        AGBModern.Memory.Write32(ctx.R1, ctx.R0);

                        ctx.R0 = 33797144u;
                        ctx.R1 = Loads.Word(ctx.R0, 1934127944u);
                        uint flagValue = 1u;
                        ctx.N = (int)flagValue < 0;
                        ctx.Z = flagValue == 0u;
                        ctx.R0 = flagValue;
                        // Writes 1 into byte 13 of the structure whose address is held in the word
                        // at 33797144.
                        AGBModern.Memory.Write8(ctx.R1 + 13u, (byte)ctx.R0);
                    }
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint popPointer = ctx.R13;
            // The saved R14 is popped into R0 rather than straight into the PC, and the exit is
            // then decided from that value.
            ctx.R0 = AGBModern.Memory.Read32(popPointer, 2524878462u);
            ctx.R13 = popPointer + 4u;

            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped address matches the entry R14, the method simply returns to its C#
            // caller.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // Because the subtraction is unsigned, only targets from 134683982 up to 134684067
                // pass this test; smaller targets wrap around to large values and fail it.
                if ((target & 0xFFFFFFFEu) - 134683982u < 86u)
                {
                    throw Recomp.JumpError("AddExpPoints", 134684054u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
