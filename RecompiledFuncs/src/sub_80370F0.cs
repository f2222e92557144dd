/*
 * Runs one emulated ARM routine on the shared RecompContext. It pushes R4, R5 and R14, reserves a
 * one-word local slot holding 4, and dispatches on the 32-bit state word at offset 8 of a
 * structure whose address is loaded from the base in R4. State 0 and state 2 call sub_80130A8 and
 * perhaps sub_8013114, then test the local slot; state 0 then either calls sub_8037748 or sets the
 * state to 1, and state 2 may set it to 4 before sub_8037748. State 1 calls sub_80376CC, sets the
 * state to 2 and calls sub_80371B8, while any state of 3 or more goes straight to the epilogue. R0
 * is returned as R5 (65500 unless replaced), or as 41 on one state-2 path, and every step adds its
 * cost to the global Cycles counter.
 */
using Microsoft.VisualBasic;
using System;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80370F0(RecompContext ctx)
        {
            // The return address with bit 0 cleared; the epilogue compares the popped destination
            // against it to choose between a plain return and an indirect jump.
            uint ____ret_pc = (uint)(ctx.R14 & ~1u);
            // The entry cost is charged first, and pending scheduler events are serviced only here
            // at entry, not after any later cycle additions in this method.
            Cycles += 4 + ROMFetch(4, 4, 2, 4, 0);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 below the stack pointer in ascending order, so R4 lands
            // lowest; SequentialSaving then subtracts cycles for the three-word burst.
            uint addr3758 = (uint)(ctx.R13);
            Write32((uint)(addr3758 - 12), (uint)ctx.R4);
            Write32((uint)(addr3758 - 8), (uint)ctx.R5);
            Write32((uint)(addr3758 - 4), (uint)ctx.R14);
            Cycles -= SequentialSaving((uint)(addr3758 - 12), 3);
            // Two separate decrements: 12 for the pushed registers, then 4 for a local word at the
            // new stack pointer, whose address later becomes sub_8013114's R1 argument.
            ctx.R13 = (uint)(ctx.R13 - 12);
            ctx.R13 = (uint)(ctx.R13 - 4);
            // Seeds the local slot with 4; if sub_8013114 is skipped or leaves the slot at 4, the
            // later comparison with 4 takes the sub_8037748 branch.
            ctx.R0 = 4;
            Write32(ctx.R13, (uint)ctx.R0);
            // R5 holds the default return value 65500, copied into R0 at Label8372391 unless a
            // path replaces R5 or jumps past that label.
            ctx.R5 = 65500;
            // R4 keeps this base for the rest of the method; R1 gets the structure pointer loaded
            // from it and R0 the state word at offset 8.
            ctx.R4 = 33796956;
            ctx.R1 = Word(ctx.R4, 671164417);
            ctx.R0 = Word((uint)(ctx.R1 + 8), 3491876897);
            uint u8372106 = ctx.R0;
            uint u8372108 = 1;
            // Subtraction flags: C means no borrow (first operand unsigned at least the second),
            // and V means signed overflow, when the operands differ in sign and the result's sign
            // differs from the first operand's.
            uint u8372110 = (uint)(u8372106 - u8372108);
            ctx.N = (int)u8372110 < 0;
            ctx.Z = u8372110 == 0;
            ctx.C = u8372106 >= u8372108;
            ctx.V = (int)((u8372106 ^ u8372108) & (u8372106 ^ u8372110)) < 0;
            // Equal to 1: only the branch cost is charged, and control drops past this if/else to
            // the state-1 code.
            if (ctx.Z)
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    // Unsigned test against 1: carry clear means state 0, which leaves this block
                    // for the state-0 code; state 3, for example, sets carry, fails the equality
                    // test with 2 and goes straight to the epilogue returning 65500.
                    uint u8372114 = ctx.R0;
                    uint u8372120 = 1;
                    ctx.C = u8372114 >= u8372120;
                    if (!ctx.C)
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // Only Z is computed because only equality with 2 matters here; state 2
                        // jumps to Label8372136.
                        uint u8372127 = (uint)(ctx.R0 - 2);
                        ctx.Z = u8372127 == 0;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto Label8372136;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto Label8372391;
                    }
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    // State 0: sub_80130A8 receives the structure address plus 28 in R0.
                    ctx.R0 = ctx.R1;
                    uint u8372141 = ctx.R0;
                    uint u8372143 = 28;
                    uint u8372145 = (uint)(u8372141 + u8372143);
                    // Addition flags: C is set when the unsigned sum wraps below the first
                    // operand, V when both operands share a sign the sum lacks.
                    ctx.N = (int)u8372145 < 0;
                    ctx.Z = u8372145 == 0;
                    ctx.C = u8372145 < u8372141;
                    ctx.V = (int)((u8372141 ^ u8372145) & (u8372143 ^ u8372145)) < 0;
                    ctx.R0 = u8372145;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the resume address with bit 0 set; if unwinding is in progress
                    // after the call and TryResumeAt rejects the matching even address, the method
                    // returns at once, skipping the epilogue and the stack restore.
                    ctx.R14 = 134443297;
                    Funcs.sub_80130A8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443296))
                        return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        // Shifting left by 24 keeps only the low byte of the call's result, so the
                        // result counts as zero only when bits 0-7 are clear; a nonzero byte skips
                        // sub_8013114.
                        ctx.R0 = ctx.R0 << 24;
                        uint u8372154 = ctx.R0;
                        ctx.Z = u8372154 == 0;
                        if (!ctx.Z)
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        else
                        {
                            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                            {
                                // The structure pointer is reloaded through R4 instead of reusing
                                // R1 across the call; sub_8013114 gets that address plus 28 in R0
                                // and the local slot's address in R1.
                                ctx.R0 = Word(ctx.R4, 1181304425);
                                uint u8372150 = ctx.R0;
                                uint u8372147 = 28;
                                uint u8372149 = (uint)(u8372150 + u8372147);
                                ctx.N = (int)u8372149 < 0;
                                ctx.Z = u8372149 == 0;
                                ctx.C = u8372149 < u8372150;
                                ctx.V = (int)((u8372150 ^ u8372149) & (u8372147 ^ u8372149)) < 0;
                                ctx.R0 = u8372149;
                                ctx.R1 = ctx.R13;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134443313;
                                Funcs.sub_8013114(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443312))
                                    return;
                            }
                        }
                    }
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Reads back the local slot; a value of 4 leads to sub_8037748 and then the
                    // epilogue.
                    ctx.R0 = Word(ctx.R13, 3506622722);
                    uint u8372158 = ctx.R0;
                    uint u8372160 = 4;
                    uint u8372162 = (uint)(u8372158 - u8372160);
                    ctx.N = (int)u8372162 < 0;
                    ctx.Z = u8372162 == 0;
                    ctx.C = u8372158 >= u8372160;
                    ctx.V = (int)((u8372158 ^ u8372160) & (u8372158 ^ u8372162)) < 0;
                    if (!ctx.Z)
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        {
                            ctx.R14 = 134443323;
                            Funcs.sub_8037748(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443322))
                                return;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto Label8372391;
                    }
                    Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
                    {
                        // Any other slot value stores 1 into the state word at offset 8, then
                        // sub_8037900 runs before the method leaves through Label8372391.
                        ctx.R1 = Word(ctx.R4, 1619550344);
                        uint u8372364 = 1;
                        ctx.N = (int)u8372364 < 0;
                        ctx.Z = u8372364 == 0;
                        ctx.R0 = u8372364;
                        Write32((uint)(ctx.R1 + 8), (uint)ctx.R0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134443335;
                        Funcs.sub_8037900(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443334))
                            return;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto Label8372391;
                }
            }
            // State 1: sub_80376CC runs, then 2 is stored into the state word and sub_80371B8 is
            // called before leaving through Label8372391.
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134443341;
                Funcs.sub_80376CC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443340))
                    return;
            }
            Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
            {
                ctx.R1 = Word(ctx.R4, 1619550344);
                uint u8372385 = 2;
                ctx.N = (int)u8372385 < 0;
                ctx.Z = u8372385 == 0;
                ctx.R0 = u8372385;
                Write32((uint)(ctx.R1 + 8), (uint)ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134443351;
                Funcs.sub_80371B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443350))
                    return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto Label8372391;
        Label8372136:
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // State 2 reads the structure's first word; R1 still holds the pointer here because no
            // call has run on this path.
            ctx.R0 = Word(ctx.R1, 3624523785);
            uint u8372166 = ctx.R0;
            uint u8372168 = 1;
            uint u8372170 = (uint)(u8372166 - u8372168);
            ctx.Z = u8372170 == 0;
            ctx.C = u8372166 >= u8372168;
            // Carry set with Z clear means the word is above 1 unsigned, which goes to the common
            // code that reloads R4; for 0 or 1, the word at offset 4 is checked next, and any
            // nonzero value there also goes to that code.
            if (ctx.C && !ctx.Z)
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                {
                    ctx.R0 = Word(ctx.R1 + 4, 3506884870);
                    uint u8372173 = ctx.R0;
                    uint u8372175 = 0;
                    uint u8372177 = (uint)(u8372173 - u8372175);
                    ctx.Z = u8372177 == 0;
                    ctx.C = u8372173 >= u8372175;
                    ctx.V = (int)((u8372173 ^ u8372175) & (u8372173 ^ u8372177)) < 0;
                    if (!ctx.Z)
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    else
                    {
                        // With both words passed, sub_8037C10 is called with R0 = 0; a nonzero
                        // result goes on to the common code.
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint u8372180 = 0;
                        ctx.N = (int)u8372180 < 0;
                        ctx.Z = u8372180 == 0;
                        ctx.R0 = u8372180;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134443371;
                        Funcs.sub_8037C10(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443370))
                            return;
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint u8372182 = ctx.R0;
                            uint u8372184 = 0;
                            uint u8372186 = (uint)(u8372182 - u8372184);
                            ctx.Z = u8372186 == 0;
                            ctx.C = u8372182 >= u8372184;
                            ctx.V = (int)((u8372182 ^ u8372184) & (u8372182 ^ u8372186)) < 0;
                            if (!ctx.Z)
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            else
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                // A zero result sets R0 to 41 and jumps directly to Label8372201,
                                // skipping the copy of R5, so 41 is the return value.
                                uint u8372189 = 41;
                                ctx.N = (int)u8372189 < 0;
                                ctx.Z = u8372189 == 0;
                                ctx.R0 = u8372189;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto Label8372201;
                            }
                        }
                    }
                }
            }
            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
            // Common state-2 code: R4 is set to the same base again, and the same sub_80130A8 and
            // sub_8013114 sequence as state 0 runs on the structure address plus 28.
            ctx.R4 = 33796956;
            ctx.R0 = Word(ctx.R4, 4158388187);
            uint u8372191 = ctx.R0;
            uint u8372193 = 28;
            uint u8372195 = (uint)(u8372191 + u8372193);
            ctx.N = (int)u8372195 < 0;
            ctx.Z = u8372195 == 0;
            ctx.C = u8372195 < u8372191;
            ctx.V = (int)((u8372191 ^ u8372195) & (u8372193 ^ u8372195)) < 0;
            ctx.R0 = u8372195;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134443389;
            Funcs.sub_80130A8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443388))
                return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint u8372205 = ctx.R0;
            ctx.Z = u8372205 == 0;
            if (!ctx.Z)
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                {
                    ctx.R0 = Word(ctx.R4, 1181304425);
                    uint u8372201 = ctx.R0;
                    uint u8372198 = 28;
                    uint u8372200 = (uint)(u8372201 + u8372198);
                    ctx.N = (int)u8372200 < 0;
                    ctx.Z = u8372200 == 0;
                    ctx.C = u8372200 < u8372201;
                    ctx.V = (int)((u8372201 ^ u8372200) & (u8372198 ^ u8372200)) < 0;
                    ctx.R0 = u8372200;
                    ctx.R1 = ctx.R13;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134443405;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443404))
                        return;
                }
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // A local slot equal to 4 skips straight to sub_8037748 with R5 unchanged; any other
            // value runs the block below first.
            ctx.R0 = Word(ctx.R13, 3490238472);
            uint u8372207 = ctx.R0;
            uint u8372209 = 4;
            uint u8372211 = (uint)(u8372207 - u8372209);
            ctx.N = (int)u8372211 < 0;
            ctx.Z = u8372211 == 0;
            ctx.C = u8372207 >= u8372209;
            ctx.V = (int)((u8372207 ^ u8372209) & (u8372207 ^ u8372211)) < 0;
            if (ctx.Z)
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            else
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // PlayMenuSoundEffect receives 3 in R0, then sub_8037798 is called with
                    // whatever R0 holds afterwards.
                    uint u8372214 = 3;
                    ctx.N = (int)u8372214 < 0;
                    ctx.Z = u8372214 == 0;
                    ctx.R0 = u8372214;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134443417;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443416))
                        return;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                {
                    ctx.R14 = 134443421;
                    Funcs.sub_8037798(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443420))
                        return;
                }
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                {
                    // Adding 0 copies sub_8037798's R0 into R5 while setting flags, so that result
                    // replaces 65500 as the return value.
                    uint u8372216 = ctx.R0;
                    uint u8372218 = 0;
                    uint u8372220 = (uint)(u8372216 + u8372218);
                    ctx.C = u8372220 < u8372216;
                    ctx.V = (int)((u8372216 ^ u8372220) & (u8372218 ^ u8372220)) < 0;
                    ctx.R5 = u8372220;
                }
                // The state word is reached again through R4 and set to 4; sub_8037748 then runs
                // on both branches of the slot test.
                ctx.R1 = Word(ctx.R4, 1619550344);
                uint u8372231 = 4;
                ctx.N = (int)u8372231 < 0;
                ctx.Z = u8372231 == 0;
                ctx.R0 = u8372231;
                Write32((uint)(ctx.R1 + 8), (uint)ctx.R0);
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            {
                ctx.R14 = 134443433;
                Funcs.sub_8037748(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134443432))
                return;
            }
        Label8372391:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // Copies R5 into R0 as the return value by adding 0 and sets all four flags; paths
            // that jump to Label8372201 bypass this copy.
            uint u8372235 = ctx.R5;
            uint u8372237 = 0;
            uint u8372239 = (uint)(u8372235 + u8372237);
            ctx.N = (int)u8372239 < 0;
            ctx.Z = u8372239 == 0;
            ctx.C = u8372239 < u8372235;
            ctx.V = (int)((u8372235 ^ u8372239) & (u8372237 ^ u8372239)) < 0;
            ctx.R0 = u8372239;
        Label8372201:
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = (uint)(ctx.R13 + 4);
            var addr3756 = ctx.R13;
            ctx.R4 = Read32((uint)(addr3756), 1191724808);
            ctx.R5 = Read32((uint)(addr3756 + 4), 1191724808);
            Cycles -= SequentialSaving(addr3756, 2);
            ctx.R13 = (uint)(addr3756 + 8);
            var addr3757 = ctx.R13;
            ctx.R1 = Read32((uint)(addr3757), 0);
            ctx.R13 = (uint)(addr3757 + 4);
            var dest = ctx.R1;
            Cycles += JumpCycles(dest, (dest & 1) != 0);
            // A destination equal to the saved return address needs no further action, so the
            // method just returns; otherwise a destination in the 198 values starting at 134443250
            // raises JumpError, and any other goes to IndirectJump.
            if ((dest & ~1u) != ____ret_pc)
            {
                if ((dest & ~1u) - 134443250u < 198u)
                    throw Recomp.JumpError("sub_80370F0", 134443440, dest);
                Recomp.IndirectJump(ctx, dest);
            }
        }
    }
}
