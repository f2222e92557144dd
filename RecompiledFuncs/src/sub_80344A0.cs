/*
 * Three guest routines run against the register file and flags in ctx and the emulated Memory, and
 * every step charges Scheduler.Cycles. Each routine saves its link register on the stack, calls
 * one helper and branches on the value the helper leaves in R0, and may go on to call the menu,
 * window and save helpers. Each call first loads R14 with a resume value. After the call, an
 * unwinding check can end the routine early with its stack frame still pushed. On exit, the saved
 * return address is popped and compared with the R14 that the routine was entered with, and a
 * mismatch goes through IndirectJump or JumpError.
 */
using System;
using System.Text.Json;
using System.Numerics;
using AGBModern;
using LibRecomp;

using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;


namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Reserves a 4-byte local slot on the stack and passes its address in R0 to
            /// sub_80144A4. If the result in R0 is zero, it calls SetFriendRescueMenuState with 44
            /// and then PrepareSavePakWrite with 0. Any nonzero result skips both calls and goes
            /// straight to the epilogue.
            /// </summary>
            public static void sub_80344A0(RecompContext ctx)
            {
                // Stores the caller's return address with bit 0 cleared, so the final pop can be
                // checked against it whatever the low bit held.
                uint targetv = ctx.R14 & 4294967294u;
                Scheduler.Cycles += ROMFetch(3u, 1u, 1u, 0u, 0u);
                // Pending scheduler events are only handled at entry, once the cycle count has
                // reached NextEvent; calls made later in the body are left to handle their own.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // Pushes R14 the way a full-descending stack does: the word is written at R13-4
                // and R13 then moves down by 4.
                uint _a = ctx.R13;
                Memory.Write32(_a - 4, ctx.R14);
                ctx.R13 = (uint)(_a - 4);
                // Moves R13 down a further 4 bytes to make the local slot, and R0 = R13 passes
                // that slot's address to the callee as its only argument.
                ctx.R13 -= 4u;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                // The value placed in R14 is one above the value given to TryResumeAt after the
                // call, so both name the same point after the call.
                ctx.R14 = 134431915u;
                sub_80144A4(ctx);
                // If the callee left the context unwinding and execution cannot resume here, the
                // method returns at once, leaving R13 still lowered by 8.
                if (IsUnwinding && !TryResumeAt(134431914))
                    return;
                Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                uint _b = ctx.R0;
                uint _c = 0u;
                // The subtraction updates all four flags, so N, Z, C and V end up exactly as a
                // compare of R0 with 0 leaves them; only Z is tested next.
                uint _d = (uint)(_b - _c);
                ctx.N = (int)_d < 0;
                ctx.Z = _d == 0;
                ctx.C = _b >= _c;
                ctx.V = ((int)((_b ^ _c) & (_b ^ _d))) < 0;
                // Z is false for any nonzero R0, so only a zero result runs the two calls below.
                if (ctx.Z == false)
                {
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(3u, 0u, 0u, 0u, 0u);
                    // The result is built as a flag-setting move: N and Z are taken from the
                    // constant 44 before it lands in R0 as the argument.
                    uint _e = 44u;
                    ctx.N = (int)_e < 0;
                    ctx.Z = _e == 0;
                    ctx.R0 = _e;
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    ctx.R14 = 134431925u;
                    SetFriendRescueMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(134431924))
                        return;
                    Scheduler.Cycles += ROMFetch(3u, 0u, 0u, 0u, 0u);
                    // R0 = 0 becomes the argument to PrepareSavePakWrite, and Z is set to true
                    // along the way.
                    uint _f = 0u;
                    ctx.N = (int)_f < 0;
                    ctx.Z = _f == 0;
                    ctx.R0 = _f;
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    ctx.R14 = 134431931u;
                    PrepareSavePakWrite(ctx);
                    if (IsUnwinding && !TryResumeAt(134431930))
                        return;
                }
                // The epilogue releases the 4-byte local first (R13 += 4) so that the next read
                // finds the pushed R14.
                Scheduler.Cycles += 1u + ROMFetch(1u, 0u, 1u, 0u, 1u);
                ctx.R13 += 4u;
                uint _10 = ctx.R13;
                uint _11 = _10;
                // The saved return address is read from the stack and R13 then rises by 4,
                // returning R13 to its value on entry.
                ctx.R0 = Memory.Read32((uint)_11, 3036722432u);
                ctx.R13 = (uint)(_10 + 4);
                uint _12 = ctx.R0;
                // The cost of the jump depends on the target and on whether its bit 0 is set.
                Scheduler.Cycles += JumpCycles((uint)_12, (_12 & 1u) != 0u);// pop {pc}
                // With bit 0 cleared, a popped address equal to targetv is a normal return and the
                // method simply ends. Any other address is tested against a window of 30 units
                // that starts at 134431906. Because the subtraction is unsigned, an address below
                // 134431906 wraps to a large value and fails the window test. For example,
                // 134431906 + 10 gives 10, which is under 30, so that target throws JumpError.
                if ((_12 & 4294967294u) != targetv)
                {
                    // The jump target is likely to a different function.
                    if (((_12 & 4294967294u) - 134431906) < 30u)
                    {
                        throw JumpError("sub_80344A0", 134431934u, _12);
                    }
                    // Targets outside the window are handed to IndirectJump, which receives the
                    // ctx and the full popped value with bit 0 still in place.
                    IndirectJump(ctx, _12);
                }
            } // 0x80344a0     

            /// <summary>
            /// Calls sub_8031DCC and branches on R0. A result of 1 calls sub_8031E00. A result of 2
            /// or 3 runs the window sequence: sub_8031E10, ResetUnusedInputStruct, ShowWindows, and
            /// SetFriendRescueMenuState with 47. A result of 0, or any value above 3 as an unsigned
            /// number, does nothing further.
            /// </summary>
            public static void sub_80344C0(RecompContext ctx)
            {
                uint targetv = ctx.R14 & 4294967294u;
                Scheduler.Cycles += ROMFetch(0u, 1u, 2u, 0u, 0u);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // Only R14 is pushed, with no local slot, so R13 is 4 below its entry value until
                // the pop.
                uint _13 = ctx.R13;
                Memory.Write32(_13 - 4, ctx.R14);
                ctx.R13 = (uint)(_13 - 4);
                Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = 134431943u;
                sub_8031DCC(ctx);
                if (IsUnwinding && !TryResumeAt(134431942))
                    return;
                Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                uint _14 = ctx.R0;
                uint _15 = 1u;
                uint _16 = (uint)(_14 - _15);
                ctx.N = (int)_16 < 0;
                ctx.Z = _16 == 0;
                ctx.C = _14 >= _15;
                ctx.V = ((int)((_14 ^ _15) & (_14 ^ _16))) < 0;
                // The first test, Z after subtracting 1, picks out a result of exactly 1.
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    ctx.R14 = 134431997u;
                    sub_8031E00(ctx);
                    if (IsUnwinding && !TryResumeAt(134431996))
                        return;
                }
                else
                {
                    Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                    uint _17 = ctx.R0;
                    uint _18 = 1u;
                    uint _19 = (uint)(_17 - _18);
                    ctx.N = (int)_19 < 0;
                    ctx.Z = _19 == 0;
                    ctx.C = _17 >= _18;
                    ctx.V = ((int)((_17 ^ _18) & (_17 ^ _19))) < 0;
                    // This compare repeats the one above, but here C is tested: the subtraction
                    // borrows, leaving C false, only when R0 is 0 as an unsigned value.
                    if (ctx.C == false)
                    {
                        Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                        uint _1a = ctx.R0;
                        uint _1b = 3u;
                        uint _1c = (uint)(_1a - _1b);
                        ctx.N = (int)_1c < 0;
                        ctx.Z = _1c == 0;
                        ctx.C = _1a >= _1b;
                        ctx.V = ((int)((_1a ^ _1b) & (_1a ^ _1c))) < 0;
                        // C true and Z false after subtracting 3 means R0 is unsigned-greater than
                        // 3. For example, R0 = 5 skips the block and R0 = 0xFFFFFFFF also skips
                        // it, while 2 or 3 falls through to the else block.
                        if (ctx.C == true && ctx.Z == false)
                        {
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134431959u;
                            sub_8031E10(ctx);
                            if (IsUnwinding && !TryResumeAt(134431958))
                                return;
                            Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134431963u;
                            ResetUnusedInputStruct(ctx);
                            if (IsUnwinding && !TryResumeAt(134431962))
                                return;
                            // The first argument is Word's result plus 239 << 2, which is 956, so
                            // R0 points 956 bytes past the address Word returns.
                            Scheduler.Cycles += 2u + ROMFetch(7u, 1u, 1u, 1u, 1u);
                            ctx.R0 = 33796924u;
                            ctx.R0 = Word(ctx.R0, 8978569u);
                            ctx.R1 = 239u;
                            ctx.R1 <<= 2;
                            uint _20 = ctx.R0;
                            uint _21 = ctx.R1;
                            uint _22 = (uint)(_20 + _21);
                            ctx.C = _22 < _20;
                            ctx.V = ((int)((_20 ^ _22) & (_21 ^ _22))) < 0;
                            ctx.R0 = _22;
                            // R1 and R2 are both set to 1 for ShowWindows; the flag-setting move
                            // of 1 into R2 sets Z to false.
                            ctx.R1 = 1u;
                            uint _23 = 1u;
                            ctx.N = (int)_23 < 0;
                            ctx.Z = _23 == 0;
                            ctx.R2 = _23;
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134431981u;
                            ShowWindows(ctx);
                            if (IsUnwinding && !TryResumeAt(134431980))
                                return;
                            // After ShowWindows returns, R0 = 47 becomes the argument to
                            // SetFriendRescueMenuState.
                            Scheduler.Cycles += ROMFetch(3u, 0u, 0u, 0u, 0u);
                            uint _24 = 47u;
                            ctx.N = (int)_24 < 0;
                            ctx.Z = _24 == 0;
                            ctx.R0 = _24;
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134431987u;
                            SetFriendRescueMenuState(ctx);
                            if (IsUnwinding && !TryResumeAt(134431986))
                                return;
                            Scheduler.Cycles += ROMFetch(1u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                        }
                    }
                }
                // Every branch of the method meets here; a single word, the return address, is
                // popped.
                Scheduler.Cycles += 1u + ROMFetch(0u, 0u, 1u, 0u, 1u);
                uint _25 = ctx.R13;
                uint _26 = _25;
                ctx.R0 = Memory.Read32((uint)_26, 3039868208u);
                ctx.R13 = (uint)(_25 + 4);
                uint _27 = ctx.R0;
                Scheduler.Cycles += JumpCycles((uint)_27, (_27 & 1u) != 0u);// pop {pc}
                // The window check has the same form as in sub_80344A0, but uses a base of
                // 134431938 and a width of 62.
                if ((_27 & 4294967294u) != targetv)
                {
                    // The jump target is likely to a different function.
                    if (((_27 & 4294967294u) - 134431938) < 62u)
                    {
                        throw JumpError("sub_80344C0", 134431998u, _27);
                    }
                    IndirectJump(ctx, _27);
                }
            } // 0x80344c0     

            /// <summary>
            /// Calls sub_8030768 with R0 = 1 and dispatches on its result. A result of 3 calls
            /// sub_80307EC, stores its byte result, and sets menu state 51. A result of 4 runs a
            /// longer window-restore sequence that ends with menu state 52. A result of 2 calls
            /// sub_803084C and sets state 1. Results 0, 1 and those above 4 do nothing.
            /// </summary>
            public static void sub_8034500(RecompContext ctx)
            {
                uint targetv = ctx.R14 & 4294967294u;
                Scheduler.Cycles += ROMFetch(2u, 1u, 1u, 0u, 0u);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 as three consecutive words in one block from R13-12, with
                // R4 lowest and R14 highest, because the result-4 path keeps values in R4 and R5
                // across several calls.
                uint _28 = ctx.R13;
                uint _29 = _28 - 12u;
                Memory.Write32((uint)_29, ctx.R4);
                Memory.Write32((uint)_29 + 4, ctx.R5);
                Memory.Write32((uint)_29 + 8, ctx.R14);
                // The cycle count is reduced by whatever SequentialSaving returns for three
                // consecutive words written from _29.
                Scheduler.Cycles -= SequentialSaving((uint)_29, 3);
                ctx.R13 = (uint)(_28 - 12);
                uint _2a = 1u;
                ctx.N = (int)_2a < 0;
                ctx.Z = _2a == 0;
                ctx.R0 = _2a;
                Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = 134432009u;
                sub_8030768(ctx);
                if (IsUnwinding && !TryResumeAt(134432008))
                    return;
                Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                uint _2b = ctx.R0;
                uint _2c = 3u;
                uint _2d = (uint)(_2b - _2c);
                ctx.N = (int)_2d < 0;
                ctx.Z = _2d == 0;
                ctx.C = _2b >= _2c;
                ctx.V = ((int)((_2b ^ _2c) & (_2b ^ _2d))) < 0;
                // Z after subtracting 3 selects the result-3 path.
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    ctx.R14 = 134432045u;
                    sub_80307EC(ctx);
                    if (IsUnwinding && !TryResumeAt(134432044))
                        return;
                    Scheduler.Cycles += 2u + ROMFetch(5u, 2u, 2u, 1u, 1u);
                    ctx.R1 = 33796924u;
                    ctx.R1 = Word(ctx.R1, 9568402u);
                    ctx.R2 = 134u;
                    // The byte address is Word's result plus 134 << 2, which is 536; the low byte
                    // of sub_80307EC's R0 is stored there.
                    ctx.R2 <<= 2;
                    uint _35 = ctx.R1;
                    uint _36 = ctx.R2;
                    uint _37 = (uint)(_35 + _36);
                    ctx.C = _37 < _35;
                    ctx.V = ((int)((_35 ^ _37) & (_36 ^ _37))) < 0;
                    ctx.R1 = _37;
                    Memory.Write8((uint)ctx.R1, (byte)(uint)(ctx.R0));
                    uint _38 = 51u;
                    ctx.N = (int)_38 < 0;
                    ctx.Z = _38 == 0;
                    ctx.R0 = _38;
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                    ctx.R14 = 134432063u;
                    SetFriendRescueMenuState(ctx);
                    if (IsUnwinding && !TryResumeAt(134432062))
                        return;
                    Scheduler.Cycles += ROMFetch(1u, 0u, 0u, 0u, 0u);
                    Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                }
                else
                {
                    // Only Z and C are recomputed for this second compare with 3, and N and V keep
                    // their values from the first compare. The branch that follows reads only C
                    // and Z.
                    Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                    uint _2e = ctx.R0;
                    uint _2f = 3u;
                    uint _30 = (uint)(_2e - _2f);
                    ctx.Z = _30 == 0;
                    ctx.C = _2e >= _2f;
                    if (ctx.C == true && ctx.Z == false)
                    {
                        Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                        Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                        uint _48 = ctx.R0;
                        uint _49 = 4u;
                        uint _4a = (uint)(_48 - _49);
                        ctx.N = (int)_4a < 0;
                        ctx.Z = _4a == 0;
                        ctx.C = _48 >= _49;
                        ctx.V = ((int)((_48 ^ _49) & (_48 ^ _4a))) < 0;
                        // Inside the unsigned-greater-than-3 case, only an exact 4 takes the long
                        // sequence; 5 and above go to the empty else block.
                        if (ctx.Z == true)
                        {
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            Scheduler.Cycles += 2u + ROMFetch(1u, 2u, 3u, 1u, 1u);
                            // R4 holds the base constant throughout the sequence, and each later
                            // Word call in it derives its address from R4.
                            ctx.R4 = 33796924u;
                            ctx.R1 = Word(ctx.R4, 1615355976u);
                            uint _39 = 50u;
                            ctx.N = (int)_39 < 0;
                            ctx.Z = _39 == 0;
                            ctx.R0 = _39;
                            // The value 50 is written to the word 4 bytes past the address Word
                            // returns, before sub_80307EC is called.
                            Memory.Write32((uint)ctx.R1 + 4, ctx.R0);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432081u;
                            sub_80307EC(ctx);
                            if (IsUnwinding && !TryResumeAt(134432080))
                                return;
                            // R5 is set to 536 and kept in R5, since the read-back at the end of
                            // this path adds it to a second Word result.
                            Scheduler.Cycles += 2u + ROMFetch(6u, 1u, 2u, 1u, 1u);
                            ctx.R1 = Word(ctx.R4, 11337901u);
                            ctx.R5 = 134u;
                            ctx.R5 <<= 2;
                            ctx.R1 += ctx.R5;
                            Memory.Write8((uint)ctx.R1, (byte)(uint)(ctx.R0));
                            // R0 is set to Word's result plus 956, the same offset sub_80344C0
                            // passes to ShowWindows, and is then passed to RestoreSavedWindows.
                            ctx.R0 = Word(ctx.R4, 8978569u);
                            ctx.R1 = 239u;
                            ctx.R1 <<= 2;
                            uint _3a = ctx.R0;
                            uint _3b = ctx.R1;
                            uint _3c = (uint)(_3a + _3b);
                            ctx.N = (int)_3c < 0;
                            ctx.Z = _3c == 0;
                            ctx.C = _3c < _3a;
                            ctx.V = ((int)((_3a ^ _3c) & (_3b ^ _3c))) < 0;
                            ctx.R0 = _3c;
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432103u;
                            RestoreSavedWindows(ctx);
                            if (IsUnwinding && !TryResumeAt(134432102))
                                return;
                            Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432107u;
                            ResetUnusedInputStruct(ctx);
                            if (IsUnwinding && !TryResumeAt(134432106))
                                return;
                            Scheduler.Cycles += ROMFetch(5u, 0u, 0u, 0u, 0u);
                            // ShowWindows gets R0 = 0 here, where sub_80344C0 passes an address;
                            // R1 and R2 are both 1.
                            ctx.R0 = 0u;
                            ctx.R1 = 1u;
                            uint _3d = 1u;
                            ctx.N = (int)_3d < 0;
                            ctx.Z = _3d == 0;
                            ctx.R2 = _3d;
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432117u;
                            ShowWindows(ctx);
                            if (IsUnwinding && !TryResumeAt(134432116))
                                return;
                            Scheduler.Cycles += 2u + ROMFetch(2u, 0u, 2u, 0u, 2u);
                            // The byte read is at Word's result plus R5, which is 536, and it is
                            // loaded zero-extended into R0.
                            ctx.R0 = Word(ctx.R4, 2013296640u);
                            uint _3e = ctx.R0;
                            uint _3f = ctx.R5;
                            uint _40 = (uint)(_3e + _3f);
                            ctx.C = _40 < _3e;
                            ctx.V = ((int)((_3e ^ _40) & (_3f ^ _40))) < 0;
                            ctx.R0 = _40;
                            ctx.R0 = Memory.Read8((uint)ctx.R0, 4160550908u);
                            uint _41 = 0u;
                            ctx.N = (int)_41 < 0;
                            ctx.Z = _41 == 0;
                            ctx.R1 = _41;
                            // R1 = 0 is the second argument to sub_8030D40, with the byte just
                            // read as the first.
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432129u;
                            sub_8030D40(ctx);
                            if (IsUnwinding && !TryResumeAt(134432128))
                                return;
                            // The sequence ends by setting menu state 52.
                            Scheduler.Cycles += ROMFetch(3u, 0u, 0u, 0u, 0u);
                            uint _42 = 52u;
                            ctx.N = (int)_42 < 0;
                            ctx.Z = _42 == 0;
                            ctx.R0 = _42;
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432135u;
                            SetFriendRescueMenuState(ctx);
                            if (IsUnwinding && !TryResumeAt(134432134))
                                return;
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(1u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                        uint _31 = ctx.R0;
                        uint _32 = 2u;
                        uint _33 = (uint)(_31 - _32);
                        ctx.N = (int)_33 < 0;
                        ctx.Z = _33 == 0;
                        ctx.C = _31 >= _32;
                        ctx.V = ((int)((_31 ^ _32) & (_31 ^ _33))) < 0;
                        // The fallback branch covers results below 3 as unsigned values, and only
                        // an exact 2 acts in it.
                        if (ctx.Z == true)
                        {
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(2u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432033u;
                            sub_803084C(ctx);
                            if (IsUnwinding && !TryResumeAt(134432032))
                                return;
                            // After sub_803084C returns, the menu state is set to 1.
                            Scheduler.Cycles += ROMFetch(3u, 0u, 0u, 0u, 0u);
                            uint _34 = 1u;
                            ctx.N = (int)_34 < 0;
                            ctx.Z = _34 == 0;
                            ctx.R0 = _34;
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                            ctx.R14 = 134432039u;
                            SetFriendRescueMenuState(ctx);
                            if (IsUnwinding && !TryResumeAt(134432038))
                                return;
                            Scheduler.Cycles += ROMFetch(1u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                        }
                        else
                        {
                            // Results 0 and 1 charge cycles and then go straight to the epilogue.
                            Scheduler.Cycles += ROMFetch(1u, 0u, 0u, 0u, 0u);
                            Scheduler.Cycles += ROMFetch(1u, 1u, 0u, 0u, 0u);
                        }
                    }
                }
                // The epilogue pops R4 and R5 together from the bottom of the frame, and then the
                // return address 8 bytes above them.
                Scheduler.Cycles += 2u + ROMFetch(0u, 0u, 1u, 1u, 1u);
                uint _43 = ctx.R13;
                uint _44 = _43;
                ctx.R4 = Memory.Read32((uint)_44, 1191200512u);
                ctx.R5 = Memory.Read32((uint)_44 + 4, 1191200512u);
                // The cycle count is again reduced by what SequentialSaving returns, this time for
                // the two restored registers.
                Scheduler.Cycles -= SequentialSaving((uint)_44, 2);
                ctx.R13 = (uint)(_43 + 8);
                uint _45 = ctx.R13;
                uint _46 = _45;
                // This read takes the word pushed from R14, and R13 rises by 4 to finish restoring
                // its 12-byte drop.
                ctx.R0 = Memory.Read32((uint)_46, 3007099708u);
                ctx.R13 = (uint)(_45 + 4);
                uint _47 = ctx.R0;
                Scheduler.Cycles += JumpCycles((uint)_47, (_47 & 1u) != 0u);// pop {r4,r5,pc}
                // The check has the same form as in the methods above, but uses a base of
                // 134432002 and a width of 142.
                if ((_47 & 4294967294u) != targetv)
                {
                    // The jump target is likely to a different function.
                    if (((_47 & 4294967294u) - 134432002) < 142u)
                    {
                        // A target inside the window that is not the expected return address
                        // raises JumpError, which receives the method name, a location value and
                        // the popped target.
                        throw JumpError("sub_8034500", 134432138u, _47);
                    }
                    IndirectJump(ctx, _47);
                }
            } // 0x8034500     

        } // Original
    } // Funcs
} // RecompiledFuncs
