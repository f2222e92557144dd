/*
 * Runs one guest routine on the CPU state in RecompContext: registers R0 to R14 and the flags live
 * in ctx, guest memory goes through Memory and Loads, and each step charges cycles to Scheduler.
 * The routine takes R0, R1 and a byte in R2, and first asks AbilityIsActive and
 * IsCurrentFixedRoomBossFight whether to end by showing a message through
 * TryDisplayDungeonLoggableMessage3_Async. Otherwise it picks a step pair from the table at
 * 0x80f4448 and walks a position from the halfwords at R1+4 and R1+6, one step per pass, calling
 * sub_80694C0, UpdateEntityPixelPos and ShouldDisplayEntity each time, until the next position is
 * out of range or its GetTile record rejects it. A fixed series of follow-up calls then runs. Any
 * callee that leaves Recomp unwinding ends the method early, and the epilogue pops the saved
 * registers and either returns or jumps on through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;
public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes its arguments and gives its results only through ctx; the caller must set R14 to
        /// the return address first, because the epilogue compares the popped return address
        /// against it.
        /// </summary>
        public static void HandlePounceOrb(RecompContext ctx)
        {
            // Return address at entry with the Thumb bit cleared; the epilogue compares the popped
            // address with it to tell a plain return from a jump elsewhere.
            uint originalOutgoing = (ctx.R14 & 0xfffffffe);
            // Charges the prologue's cost before any work, so the event check below already counts
            // it.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                // Runs pending events once the counter reaches NextEvent; the same check repeats
                // at the top of every loop pass below.
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4 to R7 and R14 as five words below R13, lowest register at the lowest
                // address; the pops at L8 read them back in the same order.
                uint pushBase = ctx.R13 - 0x14;
                Memory.Write32(pushBase + 0x0, ctx.R4); // store
                Memory.Write32(pushBase + 0x4, ctx.R5); // store
                Memory.Write32(pushBase + 0x8, ctx.R6); // store
                Memory.Write32(pushBase + 0xc, ctx.R7); // store
                Memory.Write32(pushBase + 0x10, ctx.R14); // store
                // The cycles that SequentialSaving returns for this five-word burst are taken back
                // off the counter.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = pushBase;
            }
            // The high registers R8 to R10 are copied into R5 to R7 so they can be pushed as a
            // second three-word block; at L8 they come back through R3 to R5 into R8 to R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint pushBase = ctx.R13 - 0xc;
                Memory.Write32(pushBase + 0x0, ctx.R5); // store
                Memory.Write32(pushBase + 0x4, ctx.R6); // store
                Memory.Write32(pushBase + 0x8, ctx.R7); // store
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 3);
                ctx.R13 = pushBase;
            }
            // R0 is kept in R5 and R1 in R6 for the whole body; R6 is the first argument of most
            // later calls.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            // Keeps only the low byte of R2 in R4: for R2 = 0x1234 the left shift gives 0x34000000
            // and the unsigned shift back gives 0x34.
            ctx.R2 = (ctx.R2 << 24);
            ctx.R4 = (ctx.R2 >> 24); // int_to_ubyte
            // The word at R6+112 is held in R10 for the rest of the routine; its bytes at +0x46
            // and +7 are read later as a base address plus offset.
            ctx.R0 = Loads.Word((ctx.R6 + 112), 0x1c301c30); // load
            ctx.R10 = ctx.R0;
            {
                // Adding zero only copies R6 into R0 as the call argument; since TMP_1 is 0, R0
                // equals TMP_0, so C and V always come out false.
                uint TMP_0 = ctx.R6;
                uint TMP_1 = (0x0);
                ctx.R0 = (TMP_0 + TMP_1);
                ctx.C = ctx.R0 < TMP_0;
                ctx.V = (int)((TMP_0 ^ ctx.R0) & (TMP_1 ^ ctx.R0)) < 0;
            }
            // AbilityIsActive is called with R0 = R6 and R1 = 14.
            ctx.R1 = (0xe);
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // R14 gets the return point with the Thumb bit set. After the call, if Recomp is
            // unwinding and TryResumeAt cannot resume at that point, the method returns at once,
            // skipping the epilogue and leaving R13 where it is. Every call below uses this
            // pattern.
            ctx.R14 = (0x807da33);
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807da32))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts: the shift by 24 drops the upper bits, so a
            // return value of 0x100 tests as zero.
            ctx.R0 = (ctx.R0 << 24);
            {
                uint TMP_0 = ctx.R0;
                uint TMP_1 = (0x0);
                uint TMP_2 = TMP_0 - TMP_1;
                ctx.N = (int)TMP_2 < 0;
                ctx.Z = TMP_2 == 0;
                ctx.C = TMP_0 >= TMP_1;
                ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
            }

            // A nonzero byte takes the L2 message path; zero goes to L1, which asks
            // IsCurrentFixedRoomBossFight.
            if (!ctx.Z)
            {
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
        L2:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // SubstitutePlaceholderStringTags gets R0 = 0x202df98, R1 = R6 and R2 = 0 before the
            // message is shown.
            ctx.R0 = (0x202df98);
            {
                uint TMP_0 = ctx.R6;
                uint TMP_1 = (0x0);
                ctx.R1 = (TMP_0 + TMP_1);
                ctx.C = ctx.R1 < TMP_0;
                ctx.V = (int)((TMP_0 ^ ctx.R1) & (TMP_1 ^ ctx.R1)) < 0;
            }
            ctx.R2 = (0x0);
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = (0x807da43);
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807da42))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // Address of the word that L3 loads as the message argument R2; the L1 path sets
            // 0x80fc9c0 there instead.
            ctx.R0 = (0x80fcb98);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        L1:;
            // R0 and R1 are not set for this call: R0 is zero here because the test above chose
            // this path, and R1 is whatever AbilityIsActive left in it.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = (0x807da55);
            Funcs.IsCurrentFixedRoomBossFight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807da54))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // As above, only the low byte of the result decides the branch.
            ctx.R0 = (ctx.R0 << 24);
            ctx.Z = (ctx.R0 == 0);

            // A zero low byte goes on to the walk at L7; a nonzero one shows the message whose
            // argument comes from 0x80fc9c0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = (0x80fc9c0);
        L3:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Loads the message argument from the table address chosen by the path, then calls
            // TryDisplayDungeonLoggableMessage3_Async with R5, R6 and that word.
            ctx.R2 = Loads.Word(ctx.R0, 0x1c311c31);
            ctx.R0 = ctx.R5;
            {
                uint TMP_0 = ctx.R6;
                uint TMP_1 = (0x0);
                ctx.R1 = (TMP_0 + TMP_1);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = ctx.R1 < TMP_0;
                ctx.V = (int)((TMP_0 ^ ctx.R1) & (TMP_1 ^ ctx.R1)) < 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = (0x807da67);
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807da66))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Both message paths end here and skip the walk and all the follow-up calls.
            goto L8;
        L7:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // A byte argument of 8 is replaced by the byte at R10+0x46; any other value is
                // used as given.
                uint TMP_0 = (ctx.R4 - (0x8));
                ctx.Z = (TMP_0 == 0);
            }

            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + (0x46);
                ctx.R4 = Memory.Read8(ctx.R0, 0x21062106); // load
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            // sub_806CDD4 is called with R6, 6 and the chosen byte in R2.
            ctx.R1 = (0x6);
            {
                uint TMP_1 = ctx.R4;
                uint TMP_2 = (0x0);
                ctx.R2 = (TMP_1 + TMP_2);
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = ctx.R2 < TMP_1;
                ctx.V = (int)((TMP_1 ^ ctx.R2) & (TMP_2 ^ ctx.R2)) < 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = (0x807da81);
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807da80))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R4 indexes four-byte entries of the table at 0x80f4448: for R4 = 3, R8 = 0x80f4448 +
            // 12 = 0x80f4454. Each entry holds two halfwords, added to the halfwords at R6+4 and
            // R6+6.
            ctx.R1 = (ctx.R4 << 2);
            ctx.R2 = (ctx.R6 + (0x4));
            // R9 keeps the address R6+4 for sub_80706A4 and DiscoverMinimap after the loop.
            ctx.R9 = ctx.R2;
            ctx.R0 = (0x80f4448);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R8 = ctx.R1;
            while (true)
            {
                // Each pass charges its cost and checks for due events, so a long walk still lets
                // the scheduler run.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 0, 4, 0, 4);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // The halfwords at R6+4 and R6+6 are reread every pass, so each step starts from
                // whatever position the calls of the previous pass left there.
                ctx.R0 = Loads.Halfword(ctx.R6 + 4, 0x881b881b); // load
                ctx.R3 = ctx.R8;
                ctx.R3 = Loads.Halfword(ctx.R3, 0x4000400); // load
                ctx.R0 = ctx.R0 + ctx.R3;
                // Each sum is cut to 16 bits and packed as R7 = low half | high half << 16. With
                // position (10, 5) and entry (1, 0xffff): R0 becomes 11, R1 becomes 0x10004, and
                // R7 = 0x0004000b, so the 0xffff step wraps like a signed -1.
                ctx.R0 = (ctx.R0 << 16);
                ctx.R1 = Loads.Halfword(ctx.R6 + 6, 0x88528852); // load
                ctx.R2 = ctx.R8;
                ctx.R2 = Loads.Halfword(ctx.R2 + 2, 0x4090409); // load
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = (ctx.R1 << 16);
                ctx.R7 = (ctx.R0 >> 16);
                ctx.R7 = ctx.R7 | ctx.R1;
                ctx.R0 = (ctx.R7 << 16);
                // R5 is the sign-extended low half of R7; R4 below takes the sign-extended high
                // half.
                ctx.R5 = (uint)((int)(ctx.R0) >> 16);
                {
                    uint TMP_0 = ctx.R5;
                    uint TMP_1 = (0x0);
                    uint TMP_2 = TMP_0 - TMP_1;
                    ctx.N = (int)TMP_2 < 0;
                    ctx.Z = TMP_2 == 0;
                    ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
                }

                // Signed tests: the walk stops unless 1 <= R5 <= 0x36 and 1 <= R4 <= 0x1e, so
                // zero, or a negative value from a wrapped halfword, ends it.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The arithmetic shift keeps the sign: R7 = 0xffff0003 gives R4 = -1, which the
                // next test rejects.
                ctx.R4 = (uint)((int)(ctx.R7) >> 16);
                {
                    uint TMP_0 = ctx.R4;
                    uint TMP_1 = (0x0);
                    uint TMP_2 = TMP_0 - TMP_1;
                    ctx.N = (int)TMP_2 < 0;
                    ctx.Z = TMP_2 == 0;
                    ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
                }

                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint TMP_0 = ctx.R5;
                    uint TMP_1 = (0x36);
                    uint TMP_2 = TMP_0 - TMP_1;
                    ctx.N = (int)TMP_2 < 0;
                    ctx.Z = TMP_2 == 0;
                    ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
                }

                // A greater-than test (Z clear and N equal to V): 0x36 itself passes and 0x37
                // stops the loop.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint TMP_0 = ctx.R4;
                    uint TMP_1 = (0x1e);
                    uint TMP_2 = TMP_0 - TMP_1;
                    ctx.N = (int)TMP_2 < 0;
                    ctx.Z = TMP_2 == 0;
                    ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
                }

                // The same upper test for R4: 0x1e passes and 0x1f stops the loop.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // GetTile is called with R0 = R5 and R1 = R4 and returns a pointer in R0, moved to
                // R1 for the reads below.
                ctx.R0 = ctx.R5;
                {
                    uint TMP_1 = ctx.R4;
                    uint TMP_2 = (0x0);
                    ctx.R1 = (TMP_1 + TMP_2);
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.C = ctx.R1 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R1) & (TMP_2 ^ ctx.R1)) < 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807dac3);
                Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807dac2))
                {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = ctx.R0;
                // The step is refused when the word at tile+16 is nonzero, or when both low bits
                // of the halfword at the start of the tile are clear.
                ctx.R0 = Loads.Word(ctx.R1 + 16, 0xd11ad11a); // load
                ctx.Z = (ctx.R0 == 0);

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R1, 0x40084008); // load
                ctx.R0 = (0x3);
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = (ctx.R0 == 0);

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The step is taken: sub_80694C0 gets R6, R5, R4 and 0, then UpdateEntityPixelPos
                // gets R6 and 0, and ShouldDisplayEntity gets R6.
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R5;
                {
                    uint TMP_1 = ctx.R4;
                    uint TMP_2 = (0x0);
                    ctx.R2 = (TMP_1 + TMP_2);
                    ctx.C = ctx.R2 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R2) & (TMP_2 ^ ctx.R2)) < 0;
                }
                ctx.R3 = (0);
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807dae1);
                Funcs.sub_80694C0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807dae0))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint TMP_1 = ctx.R6;
                    uint TMP_2 = (0x0);
                    ctx.R0 = (TMP_1 + TMP_2);
                    ctx.C = ctx.R0 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
                }
                ctx.R1 = (0x0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807dae9);
                Funcs.UpdateEntityPixelPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807dae8))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint TMP_1 = ctx.R6;
                    uint TMP_2 = (0x0);
                    ctx.R0 = (TMP_1 + TMP_2);
                    ctx.Z = (ctx.R0 == 0);
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.C = ctx.R0 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807daef);
                Funcs.ShouldDisplayEntity(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807daee))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // DungeonRunFrameActions(0x3a) runs only when ShouldDisplayEntity's low byte is
                // nonzero; either way the loop goes on to the next step.
                ctx.R0 = (ctx.R0 << 24);
                {
                    uint TMP_0 = ctx.R0;
                    uint TMP_1 = (0x0);
                    uint TMP_2 = TMP_0 - TMP_1;
                    ctx.Z = TMP_2 == 0;
                    ctx.C = TMP_0 >= TMP_1;
                    ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
                }

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (0x3a);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = (0x807dafb);
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807dafa))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // When the walk ends, sub_806A5B8(R6) runs on every path that did not show a message.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint TMP_1 = ctx.R6;
                uint TMP_2 = (0x0);
                ctx.R0 = (TMP_1 + TMP_2);
                ctx.Z = (ctx.R0 == 0);
                ctx.N = (int)(ctx.R0) < 0;
                ctx.C = ctx.R0 < TMP_1;
                ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = (0x807db07);
            Funcs.sub_806A5B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db06))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // sub_80706A4 gets R6 and the R6+4 address saved in R9; a nonzero low byte in its
            // result leads to WarpTarget with R6, R6, 0 and 0.
            ctx.R1 = ctx.R9;
            {
                uint TMP_1 = ctx.R6;
                uint TMP_2 = (0x0);
                ctx.R0 = (TMP_1 + TMP_2);
                ctx.Z = (ctx.R0 == 0);
                ctx.N = (int)(ctx.R0) < 0;
                ctx.C = ctx.R0 < TMP_1;
                ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = (0x807db0f);
            Funcs.sub_80706A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db0e))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 24);
            ctx.Z = (ctx.R0 == 0);

            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R0 and R1 both hold R6 for WarpTarget.
                ctx.R0 = ctx.R6;
                {
                    uint TMP_1 = ctx.R6;
                    uint TMP_2 = (0x0);
                    ctx.R1 = (TMP_1 + TMP_2);
                    ctx.C = ctx.R1 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R1) & (TMP_2 ^ ctx.R1)) < 0;
                }
                ctx.R2 = (0x0);
                ctx.R3 = (0);
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807db21);
                Funcs.WarpTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db20))
                {
                    return;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint TMP_1 = ctx.R6;
                uint TMP_2 = (0x0);
                ctx.R0 = (TMP_1 + TMP_2);
                ctx.Z = (ctx.R0 == 0);
                ctx.N = (int)(ctx.R0) < 0;
                ctx.C = ctx.R0 < TMP_1;
                ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = (0x807db27);
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db26))
            {
                return;
            }

            // A zero low byte from EntityIsValid skips all the remaining calls and goes straight
            // to the epilogue.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 24);
            {
                uint TMP_0 = ctx.R0;
                uint TMP_1 = (0x0);
                uint TMP_2 = TMP_0 - TMP_1;
                ctx.N = (int)TMP_2 < 0;
                ctx.Z = TMP_2 == 0;
                ctx.C = TMP_0 >= TMP_1;
                ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
            }

            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint TMP_1 = ctx.R6;
                    uint TMP_2 = (0x0);
                    ctx.R0 = (TMP_1 + TMP_2);
                    ctx.C = ctx.R0 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
                }
                // sub_806CE68 is called with R6 and 8.
                ctx.R1 = (0x8);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807db35);
                Funcs.sub_806CE68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db34))
                {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R3 = ctx.R10;
                // The byte at R10+7 decides whether DiscoverMinimap(R9) and sub_807EC28(0) run.
                ctx.R0 = Memory.Read8(ctx.R3 + 7, 0xd005d005); // load
                {
                    uint TMP_0 = ctx.R0;
                    uint TMP_1 = (0x0);
                    uint TMP_2 = TMP_0 - TMP_1;
                    ctx.N = (int)TMP_2 < 0;
                    ctx.Z = TMP_2 == 0;
                    ctx.C = TMP_0 >= TMP_1;
                    ctx.V = (int)((TMP_0 ^ TMP_1) & (TMP_0 ^ TMP_2)) < 0;
                }

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = (0x807db43);
                    Funcs.DiscoverMinimap(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db42))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (0);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = (0x807db49);
                    Funcs.sub_807EC28(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db48))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint TMP_1 = ctx.R6;
                    uint TMP_2 = (0x0);
                    ctx.R0 = (TMP_1 + TMP_2);
                    ctx.Z = (ctx.R0 == 0);
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.C = ctx.R0 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807db4f);
                // sub_806A5B8(R6) runs a second time here, after the calls above.
                Funcs.sub_806A5B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db4e))
                {
                    return;
                }

                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                // Reads the word at 0x203b418 as a base address and the byte at base+0x3a08; that
                // byte goes with R6 to TryTriggerMonsterHouseWithMsg_Async.
                ctx.R0 = (0x203b418);
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840); // load
                ctx.R1 = (0x3a08);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Memory.Read8(ctx.R0, 0xf7f7f7f7); // load
                {
                    uint TMP_1 = ctx.R6;
                    uint TMP_2 = (0x0);
                    ctx.R0 = (TMP_1 + TMP_2);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = ctx.R0 < TMP_1;
                    ctx.V = (int)((TMP_1 ^ ctx.R0) & (TMP_2 ^ ctx.R0)) < 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = (0x807db5f);
                Funcs.TryTriggerMonsterHouseWithMsg_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807db5e))
                {
                    return;
                }
            }
        L8:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            {
                // Pops the three words of the second push through R3 to R5 and moves them back
                // into R8 to R10.
                uint popBase = ctx.R13;
                ctx.R3 = Memory.Read32(popBase + 0x0, 0x46a146a1); // load
                ctx.R4 = Memory.Read32(popBase + 0x4, 0x46a146a1); // load
                ctx.R5 = Memory.Read32(popBase + 0x8, 0x46a146a1); // load
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 0xc;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint popBase = ctx.R13;
                // Restores R4 to R7 from the first push; the next word, the saved R14, is popped
                // into R0 as the jump target.
                ctx.R4 = Memory.Read32(popBase + 0x0, 0x47004700); // load
                ctx.R5 = Memory.Read32(popBase + 0x4, 0x47004700); // load
                ctx.R6 = Memory.Read32(popBase + 0x8, 0x47004700); // load
                ctx.R7 = Memory.Read32(popBase + 0xc, 0x47004700); // load
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 0x10;
            }
            {
                uint popBase = ctx.R13;
                ctx.R0 = Memory.Read32(popBase, 0xb418b418); // load
                ctx.R13 = popBase + 0x4;
            }
            uint target = ctx.R0;
            // Charges the jump cost; bit 0 of the target marks Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, ((target & 1) != 0));
            // Check for tail call
            if ((target & 0xfffffffe) != originalOutgoing)
            {
                // A target inside 0x807da16 to 0x807db73 raises JumpError. The unsigned
                // subtraction wraps addresses below the start to large values, so 0x807da00 gives
                // 0xffffffea and goes to IndirectJump instead.
                if ((target & 0xfffffffe) - 0x807da16 < 0x15e)
                {
                    throw Recomp.JumpError("HandlePounceOrb", 0x807db6a, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
            // Returns normally when the popped address equals the return address saved at entry.
            return;
        }
    }
}
