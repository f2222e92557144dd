/*
 * These methods reproduce guest routines on a shared RecompContext. They pass values through
 * registers R0 to R14 and the N, Z, C and V flags, add every step's cost to Scheduler.Cycles, and
 * use Memory and Loads for the guest stack and data. Four of them call sub_80144A4 with R0
 * pointing at a freshly reserved 4-byte stack slot, and only when it returns zero do they pick a
 * value for SetFriendRescueMenuState. sub_8035424 and sub_8035430 pass a fixed value, and the two
 * nullsub methods only return. Each method polls for due events once at entry, checks for an
 * unwind after every call, and finally either returns to its C# caller or hands the popped target
 * to Func.IndirectJump.
 */
namespace RecompiledFuncs {
    using System;
    using AGBModern;
    using Func = LibRecomp.Recomp;
    using LibRecomp;
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls sub_80144A4 and, on a zero result, reads the local slot. For slot values 25 to
            /// 29 it indexes a word table at 0x8035328 with value minus 25 and reaches one of four
            /// cases, each ending in SetFriendRescueMenuState. Any other value, or a nonzero
            /// result, goes straight to the epilogue with no further call.
            /// </summary>
            public static void sub_8035300(RecompContext ctx) {
                // This is the caller's return point with bit 0 cleared. The epilogue compares the
                // popped target against it to choose between a plain C# return and an indirect
                // jump.
                uint returnAddress = ctx.R14 & ~1u;
                // Events are polled only at entry. Cycles charged later in this method are not
                // checked against NextEvent again inside it.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                // Pushes the link register: the word just below the entry stack pointer receives
                // R14 and R13 moves down onto it, so the epilogue can pop it back as the return
                // target.
                uint entrySp = ctx.R13;
                {
                    Memory.Write32(entrySp - 4u, ctx.R14);
                    ctx.R13 = entrySp - 4u;
                }
                // Reserves one more word as a local slot, and R0 carries that slot's address into
                // sub_80144A4.
                ctx.R13 = unchecked(ctx.R13 - 4u);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return point with bit 0 set, the Thumb marker. TryResumeAt below
                // gets the same address with that bit clear.
                ctx.R14 = 0x803530Bu;
                Funcs.sub_80144A4(ctx);
                // If an unwind is in progress and cannot resume at this return point, the method
                // returns at once, leaving its pushed words on the guest stack.
                if (Func.IsUnwinding && !Func.TryResumeAt(0x803530Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This compares R0 with zero. N is its sign and Z says whether it is zero. C
                    // is always set because every unsigned value is at least 0, and V is always
                    // clear.
                    uint left = ctx.R0;
                    uint right = 0u;
                    uint result = unchecked(left - right);
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                }
                // A nonzero result from sub_80144A4 skips to the epilogue. Only zero goes on to
                // read the slot.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Loads the word at the local slot, the one whose address was passed to
                    // sub_80144A4.
                    ctx.R0 = Loads.Word(ctx.R13, 0x39193919u);
                    // R1 becomes the value minus 25 and serves as the table index. R2 keeps the
                    // unchanged value for the last case to store.
                    ctx.R1 = ctx.R0;
                    ctx.R1 = unchecked(ctx.R1 - 25u);
                    ctx.R2 = ctx.R0;
                    {
                        // This is an unsigned range test, and the table is skipped when R1 is
                        // above 4 (C set and Z clear). Values below 25 wrap: 10 gives R1 =
                        // 0xFFFFFFF7, which is above 4. So only 25 to 29 reach the table.
                        uint left = ctx.R1;
                        uint right = 4u;
                        uint result = unchecked(left - right);
                        ctx.N = unchecked((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                    }
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // The entry address is 0x8035328 plus four times the index. For value 27
                        // the index is 2, R0 becomes 8, and the word is read from 0x8035330.
                        ctx.R0 = ctx.R1 << 2;
                        ctx.R1 = 0x8035328u;
                        {
                            uint lhs = ctx.R0;
                            uint rhs = ctx.R1;
                            uint result = unchecked(lhs + rhs);
                            ctx.C = result < lhs;
                            ctx.V = unchecked((((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0u);
                            ctx.R0 = result;
                        }
                        ctx.R0 = Loads.Word(ctx.R0, 0x53285328u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The loaded word, with bit 0 cleared, is matched against four known
                        // labels. Any other entry throws a SwitchError carrying the routine name,
                        // the dispatch address and the loaded word, so execution never continues
                        // at an unlisted address.
                        switch (ctx.R0 & ~1u) {
                            case 0x803533Cu:
                                goto lbl_0x803533C;
                            case 0x8035344u:
                                goto lbl_0x8035344;
                            case 0x803534Cu:
                                goto lbl_0x803534C;
                            case 0x8035354u:
                                goto lbl_0x8035354;
                            default:
                                throw Func.SwitchError("sub_8035300", 0x08035322u, ctx.R0);
                        }
                        lbl_0x803533C:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Each of the first three cases sets N and Z from a constant in R0 (1,
                        // 0x7A or 0x7C), passes it to SetFriendRescueMenuState, and then jumps to
                        // the common epilogue.
                        ctx.R0 = 1u;
                        ctx.N = unchecked((int)ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8035343u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Func.IsUnwinding && !Func.TryResumeAt(0x8035342u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto lbl_0x8035364;
                        lbl_0x8035344:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x7Au;
                        ctx.N = unchecked((int)ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803534Bu;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Func.IsUnwinding && !Func.TryResumeAt(0x803534Au)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto lbl_0x8035364;
                        lbl_0x803534C:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x7Cu;
                        ctx.N = unchecked((int)ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8035353u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Func.IsUnwinding && !Func.TryResumeAt(0x8035352u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto lbl_0x8035364;
                        lbl_0x8035354:
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
                        // The last case reads the word stored at 0x203B33C, adds 0x564 to it, and
                        // uses the sum as the address for storing the kept value.
                        ctx.R0 = 0x203B33Cu;
                        ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
                        ctx.R1 = 0x564u;
                        {
                            // The add sets C on unsigned carry, when the result is smaller than
                            // lhs; for example, 0xFFFFFFFF + 1 gives 0 with C set. It sets V when
                            // both operands share a sign that the result lacks. N and Z are left
                            // as they were.
                            uint lhs = ctx.R0;
                            uint rhs = ctx.R1;
                            uint result = unchecked(lhs + rhs);
                            ctx.C = result < lhs;
                            ctx.V = unchecked((((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0u);
                            ctx.R0 = result;
                        }
                        // R2 still holds the full value read from the slot, because nothing has
                        // overwritten it since it was copied before the table lookup.
                        Memory.Write32(ctx.R0, ctx.R2);
                        // This case passes 0x79, and unlike the other three it falls through into
                        // the epilogue instead of jumping there.
                        ctx.R0 = 0x79u;
                        ctx.N = unchecked((int)ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8035365u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Func.IsUnwinding && !Func.TryResumeAt(0x8035364u)) return;
                    }
                }
                // All paths meet here. The next line frees the local slot, and then the pushed R14
                // is popped into R0 as the return target.
                lbl_0x8035364:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 += 4u;
                {
                    uint sp = ctx.R13;
                    {
                        ctx.R0 = Memory.Read32(sp, 0x00000000u);
                        ctx.R13 = sp + 4u;
                    }
                }
                {
                    uint target = ctx.R0;
                    // Charges the jump cost, which depends on the target and on whether its bit 0
                    // is set.
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    // A target equal to the entry return point means a normal return to the C#
                    // caller. Anything else has to be dispatched.
                    if ((target & ~1u) != returnAddress) {
                        // A single unsigned compare covers both bounds. Targets from 0x08035302
                        // through 0x08035373 throw a JumpError. A lower target wraps to a large
                        // number and fails the test, so it is passed on to IndirectJump.
                        if (unchecked((target & ~1u) - 0x08035302u < 0x00000072u)) {
                            throw Func.JumpError("sub_8035300", 0x08035368u, target);
                        }
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
            /// <summary>
            /// Calls sub_80144A4 and, on a zero result, classifies the slot value as a signed
            /// number. 25 selects state 0x78. Values 30 to 34 are stored at the word read from
            /// 0x203B33C plus 0x564 and select 0x7B. Any other value reaches the epilogue without
            /// calling SetFriendRescueMenuState.
            /// </summary>
            public static void sub_8035374(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                uint entrySp = ctx.R13;
                {
                    Memory.Write32(entrySp - 4u, ctx.R14);
                    ctx.R13 = entrySp - 4u;
                }
                // Reserves the local slot whose address sub_80144A4 receives in R0.
                ctx.R13 = unchecked(ctx.R13 - 4u);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803537Fu;
                Funcs.sub_80144A4(ctx);
                if (Func.IsUnwinding && !Func.TryResumeAt(0x803537Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint left = ctx.R0;
                    uint right = 0u;
                    uint result = unchecked(left - right);
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                }
                // Only a zero result goes on to read the slot. Any other result leaves through the
                // epilogue.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // R1 receives the slot value that the following compares classify.
                    ctx.R1 = Loads.Word(ctx.R13, 0xD103D103u);
                    {
                        // Only Z is tested after this compare, so N is not recomputed and keeps
                        // the value from the previous compare.
                        uint left = ctx.R1;
                        uint right = 25u;
                        uint result = unchecked(left - right);
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                    }
                    // Exactly 25 passes 0x78 to SetFriendRescueMenuState and jumps to the
                    // epilogue. Every other value is tested against the range below.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x78u;
                        ctx.N = unchecked((int)ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803538Fu;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Func.IsUnwinding && !Func.TryResumeAt(0x803538Eu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto lbl_0x80353AC;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // This compare repeats the test against 25 with all four flags set,
                        // because the signed test below needs N and V.
                        uint left = ctx.R1;
                        uint right = 25u;
                        uint result = unchecked(left - right);
                        ctx.N = unchecked((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                    }
                    // N differing from V means signed less-than, and V covers wraparound. For
                    // 0x80000000 the subtraction gives 0x7FFFFFE7 with N clear and V set, so a
                    // negative value counts as below 25 and exits.
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint left = ctx.R1;
                            uint right = 34u;
                            uint result = unchecked(left - right);
                            ctx.N = unchecked((int)result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                        }
                        // Z clear with N equal to V means signed greater-than, so values above 34
                        // exit here.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint left = ctx.R1;
                                uint right = 30u;
                                uint result = unchecked(left - right);
                                ctx.N = unchecked((int)result) < 0;
                                ctx.Z = result == 0;
                                ctx.C = left >= right;
                                ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                            }
                            // The third test sets the lower bound at 30. For example, 32 passes
                            // all three tests, while 27 passes the first two and exits here.
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // The value itself is stored at the word read from 0x203B33C plus
                                // 0x564, and then 0x7B is passed to SetFriendRescueMenuState.
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
                                ctx.R0 = 0x203B33Cu;
                                ctx.R0 = Loads.Word(ctx.R0, 0x18801880u);
                                ctx.R2 = 0x564u;
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = ctx.R2;
                                    uint result = unchecked(lhs + rhs);
                                    ctx.C = result < lhs;
                                    ctx.V = unchecked((((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0u);
                                    ctx.R0 = result;
                                }
                                Memory.Write32(ctx.R0, ctx.R1);
                                ctx.R0 = 0x7Bu;
                                ctx.N = unchecked((int)ctx.R0) < 0;
                                ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80353ADu;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Func.IsUnwinding && !Func.TryResumeAt(0x80353ACu)) return;
                            }
                        }
                    }
                }
                // The shared exit frees the local slot and pops the pushed R14 as the return
                // target.
                lbl_0x80353AC:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 += 4u;
                {
                    uint sp = ctx.R13;
                    {
                        ctx.R0 = Memory.Read32(sp, 0x00000000u);
                        ctx.R13 = sp + 4u;
                    }
                }
                {
                    uint target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    if ((target & ~1u) != returnAddress) {
                        // Targets from 0x08035376 through 0x080353BB throw a JumpError instead of
                        // being dispatched.
                        if (unchecked((target & ~1u) - 0x08035376u < 0x00000046u)) {
                            throw Func.JumpError("sub_8035374", 0x080353B0u, target);
                        }
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
            /// <summary>
            /// Follows the same steps as sub_8035374 with a different band. 25 selects 0x78. Values
            /// 35 to 38 are stored at the word read from 0x203B33C plus 0x564 and select 0x7D.
            /// Every other value makes no SetFriendRescueMenuState call.
            /// </summary>
            public static void sub_80353BC(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                uint entrySp = ctx.R13;
                {
                    Memory.Write32(entrySp - 4u, ctx.R14);
                    ctx.R13 = entrySp - 4u;
                }
                ctx.R13 = unchecked(ctx.R13 - 4u);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80353C7u;
                Funcs.sub_80144A4(ctx);
                if (Func.IsUnwinding && !Func.TryResumeAt(0x80353C6u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint left = ctx.R0;
                    uint right = 0u;
                    uint result = unchecked(left - right);
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // Reads the slot that sub_80144A4 was given. Only a zero return from that call
                    // gets here.
                    ctx.R1 = Loads.Word(ctx.R13, 0xD103D103u);
                    {
                        uint left = ctx.R1;
                        uint right = 25u;
                        uint result = unchecked(left - right);
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                    }
                    // Exactly 25 takes the 0x78 path and jumps straight to the epilogue.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x78u;
                        ctx.N = unchecked((int)ctx.R0) < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80353D7u;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Func.IsUnwinding && !Func.TryResumeAt(0x80353D6u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto lbl_0x80353F4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint left = ctx.R1;
                        uint right = 25u;
                        uint result = unchecked(left - right);
                        ctx.N = unchecked((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                    }
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint left = ctx.R1;
                            // Upper bound 38: a signed value above it exits.
                            uint right = 38u;
                            uint result = unchecked(left - right);
                            ctx.N = unchecked((int)result) < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint left = ctx.R1;
                                // Lower bound 35: values 26 to 34 exit here. For example, 36
                                // passes all three tests.
                                uint right = 35u;
                                uint result = unchecked(left - right);
                                ctx.N = unchecked((int)result) < 0;
                                ctx.Z = result == 0;
                                ctx.C = left >= right;
                                ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                            }
                            if (ctx.N != ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
                                ctx.R0 = 0x203B33Cu;
                                ctx.R0 = Loads.Word(ctx.R0, 0x18801880u);
                                ctx.R2 = 0x564u;
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = ctx.R2;
                                    uint result = unchecked(lhs + rhs);
                                    ctx.C = result < lhs;
                                    ctx.V = unchecked((((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0u);
                                    ctx.R0 = result;
                                }
                                // Stores the slot value, which is still in R1, at the computed
                                // address before passing 0x7D.
                                Memory.Write32(ctx.R0, ctx.R1);
                                ctx.R0 = 0x7Du;
                                ctx.N = unchecked((int)ctx.R0) < 0;
                                ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80353F5u;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Func.IsUnwinding && !Func.TryResumeAt(0x80353F4u)) return;
                            }
                        }
                    }
                }
                // The shared exit frees the local slot and pops the pushed R14.
                lbl_0x80353F4:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 += 4u;
                {
                    uint sp = ctx.R13;
                    {
                        ctx.R0 = Memory.Read32(sp, 0x00000000u);
                        ctx.R13 = sp + 4u;
                    }
                }
                {
                    uint target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    if ((target & ~1u) != returnAddress) {
                        // Targets from 0x080353BE through 0x08035403 throw a JumpError instead of
                        // being dispatched.
                        if (unchecked((target & ~1u) - 0x080353BEu < 0x00000046u)) {
                            throw Func.JumpError("sub_80353BC", 0x080353F8u, target);
                        }
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
            /// <summary>
            /// Keeps its R0 argument in R4 while sub_80144A4 runs. Only if that call returns zero
            /// does it pass the argument on to SetFriendRescueMenuState. The stack slot given to
            /// sub_80144A4 is not read afterwards.
            /// </summary>
            public static void QueueNextFriendRescueState(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                uint entrySp = ctx.R13;
                {
                    // Pushes R4 below R14, so the epilogue pops R4 first and the return target
                    // second. SequentialSaving adjusts the cycle count for the two adjacent
                    // stores.
                    Memory.Write32(entrySp - 8u, ctx.R4);
                    Memory.Write32(entrySp - 4u, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(entrySp - 8u, 2);
                    ctx.R13 = entrySp - 8u;
                }
                // Reserves the local slot whose address becomes R0 for sub_80144A4.
                ctx.R13 = unchecked(ctx.R13 - 4u);
                {
                    // Copies the argument into R4 by adding zero. This sets N and Z from the
                    // argument and always clears C and V, because the result equals lhs.
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint result = unchecked(lhs + rhs);
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = unchecked((((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0u);
                    ctx.R4 = result;
                }
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8035411u;
                Funcs.sub_80144A4(ctx);
                if (Func.IsUnwinding && !Func.TryResumeAt(0x8035410u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint left = ctx.R0;
                    uint right = 0u;
                    uint result = unchecked(left - right);
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = unchecked(((left ^ right) & (left ^ result) & 0x80000000u) != 0u);
                }
                // A nonzero result skips the state change and goes directly to the epilogue.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Moves the kept argument back into R0 the same way, so
                        // SetFriendRescueMenuState receives the value this method was called with.
                        uint lhs = ctx.R4;
                        uint rhs = 0u;
                        uint result = unchecked(lhs + rhs);
                        ctx.N = unchecked((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = unchecked((((lhs ^ result) & (rhs ^ result)) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x803541Bu;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Func.IsUnwinding && !Func.TryResumeAt(0x803541Au)) return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Frees the local slot. The two pops then restore R4 and take the return target,
                // in the order they were pushed.
                ctx.R13 += 4u;
                {
                    uint sp = ctx.R13;
                    {
                        ctx.R4 = Memory.Read32(sp, 0x47004700u);
                        ctx.R13 = sp + 4u;
                    }
                }
                {
                    uint sp = ctx.R13;
                    {
                        ctx.R0 = Memory.Read32(sp, 0x00000000u);
                        ctx.R13 = sp + 4u;
                    }
                }
                {
                    uint target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    if ((target & ~1u) != returnAddress) {
                        // Targets from 0x08035406 through 0x08035421 throw a JumpError instead of
                        // being dispatched.
                        if (unchecked((target & ~1u) - 0x08035406u < 0x0000001Cu)) {
                            throw Func.JumpError("QueueNextFriendRescueState", 0x08035420u, target);
                        }
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
            /// <summary>
            /// Passes 6 to SetFriendRescueMenuState and returns. No local slot is reserved, so the
            /// epilogue pops the saved R14 directly without adjusting R13 first.
            /// </summary>
            public static void sub_8035424(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                uint entrySp = ctx.R13;
                {
                    Memory.Write32(entrySp - 4u, ctx.R14);
                    ctx.R13 = entrySp - 4u;
                }
                ctx.R0 = 0x06u;
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803542Du;
                // The constant in R0 is the only input. N and Z are set from it before the call.
                Funcs.SetFriendRescueMenuState(ctx);
                if (Func.IsUnwinding && !Func.TryResumeAt(0x803542Cu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    {
                        // The word popped here is the R14 pushed at entry, and it becomes the
                        // return target.
                        ctx.R0 = Memory.Read32(sp, 0xB500B500u);
                        ctx.R13 = sp + 4u;
                    }
                }
                {
                    uint target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    if ((target & ~1u) != returnAddress) {
                        // Targets from 0x08035426 through 0x0803542F throw a JumpError.
                        if (unchecked((target & ~1u) - 0x08035426u < 0x0000000Au)) {
                            throw Func.JumpError("sub_8035424", 0x0803542Eu, target);
                        }
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
            /// <summary>
            /// Passes 0x4F to SetFriendRescueMenuState and returns through the same pop-and-jump
            /// epilogue as sub_8035424.
            /// </summary>
            public static void sub_8035430(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                uint entrySp = ctx.R13;
                {
                    Memory.Write32(entrySp - 4u, ctx.R14);
                    ctx.R13 = entrySp - 4u;
                }
                ctx.R0 = 0x4Fu;
                ctx.N = unchecked((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8035439u;
                Funcs.SetFriendRescueMenuState(ctx);
                if (Func.IsUnwinding && !Func.TryResumeAt(0x8035438u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint sp = ctx.R13;
                    {
                        // Pops the saved R14 as the return target. There is no local slot to free
                        // first.
                        ctx.R0 = Memory.Read32(sp, 0x47704770u);
                        ctx.R13 = sp + 4u;
                    }
                }
                {
                    uint target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    if ((target & ~1u) != returnAddress) {
                        // Targets from 0x08035432 through 0x0803543B throw a JumpError.
                        if (unchecked((target & ~1u) - 0x08035432u < 0x0000000Au)) {
                            throw Func.JumpError("sub_8035430", 0x0803543Au, target);
                        }
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
            /// <summary>
            /// Does no work beyond the event poll and the jump cost. The target is R14 itself,
            /// which equals returnAddress once bit 0 is cleared, so IndirectJump runs only if R14
            /// changed after entry.
            /// </summary>
            public static void nullsub_50(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                {
                    // Nothing is pushed or popped, so the return target comes straight from R14.
                    uint target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    if ((target & ~1u) != returnAddress) {
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
            /// <summary>
            /// Has the same body as nullsub_50: it polls for events, charges one fetch and the
            /// jump, and returns to R14.
            /// </summary>
            public static void nullsub_51(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Func.HandleEvents(ctx);
                }
                {
                    // As above, IndirectJump is reached only if R14 no longer matches its value at
                    // entry.
                    uint target = ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, unchecked((target & 1u) != 0));
                    if ((target & ~1u) != returnAddress) {
                        Func.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
