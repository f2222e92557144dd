/*
 * Two guest routines that work on a shared register context. Each one saves R4, R5 and the link
 * value on the emulated stack and sets the byte at 33797133 to 1. It then runs a fixed-count loop
 * that calls sub_803E874 and then DungeonRunFrameActions with R0 = 5 on every pass. At the end it
 * clears that byte, restores R4 and R5, and returns through the popped link value. sub_803E7C8
 * zeroes the word at 33746376 and steps a value down from 31, while sub_803E830 counts that same
 * word down and then zeroes it. Each block adds its fetch cost to Scheduler.Cycles, and pending
 * events are handled at entry and at each loop head.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Runs 45 frame-action calls in total: one before the loop and one in each of 44 passes.
        /// R4 starts at 31 and is passed to sub_803E874 as R1.
        /// </summary>
        public static void sub_803E7C8(RecompContext ctx)
        {
            // Keeps the caller's link address with the Thumb bit cleared. The epilogue compares
            // against it to tell a plain return from a jump elsewhere.
            uint addr_803E7C8 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 5, 4, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 as three consecutive words, 12 bytes below the old stack top,
            // in the order the epilogue pops them.
            uint r13_0 = ctx.R13;
            uint r13_1 = r13_0 - 12;
            Memory.Write32(r13_1, ctx.R4);
            Memory.Write32(r13_1 + 4, ctx.R5);
            Memory.Write32(r13_1 + 8, ctx.R14);
            // The three sequential stores cost less than three separate accesses, so the saving is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1, 3);
            ctx.R13 = r13_0 - 12;
            ctx.R4 = 31;
            ctx.R1 = 33797133;
            ctx.R0 = 1;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = 33746376;
            ctx.R0 = 0;
            // Clears the word that sub_803E830 later counts down, so this routine starts it from
            // zero.
            Memory.Write32(ctx.R1, ctx.R0);
            uint r5_3325455 = 5;
            ctx.N = (int)r5_3325455 < 0;
            ctx.Z = r5_3325455 == 0;
            ctx.R0 = r5_3325455;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134473695;
            // R14 holds the value one above the address passed to TryResumeAt on the next line.
            // The same pairing is used after every call below.
            Funcs.DungeonRunFrameActions(ctx);
            // If an unwind is in progress and cannot resume here, the routine returns at once,
            // skipping its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134473694)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R5 counts the passes from 0 and ends the loop after it reaches 43.
            ctx.R5 = 0;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 1;
                uint r4_3325456 = ctx.R4;
                uint r0_3325457 = 0u;
                // Adding zero copies R4 into R1 and sets the flags from it, so sub_803E874
                // receives R0 = 1 and R1 = the current R4.
                uint r1_3325457 = r4_3325456 + r0_3325457;
                ctx.N = (int)r1_3325457 < 0;
                ctx.Z = r1_3325457 == 0;
                ctx.C = r1_3325457 < r4_3325456;
                ctx.V = (((r4_3325456 ^ r1_3325457) & (r0_3325457 ^ r1_3325457)) >> 31) != 0;
                ctx.R1 = r1_3325457;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134473705;
                Funcs.sub_803E874(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134473704)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r5_counter = ctx.R5;
                uint r0_limit = 31;
                uint r1_diff = r5_counter - r0_limit;
                ctx.N = (int)r1_diff < 0;
                ctx.Z = r1_diff == 0;
                ctx.C = r5_counter >= r0_limit;
                ctx.V = (((r5_counter ^ r0_limit) & (r5_counter ^ r1_diff)) >> 31) != 0;
                // N == V with Z clear is a signed greater-than test. Once R5 passes 31, on passes
                // 32 to 43, R4 is left alone.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R4 goes 31, 29, … and becomes -1 on pass 15, which is the first pass to
                    // reach the zero handling.
                    ctx.R4 = ctx.R4 - 2;
                    uint r4_3325458 = ctx.R4;
                    uint r0_3325458 = 0;
                    uint r1_3325458 = r4_3325458 - r0_3325458;
                    ctx.N = (int)r1_3325458 < 0;
                    ctx.Z = r1_3325458 == 0;
                    ctx.C = r4_3325458 >= r0_3325458;
                    ctx.V = (((r4_3325458 ^ r0_3325458) & (r4_3325458 ^ r1_3325458)) >> 31) != 0;
                    // Same signed greater-than test against zero. Because R4 is reset to 0 below,
                    // every later pass up to 31 drops it to -2 and comes back here. That makes 17
                    // calls to sub_803EAF0 (passes 15 to 31).
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R4 = 0;
                        ctx.R0 = 1;
                        uint r1_3325459 = 0;
                        ctx.N = (int)r1_3325459 < 0;
                        ctx.Z = r1_3325459 == 0;
                        ctx.R1 = r1_3325459;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134473725;
                        // Called with R0 = 1 and R1 = 0.
                        Funcs.sub_803EAF0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134473724)) return;
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 3, 1, 2, 1);
                        ctx.R0 = 33797144;
                        // Reads a base pointer from the word at 33797144. The byte at base + 98839
                        // then receives R4, which is 0 at this point.
                        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                        ctx.R1 = 98839;
                        uint r0_base = ctx.R0;
                        uint r1_offset = ctx.R1;
                        uint r0_sum = r0_base + r1_offset;
                        ctx.C = r0_sum < r0_base;
                        ctx.V = (((r0_base ^ r0_sum) & (r1_offset ^ r0_sum)) >> 31) != 0;
                        ctx.R0 = r0_sum;
                        Memory.Write8(ctx.R0, (byte)ctx.R4);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r0_3325476 = 5;
                ctx.N = (int)r0_3325476 < 0;
                ctx.Z = r0_3325476 == 0;
                ctx.R0 = r0_3325476;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134473741;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134473740)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The counter is raised after the frame call, so the break below fires when R5
                // becomes 44.
                ctx.R5 += 1;
                uint r5_3325477 = ctx.R5;
                uint r0_3325477 = 43;
                uint r1_3325477 = r5_3325477 - r0_3325477;
                ctx.N = (int)r1_3325477 < 0;
                ctx.Z = r1_3325477 == 0;
                ctx.C = r5_3325477 >= r0_3325477;
                ctx.V = (((r5_3325477 ^ r0_3325477) & (r5_3325477 ^ r1_3325477)) >> 31) != 0;
                // Signed greater-than 43 leaves the loop. Otherwise the next pass begins.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            ctx.R1 = 33797133;
            uint r0_3325480 = 0;
            ctx.N = (int)r0_3325480 < 0;
            ctx.Z = r0_3325480 == 0;
            ctx.R0 = r0_3325480;
            // Clears the byte set to 1 at entry.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            uint r13_3325541 = ctx.R13;
            uint r13_10 = r13_3325541;
            // Restores R4 and R5 from the two lowest saved words.
            ctx.R4 = Memory.Read32(r13_10, 1191200512u);
            ctx.R5 = Memory.Read32(r13_10 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_10, 2);
            ctx.R13 = r13_3325541 + 8;
            // The third saved word is the pushed link value. It is loaded into R0 and used as the
            // return target.
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint returnAddr = ctx.R0;
            // Bit 0 of the return value selects the Thumb or ARM state for the jump cost.
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1u) != 0u);
            uint addrMask_803E7C8 = returnAddr & ~1u;
            // A return to the entry link address ends the routine normally. Any other target is
            // handled below.
            if (addrMask_803E7C8 != addr_803E7C8) {
                // The unsigned subtraction puts targets inside this routine's own range
                // (0x0803E7CA up to 102 bytes beyond it) into this check, and those raise an
                // error. Addresses below the start wrap around and fall through to IndirectJump.
                if (addrMask_803E7C8 - 0x0803E7CAu < 102u)
                    throw Recomp.JumpError("sub_803E7C8", 134473756, returnAddr);
                Recomp.IndirectJump(ctx, returnAddr);
                return;
            }
            return;
        }

        /// <summary>
        /// Runs 32 passes with R4 counting 31 down to 0. Each pass calls sub_803E874 with R0 = 0
        /// and R1 = 0, then runs frame actions.
        /// </summary>
        public static void sub_803E830(RecompContext ctx)
        {
            uint addr_803E830 = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 4, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint r13_0 = ctx.R13;
            uint r13_1 = r13_0 - 12;
            Memory.Write32(r13_1, ctx.R4);
            Memory.Write32(r13_1 + 4, ctx.R5);
            Memory.Write32(r13_1 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_1, 3);
            ctx.R13 = r13_0 - 12;
            ctx.R1 = 33797133;
            ctx.R0 = 1;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R5 holds the address of the word that this loop decrements. sub_803E7C8 zeroes the
            // same word at its start.
            ctx.R5 = 33746376;
            ctx.R4 = 31;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 0;
                uint r1_3325463 = 0u;
                ctx.N = (int)r1_3325463 < 0;
                ctx.Z = r1_3325463 == 0;
                ctx.R1 = r1_3325463;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134473797;
                Funcs.sub_803E874(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134473796)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint r5_3325465 = 5;
                ctx.N = (int)r5_3325465 < 0;
                ctx.Z = r5_3325465 == 0;
                ctx.R0 = r5_3325465;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134473803;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134473802)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reloads the word on every pass, because the called routines may change it
                // between passes.
                ctx.R0 = Loads.Word(ctx.R5, 3707886849u);
                uint r0_3325470 = ctx.R0;
                uint r1_3325467 = 0u;
                uint r4_3327171 = r0_3325470 - r1_3325467;
                ctx.N = (int)r4_3327171 < 0;
                ctx.Z = r4_3327171 == 0;
                ctx.V = (((r0_3325470 ^ r1_3325467) & (r0_3325470 ^ r4_3327171)) >> 31) != 0;
                // Z set or N != V means the value is zero or negative in signed terms, so it is
                // left as is. A positive value is decremented by one and stored back.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = ctx.R0 - 1;
                    Memory.Write32(ctx.R5, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 goes 31 → 30 … → -1. The loop therefore stops after the pass where R4 started
                // at 0, which is 32 passes.
                ctx.R4 -= 1;
                uint r4_3325469 = ctx.R4;
                uint r0_3325469 = 0u;
                uint r1_3325469 = r4_3325469 - r0_3325469;
                ctx.N = (int)r1_3325469 < 0;
                ctx.C = r4_3325469 >= r0_3325469;
                ctx.V = (((r4_3325469 ^ r0_3325469) & (r4_3325469 ^ r1_3325469)) >> 31) != 0;
                // Only N and V are set by this comparison. N != V means R4 is now below zero.
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 2, 4, 1);
            // After the loop the word is forced to 0, even if it was still positive.
            ctx.R0 = 33746376;
            uint r1_3325478 = 0;
            ctx.N = (int)r1_3325478 < 0;
            ctx.Z = r1_3325478 == 0;
            ctx.R1 = r1_3325478;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 33797133;
            // R1 is still 0, so the same register also clears the byte set at entry.
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            uint r13_3325541 = ctx.R13;
            uint r13_10 = r13_3325541;
            ctx.R4 = Memory.Read32(r13_10, 1191200512u);
            ctx.R5 = Memory.Read32(r13_10 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_10, 2);
            ctx.R13 = r13_3325541 + 8;
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint returnAddr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(returnAddr, (returnAddr & 1u) != 0u);
            uint addrMask_803E830 = returnAddr & ~1u;
            if (addrMask_803E830 != addr_803E830) {
                // Targets within 66 bytes past 0x0803E832 fall inside this routine and raise an
                // error. Any other mismatched target is passed to IndirectJump.
                if (addrMask_803E830 - 0x0803E832u < 66u)
                    throw Recomp.JumpError("sub_803E830", 134473832, returnAddr);
                Recomp.IndirectJump(ctx, returnAddr);
                return;
            }
            return;
        }
    }
}
