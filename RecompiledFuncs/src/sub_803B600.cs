/*
 * Four routines that run on the emulated CPU state in ctx. Each charges Scheduler.Cycles for its
 * fetches and lets HandleEvents run once Cycles reaches NextEvent. Three of them scan a fixed ROM
 * table for a key taken from offset 0xC of the structure R0 points to, and return the index of the
 * matching entry in R0, or 0xFFFFFFFF (-1) when the scan ends without a match. The fourth looks up
 * a pointer by the low byte of R2 and passes it to PrintStringOnWindow. Each saves registers on
 * the emulated stack and returns to its C# caller only when the popped address equals the link
 * register it saw on entry.
 */
namespace RecompiledFuncs;
using AGBModern;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Scans 8-byte entries starting at 0x80E9920 and compares the first word of each entry
        /// with the word at R0+0xC. R1 counts the index, R2 points at the current entry and R3
        /// holds the key. Indices 0 through 20 are checked, and the first match wins.
        /// </summary>
        public static void sub_803B600(LibRecomp.RecompContext ctx)
        {
            // Bit 0 only marks a Thumb address, so it is cleared here and on the popped target
            // before the two are compared at the end. Capturing the value on entry keeps the
            // caller's address even if R14 changes later.
            uint reg_lr = ctx.R14 & 0xFFFFFFFE;
            // Cycles for the entry block are charged up front, and due events are serviced before
            // any emulated register or memory changes.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 1, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Emulated push of LR. The word goes just below SP and SP drops by 4, and the pop at
            // the end reads it back as the return target.
            uint push_sp = ctx.R13;
            AGBModern.Memory.Write32(push_sp - 4, ctx.R14);
            ctx.R13 = push_sp - 4;
            ctx.R2 = 0x80E9920;
            ctx.R1 = 0x0;
            // The key is loaded once before the loop; only the table entry is reloaded on each
            // pass.
            ctx.R3 = LibRecomp.Loads.Word(ctx.R0 + 0xC, 0x42984298);
            bool found = false;
            while (true)
            {
                // Each pass charges its own cycles and may service events, so scheduled events
                // still run during a long scan.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 0xD104D104);
                // Only Z is set, because equality is all the following branch tests.
                uint cmp_temp = ctx.R0 - ctx.R3;
                ctx.Z = 0 == cmp_temp;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Match path: adding 0 to R1 copies the index into R0 and sets N, Z, C and V
                    // as the emulated flag-setting add would; C and V always come out false.
                    // Setting found skips the -1 path after the loop.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint add_temp_0;
                    uint add_temp_1;
                    uint add_temp_2;
                    add_temp_0 = ctx.R1;
                    add_temp_1 = 0x0;
                    add_temp_2 = add_temp_0 + add_temp_1;
                    ctx.N = (int)add_temp_2 < 0;
                    ctx.Z = 0 == add_temp_2;
                    ctx.C = add_temp_2 < add_temp_0;
                    ctx.V = (int)((add_temp_0 ^ add_temp_2) & (add_temp_1 ^ add_temp_2)) < 0;
                    ctx.R0 = add_temp_2;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 0x8;
                ctx.R1 = ctx.R1 + 0x1;
                uint sub_temp_0;
                uint sub_temp_1;
                uint sub_temp_2;
                sub_temp_0 = ctx.R1;
                sub_temp_1 = 0x14;
                // Compares the new index with 20 (0x14). C is not computed because the branch
                // below reads only N, Z and V.
                sub_temp_2 = sub_temp_0 - sub_temp_1;
                ctx.N = (int)sub_temp_2 < 0;
                ctx.Z = 0 == sub_temp_2;
                ctx.V = (int)((sub_temp_0 ^ sub_temp_1) & (sub_temp_0 ^ sub_temp_2)) < 0;
                // Signed greater-than exits once R1 passes 20. Example: after entry 20 fails, R1
                // becomes 21, and 21 - 20 = 1 gives Z false and N = V = false, so the loop stops
                // after 21 entries.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found)
            {
                // No match: R0 = 0 - 1 = 0xFFFFFFFF, with N set, Z clear, C clear (0 is below 1)
                // and V clear, the same flags a negate of 1 gives.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                uint sub_temp_0_0;
                uint sub_temp_1_0;
                uint sub_temp_2_0;
                sub_temp_0_0 = 0x0;
                sub_temp_1_0 = ctx.R0;
                sub_temp_2_0 = sub_temp_0_0 - sub_temp_1_0;
                ctx.N = (int)sub_temp_2_0 < 0;
                ctx.Z = 0 == sub_temp_2_0;
                ctx.C = sub_temp_0_0 >= sub_temp_1_0;
                ctx.V = (int)((sub_temp_0_0 ^ sub_temp_1_0) & (sub_temp_0_0 ^ sub_temp_2_0)) < 0;
                ctx.R0 = sub_temp_2_0;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint pop_sp = ctx.R13;
            // The saved LR is popped into R1 rather than PC and then used as the branch target.
            ctx.R1 = AGBModern.Memory.Read32(pop_sp, 0xB530B530);
            ctx.R13 = pop_sp + 4;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Equal to the entry LR means an ordinary return, so the method simply returns to its
            // C# caller. A target inside this function's own address range cannot be reached by a
            // C# call and is raised as a JumpError; any other target is dispatched through
            // IndirectJump on the same ctx.
            if ((target & ~1U) != reg_lr)
            {
                if ((target & ~1U) >= 0x803B602 && (target & ~1U) <= 0x803B627)
                {
                    throw LibRecomp.Recomp.JumpError("sub_803B600", 0x803B626, target); // Local jump
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same search shape as sub_803B600, over 12-byte entries from 0x80E9F8C with indices 0
        /// through 44. An entry also matches when its two halfwords equal the key's two halfwords
        /// in swapped order. R4 keeps the structure pointer from R0, R3 counts the index and R2
        /// walks the entries.
        /// </summary>
        public static void sub_803B628(LibRecomp.RecompContext ctx)
        {
            uint reg_lr = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and LR as three consecutive words with R4 at the lowest address. The
            // amount SequentialSaving returns for that run of words is taken back off the cycle
            // count.
            uint push_sp = ctx.R13;
            uint push_base = push_sp - 12;
            AGBModern.Memory.Write32(push_base, ctx.R4);
            AGBModern.Memory.Write32(push_base + 4, ctx.R5);
            AGBModern.Memory.Write32(push_base + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(push_base, 3);
            ctx.R13 = push_sp - 12;
            ctx.R4 = ctx.R0;
            ctx.R2 = 0x80E9F8C;
            ctx.R3 = 0x0;
            bool found = false;
            while (true)
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 0x42814281);
                // Unlike sub_803B600, the key word is reloaded from R4+0xC on every pass.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0xC, 0xD00BD00B);
                uint cmp_temp_0 = ctx.R1 - ctx.R0;
                ctx.Z = 0 == cmp_temp_0;
                // Whole-word equality is an immediate match. Z stays set and reaches the match
                // test below without the halfword checks.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Swapped check: the halfword at entry+2 is compared with the one at key
                    // offset 0xC, then entry+0 with key offset 0xE. Both sides are sign-extended,
                    // so equal 32-bit results mean equal 16-bit values. Example: key halves 0x0001
                    // at 0xC and 0x0002 at 0xE match an entry whose word reads 0x00010002.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x2;
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x5F605F60);
                    ctx.R5 = 0xC;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R5, 0xD109D109);
                    uint cmp_temp_1 = ctx.R1 - ctx.R0;
                    ctx.Z = 0 == cmp_temp_1;
                    // A mismatch on the first halfword leaves Z false and skips the second
                    // comparison.
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = 0x0;
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x5F605F60);
                        ctx.R5 = 0xE;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R5, 0xD103D103);
                        uint cmp_temp_2 = ctx.R1 - ctx.R0;
                        ctx.Z = 0 == cmp_temp_2;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // Z set here means either the whole word matched or both swapped halfwords did; R0
                // then takes the index from R3.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint add_temp_0;
                    uint add_temp_1;
                    uint add_temp_2;
                    add_temp_0 = ctx.R3;
                    add_temp_1 = 0x0;
                    add_temp_2 = add_temp_0 + add_temp_1;
                    ctx.N = (int)add_temp_2 < 0;
                    ctx.Z = 0 == add_temp_2;
                    ctx.C = add_temp_2 < add_temp_0;
                    ctx.V = (int)((add_temp_0 ^ add_temp_2) & (add_temp_1 ^ add_temp_2)) < 0;
                    ctx.R0 = add_temp_2;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Stride 12. Since the loop exits once R3 exceeds 0x2C (44), the last index
                // checked is 44, which makes 45 entries.
                ctx.R2 = ctx.R2 + 0xC;
                ctx.R3 = ctx.R3 + 0x1;
                uint sub_temp_0;
                uint sub_temp_1;
                uint sub_temp_2;
                sub_temp_0 = ctx.R3;
                sub_temp_1 = 0x2C;
                sub_temp_2 = sub_temp_0 - sub_temp_1;
                ctx.N = (int)sub_temp_2 < 0;
                ctx.Z = 0 == sub_temp_2;
                ctx.V = (int)((sub_temp_0 ^ sub_temp_1) & (sub_temp_0 ^ sub_temp_2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                uint sub_temp_0_0;
                uint sub_temp_1_0;
                uint sub_temp_2_0;
                sub_temp_0_0 = 0x0;
                sub_temp_1_0 = ctx.R0;
                sub_temp_2_0 = sub_temp_0_0 - sub_temp_1_0;
                ctx.N = (int)sub_temp_2_0 < 0;
                ctx.Z = 0 == sub_temp_2_0;
                ctx.C = sub_temp_0_0 >= sub_temp_1_0;
                ctx.V = (int)((sub_temp_0_0 ^ sub_temp_1_0) & (sub_temp_0_0 ^ sub_temp_2_0)) < 0;
                ctx.R0 = sub_temp_2_0;
            }
            // Restores R4 and R5 from consecutive words, then pops the saved LR into R1 as the
            // return target.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop_sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(pop_sp, 0x47084708);
            ctx.R5 = AGBModern.Memory.Read32(pop_sp + 4, 0x47084708);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pop_sp, 2);
            ctx.R13 = pop_sp + 8;
            uint pop_pc_sp = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(pop_pc_sp, 0x0);
            ctx.R13 = pop_pc_sp + 4;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != reg_lr)
            {
                if ((target & ~1U) >= 0x803B62A && (target & ~1U) <= 0x803B669)
                {
                    throw LibRecomp.Recomp.JumpError("sub_803B628", 0x803B668, target); // Local jump
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same logic as sub_803B628 but over 4-byte entries from 0x80E8168, exiting once R3
        /// exceeds 5, so indices 0 through 5 are checked.
        /// </summary>
        public static void sub_803B66C(LibRecomp.RecompContext ctx)
        {
            uint reg_lr = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint push_sp = ctx.R13;
            uint push_base = push_sp - 12;
            AGBModern.Memory.Write32(push_base, ctx.R4);
            AGBModern.Memory.Write32(push_base + 4, ctx.R5);
            AGBModern.Memory.Write32(push_base + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(push_base, 3);
            ctx.R13 = push_sp - 12;
            ctx.R4 = ctx.R0;
            ctx.R2 = 0x80E8168;
            ctx.R3 = 0x0;
            bool found = false;
            while (true)
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 0x42814281);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0xC, 0xD00BD00B);
                uint cmp_temp_0 = ctx.R1 - ctx.R0;
                ctx.Z = 0 == cmp_temp_0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R0 = 0x2;
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x5F605F60);
                    ctx.R5 = 0xC;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R5, 0xD109D109);
                    uint cmp_temp_1 = ctx.R1 - ctx.R0;
                    ctx.Z = 0 == cmp_temp_1;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = 0x0;
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R0, 0x5F605F60);
                        ctx.R5 = 0xE;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R5, 0xD103D103);
                        uint cmp_temp_2 = ctx.R1 - ctx.R0;
                        ctx.Z = 0 == cmp_temp_2;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint add_temp_0;
                    uint add_temp_1;
                    uint add_temp_2;
                    add_temp_0 = ctx.R3;
                    add_temp_1 = 0x0;
                    add_temp_2 = add_temp_0 + add_temp_1;
                    ctx.N = (int)add_temp_2 < 0;
                    ctx.Z = 0 == add_temp_2;
                    ctx.C = add_temp_2 < add_temp_0;
                    ctx.V = (int)((add_temp_0 ^ add_temp_2) & (add_temp_1 ^ add_temp_2)) < 0;
                    ctx.R0 = add_temp_2;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // With a 4-byte stride, each entry is exactly the word compared; the swapped check
                // reads the two halves of that same word.
                ctx.R2 = ctx.R2 + 0x4;
                ctx.R3 = ctx.R3 + 0x1;
                uint sub_temp_0;
                uint sub_temp_1;
                uint sub_temp_2;
                sub_temp_0 = ctx.R3;
                sub_temp_1 = 0x5;
                sub_temp_2 = sub_temp_0 - sub_temp_1;
                ctx.N = (int)sub_temp_2 < 0;
                ctx.Z = 0 == sub_temp_2;
                ctx.V = (int)((sub_temp_0 ^ sub_temp_1) & (sub_temp_0 ^ sub_temp_2)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1;
                uint sub_temp_0_0;
                uint sub_temp_1_0;
                uint sub_temp_2_0;
                sub_temp_0_0 = 0x0;
                sub_temp_1_0 = ctx.R0;
                sub_temp_2_0 = sub_temp_0_0 - sub_temp_1_0;
                ctx.N = (int)sub_temp_2_0 < 0;
                ctx.Z = 0 == sub_temp_2_0;
                ctx.C = sub_temp_0_0 >= sub_temp_1_0;
                ctx.V = (int)((sub_temp_0_0 ^ sub_temp_1_0) & (sub_temp_0_0 ^ sub_temp_2_0)) < 0;
                ctx.R0 = sub_temp_2_0;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop_sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(pop_sp, 0x47084708);
            ctx.R5 = AGBModern.Memory.Read32(pop_sp + 4, 0x47084708);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(pop_sp, 2);
            ctx.R13 = pop_sp + 8;
            uint pop_pc_sp = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(pop_pc_sp, 0x0);
            ctx.R13 = pop_pc_sp + 4;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1U) != reg_lr)
            {
                if ((target & ~1U) >= 0x803B66E && (target & ~1U) <= 0x803B6AD)
                {
                    throw LibRecomp.Recomp.JumpError("sub_803B66C", 0x803B6AC, target); // Local jump
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Reads a word from the table at 0x80E8B94 indexed by the low byte of R2 and puts it in
        /// R2. It then calls PrintStringOnWindow with R0, R1 and R3 as passed in, plus a zero word
        /// on the stack.
        /// </summary>
        public static void sub_803B6B0(LibRecomp.RecompContext ctx)
        {
            uint reg_lr = ctx.R14 & 0xFFFFFFFE;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 3, 5, 0, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint push_sp = ctx.R13;
            uint push_base = push_sp - 8;
            AGBModern.Memory.Write32(push_base, ctx.R4);
            AGBModern.Memory.Write32(push_base + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(push_base, 2);
            ctx.R13 = push_sp - 8;
            // Reserves 4 more bytes of stack for the outgoing argument stored below; they are
            // released right after the call.
            ctx.R13 = ctx.R13 - 0x4;
            // A left shift by 24 then a logical right shift by 22 (the register is uint) keep the
            // low byte times 4. Example: R2 = 0x1234 becomes 0x34000000, then 0xD0, the byte
            // offset of entry 0x34.
            ctx.R2 <<= 24;
            ctx.R4 = 0x80E8B94;
            ctx.R2 >>= 22;
            uint add_temp_0 = ctx.R2;
            uint add_temp_1 = ctx.R4;
            uint add_temp_2 = add_temp_0 + add_temp_1;
            // Only C and V are set, because the flag-setting move of 0 below overwrites N and Z
            // before anything reads flags.
            ctx.C = add_temp_2 < add_temp_0;
            ctx.V = (int)((add_temp_0 ^ add_temp_2) & (add_temp_1 ^ add_temp_2)) < 0;
            ctx.R2 = add_temp_2;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R2, 0x94009400);
            uint mov_temp = 0x0;
            ctx.N = (int)mov_temp < 0;
            ctx.Z = 0 == mov_temp;
            ctx.R4 = mov_temp;
            // The zero goes to the new SP, the first stack slot the callee sees.
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set for Thumb, and its cleared form 0x803B6C6 is the
            // resume point checked below. R14 is overwritten here, which is why reg_lr was
            // captured on entry.
            ctx.R14 = 0x803B6C7;
            Funcs.PrintStringOnWindow(ctx);
            // When the call ended by unwinding and the runtime cannot resume at 0x803B6C6, this
            // method returns at once, leaving registers and the stack as they are, so the unwind
            // carries on to outer frames.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x803B6C6))
            {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the argument slot, pops R4, then pops the saved LR into R0 as the return
            // target.
            ctx.R13 = ctx.R13 + 0x4;
            uint pop_sp = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(pop_sp, 0x47004700);
            ctx.R13 = pop_sp + 4;
            uint pop_pc_sp = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(pop_pc_sp, 0x0);
            ctx.R13 = pop_pc_sp + 4;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Same return dispatch as the other routines; the local range covers this function's
            // own code.
            if ((target & ~1U) != reg_lr)
            {
                if ((target & ~1U) >= 0x803B6B2 && (target & ~1U) <= 0x803B6D3)
                {
                    throw LibRecomp.Recomp.JumpError("sub_803B6B0", 0x803B6CC, target); // Local jump
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
