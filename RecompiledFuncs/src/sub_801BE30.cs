/*
 * Four routines run on an emulated register file held in RecompContext, charging time to
 * Scheduler.Cycles and reading and writing through Memory and Loads. Each one adds its entry fetch
 * cost, runs pending events once Scheduler.Cycles reaches NextEvent, and pushes registers onto the
 * stack at R13. It then calls other Funcs with R14 set to a resume value, and bails out after any
 * call that leaves Recomp unwinding without a matching resume point. On exit each pops the saved
 * R14 into a register and falls through when it equals the entry return address; otherwise it
 * jumps indirectly, or throws JumpError for a target inside its own window.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Saves R4 and R14 plus one zeroed word slot, then calls sub_801A6E8. Next it runs
        /// sub_8012FD8 on the pointer stored at a fixed address plus 40, then plus 120. When the
        /// low byte of the second result is zero, sub_8013114 gets that pointer plus 120 and the
        /// slot's address. The slot is then read: a value of 2 triggers a chain of inventory calls,
        /// a sound, and sub_801B748(15). Values 1 and 3 trigger sub_801B748(9), and any other value
        /// does nothing.
        /// </summary>
        public static void sub_801BE30(RecompContext ctx)
        {
            // Bit 0 of R14 is cleared so the exit test compares plain addresses; the popped target
            // is masked the same way before comparison.
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            // Events run before the body, so anything they change in ctx is seen by the rest of
            // the routine.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13_a = ctx.R13;
            // Two words go below the current stack top: R4 at the lower address and R14 four bytes
            // above it, which is the order the epilogue pops them back.
            uint r13_b = r13_a - 8u;
            Memory.Write32(r13_b, ctx.R4);
            Memory.Write32(r13_b + 4u, ctx.R14);
            // The two stores are consecutive, so a SequentialSaving amount for two words is taken
            // back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_b, 2);
            ctx.R13 = r13_a - 8u;
            // Reserves a four-byte local slot at the new R13 and stores R0 (zero) into it; the
            // slot is read back after the sub_8013114 step.
            ctx.R13 = ctx.R13 - 4u;
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 carries a resume value whose bit-0-cleared form is what TryResumeAt receives
            // below; each later call follows the same pairing.
            ctx.R14 = 134331965u;
            Funcs.sub_801A6E8(ctx);
            // If unwinding is in progress and this routine is not the resume point, it returns at
            // once with the stack still holding its pushed words.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331964u))
            {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 holds a fixed address for the rest of the routine; each later use loads the word
            // stored there and offsets it, so R0 becomes that word plus 40.
            ctx.R4 = 33796660u;
            ctx.R0 = Loads.Word(ctx.R4, 4160223223u);
            uint r0_a = ctx.R0;
            uint r0_b = 40u;
            uint r0_c = r0_a + r0_b;
            ctx.N = (int)r0_c < 0;
            ctx.Z = r0_c == 0u;
            ctx.C = r0_c < r0_a;
            // Signed overflow of an add: set only when both operands share a sign that differs
            // from the result's, e.g. 0x7FFFFFF0 + 40 sets V.
            ctx.V = (int)((r0_a ^ r0_c) & (r0_b ^ r0_c)) < 0;
            ctx.R0 = r0_c;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134331975u;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331974u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The pointer is reloaded rather than reused, because sub_8012FD8 may have changed R0.
            ctx.R0 = Loads.Word(ctx.R4, 4160223223u);
            uint r0_d = ctx.R0;
            uint r0_e = 120u;
            uint r0_f = r0_d + r0_e;
            ctx.N = (int)r0_f < 0;
            ctx.Z = r0_f == 0u;
            ctx.C = r0_f < r0_d;
            ctx.V = (int)((r0_d ^ r0_f) & (r0_e ^ r0_f)) < 0;
            ctx.R0 = r0_f;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134331983u;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331982u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the call's result, so Z is set when
            // that byte is 0; e.g. 0x00000100 still counts as zero.
            ctx.R0 = ctx.R0 << 24;
            uint r0_g = ctx.R0;
            ctx.Z = r0_g == 0u;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Runs only when that low byte was zero.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                uint r0_h = ctx.R0;
                uint r1_h = 120u;
                uint r0_h_r1_h_res = r0_h + r1_h;
                ctx.N = (int)r0_h_r1_h_res < 0;
                ctx.Z = r0_h_r1_h_res == 0u;
                ctx.C = r0_h_r1_h_res < r0_h;
                ctx.V = (int)((r0_h ^ r0_h_r1_h_res) & (r1_h ^ r0_h_r1_h_res)) < 0;
                ctx.R0 = r0_h_r1_h_res;
                // R1 gets the address of the local slot, so sub_8013114 receives a place in this
                // frame it can write into.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134331999u;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134331998u))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the local slot. It starts at 0, so if nothing wrote it the value is 0, which
            // matches none of the cases below.
            ctx.R0 = Loads.Word(ctx.R13, 3490566157u);
            uint r0_k = ctx.R0;
            uint r1_k = 2u;
            uint r0_k_r1_k_res = r0_k - r1_k;
            ctx.N = (int)r0_k_r1_k_res < 0;
            ctx.Z = r0_k_r1_k_res == 0u;
            ctx.C = r0_k >= r1_k;
            ctx.V = (int)((r0_k ^ r1_k) & (r0_k ^ r0_k_r1_k_res)) < 0;
            // Slot value exactly 2.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R4, 4034261109u);
                // Two-level load: the word at the fixed address, then the word 36 bytes past that
                // pointer, becomes the argument for ShiftItemsDownFrom.
                ctx.R0 = Loads.Word(ctx.R0 + 36u, 4189649336u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332041u;
                Funcs.ShiftItemsDownFrom(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332040u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // AddItemToInventory receives the pointer from the fixed address plus 16.
                ctx.R0 = Loads.Word(ctx.R4, 4034261109u);
                uint r0_a1 = ctx.R0;
                uint r1_a1 = 16u;
                uint r0_a1_r1_a1_res = r0_a1 + r1_a1;
                ctx.N = (int)r0_a1_r1_a1_res < 0;
                ctx.Z = r0_a1_r1_a1_res == 0u;
                ctx.C = r0_a1_r1_a1_res < r0_a1;
                ctx.V = (int)((r0_a1 ^ r0_a1_r1_a1_res) & (r1_a1 ^ r0_a1_r1_a1_res)) < 0;
                ctx.R0 = r0_a1_r1_a1_res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332049u;
                Funcs.AddItemToInventory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332048u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332053u;
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332052u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // PlaySound takes its argument in R0, here 203.
                ctx.R0 = 203u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332059u;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332058u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332063u;
                Funcs.sub_801A928(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332062u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Same callee as the 1-or-3 case below, but with argument 15 instead of 9.
                ctx.R0 = 15u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332069u;
                Funcs.sub_801B748(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332068u))
                {
                    return;
                }
            }
            else
            {
                // Not 2: the slot value is compared with 2 again to split the remaining values by
                // sign.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_l = ctx.R0;
                uint r1_l = 2u;
                uint r0_l_r1_l_res = r0_l - r1_l;
                ctx.N = (int)r0_l_r1_l_res < 0;
                ctx.Z = r0_l_r1_l_res == 0u;
                // C is not recomputed here; it still holds the result of the identical comparison
                // with 2 above.
                ctx.V = (int)((r0_l ^ r1_l) & (r0_l ^ r0_l_r1_l_res)) < 0;
                bool setStateNine = false;
                // Not equal and N equal to V means signed greater than 2; for example 5 gives N=0,
                // V=0.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0_n = ctx.R0;
                    uint r1_n = 3u;
                    uint r0_n_r1_n_res = r0_n - r1_n;
                    ctx.N = (int)r0_n_r1_n_res < 0;
                    ctx.Z = r0_n_r1_n_res == 0u;
                    ctx.C = r0_n >= r1_n;
                    ctx.V = (int)((r0_n ^ r1_n) & (r0_n ^ r0_n_r1_n_res)) < 0;
                    // Above 2, only exactly 3 selects state nine; 4 and up fall through.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        setStateNine = true;
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0_m = ctx.R0;
                    uint r1_m = 1u;
                    uint r0_m_r1_m_res = r0_m - r1_m;
                    ctx.N = (int)r0_m_r1_m_res < 0;
                    ctx.Z = r0_m_r1_m_res == 0u;
                    ctx.C = r0_m >= r1_m;
                    ctx.V = (int)((r0_m ^ r1_m) & (r0_m ^ r0_m_r1_m_res)) < 0;
                    // Below 2 (signed), only exactly 1 selects state nine; 0 and negative values
                    // do nothing.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        setStateNine = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // Both the 1 and 3 cases join here so the call with argument 9 is made from one
                // place.
                if (setStateNine)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 9u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134332031u;
                    Funcs.sub_801B748(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332030u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the local slot before popping, so the pops line up with the R4 and R14 pushed
            // on entry.
            ctx.R13 = ctx.R13 + 4u;
            uint r13_c = ctx.R13;
            uint r13_d = r13_c;
            ctx.R4 = Memory.Read32(r13_d, 1191200512u);
            ctx.R13 = r13_c + 4u;
            uint r13_e = ctx.R13;
            uint r13_f = r13_e;
            // The saved R14 is popped into R0, not R14, so R0 holds the branch target rather than
            // any result on exit.
            ctx.R0 = Memory.Read32(r13_f, 3036722432u);
            ctx.R13 = r13_e + 4u;
            uint branchTarget = ctx.R0;
            // JumpCycles receives bit 0 of the target as a flag, so the mode bit affects the
            // charged cost.
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            // A target equal to the entry return address means a normal return, and the routine
            // just ends.
            if ((branchTarget & 4294967294u) != returnAddress)
            {
                // Unsigned subtraction makes this a window test: a target below the base wraps to
                // a huge value and fails, so only targets from the base up to 121 bytes past it
                // throw. For example base plus 121 throws, base minus 1 does not.
                if ((branchTarget & 4294967294u) - 134331954u < 122u)
                {
                    throw Recomp.JumpError("sub_801BE30", 134332074u, branchTarget);
                }
                // Any other target is handed to the indirect jump handler with the current ctx.
                Recomp.IndirectJump(ctx, branchTarget);
            }
        }

        /// <summary>
        /// Pushes R14 and calls sub_801B410. When the result is 2 or 3, unsigned, it calls
        /// FreeItemDescriptionWindow and then sub_801B748 with 9. Results 0 and 1 skip that work,
        /// and so does any result above 3, including values with bit 31 set.
        /// </summary>
        public static void sub_801BEAC(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13_a = ctx.R13;
            // Only R14 is saved; no other register is preserved across the calls.
            Memory.Write32(r13_a - 4u, ctx.R14);
            ctx.R13 = r13_a - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134332083u;
            Funcs.sub_801B410(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332082u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_a = ctx.R0;
            uint r1_a = 1u;
            uint r0_a_r1_a_res = r0_a - r1_a;
            ctx.N = (int)r0_a_r1_a_res < 0;
            ctx.Z = r0_a_r1_a_res == 0u;
            ctx.C = r0_a >= r1_a;
            ctx.V = (int)((r0_a ^ r1_a) & (r0_a ^ r0_a_r1_a_res)) < 0;
            // Carry clear or zero after subtracting 1 means R0 is 0 or 1 unsigned.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_c = ctx.R0;
                uint r1_c = 3u;
                uint r0_c_r1_c_res = r0_c - r1_c;
                ctx.N = (int)r0_c_r1_c_res < 0;
                ctx.Z = r0_c_r1_c_res == 0u;
                ctx.C = r0_c >= r1_c;
                ctx.V = (int)((r0_c ^ r1_c) & (r0_c ^ r0_c_r1_c_res)) < 0;
                // Carry set and not zero after subtracting 3 means R0 is above 3 unsigned, so only
                // 2 and 3 reach the else branch.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134332095u;
                    Funcs.FreeItemDescriptionWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332094u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 9u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134332101u;
                    Funcs.sub_801B748(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332100u))
                    {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13 = ctx.R13;
            uint r13_a1 = r13;
            // Popping the saved R14 into R0 overwrites the value from sub_801B410, so no result is
            // returned in R0.
            ctx.R0 = Memory.Read32(r13_a1, 3036722432u);
            ctx.R13 = r13 + 4u;
            uint branchTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            if ((branchTarget & 4294967294u) != returnAddress)
            {
                // Same wrap-around window test as before, here 26 bytes wide.
                if ((branchTarget & 4294967294u) - 134332078u < 26u)
                {
                    throw Recomp.JumpError("sub_801BEAC", 134332102u, branchTarget);
                }
                Recomp.IndirectJump(ctx, branchTarget);
            }
        }

        /// <summary>
        /// Saves R14 and reserves one uninitialised word slot. It passes the slot's address in R0
        /// to sub_80144A4. Only when that call returns 0 does it load a pointer from a fixed
        /// address and pass the word eight bytes past it to sub_801B748. The slot is discarded
        /// afterwards without being read.
        /// </summary>
        public static void sub_801BEC8(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13_a = ctx.R13;
            Memory.Write32(r13_a - 4u, ctx.R14);
            ctx.R13 = r13_a - 4u;
            // This slot is not written before the call, unlike the zeroed slot in sub_801BE30.
            ctx.R13 = ctx.R13 - 4u;
            // R0 points at the reserved slot, so the callee receives an address inside this frame.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134332115u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332114u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0_c = ctx.R0;
            uint r1_c = 0u;
            uint r0_c_r1_c_res = r0_c - r1_c;
            ctx.N = (int)r0_c_r1_c_res < 0;
            ctx.Z = r0_c_r1_c_res == 0u;
            ctx.C = r0_c >= r1_c;
            ctx.V = (int)((r0_c ^ r1_c) & (r0_c ^ r0_c_r1_c_res)) < 0;
            // Comparing with 0 sets Z only for a zero result; any nonzero value skips the call.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 33796660u;
                ctx.R0 = Loads.Word(ctx.R0, 4160747519u);
                // Two-level load: the word at the fixed address, then the word eight bytes past
                // it, becomes sub_801B748's argument.
                ctx.R0 = Loads.Word(ctx.R0 + 8u, 4231330868u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332129u;
                Funcs.sub_801B748(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332128u))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The slot is released first so the next read hits the saved R14.
            ctx.R13 = ctx.R13 + 4u;
            uint r13 = ctx.R13;
            uint r13_a1 = r13;
            ctx.R0 = Memory.Read32(r13_a1, 0u);
            ctx.R13 = r13 + 4u;
            uint branchTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            if ((branchTarget & 4294967294u) != returnAddress)
            {
                // Window test as above, 34 bytes wide.
                if ((branchTarget & 4294967294u) - 134332106u < 34u)
                {
                    throw Recomp.JumpError("sub_801BEC8", 134332132u, branchTarget);
                }
                Recomp.IndirectJump(ctx, branchTarget);
            }
        }

        /// <summary>
        /// Takes a signed 16-bit value in R0 and returns 0 in R0 if HasNoAvailIQSkills reports a
        /// nonzero byte. Otherwise it allocates a block, stores its pointer at a fixed address, and
        /// fills in its fields. It then calls GetNumAvailableIQSkills and SetIQSkillMenuState(0)
        /// and returns 1. R4–R6 are saved on entry and restored before the return.
        /// </summary>
        public static void CreateIQSkillMenu(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint r13_a = ctx.R13;
            uint r13_b = r13_a - 16u;
            Memory.Write32(r13_b, ctx.R4);
            Memory.Write32(r13_b + 4u, ctx.R5);
            Memory.Write32(r13_b + 8u, ctx.R6);
            Memory.Write32(r13_b + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_b, 4);
            ctx.R13 = r13_a - 16u;
            // Shifting left 16 then arithmetic right 16 sign-extends the low halfword into R5;
            // e.g. R0 = 0x0001FFFF gives R5 = 0xFFFFFFFF (-1).
            ctx.R0 = ctx.R0 << 16;
            ctx.R5 = (uint)((int)ctx.R0 >> 16);
            uint r0_a = ctx.R5;
            uint r1_a = 0u;
            // Adding 0 copies R5 into R0 and sets flags from it; the callee receives the
            // sign-extended value.
            uint r0_a_r1_a_res = r0_a + r1_a;
            ctx.N = (int)r0_a_r1_a_res < 0;
            ctx.Z = r0_a_r1_a_res == 0u;
            ctx.C = r0_a_r1_a_res < r0_a;
            ctx.V = (int)((r0_a ^ r0_a_r1_a_res) & (r1_a ^ r0_a_r1_a_res)) < 0;
            ctx.R0 = r0_a_r1_a_res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134332153u;
            Funcs.HasNoAvailIQSkills(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332152u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // R6 keeps only the low byte of the call's result, and that byte alone decides the
            // branch.
            ctx.R6 = ctx.R0 >> 24;
            uint r0_e = ctx.R6;
            uint r1_f = 0u;
            uint r0_e_r1_f_res = r0_e - r1_f;
            ctx.Z = r0_e_r1_f_res == 0u;
            ctx.C = r0_e >= r1_f;
            ctx.V = (int)((r0_e ^ r1_f) & (r0_e ^ r0_e_r1_f_res)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Nonzero byte: the routine skips allocation and returns 0.
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // R4 holds the fixed address where the new block's pointer is stored and later
                // reloaded.
                ctx.R4 = 33796664u;
                ctx.R0 = 146u;
                // 146 shifted left once is 292, passed in R0 with 8 in R1 to MemoryAlloc; C takes
                // bit 31 of 146, which is clear.
                uint r0_shifted = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 2147483648u) != 0u;
                ctx.R0 = r0_shifted;
                ctx.R1 = 8u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332173u;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332172u))
                {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 5, 4, 2);
                // The returned block pointer is stored at the fixed address before its fields are
                // filled, so later loads through R4 reach it.
                Memory.Write32(ctx.R4, ctx.R0);
                // R6 is always 0 on this path, since the branch is taken only when that byte was
                // zero.
                Memory.Write32(ctx.R0 + 48u, ctx.R6);
                Memory.Write16(ctx.R0 + 4u, (ushort)ctx.R5);
                ctx.R3 = 33797212u;
                ctx.R1 = 88u;
                ctx.R2 = ctx.R5;
                // Multiply cycles depend on the multiplier operand R2, so they are charged before
                // the product is formed.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                uint product = ctx.R1 * ctx.R2;
                ctx.R2 = product;
                ctx.R1 = Loads.Word(ctx.R3, 1619091585u);
                // R1 becomes the word at a second fixed address plus 88 times R5; e.g. R5 = 2 adds
                // 176. That sum is stored at block offset 8.
                ctx.R1 = ctx.R1 + ctx.R2;
                Memory.Write32(ctx.R0 + 8u, ctx.R1);
                uint r0_k = ctx.R0;
                uint r1_k = 12u;
                uint r0_k_r1_k_res = r0_k + r1_k;
                ctx.C = r0_k_r1_k_res < r0_k;
                ctx.V = (int)((r0_k ^ r0_k_r1_k_res) & (r1_k ^ r0_k_r1_k_res)) < 0;
                ctx.R0 = r0_k_r1_k_res;
                ctx.R2 = 20u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                // R0 now points 12 bytes into the block, and R1 is the signed halfword 20 bytes
                // past the computed entry; both are the arguments to GetNumAvailableIQSkills.
                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4265606719u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332203u;
                Funcs.GetNumAvailableIQSkills(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332202u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // The block pointer is reloaded through R4 because R1 was reused; the call's
                // result goes to block offset 44.
                ctx.R1 = Loads.Word(ctx.R4, 536879104u);
                Memory.Write32(ctx.R1 + 44u, ctx.R0);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134332213u;
                Funcs.SetIQSkillMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134332212u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Success value; unlike the other routines, the exit pops into R1 so this R0
                // survives the return.
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13 = ctx.R13;
            uint r13_a1 = r13;
            // Pops R4, R5 and R6 in the order they were pushed, with the same sequential-store
            // adjustment as on entry.
            ctx.R4 = Memory.Read32(r13_a1, 1191724808u);
            ctx.R5 = Memory.Read32(r13_a1 + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(r13_a1 + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_a1, 3);
            ctx.R13 = r13 + 12u;
            uint r13_g = ctx.R13;
            uint r13_h = r13_g;
            ctx.R1 = Memory.Read32(r13_h, 3036722432u);
            ctx.R13 = r13_g + 4u;
            uint branchTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(branchTarget, (branchTarget & 1u) != 0u);
            if ((branchTarget & 4294967294u) != returnAddress)
            {
                // Window test as above, 90 bytes wide.
                if ((branchTarget & 4294967294u) - 134332142u < 90u)
                {
                    throw Recomp.JumpError("CreateIQSkillMenu", 134332230u, branchTarget);
                }
                Recomp.IndirectJump(ctx, branchTarget);
            }
        }
    }
}
