/*
 * These three methods share one pattern. Each pushes its return link, reserves a 4-byte stack
 * slot, passes the slot's address in R0 to sub_80144A4, and does nothing more unless that call
 * leaves R0 equal to zero. When it does, the method chooses a state number and passes it in R0 to
 * SetFriendRescueCounterState. The first two choose from the word left in the slot, combined with
 * the word at offset 1336 of a base object whose pointer is read from address 33796800. The third
 * chooses from fields of that base object alone. Guest registers and flags live in the shared
 * RecompContext, guest time accumulates in Scheduler.Cycles, and each method ends by popping its
 * saved link and either returning or jumping through it.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Original function: sub_8029208 (Address: 0x08029208)
        /// </summary>
        public static void sub_8029208(RecompContext ctx)
        {
            // Bit 0 of a link value only marks Thumb state, so it is cleared here. The epilogue
            // compares the popped link against this value to choose between a plain return and an
            // indirect jump.
            uint saved_lr = ctx.R14 & ~1u;
            // The prologue's cycles are charged before the deadline check. This is the only place
            // the method compares against NextEvent, so the calls and branches below add cycles
            // without servicing events.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            // The push is full-descending: R14 is written 4 bytes below SP, then SP drops to that
            // word.
            Memory.Write32(_sp - 4, (uint)ctx.R14);
            ctx.R13 = _sp - 4;
            // Stack: 4 bytes (r14)
            ctx.R13 -= 4; ctx.R0 = ctx.R13;
            // SP was lowered a second time above, so the reserved slot sits at the new SP. R0
            // holds its address, and that is the only argument sub_80144A4 receives.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // The link value is the return point 0x8029212 with bit 0 set for Thumb.
            ctx.R14 = 0x8029213;
            // BLH: sub_80144A4
            Funcs.sub_80144A4(ctx);
            // If an unwind is in progress and TryResumeAt rejects this return point, the method
            // returns at once without its epilogue. R13 then still covers the pushed link and the
            // slot.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029212)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
            // This compares R0 with zero. Any nonzero result, for example 1, skips the whole body
            // and goes straight to the epilogue.
            uint _i23 = ctx.R0, _i24 = 0;
            uint _i1 = _i23 - _i24;
            ctx.N = (int)_i1 < 0;
            ctx.Z = _i1 == 0;
            ctx.C = _i23 >= _i24;
            // Overflow is set when the operands differ in sign and the result's sign differs from
            // the first operand's. With a subtrahend of 0 it is always false.
            ctx.V = ((int)((_i23 ^ _i24) & (_i23 ^ _i1))) < 0;

            if (!ctx.Z) // BNE (taken)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            else // BNE (not taken)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R2 takes the word from the stack slot, and its value selects every case below.
                // The compare with 14 updates N, Z and V but not C, which is all that BGT needs.
                ctx.R2 = Loads.Word(ctx.R13, 0xDC04DC04);
                uint _i25 = ctx.R2, _i26 = 14;
                uint _i2 = _i25 - _i26;
                ctx.N = (int)_i2 < 0;
                ctx.Z = _i2 == 0;
                ctx.V = ((int)((_i25 ^ _i26) & (_i25 ^ _i2))) < 0;

                // BGT is a signed greater-than test: Z must be clear and N must equal V. For 15
                // the difference is 1, so it is taken. For 14, Z is set, so it is not. For
                // 0xFFFFFFFF, N=1 and V=0, so that value counts as -1 and goes to the lower
                // branch.
                if (!ctx.Z && ctx.N == ctx.V) // BGT (taken)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                    // Among values above 14, only 15 does anything. A value of 16, for example,
                    // reaches the branch at 132 and only adds cycles.
                    uint _i31 = ctx.R2, _i32 = 15;
                    uint _i3 = _i31 - _i32;
                    ctx.N = (int)_i3 < 0;
                    ctx.Z = _i3 == 0;
                    ctx.C = _i31 >= _i32;
                    ctx.V = ((int)((_i31 ^ _i32) & (_i31 ^ _i3))) < 0;

                    if (ctx.Z) // BEQ (taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        // The cost of the straight-line block that follows is charged up front as
                        // one sum.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 2, 2);
                        // The word stored at the fixed address 33796800 becomes R0, the base
                        // pointer for the store and load below.
                        ctx.R0 = 33796800;
                        ctx.R0 = Loads.Word(ctx.R0, 0x18C118C1);
                        ctx.R3 = 1332;
                        ctx.R1 = ctx.R0 + ctx.R3;
                        // This stores R2, which is 15 on this path, at base+1332.
                        Memory.Write32(ctx.R1, (uint)ctx.R2);
                        ctx.R1 = 167;
                        // 167 shifted left by 3 is 1336, so the next load reads the word at
                        // base+1336, four bytes past the one just written.
                        ctx.R1 <<= 3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 0xD006D006);
                        // Only Z, C and V are updated here, and the branch below reads Z alone.
                        uint _i4 = ctx.R0, _i38 = 0;
                        uint _i5 = _i4 - _i38;
                        ctx.Z = _i5 == 0;
                        ctx.C = _i4 >= _i38;
                        ctx.V = ((int)((_i4 ^ _i38) & (_i4 ^ _i5))) < 0;

                        if (ctx.Z) // BEQ (taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                            // State 38 is passed in R0. N and Z are set as a flag-setting move
                            // would set them, both false for a nonzero constant.
                            ctx.R0 = 38;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            ctx.R14 = 0x802928F;
                            // BLH: SetFriendRescueCounterState
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802928E)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        }
                        else // BEQ (not taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                            // The word at base+1336 was nonzero. Only the value 2 selects state
                            // 58; any other value leaves the state unchanged.
                            uint _i39 = ctx.R0, _i40 = 2;
                            uint _i6 = _i39 - _i40;
                            ctx.N = (int)_i6 < 0;
                            ctx.Z = _i6 == 0;
                            ctx.C = _i39 >= _i40;
                            ctx.V = ((int)((_i39 ^ _i40) & (_i39 ^ _i6))) < 0;

                            if (ctx.Z) // BEQ (taken)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                                ctx.R0 = 58;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x8029297;
                                // BLH: SetFriendRescueCounterState
                                Funcs.SetFriendRescueCounterState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029296)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            }
                            else // BEQ (not taken)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            }
                        }
                    }
                    else // BEQ (not taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    }
                }
                else // BGT (not taken)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                    // This branch is reached for R2 of 14 or less, signed. The compare with 13
                    // sets only N and V, which is enough for BGE.
                    uint _i27 = ctx.R2, _i28 = 13;
                    uint _i7 = _i27 - _i28;
                    ctx.N = (int)_i7 < 0;
                    ctx.V = ((int)((_i27 ^ _i28) & (_i27 ^ _i7))) < 0;

                    // BGE is a signed greater-or-equal test, N equal to V. Together with the
                    // failed greater-than-14 test above, it is taken only for 13 and 14.
                    if (ctx.N == ctx.V) // BGE (taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 2, 2);
                        ctx.R0 = 33796800;
                        ctx.R0 = Loads.Word(ctx.R0, 0x18421842);
                        ctx.R1 = 1332;
                        ctx.R2 = ctx.R0 + ctx.R1;
                        ctx.R1 = 13;
                        // The constant 13 is stored at base+1332, not R2, so a slot value of 14 is
                        // recorded as 13. R2 is reused here as the address register.
                        Memory.Write32(ctx.R2, (uint)ctx.R1);
                        ctx.R3 = 167;
                        ctx.R3 <<= 3;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        // This is the same base+1336 word the 15 case reads. Zero selects state 4
                        // and 2 selects state 48.
                        ctx.R0 = Loads.Word(ctx.R0, 0xD007D007);
                        uint _i0 = ctx.R0, _i33 = 0;
                        uint _i8 = _i0 - _i33;
                        ctx.Z = _i8 == 0;
                        ctx.C = _i0 >= _i33;
                        ctx.V = ((int)((_i0 ^ _i33) & (_i0 ^ _i8))) < 0;

                        if (ctx.Z) // BEQ (taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                            ctx.R0 = 4;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            ctx.R14 = 0x802925B;
                            // BLH: SetFriendRescueCounterState
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802925A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        }
                        else // BEQ (not taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                            uint _i34 = ctx.R0, _i35 = 2;
                            uint _i9 = _i34 - _i35;
                            ctx.N = (int)_i9 < 0;
                            ctx.Z = _i9 == 0;
                            ctx.C = _i34 >= _i35;
                            ctx.V = ((int)((_i34 ^ _i35) & (_i34 ^ _i9))) < 0;

                            if (ctx.Z) // BEQ (taken)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                                ctx.R0 = 48;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                                ctx.R14 = 0x8029263;
                                // BLH: SetFriendRescueCounterState
                                Funcs.SetFriendRescueCounterState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029262)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            }
                            else // BEQ (not taken)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            }
                        }
                    }
                    else // BGE (not taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                        // This branch covers R2 below 13, signed, including values whose top bit
                        // is set. Only 10 leads to a call.
                        uint _i29 = ctx.R2, _i30 = 10;
                        uint _i10 = _i29 - _i30;
                        ctx.N = (int)_i10 < 0;
                        ctx.Z = _i10 == 0;
                        ctx.C = _i29 >= _i30;
                        ctx.V = ((int)((_i29 ^ _i30) & (_i29 ^ _i10))) < 0;

                        if (ctx.Z) // BEQ (taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                            // State 1 is chosen. Unlike the other calls, this path adds no cycles
                            // after the call before reaching the epilogue.
                            ctx.R0 = 1;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            ctx.R14 = 0x802929F;
                            // BLH: SetFriendRescueCounterState
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802929E)) return;
                        }
                        else // BEQ (not taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        }
                    }
                }
            }

            // Every path joins here. Adding 4 to R13 releases the slot, and the block below pops
            // the pushed link.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            {
                uint _addr = ctx.R13;
                // R0 receives the pushed link, replacing whatever value the body left in R0.
                ctx.R0 = Memory.Read32(_addr, 0xB500B500);
                ctx.R13 = _addr + 4;
            }
            // The jump cost depends on the target address and on whether its Thumb bit is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // Normally the popped link equals saved_lr and the method just returns. A differing
            // target inside this method's own range 0x802920A to 0x80292A3 throws JumpError,
            // naming 0x80292A2 as the jump site; any other target is passed to IndirectJump.
            if ((ctx.R0 & ~1u) != saved_lr)
            {
                if ((ctx.R0 & ~1u) >= 0x802920A && (ctx.R0 & ~1u) <= 0x80292A3)
                    throw Recomp.JumpError("sub_8029208", 0x80292A2, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }

        /// <summary>
        /// Original function: sub_80292A4 (Address: 0x080292A4)
        /// </summary>
        public static void sub_80292A4(RecompContext ctx)
        {
            // The prologue, slot reservation, call and zero test follow the same steps as
            // sub_8029208, with this method's own return points.
            uint saved_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 4, (uint)ctx.R14);
            ctx.R13 = _sp - 4;
            // Stack: 4 bytes (r14)
            ctx.R13 -= 4; ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x80292AF;
            // BLH: sub_80144A4
            Funcs.sub_80144A4(ctx);
            // As in the first method, a rejected resume point returns immediately and leaves the
            // link and slot on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80292AE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
            uint _i50 = ctx.R0, _i51 = 0;
            uint _i1 = _i50 - _i51;
            ctx.N = (int)_i1 < 0;
            ctx.Z = _i1 == 0;
            ctx.C = _i50 >= _i51;
            ctx.V = ((int)((_i50 ^ _i51) & (_i50 ^ _i1))) < 0;

            if (!ctx.Z) // BNE (taken)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            else // BNE (not taken)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The slot word is read into R0. The compare with 8 updates only Z, which is the
                // one flag the next branch tests.
                ctx.R0 = Loads.Word(ctx.R13, 0xD002D002);
                uint _i52 = ctx.R0, _i53 = 8;
                uint _i2 = _i52 - _i53;
                ctx.Z = _i2 == 0;

                // This path handles a slot value of exactly 8. It loads the base pointer from
                // 33796800, then the word at base+1336. Unlike sub_8029208, it stores nothing at
                // base+1332.
                if (ctx.Z) // BEQ (taken)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    ctx.R0 = 33796800;
                    ctx.R0 = Loads.Word(ctx.R0, 0x00C900C9);
                    ctx.R1 = 167;
                    ctx.R1 <<= 3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 0xD001D001);
                    uint _i56 = ctx.R0, _i57 = 0;
                    uint _i3 = _i56 - _i57;
                    // Z is true when the word at base+1336 is zero.
                    ctx.Z = _i3 == 0;
                    ctx.C = _i56 >= _i57;
                    ctx.V = ((int)((_i56 ^ _i57) & (_i56 ^ _i3))) < 0;

                    // On this branch Z stays set from the zero compare, so control reaches the
                    // shared test at 335 with Z true.
                    if (ctx.Z) // BEQ (taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    }
                    else // BEQ (not taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                        // A nonzero word is compared with 2. Z ends up true only if it equals 2.
                        uint _i58 = ctx.R0, _i59 = 2;
                        uint _i4 = _i58 - _i59;
                        ctx.N = (int)_i4 < 0;
                        ctx.Z = _i4 == 0;
                        ctx.C = _i58 >= _i59;
                        ctx.V = ((int)((_i58 ^ _i59) & (_i58 ^ _i4))) < 0;

                        if (!ctx.Z) // BNE (taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        }
                    }

                    // This test merges two routes: Z is true when the word at base+1336 is 0 or 2,
                    // and both give state 5. For a word of 2, Z is set at 325, so state 5 follows.
                    // For a word of 3, Z is clear and the call is skipped.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                        ctx.R0 = 5;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        // The link is the return point 0x80292D8 with the Thumb bit set.
                        ctx.R14 = 0x80292D9;
                        // BLH: SetFriendRescueCounterState
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80292D8)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    }
                }
                else // BEQ (not taken)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                    // Any slot value other than 8 reaches this compare. Only 10 selects state 1;
                    // any other value only adds cycles.
                    uint _i54 = ctx.R0, _i55 = 10;
                    uint _i5 = _i54 - _i55;
                    ctx.N = (int)_i5 < 0;
                    ctx.Z = _i5 == 0;
                    ctx.C = _i54 >= _i55;
                    ctx.V = ((int)((_i54 ^ _i55) & (_i54 ^ _i5))) < 0;

                    if (ctx.Z) // BEQ (taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                        ctx.R0 = 1;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        ctx.R14 = 0x80292E7;
                        // BLH: SetFriendRescueCounterState
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80292E6)) return;
                    }
                    else // BEQ (not taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    }
                }
            }

            // The epilogue matches the first method's: it releases the slot, pops the link into R0
            // and checks the link against saved_lr.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            {
                uint _addr = ctx.R13;
                ctx.R0 = Memory.Read32(_addr, 0xB500B500);
                ctx.R13 = _addr + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != saved_lr)
            {
                // This method's own range is 0x80292A6 to 0x80292EB, and JumpError reports
                // 0x80292EA as the jump site.
                if ((ctx.R0 & ~1u) >= 0x80292A6 && (ctx.R0 & ~1u) <= 0x80292EB)
                    throw Recomp.JumpError("sub_80292A4", 0x80292EA, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }

        /// <summary>
        /// Original function: sub_80292EC (Address: 0x080292EC)
        /// </summary>
        public static void sub_80292EC(RecompContext ctx)
        {
            // The prologue and the call to sub_80144A4 match the other two methods. This method
            // never reads back the slot word.
            uint saved_lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _sp = ctx.R13;
            Memory.Write32(_sp - 4, (uint)ctx.R14);
            ctx.R13 = _sp - 4;
            // Stack: 4 bytes (r14)
            ctx.R13 -= 4; ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 0x80292F7;
            // BLH: sub_80144A4
            Funcs.sub_80144A4(ctx);
            // A rejected resume point during an unwind returns without the epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80292F6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
            uint _i64 = ctx.R0, _i65 = 0;
            uint _i1 = _i64 - _i65;
            ctx.N = (int)_i1 < 0;
            ctx.Z = _i1 == 0;
            ctx.C = _i64 >= _i65;
            ctx.V = ((int)((_i64 ^ _i65) & (_i64 ^ _i1))) < 0;

            if (!ctx.Z) // BNE (taken)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            else // BNE (not taken)
            {
                // R1 becomes the base pointer read from address 33796800, and R0 the word at
                // base+0x44 (68). R1 keeps the base for the later 1336 offset.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 33796800;
                ctx.R1 = Loads.Word(ctx.R0, 0x28002800);
                ctx.R0 = Loads.Word(ctx.R1 + 0x44, 0xD113D113);
                uint _i66 = ctx.R0, _i67 = 0;
                uint _i2 = _i66 - _i67;
                ctx.N = (int)_i2 < 0;
                ctx.Z = _i2 == 0;
                ctx.C = _i66 >= _i67;
                ctx.V = ((int)((_i66 ^ _i67) & (_i66 ^ _i2))) < 0;

                // A nonzero word at base+0x44 takes priority: the error print runs first, then
                // state 7 is set. The base+1336 word is not consulted on this path.
                if (!ctx.Z) // BNE (taken)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    // PrintFriendRescueCounterError is entered with R0 still holding the nonzero
                    // base+0x44 word and R1 holding the base pointer.
                    ctx.R14 = 0x8029331;
                    // BLH: PrintFriendRescueCounterError
                    Funcs.PrintFriendRescueCounterError(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029330)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                    // State 7 is loaded into R0 only after the print call returns, so R0 as the
                    // print left it is discarded.
                    ctx.R0 = 7;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    ctx.R14 = 0x8029337;
                    // BLH: SetFriendRescueCounterState
                    Funcs.SetFriendRescueCounterState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029336)) return;
                }
                else // BNE (not taken)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Here base+0x44 was zero. R1 still holds the base, and 167 shifted left by 3
                    // gives the 1336 offset.
                    ctx.R2 = 167;
                    ctx.R2 <<= 3;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R0, 0xD005D005);
                    uint _i68 = ctx.R0, _i69 = 0;
                    uint _i3 = _i68 - _i69;
                    ctx.Z = _i3 == 0;
                    ctx.C = _i68 >= _i69;
                    ctx.V = ((int)((_i68 ^ _i69) & (_i68 ^ _i3))) < 0;

                    // A zero word at base+1336 selects state 35.
                    if (ctx.Z) // BEQ (taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                        ctx.R0 = 35;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        ctx.R14 = 0x8029323;
                        // BLH: SetFriendRescueCounterState
                        Funcs.SetFriendRescueCounterState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8029322)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    }
                    else // BEQ (not taken)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                        // A nonzero word selects state 55 only when it equals 2; any other value
                        // adds branch cycles and changes no state.
                        uint _i70 = ctx.R0, _i71 = 2;
                        uint _i4 = _i70 - _i71;
                        ctx.N = (int)_i4 < 0;
                        ctx.Z = _i4 == 0;
                        ctx.C = _i70 >= _i71;
                        ctx.V = ((int)((_i70 ^ _i71) & (_i70 ^ _i4))) < 0;

                        if (ctx.Z) // BEQ (taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                            ctx.R0 = 55;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                            ctx.R14 = 0x802932B;
                            // BLH: SetFriendRescueCounterState
                            Funcs.SetFriendRescueCounterState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802932A)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        }
                        else // BEQ (not taken)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                        }
                    }
                }
            }

            // The epilogue releases the slot and pops the link into R0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4;
            {
                uint _addr = ctx.R13;
                ctx.R0 = Memory.Read32(_addr, 0xB500B500);
                ctx.R13 = _addr + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // This method's range is 0x80292EE to 0x802933B, and JumpError reports 0x802933A as
            // the jump site. Any other differing link goes to IndirectJump.
            if ((ctx.R0 & ~1u) != saved_lr)
            {
                if ((ctx.R0 & ~1u) >= 0x80292EE && (ctx.R0 & ~1u) <= 0x802933B)
                    throw Recomp.JumpError("sub_80292EC", 0x802933A, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
            return;
        }
    }
}
