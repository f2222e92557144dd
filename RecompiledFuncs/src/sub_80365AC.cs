/*
 * Two routines carry out guest code in C#. Each one updates the shared guest registers and flags
 * in ctx, charges cycles to AGBModern.Scheduler, saves callee-saved registers on the guest stack
 * in AGBModern.Memory, calls other Funcs and returns through the saved link value. sub_80365AC
 * calls sub_801CA08 with 1 and branches on the result (2, 3 or 4) into one of three sequences that
 * write bytes through a loaded pointer, and each sequence ends with SetTradeItemMenu given 0, 3 or
 * 5. sub_8036674 calls sub_801CA08 with 0, then sub_8012FD8 and possibly sub_8013114, and then
 * dispatches on a local stack word to SetTradeItemMenu with 4, 5 or 2. Both routines share one
 * window sequence (RestoreSavedWindows, ResetUnusedInputStruct, ShowWindows,
 * InitItemDescriptionWindow) before they select menu 5, and after every call an unwinding check
 * decides whether to continue.
 */
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// The stack effect is balanced: 24 bytes are pushed on entry and the same 24 are
            /// popped at label15, so R13 on exit equals R13 on entry. R4 through R8 are restored
            /// before the return, which is why the body can keep constants in them across calls.
            /// </summary>
            public static void sub_80365AC(LibRecomp.RecompContext ctx)
            {
                // This is the entry link value with bit 0 cleared. The final jump compares the
                // popped return address against it to tell an ordinary return to the caller from
                // any other jump.
                uint target = ctx.R14 & 4294967294u;
                AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(10, 8, 5, 6, 0);
                // Pending scheduler events are handled before the body runs, once the cycle
                // counter has reached NextEvent. The body does not check again between its calls.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                // Pushes R4, R5, R6, R7 and R14 as five words at R13-20, with the lowest register
                // at the lowest address, so the epilogue can pop them back in the same order.
                uint sp = ctx.R13;
                uint sp1 = sp - 20u;
                AGBModern.Memory.Write32(sp1, ctx.R4);
                AGBModern.Memory.Write32(sp1 + 4u, ctx.R5);
                AGBModern.Memory.Write32(sp1 + 8u, ctx.R6);
                AGBModern.Memory.Write32(sp1 + 12u, ctx.R7);
                AGBModern.Memory.Write32(sp1 + 16u, ctx.R14);
                // The cycles that SequentialSaving reports for the five consecutive stores are
                // taken back off the charge added on entry.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp1, 5);
                ctx.R13 = sp - 20u;
                // R8 is copied into R7, which is already saved, and stored in its own slot at
                // R13-4. The epilogue pops this slot first.
                ctx.R7 = ctx.R8;
                uint sp2 = ctx.R13;
                uint sp3 = sp2 - 4u;
                AGBModern.Memory.Write32(sp3, ctx.R7);
                ctx.R13 = sp2 - 4u;
                // R4 holds a fixed address for the whole function, and each Word call below reads
                // through it again rather than reusing an earlier loaded pointer.
                ctx.R4 = 33796952u;
                ctx.R0 = Word(ctx.R4, 432019904u);
                // 606 stays in R7, and 605 goes into R6 just below, so the label11 path can reuse
                // both offsets after its calls without rebuilding them.
                ctx.R7 = 606u;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R1 = 0u;
                // Clears the byte at offset 606 from the loaded pointer. R1 stays 0 and is used
                // again to clear offset 604 below.
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R4, 427825536u);
                ctx.R6 = 605u;
                uint rn = ctx.R0;
                uint rm = ctx.R6;
                uint rd = rn + rm;
                // Only V is derived for this add. V is set when both operands share a sign and the
                // result's sign differs, for example two values at or above 2147483648 whose sum
                // wraps.
                ctx.V = (int)((rn ^ rd) & (rm ^ rd)) < 0;
                ctx.R0 = rd;
                ctx.R5 = 1u;
                // Writes 1 from R5 to offset 605. R5 keeps 1 for the rest of the function and is
                // stored again at the same offset on the result-3 and result-4 paths.
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 9568402u);
                ctx.R2 = 151u;
                // 151 shifted left by 2 gives 604. C takes bit 30 of the unshifted value, the last
                // bit shifted out, which is 0 here.
                uint shift_t = ctx.R2 << 2;
                ctx.C = (ctx.R2 & 1073741824u) != 0u;
                ctx.R2 = shift_t;
                // 604 is kept in R8 to form the InitItemDescriptionWindow argument on the result-4
                // path, which is why R8 was saved on entry.
                ctx.R8 = ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R8;
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                // R0 = 1 is the argument to sub_801CA08, and its return value in R0 selects the
                // branch below.
                uint rdInit = 1u;
                ctx.N = (int)rdInit < 0;
                ctx.Z = rdInit == 0u;
                ctx.R0 = rdInit;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address plus one. The low bit matches the Thumb
                // flag tested in the final jump, and TryResumeAt is given the address with that
                // bit cleared.
                ctx.R14 = 134440411u;
                Funcs.sub_801CA08(ctx);
                // If the callee left the recompiler unwinding, execution continues only when
                // TryResumeAt accepts this call's return point. Otherwise the method returns at
                // once, and the saved registers are not popped here. The same check follows every
                // call below.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440410u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Dispatch on the sub_801CA08 result: 3 goes to label10, unsigned values above 3
                // go to label8, 2 goes to label6, and 0 or 1 go straight to the epilogue at
                // label15.
                uint rn1 = ctx.R0;
                uint rm1 = 3u;
                uint rd1 = rn1 - rm1;
                ctx.N = (int)rd1 < 0;
                ctx.Z = rd1 == 0u;
                ctx.C = rn1 >= rm1;
                ctx.V = (int)((rn1 ^ rm1) & (rn1 ^ rd1)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label10;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rn2 = ctx.R0;
                uint rm2 = 3u;
                uint rd2 = rn2 - rm2;
                ctx.Z = rd2 == 0u;
                ctx.C = rn2 >= rm2;
                // C set with Z clear means unsigned higher, so R0 > 3. A value such as 4294967295
                // also takes this branch and then exits at label8, because it is not 4.
                if (ctx.C && !ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label8;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rn3 = ctx.R0;
                uint rm3 = 2u;
                uint rd3 = rn3 - rm3;
                ctx.N = (int)rd3 < 0;
                ctx.Z = rd3 == 0u;
                ctx.C = rn3 >= rm3;
                ctx.V = (int)((rn3 ^ rm3) & (rn3 ^ rd3)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label6;
                }

                // This is the fall-through for results 0 and 1: no menu is selected, only the
                // epilogue runs.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label15;
                // Reached for any unsigned value above 3. Only exactly 4 leads on to label11, and
                // every other value exits.
                label8:;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rn4 = ctx.R0;
                uint rm4 = 4u;
                uint rd4 = rn4 - rm4;
                ctx.N = (int)rd4 < 0;
                ctx.Z = rd4 == 0u;
                ctx.C = rn4 >= rm4;
                ctx.V = (int)((rn4 ^ rm4) & (rn4 ^ rd4)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label11;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label15;
                // Result 2: R0 still holds 2 when sub_801CBB8 is called, and afterwards menu 0 is
                // selected.
                label6:;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440447u;
                Funcs.sub_801CBB8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440446u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint rd5 = 0u;
                ctx.N = (int)rd5 < 0;
                ctx.Z = rd5 == 0u;
                ctx.R0 = rd5;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440453u;
                Funcs.SetTradeItemMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440452u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label15;
                // Result 3: sub_801CB24 is called with R0 still 3. Its returned byte is stored at
                // offset 606, offset 605 is set to 1, and menu 3 is selected.
                label10:;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440459u;
                Funcs.sub_801CB24(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440458u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 4, 3, 3, 1);
                // The pointer is reloaded after the call, and offset 606 is rebuilt in R2 here
                // even though R7 still holds the same value.
                ctx.R1 = Word(ctx.R4, 411637897u);
                ctx.R2 = 606u;
                ctx.R1 = ctx.R1 + ctx.R2;
                // Only the low byte of the sub_801CB24 result is stored.
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = Word(ctx.R4, 406853696u);
                ctx.R1 = 605u;
                uint rn5 = ctx.R0;
                uint rm5 = ctx.R1;
                uint rd6 = rn5 + rm5;
                ctx.C = rd6 < rn5;
                ctx.V = (int)((rn5 ^ rd6) & (rm5 ^ rd6)) < 0;
                ctx.R0 = rd6;
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                uint rd7 = 3u;
                ctx.N = (int)rd7 < 0;
                ctx.Z = rd7 == 0u;
                ctx.R0 = rd7;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440481u;
                Funcs.SetTradeItemMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440480u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label15;
                // Result 4: writes the word 2 at offset 4 from the loaded pointer, then calls
                // sub_801CB24 with that same 2 in R0.
                label11:;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                ctx.R1 = Word(ctx.R4, 1615355976u);
                uint rd8 = 2u;
                ctx.N = (int)rd8 < 0;
                ctx.Z = rd8 == 0u;
                ctx.R0 = rd8;
                AGBModern.Memory.Write32(ctx.R1 + 4u, ctx.R0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440503u;
                Funcs.sub_801CB24(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440502u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 3, 2, 1);
                // Stores the sub_801CB24 result byte at offset 606 (from R7) and 1 from R5 at
                // offset 605 (from R6), matching the result-3 path.
                ctx.R1 = Word(ctx.R4, 1879601160u);
                ctx.R1 = ctx.R1 + ctx.R7;
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = Word(ctx.R4, 1879404549u);
                ctx.R0 = ctx.R0 + ctx.R6;
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                ctx.R0 = Word(ctx.R4, 5374034u);
                // 242 shifted left by 1 gives 484, so RestoreSavedWindows receives the loaded
                // pointer plus 484.
                ctx.R2 = 242u;
                ctx.R2 = ctx.R2 << 1;
                uint rn6 = ctx.R0;
                uint rm6 = ctx.R2;
                uint rd9 = rn6 + rm6;
                ctx.N = (int)rd9 < 0;
                ctx.Z = rd9 == 0u;
                ctx.C = rd9 < rn6;
                ctx.V = (int)((rn6 ^ rd9) & (rm6 ^ rd9)) < 0;
                ctx.R0 = rd9;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440527u;
                Funcs.RestoreSavedWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440526u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440531u;
                Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440530u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows receives R0 = 0, R1 = 1 and R2 = 1.
                ctx.R0 = 0u;
                ctx.R1 = 1u;
                uint rd10 = 1u;
                ctx.N = (int)rd10 < 0;
                ctx.Z = rd10 == 0u;
                ctx.R2 = rd10;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440541u;
                Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440540u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The pointer plus R8, which is 604 and was set before the first call, is passed
                // to InitItemDescriptionWindow.
                ctx.R0 = Word(ctx.R4, 4158978020u);
                ctx.R0 = ctx.R0 + ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440549u;
                Funcs.InitItemDescriptionWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440548u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Menu 5 ends the result-4 path, which then falls into the epilogue.
                uint rd11 = 5u;
                ctx.N = (int)rd11 < 0;
                ctx.Z = rd11 == 0u;
                ctx.R0 = rd11;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440555u;
                Funcs.SetTradeItemMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440554u))
                {
                    return;
                }

                label15:;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // The epilogue pops the R8 slot through R3 first, then R4 to R7, then the saved
                // R14 into R0. R13 rises by 4, 16 and 4, which restores its entry value.
                uint dest = ctx.R13;
                uint addr = dest;
                ctx.R3 = AGBModern.Memory.Read32(addr, 3169893616u);
                uint dest1 = ctx.R13 + 4u;
                ctx.R13 = dest1;
                ctx.R8 = ctx.R3;
                uint addr1 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(addr1, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(addr1 + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(addr1 + 8u, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(addr1 + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr1, 4);
                ctx.R13 = dest1 + 16u;
                uint addr2 = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(addr2, 3037771024u);
                ctx.R13 = addr2 + 4u;
                {
                    uint dest2 = ctx.R0;
                    // The branch is charged with a Thumb flag taken from bit 0 of the popped
                    // address.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(dest2, (dest2 & 1u) != 0u);
                    // A popped address equal to the entry link value is the normal case and ends
                    // in a plain C# return.
                    if (((dest2 & 4294967294u) != target))
                    {
                        // Addresses in the 198-byte window starting at 134440366 include every
                        // resume address used above, and a jump into that window raises JumpError.
                        // The unsigned subtraction wraps lower addresses to large values, so one
                        // comparison tests both bounds.
                        if (((dest2 & 4294967294u) - 134440366u < 198u))
                        {
                            throw LibRecomp.Recomp.JumpError("sub_80365AC", 134440562u, dest2);
                        }

                        // Any other address is handed to IndirectJump, after which this method
                        // returns.
                        LibRecomp.Recomp.IndirectJump(ctx, dest2);
                        return;
                    }
                }
            }

            /// <summary>
            /// Pushes 8 bytes and reserves a 4-byte local word, which is seeded with 4294967295.
            /// The local's address may be passed to sub_8013114, and the value read back from it
            /// picks the menu step.
            /// </summary>
            public static void sub_8036674(LibRecomp.RecompContext ctx)
            {
                uint target = ctx.R14 & 4294967294u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                // Saves R4 and R14 at R13-8, then moves R13 down a further 4 so the local slot
                // sits at the new R13.
                uint sp = ctx.R13;
                uint sp1 = sp - 8u;
                AGBModern.Memory.Write32(sp1, ctx.R4);
                AGBModern.Memory.Write32(sp1 + 4u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sp1, 2);
                ctx.R13 = sp - 8u;
                ctx.R13 = ctx.R13 - 4u;
                // 0 minus 1 wraps to 4294967295, which is -1 when read as signed. That is the
                // local's value if nothing stores to it.
                ctx.R0 = 1u;
                uint rm = ctx.R0;
                uint rn = 0u;
                uint rd = rn - rm;
                ctx.C = rn >= rm;
                ctx.V = (int)((rn ^ rm) & (rn ^ rd)) < 0;
                ctx.R0 = rd;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                // R0 = 0 is the argument to sub_801CA08, unlike the 1 passed by sub_80365AC. Its
                // return value is overwritten without being read.
                uint rdInit = 0u;
                ctx.N = (int)rdInit < 0;
                ctx.Z = rdInit == 0u;
                ctx.R0 = rdInit;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440581u;
                Funcs.sub_801CA08(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440580u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // R4 takes the same fixed address as in sub_80365AC and keeps it across the calls
                // below. 154 shifted left by 1 makes the offset 308.
                ctx.R4 = 33796952u;
                ctx.R0 = Word(ctx.R4, 4784201u);
                ctx.R1 = 154u;
                ctx.R1 = ctx.R1 << 1;
                uint rn1 = ctx.R0;
                uint rm1 = ctx.R1;
                uint rd1 = rn1 + rm1;
                ctx.N = (int)rd1 < 0;
                ctx.Z = rd1 == 0u;
                ctx.C = rd1 < rn1;
                ctx.V = (int)((rn1 ^ rd1) & (rm1 ^ rd1)) < 0;
                ctx.R0 = rd1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440595u;
                Funcs.sub_8012FD8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440594u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 leaves only the low byte of the sub_8012FD8 result for the Z
                // test, and a nonzero low byte skips sub_8013114. For example, 256 shifts to 0 and
                // counts as zero.
                ctx.R0 = ctx.R0 << 24;
                uint rd2 = ctx.R0;
                ctx.Z = rd2 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label1;
                }

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                // R0 was overwritten by the call, so the pointer plus 308 is rebuilt, and R1 gets
                // R13, the address of the local slot.
                ctx.R0 = Word(ctx.R4, 4784201u);
                ctx.R1 = 154u;
                ctx.R1 = ctx.R1 << 1;
                uint rn2 = ctx.R0;
                uint rm2 = ctx.R1;
                uint rd3 = rn2 + rm2;
                ctx.N = (int)rd3 < 0;
                ctx.Z = rd3 == 0u;
                ctx.C = rd3 < rn2;
                ctx.V = (int)((rn2 ^ rd3) & (rm2 ^ rd3)) < 0;
                ctx.R0 = rd3;
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440615u;
                Funcs.sub_8013114(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440614u))
                {
                    return;
                }

                label1:;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the local word back through R13.
                ctx.R0 = Word(ctx.R13, 3490500620u);
                // Dispatch on the local: 3 goes to label3, signed values above 3 go to label5, and
                // 0 goes to label4. Every other signed value below 3, including the seed
                // 4294967295, leaves through label7.
                uint rn3 = ctx.R0;
                uint rm3 = 3u;
                uint rd4 = rn3 - rm3;
                ctx.Z = rd4 == 0u;
                ctx.C = rn3 >= rm3;
                ctx.V = (int)((rn3 ^ rm3) & (rn3 ^ rd4)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label3;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rn4 = ctx.R0;
                uint rm4 = 3u;
                uint rd5 = rn4 - rm4;
                ctx.N = (int)rd5 < 0;
                ctx.Z = rd5 == 0u;
                ctx.V = (int)((rn4 ^ rm4) & (rn4 ^ rd5)) < 0;
                // Z clear with N equal to V is signed greater-than, so the branch needs R0 > 3 as
                // a signed value. The seed gives -4 here, N set and V clear, so it does not
                // branch.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label5;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rn5 = ctx.R0;
                uint rm5 = 0u;
                uint rd6 = rn5 - rm5;
                ctx.N = (int)rd6 < 0;
                ctx.Z = rd6 == 0u;
                ctx.C = rn5 >= rm5;
                ctx.V = (int)((rn5 ^ rm5) & (rn5 ^ rd6)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label4;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label7;
                // For values above 3, 4 goes to label2, 7 goes to label4, and anything else exits.
                label5:;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rn6 = ctx.R0;
                uint rm6 = 4u;
                uint rd7 = rn6 - rm6;
                ctx.Z = rd7 == 0u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label2;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rn7 = ctx.R0;
                uint rm7 = 7u;
                uint rd8 = rn7 - rm7;
                ctx.N = (int)rd8 < 0;
                ctx.Z = rd8 == 0u;
                ctx.C = rn7 >= rm7;
                ctx.V = (int)((rn7 ^ rm7) & (rn7 ^ rd8)) < 0;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label4;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label7;
                // A local value of 3 selects menu 4 and then exits.
                label3:;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint rd9 = 4u;
                ctx.N = (int)rd9 < 0;
                ctx.Z = rd9 == 0u;
                ctx.R0 = rd9;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440653u;
                Funcs.SetTradeItemMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440652u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label7;
                // Local equal to 4: writes the word 19 at offset 4 from the loaded pointer, then
                // runs the same window sequence as the result-4 path of sub_80365AC, with offsets
                // 484 and 604, and selects menu 5.
                label2:;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                ctx.R0 = Word(ctx.R4, 1614897217u);
                ctx.R1 = 19u;
                AGBModern.Memory.Write32(ctx.R0 + 4u, ctx.R1);
                ctx.R1 = 242u;
                ctx.R1 = ctx.R1 << 1;
                uint rn8 = ctx.R0;
                uint rm8 = ctx.R1;
                uint rd11 = rn8 + rm8;
                ctx.N = (int)rd11 < 0;
                ctx.Z = rd11 == 0u;
                ctx.C = rd11 < rn8;
                ctx.V = (int)((rn8 ^ rd11) & (rm8 ^ rd11)) < 0;
                ctx.R0 = rd11;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440671u;
                Funcs.RestoreSavedWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440670u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440675u;
                Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440674u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.R1 = 1u;
                uint rd12 = 1u;
                ctx.N = (int)rd12 < 0;
                ctx.Z = rd12 == 0u;
                ctx.R2 = rd12;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440685u;
                Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440684u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R4, 8978569u);
                ctx.R1 = 151u;
                ctx.R1 = ctx.R1 << 2;
                uint rn9 = ctx.R0;
                uint rm9 = ctx.R1;
                uint rd13 = rn9 + rm9;
                ctx.N = (int)rd13 < 0;
                ctx.Z = rd13 == 0u;
                ctx.C = rd13 < rn9;
                ctx.V = (int)((rn9 ^ rd13) & (rm9 ^ rd13)) < 0;
                ctx.R0 = rd13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440697u;
                Funcs.InitItemDescriptionWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440696u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint rd14 = 5u;
                ctx.N = (int)rd14 < 0;
                ctx.Z = rd14 == 0u;
                ctx.R0 = rd14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440703u;
                Funcs.SetTradeItemMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440702u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label7;
                label4:;
                // Local 0 or 7: reloads the pointer from the fixed address into R0 instead of R4.
                // It passes the pointer plus 388 (194 shifted left by 1) and R1 = 3 to
                // sub_8035CC0, then calls sub_801CCD8 and selects menu 2.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                ctx.R0 = 33796952u;
                ctx.R0 = Word(ctx.R0, 4784201u);
                ctx.R1 = 194u;
                ctx.R1 = ctx.R1 << 1;
                uint rn10 = ctx.R0;
                uint rm10 = ctx.R1;
                uint rd15 = rn10 + rm10;
                ctx.C = rd15 < rn10;
                ctx.V = (int)((rn10 ^ rd15) & (rm10 ^ rd15)) < 0;
                ctx.R0 = rd15;
                uint rd16 = 3u;
                ctx.N = (int)rd16 < 0;
                ctx.Z = rd16 == 0u;
                ctx.R1 = rd16;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440721u;
                Funcs.sub_8035CC0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440720u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440725u;
                Funcs.sub_801CCD8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440724u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint rd17 = 2u;
                ctx.N = (int)rd17 < 0;
                ctx.Z = rd17 == 0u;
                ctx.R0 = rd17;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134440731u;
                Funcs.SetTradeItemMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134440730u))
                {
                    return;
                }

                label7:;
                // The epilogue drops the local slot, pops R4 and then pops the saved R14 into R0.
                // R13 ends 12 bytes higher, back at its entry value.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                uint sp5 = ctx.R13 + 4u;
                ctx.R13 = sp5;
                uint sp6 = sp5;
                ctx.R4 = AGBModern.Memory.Read32(sp6, 1191200512u);
                uint sp7 = sp5 + 4u;
                ctx.R13 = sp7;
                uint addr = sp7;
                ctx.R0 = AGBModern.Memory.Read32(addr, 0u);
                uint dest1 = sp7 + 4u;
                ctx.R13 = dest1;
                {
                    uint dest = ctx.R0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(dest, (dest & 1u) != 0u);
                    if (((dest & 4294967294u) != target))
                    {
                        // The 178-byte window starting at 134440566 contains every resume address
                        // of this function, and a jump into it raises JumpError instead of going
                        // through IndirectJump.
                        if (((dest & 4294967294u) - 134440566u < 178u))
                        {
                            throw LibRecomp.Recomp.JumpError("sub_8036674", 134440736u, dest);
                        }

                        LibRecomp.Recomp.IndirectJump(ctx, dest);
                        return;
                    }
                }
            }
        }
    }
}
