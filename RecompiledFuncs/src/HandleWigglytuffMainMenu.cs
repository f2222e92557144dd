/*
 * Two menu handlers each ask sub_80144A4 for a result and, when it returns zero, read the word it
 * left in a stack slot to choose a new state through SetWigglytuffState. Both use the same frame:
 * they add fetch cycles to Scheduler.Cycles, service pending events, push R14, and reserve one
 * stack word whose address goes to sub_80144A4 in R0. They share the structure whose address is
 * the word at 33796752: HandleWigglytuffMainMenu may store the slot value at offset 20 of it, and
 * HandleWigglytuffConfirmFriendAreaMenu reads offsets 12 and 16 from it. Control leaves through
 * the shared exit at done, which pops the saved R14 and returns or jumps indirectly.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS1718

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original 
    { 
        public static void HandleWigglytuffMainMenu(LibRecomp.RecompContext ctx)
        {
            // Masked with ~1u so the comparison at the exit ignores the low bit of the link
            // register.
            uint returnAddress = ctx.R14 & ~1u;
            // Every block adds its fetch cost to Scheduler.Cycles, but events are serviced only
            // here at entry, never between the later blocks.
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);

            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14); // push {lr}
            ctx.R13 = stackTop - 4u;
            // This second 4-byte decrement reserves one word below the saved R14. R0 then passes
            // that word's address to sub_80144A4 as an out slot, and done releases it with a
            // matching +4 before popping.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 is set one above the resume address checked on the next line, the same pattern
            // used at every call below.
            ctx.R14 = 134358123u;
            Funcs.sub_80144A4(ctx);
            // If the callee left the context unwinding and resuming after the call is refused, the
            // method returns at once and also skips the stack pop at done.
            if (IsUnwinding && !TryResumeAt(134358122u)) return;

            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint lhs = ctx.R0;
            uint rhs = 0u;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            // A nonzero result from sub_80144A4 goes straight to done. Only a zero result leads to
            // reading the slot.
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 3489845250u);
                diff = ctx.R1 - 1u;
                ctx.Z = diff == 0u;
                // A slot value of 1 leaves the shared structure alone. Any other value, including
                // 0, is stored at offset 20 of the structure whose address is the word at
                // 33796752.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + ROMFetch(1, 1, 0, 2, 1);
                    ctx.R0 = 33796752u;
                    ctx.R0 = Loads.Word(ctx.R0, 2550175744u);
                    Memory.Write32(ctx.R0 + 20u, ctx.R1);
                }

                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The slot is reloaded because R0 was overwritten on the store path. The value
                // then picks the state: 2 consults sub_8021700, 3 gives state 20, 4 gives state 2
                // and 1 gives state 3. Any other value reaches done with no state change.
                ctx.R0 = Loads.Word(ctx.R13, 3490500620u);
                lhs = ctx.R0;
                rhs = 2u;
                diff = lhs - rhs;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                // A value equal to 2 skips this block and reaches the sub_8021700 check that
                // follows it.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 2u;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    // This is a signed greater-than test: Z clear and N equal to V. For R0 = 1,
                    // diff is 0xFFFFFFFF, so N is set, V is clear and the test fails, leading to
                    // the check for 1. For R0 = 3 it passes, and the checks for 3 and 4 follow.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 1u;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto setState3;
                        }
                        // Values that are signed-less-than 2 and not 1 end here, such as 0 or any
                        // word with the top bit set.
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto done;
                    }

                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 3u;
                    diff = lhs - rhs;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto setState20;
                    }

                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 4u;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto setState2;
                    }
                    // Values above 4, up to the signed maximum, end here without a state change.
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto done;
                }

                // For slot value 2, sub_8021700 is called with R0 = 2, and only the low byte of
                // its result decides the next state.
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358177u;
                Funcs.sub_8021700(ctx);
                if (IsUnwinding && !TryResumeAt(134358176u)) return;

                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only bits 0-7. A result of 0x100 therefore counts as
                // zero here and leads to state 7.
                ctx.R0 = ctx.R0 << 24;
                lhs = ctx.R0;
                rhs = 0u;
                diff = lhs - rhs;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                // A zero low byte falls through to state 7. A nonzero low byte takes the else
                // branch, which sets state 5.
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 5u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134358189u;
                    Funcs.SetWigglytuffState(ctx);
                    if (IsUnwinding && !TryResumeAt(134358188u)) return;
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto done;
                }

                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 7u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358197u;
                Funcs.SetWigglytuffState(ctx);
                if (IsUnwinding && !TryResumeAt(134358196u)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;

                // Reached only from the equality test with 3.
                setState20:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 20u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358205u;
                Funcs.SetWigglytuffState(ctx);
                if (IsUnwinding && !TryResumeAt(134358204u)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;

                // Reached only from the equality test with 4.
                setState2:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358213u;
                Funcs.SetWigglytuffState(ctx);
                if (IsUnwinding && !TryResumeAt(134358212u)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;

                // Reached only from the equality test with 1. This state path is the only one that
                // falls into done instead of jumping to it.
                setState3:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 3u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358221u;
                Funcs.SetWigglytuffState(ctx);
                if (IsUnwinding && !TryResumeAt(134358220u)) return;
            }

            // Every path that is not unwinding meets here. Adding 4 to R13 drops the out slot, so
            // the pop reads the R14 pushed at entry.
            done:
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            uint popAddress = ctx.R13;
            // R0 receives the saved return address, so callers find that value in R0 rather than
            // any result.
            ctx.R0 = Memory.Read32(popAddress, 0u); // pop {r0}
            ctx.R13 = popAddress + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            // If the popped address, with its low bit cleared, equals the masked entry R14, the
            // method simply returns to its C# caller.
            if ((target & ~1u) != returnAddress) { // bx r0
                // A target inside the 112 bytes starting at 134358114 throws JumpError. The
                // unsigned subtraction turns any address below that window into a large value, so
                // only the window itself is rejected and every other target goes to IndirectJump.
                if ((target & ~1u) - 134358114u < 112u) throw JumpError("HandleWigglytuffMainMenu", 134358224u, target);
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Uses the same frame, out slot, unwinding checks and exit as HandleWigglytuffMainMenu;
        /// only the value tests and actions between them differ.
        /// </summary>
        public static void HandleWigglytuffConfirmFriendAreaMenu(LibRecomp.RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);

            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14); // push {lr}
            ctx.R13 = stackTop - 4u;
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134358239u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(134358238u)) return;

            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            uint lhs = ctx.R0;
            uint rhs = 0u;
            uint diff = lhs - rhs;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
            // As above, only a zero return from sub_80144A4 leads on to reading the slot.
            if (!ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The slot value picks the action. 5 runs the unlock sequence and sets state 12, 1
                // or 6 sets state 10, and any other value reaches done with no change.
                ctx.R0 = Loads.Word(ctx.R13, 3490172935u);
                diff = ctx.R0 - 5u;
                ctx.Z = diff == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 5u;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    // This is a signed greater-than-5 test. For R0 = 6 it passes, and the check
                    // for 6 follows. For R0 = 1, diff is negative with no overflow, so the check
                    // for 1 follows.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 1u;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto setState10;
                        }
                        // Values that are signed-less-than 5 and not 1, such as 0, 2, 3 or 4, exit
                        // here.
                        Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto done;
                    }

                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 6u;
                    diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto setState10;
                    }
                    // Values above 6 exit here without a state change.
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto done;
                }

                Scheduler.Cycles += 7 + ROMFetch(4, 3, 4, 5, 2);
                ctx.R0 = 33797216u;
                ctx.R2 = Loads.Word(ctx.R0, 8388736u);
                ctx.R0 = 152u;
                // 152 << 2 is 608, so R2 points 608 bytes past the base read from 33797216.
                ctx.R0 = ctx.R0 << 2;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R0 = 33796752u;
                ctx.R3 = Loads.Word(ctx.R0, 1759078617u);
                ctx.R0 = Loads.Word(ctx.R2, 440408640u);
                // R1 is the word at offset 12 of the structure at the address held in 33796752.
                // HandleWigglytuffMainMenu writes offset 20 of that same structure.
                ctx.R1 = Loads.Word(ctx.R3 + 12u, 1611685904u);
                lhs = ctx.R0;
                rhs = ctx.R1;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                // The plain 32-bit difference R0 - R1 is written back to the word at base + 608.
                // No branch in this method reads the flags set here.
                ctx.R0 = diff;
                Memory.Write32(ctx.R2, ctx.R0);
                // Only the byte at offset 16 is read, and it becomes the R0 argument to
                // UnlockFriendArea.
                ctx.R0 = Memory.Read8(ctx.R3 + 16u, 4167891052u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358293u;
                Funcs.UnlockFriendArea(ctx);
                if (IsUnwinding && !TryResumeAt(134358292u)) return;

                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // 166 << 1 puts 332 in R0 for PlaySound. C takes bit 31 of 166, which is clear.
                ctx.R0 = 166u;
                uint shifted = ctx.R0 << 1;
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.C = (ctx.R0 & 2147483648u) != 0u;
                ctx.R0 = shifted;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358301u;
                Funcs.PlaySound(ctx);
                if (IsUnwinding && !TryResumeAt(134358300u)) return;

                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // State 12 is set only after UnlockFriendArea and PlaySound have both returned
                // without unwinding.
                ctx.R0 = 12u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358307u;
                Funcs.SetWigglytuffState(ctx);
                if (IsUnwinding && !TryResumeAt(134358306u)) return;
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto done;

                // Shared target of the equality tests with 1 and 6; it falls into done.
                setState10:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134358323u;
                Funcs.SetWigglytuffState(ctx);
                if (IsUnwinding && !TryResumeAt(134358322u)) return;
            }

            // Releases the slot, pops the saved R14 into R0 and compares it with the masked entry
            // R14, as in the main menu handler.
            done:
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4u;
            uint popAddress = ctx.R13;
            ctx.R0 = Memory.Read32(popAddress, 3037771024u); // pop {r0}
            ctx.R13 = popAddress + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress) { // bx r0
                // Here the rejected window is the 98 bytes starting at 134358230.
                if ((target & ~1u) - 134358230u < 98u) throw JumpError("HandleWigglytuffConfirmFriendAreaMenu", 134358326u, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
