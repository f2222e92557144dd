/*
 * Implements four request handlers that each accept a request only while the word at 33790120 is
 * zero. On acceptance they log through Funcs.Log, write 1 to the word at 33790124, store a caller
 * argument at 33790128, call sub_809C730 and return 1 in R0; a nonzero word makes them return 0
 * instead. The emulated registers, flags and stack pointer all live in the shared RecompContext.
 * Each handler charges Scheduler.Cycles and services pending events on entry, saves callee
 * registers on the emulated stack, and leaves through ReturnTo. Two small readers return single
 * bytes from fixed addresses, and private helpers compute N, Z, C and V flags and resolve the
 * final jump.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Handles a rescue request that takes a halfword value in R0 and a second argument in R1,
        /// and returns 0 at once if the word at 33790120 is nonzero. Otherwise it logs both
        /// arguments and picks a mode from two state bytes and the result of sub_80A2750. It stores
        /// that mode at 33790120 only when one was chosen, then records 1 and the R1 argument,
        /// calls sub_809C730 and returns 1.
        /// </summary>
        public static void GroundMainRescueRequest(RecompContext ctx)
        {
            // The low bit of LR is the ARM Thumb bit, so it is cleared to let ReturnTo compare the
            // popped target with this address regardless of that bit.
            uint returnAddress = ctx.R14 & ~1u;
            // Entry cost is charged first, and pending scheduler events are checked only here,
            // once per entry, not after the later cycle additions.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            // push {r4, r5, r6, lr}
            uint stack = ctx.R13 - 16u;
            // Registers are stored upward from the new stack top, R4 lowest and LR highest, which
            // is the order the pop at the end reads them back.
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R6);
            Memory.Write32(stack + 12u, ctx.R14);
            // The four consecutive word stores are discounted together by whatever
            // SequentialSaving returns for this address and count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack;

            // R6 keeps the second argument so it can be passed to Log as R3 and later stored at
            // 33790128.
            ctx.R6 = ctx.R1;
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword and
            // drops the upper bits: 65535 becomes -1 (4294967295), while 5 stays 5.
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            // R5 keeps the sign-extended value for the optional halfword store at 33790148 further
            // down.
            ctx.R5 = ctx.R2;
            // R4 holds the request word address; the mode store later writes through R4 after two
            // calls, so R4 must still hold this value then.
            ctx.R4 = 33790120u;
            ctx.R0 = Loads.Word(ctx.R4, 3510554942u);
            SetCompareFlags(ctx, ctx.R0, 0u);
            // A nonzero word rejects the call: R0 becomes 0 and nothing but the stack frame is
            // written.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx, 0u);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // Log receives R0 = 0, R1 = 135356288, R2 = the sign-extended first argument and
                // R3 = the second argument, copied from R6 by a flag-setting add of 0.
                ctx.R1 = 135356288u;
                ctx.R0 = 0u;
                ctx.R3 = SetAddFlags(ctx, ctx.R6, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // LR is set to the resume address plus one; if Log leaves the context unwinding
                // and TryResumeAt cannot resume at the even address, the handler returns without
                // popping its frame.
                ctx.R14 = 134843957u;
                Funcs.Log(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843956u))
                {
                    return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 33797277u;
                // A nonzero byte at 33797277 picks mode 7 directly, without reading the other byte
                // or calling sub_80A2750.
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                SetCompareFlags(ctx, ctx.R0, 0u);

                // storeMode records whether R0 holds a mode to write to 33790120; branches that
                // pick no mode leave that word unwritten here.
                bool storeMode = false;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 7u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeMode = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                    ctx.R0 = 33797276u;
                    // When the byte at 33797276 is zero, the first argument is written as a
                    // halfword to 33790148 before that halfword is read back; otherwise the
                    // halfword already there is used.
                    ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
                    ctx.R1 = 33790148u;
                    SetCompareFlags(ctx, ctx.R0, 0u);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write16(ctx.R1, (ushort)ctx.R5);
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    // R2 is zeroed as the load offset, so the signed halfword comes from 33790148
                    // exactly; R1 still holds that address when sub_80A2750 is called.
                    ctx.R2 = SetMoveFlags(ctx, 0u);
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4235787384u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134844001u;
                    Funcs.sub_80A2750(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844000u))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low 16 bits of sub_80A2750's result count, sign-extended: 2 picks
                    // 6, 4 picks 8 and 1 picks 5, while any other value, such as 3, 0 or 65535
                    // read as -1, picks nothing.
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    SetCompareFlags(ctx, ctx.R0, 2u);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 6u;
                        storeMode = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // SetSignedCompareFlags sets N, Z and V so that !Z && N == V means R0 > 2
                        // as signed; 2 was already handled above, so Z is false for every value
                        // reaching this test.
                        SetSignedCompareFlags(ctx, ctx.R0, 2u);
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            SetCompareFlags(ctx, ctx.R0, 4u);
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 8u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                storeMode = true;
                            }
                        }
                        else
                        {
                            // Reached for signed values below 2, which includes every negative
                            // halfword.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            SetCompareFlags(ctx, ctx.R0, 1u);
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 5u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                storeMode = true;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }

                // Writes the chosen mode, 5, 6, 7 or 8, to the word at 33790120 through R4.
                if (storeMode)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R4, ctx.R0);
                }

                // From here every non-rejected path is the same: the word at 33790124 gets 1 and
                // the word at 33790128 gets the second argument before sub_809C730 runs.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
                ctx.R0 = 33790124u;
                ctx.R1 = SetMoveFlags(ctx, 1u);
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = 33790128u;
                Memory.Write32(ctx.R0, ctx.R6);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134844059u;
                Funcs.sub_809C730(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844058u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Returning 1 reports acceptance whether or not a mode was stored.
                ctx.R0 = SetMoveFlags(ctx, 1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // pop {r4, r5, r6, pc}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Restores R4 to R6 in push order; the saved LR is loaded into R1 rather than the PC
            // and handed to ReturnTo as the jump target.
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191724808u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(saved + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
            ctx.R13 = saved + 12u;
            ctx.R1 = Memory.Read32(ctx.R13, 3039868208u);
            ctx.R13 += 4u;
            // The start and size bounds let ReturnTo reject a target that lands back inside this
            // body.
            ReturnTo(ctx, ctx.R1, returnAddress, nameof(GroundMainRescueRequest), 134843930u, 150u, 134844078u);
        }

        /// <summary>
        /// Accepts a user rescue request for the argument in R0 only when the word at 33790120 is
        /// zero and the byte at 33797277 is nonzero. It then logs, sets the word to 7, writes 1 to
        /// 33790124 and the argument to 33790128, calls sub_809C730 and returns 1; otherwise it
        /// returns 0.
        /// </summary>
        public static void GroundMainUserRescueRequest(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            // push {r4, r5, lr}
            uint stack = ctx.R13 - 12u;
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack;

            // R4 keeps the argument for Log and the final store, and R5 keeps the request word
            // address so that 7 can be written after Log returns.
            ctx.R4 = ctx.R0;
            ctx.R5 = 33790120u;
            ctx.R0 = Loads.Word(ctx.R5, 3508392221u);
            SetCompareFlags(ctx, ctx.R0, 0u);

            // accepted merges both rejection paths, a nonzero request word or a zero byte at
            // 33797277, into one place that sets R0 to 0.
            bool accepted = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R0 = 33797277u;
                ctx.R0 = Memory.Read8(ctx.R0, 3491352601u);
                SetCompareFlags(ctx, ctx.R0, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R1 = 135356324u;
                    ctx.R0 = 0u;
                    // Log gets R0 = 0, R1 = 135356324 and R2 = the argument; adding 0 copies R4
                    // while setting flags.
                    ctx.R2 = SetAddFlags(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134844111u;
                    Funcs.Log(ctx);
                    // An unwinding call that cannot resume at 134844110 abandons the handler with
                    // its frame still on the stack.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844110u))
                    {
                        return;
                    }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 3, 3, 0);
                    ctx.R0 = 7u;
                    Memory.Write32(ctx.R5, ctx.R0);
                    ctx.R1 = 33790124u;
                    ctx.R0 = SetMoveFlags(ctx, 1u);
                    Memory.Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 33790128u;
                    Memory.Write32(ctx.R0, ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134844129u;
                    Funcs.sub_809C730(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844128u))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = SetMoveFlags(ctx, 1u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    accepted = true;
                }
            }

            // Charges the extra fetch and returns 0 for either rejection path; the accepted path
            // skips this because R0 already holds 1.
            if (!accepted)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx, 0u);
            }

            // pop {r4, r5, pc}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191724808u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            ctx.R1 = Memory.Read32(ctx.R13, 3039868208u);
            ctx.R13 += 4u;
            ReturnTo(ctx, ctx.R1, returnAddress, nameof(GroundMainUserRescueRequest), 134844082u, 78u, 134844158u);
        }

        /// <summary>
        /// Accepts a game-end request for the argument in R0 only when the word at 33790120 is
        /// zero, and marks that word with 9. The steps match GroundMainUserRescueRequest without
        /// the byte check, returning 1 on acceptance and 0 otherwise.
        /// </summary>
        public static void GroundMainGameEndRequest(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            // push {r4, r5, lr}
            uint stack = ctx.R13 - 12u;
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack;

            ctx.R4 = ctx.R0;
            ctx.R5 = 33790120u;
            ctx.R0 = Loads.Word(ctx.R5, 3489910787u);
            SetCompareFlags(ctx, ctx.R0, 0u);
            // A nonzero request word rejects the call with R0 = 0 and no other writes.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = 135356360u;
                ctx.R0 = 0u;
                ctx.R2 = SetAddFlags(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134844191u;
                Funcs.Log(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844190u))
                {
                    return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 3, 3, 0);
                // The value 9 is written to the request word by this handler; the rescue handlers
                // write 5 to 8 there and the cancel handler writes 10.
                ctx.R0 = 9u;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 33790124u;
                ctx.R0 = SetMoveFlags(ctx, 1u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 33790128u;
                Memory.Write32(ctx.R0, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134844209u;
                Funcs.sub_809C730(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844208u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx, 1u);
            }

            // pop {r4, r5, pc}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191724808u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            // The saved LR is read into R1 as the jump target, and ReturnTo follows it with
            // IndirectJump only when it differs from the entry LR.
            ctx.R1 = Memory.Read32(ctx.R13, 1606967240u);
            ctx.R13 += 4u;
            ReturnTo(ctx, ctx.R1, returnAddress, nameof(GroundMainGameEndRequest), 134844162u, 66u, 134844214u);
        }

        /// <summary>
        /// Has the same acceptance rule and steps as GroundMainGameEndRequest, but writes 10 to the
        /// word at 33790120.
        /// </summary>
        public static void GroundMainGameCancelRequest(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            // push {r4, r5, lr}
            uint stack = ctx.R13 - 12u;
            Memory.Write32(stack, ctx.R4);
            Memory.Write32(stack + 4u, ctx.R5);
            Memory.Write32(stack + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack;

            ctx.R4 = ctx.R0;
            ctx.R5 = 33790120u;
            ctx.R0 = Loads.Word(ctx.R5, 3489910787u);
            SetCompareFlags(ctx, ctx.R0, 0u);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R1 = 135356392u;
                ctx.R0 = 0u;
                ctx.R2 = SetAddFlags(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134844259u;
                Funcs.Log(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844258u))
                {
                    return;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 3, 3, 0);
                // Besides the Log message address and the resume sites, this 10 is the only
                // difference from GroundMainGameEndRequest.
                ctx.R0 = 10u;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R1 = 33790124u;
                ctx.R0 = SetMoveFlags(ctx, 1u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 33790128u;
                Memory.Write32(ctx.R0, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134844277u;
                Funcs.sub_809C730(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134844276u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = SetMoveFlags(ctx, 1u);
            }

            // pop {r4, r5, pc}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191724808u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            ctx.R1 = Memory.Read32(ctx.R13, 1609064424u);
            ctx.R13 += 4u;
            ReturnTo(ctx, ctx.R1, returnAddress, nameof(GroundMainGameCancelRequest), 134844230u, 66u, 134844282u);
        }

        /// <summary>
        /// Leaf routine with no stack frame: it puts the byte at 33790137 in R0 and returns
        /// straight through R14.
        /// </summary>
        public static void sub_8098F88(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R0 = 33790137u;
            ctx.R0 = Memory.Read8(ctx.R0, 0u);
            ReturnTo(ctx, ctx.R14, returnAddress, nameof(sub_8098F88), 134844298u, 10u, 134844300u);
        }

        /// <summary>
        /// Puts in R0 the byte at 33790138, the address after the one sub_8098F88 reads; like that
        /// routine, it pushes nothing and returns through R14.
        /// </summary>
        public static void GetScriptMode(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            ctx.R0 = 33790138u;
            ctx.R0 = Memory.Read8(ctx.R0, 0u);
            ReturnTo(ctx, ctx.R14, returnAddress, nameof(GetScriptMode), 134844310u, 10u, 134844312u);
        }

        /// <summary>
        /// Sets subtraction flags without touching C, for the signed greater-than test. For value
        /// 2147483648 and operand 2 the difference is 2147483646, so N is false but V is true; N !=
        /// V then reads the value as signed less than 2.
        /// </summary>
        private static void SetSignedCompareFlags(RecompContext ctx, uint value, uint operand)
        {
            uint difference = value - operand;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.V = (int)((value ^ operand) & (value ^ difference)) < 0;
        }

        /// <summary>
        /// Sets only N and Z from the value and returns it unchanged, leaving C and V as they were.
        /// </summary>
        private static uint SetMoveFlags(RecompContext ctx, uint value)
        {
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            return value;
        }

        /// <summary>
        /// C is set when the unsigned sum wraps, so 4294967295 + 1 gives 0 with C and Z set, and V
        /// is set when both inputs share a sign the sum lacks. Every call here passes operand 0,
        /// which copies the value with C and V cleared.
        /// </summary>
        private static uint SetAddFlags(RecompContext ctx, uint value, uint operand)
        {
            uint sum = value + operand;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < value;
            ctx.V = (int)((value ^ sum) & (operand ^ sum)) < 0;
            return sum;
        }

        /// <summary>
        /// Charges the jump cost, then simply returns to the C# caller when the target, low bit
        /// ignored, equals the entry LR. A different target inside [start, start + size) throws
        /// JumpError. Unsigned subtraction wraps for targets below start, so those, like targets
        /// past the end, go to IndirectJump: with start 134843930 and size 150, 134843940 throws
        /// and 134843900 jumps.
        /// </summary>
        private static void ReturnTo(RecompContext ctx, uint target, uint returnAddress, string name, uint start, uint size, uint site)
        {
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - start < size)
                {
                    throw Recomp.JumpError(name, site, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
}
