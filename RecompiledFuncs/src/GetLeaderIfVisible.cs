/*
 * Takes an entity pointer in R0 and returns in R0 the pointer GetLeader yields when a chain of
 * checks passes, or zero otherwise. It saves R4, R5 and the link register on the emulated stack.
 * It keeps the entity in R5 and the GetLeader result in R4 across the calls to GetLeader,
 * GetTreatmentBetweenMonsters and CanTargetEntity, and charges estimated cycles to the scheduler
 * after each step. Any failed check falls through to the shared zero-return path. The epilogue
 * pops the saved return address and either returns normally, throws or hands off to an indirect
 * jump.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using RecompiledFuncs;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void GetLeaderIfVisible(LibRecomp.RecompContext ctx)
            {
                // Return address the caller expects, with bit 0 cleared so it can be compared with
                // the popped target at the end; bit 0 only marks the instruction set state.
                uint _ra = ctx.R14 & ~1u;
                // Set only on the one path where every check passes; every other path leaves it
                // false, and the shared tail then sets R0 to zero.
                bool leaderVisible = false;
                AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // Pending scheduler events are serviced once on entry, before any register or
                // memory work, when the charged cycles reach the next event time.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                // R4, R5 and R14 are stored at ascending addresses below the current stack
                // pointer. R4 ends up at the new R13, R5 at R13+4 and the return address at R13+8,
                // which is the layout the epilogue reads back.
                uint tmp_GetLeaderIfVisible_0 = ctx.R13;
                Write32((tmp_GetLeaderIfVisible_0 - 12), ctx.R4);
                Write32((tmp_GetLeaderIfVisible_0 - 8), ctx.R5);
                Write32((tmp_GetLeaderIfVisible_0 - 4), ctx.R14);
                // Refunds the cycles saved because the three stores are consecutive word accesses.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving((tmp_GetLeaderIfVisible_0 - 12), 3);
                ctx.R13 = tmp_GetLeaderIfVisible_0 - 12;
                // The entity argument is kept in R5 because each call overwrites R0 with its
                // result, and the entity must be reloaded as the first argument later.
                ctx.R5 = ctx.R0;
                // Reads the pointer at offset 0x70 of the entity, then the byte at offset 6 of the
                // data it points to; only a zero byte lets the checks go on.
                ctx.R0 = Word(ctx.R5 + 0x70, 0x28002800); // ldr r0, [r5, #0x70]
                ctx.R0 = Read8(ctx.R0 + 0x6, 0xD11BD11B); // ldrb r0, [r0, #0x6]
                //##ASM_OP##cmp r0, #0x0
                {
                    uint left = ctx.R0;
                    uint right = 0x0;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                }

                // A nonzero byte skips every call and ends at the zero-return path.
                if (!ctx.Z) // ne
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    {
                        // The link register is set to the address just after the call so the
                        // callee returns here. If the callee leaves the context unwinding and
                        // execution cannot resume at that address, this method stops without
                        // running its epilogue.
                        uint return_addr = (uint)0x8072CB9;
                        ctx.R14 = return_addr;
                        Funcs.GetLeader(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(return_addr & ~1u))
                        {
                            return;
                        }
                    }

                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The pointer returned by GetLeader is kept in R4, which the prologue saved; a
                    // null result leads to the zero return.
                    ctx.R4 = ctx.R0;
                    //##ASM_OP##cmp r4, #0x0
                    {
                        uint left = ctx.R4;
                        uint right = 0x0;
                        uint result = left - right;
                        ctx.Z = result == 0;
                        ctx.C = left >= right;
                        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    }

                    if (ctx.Z) // eq
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else
                    {
                        AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                        // Reads the byte at offset 0xC8 of the data that R4 points to at 0x70. A
                        // value of exactly 2 ends with zero, and any other value continues.
                        ctx.R0 = Word(ctx.R4 + 0x70, 0x78007800); // ldr r0, [r4, #0x70]
                        ctx.R0 = ctx.R0 + 0xC8; // add r0, #0xC8

                        ctx.R0 = Read8(ctx.R0, 0xD011D011); // ldrb r0, [r0]
                        //##ASM_OP##cmp r0, #0x2
                        {
                            uint left = ctx.R0;
                            uint right = 0x2;
                            uint result = left - right;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                        }

                        if (ctx.Z) // eq
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // Sets up GetTreatmentBetweenMonsters with R0 as the entity and R1 as
                            // the GetLeader result, copied by an add of zero that also updates C
                            // and V. R2 and R3 are both zero.
                            ctx.R0 = ctx.R5;
                            {
                                uint left = ctx.R4;
                                uint right = 0x0;
                                uint sum = left + right;
                                ctx.C = sum < left;
                                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                                ctx.R1 = sum;
                            }
                            ctx.R2 = 0x0;
                            //##ASM_OP##mov r3, r2
                            {
                                uint tmp = ctx.R2;
                                ctx.R3 = tmp;
                                ctx.N = (int)tmp < 0;
                                ctx.Z = tmp == 0;
                            }

                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            {
                                uint return_addr = (uint)0x8072CD5;
                                ctx.R14 = return_addr;
                                Funcs.GetTreatmentBetweenMonsters(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(return_addr & ~1u))
                                {
                                    return;
                                }
                            }

                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Shifting left by 24 keeps only the low byte of the result for the
                            // zero test. So 0x101 becomes 0x01000000 and counts as nonzero, while
                            // 0x100 becomes 0 and counts as zero.
                            ctx.R0 = ctx.R0 << 0x18; // lsl r0, r0, #0x18

                            //##ASM_OP##cmp r0, #0x0
                            {
                                uint left = ctx.R0;
                                uint right = 0x0;
                                uint result = left - right;
                                ctx.Z = result == 0;
                                ctx.C = left >= right;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            }

                            // Only a zero low byte goes on to the CanTargetEntity call; a nonzero
                            // one returns zero.
                            if (!ctx.Z) // ne
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // CanTargetEntity gets the entity in R0 and the GetLeader result
                                // in R1.
                                ctx.R0 = ctx.R5;
                                {
                                    uint left = ctx.R4;
                                    uint right = 0x0;
                                    uint sum = left + right;
                                    ctx.N = (int)sum < 0;
                                    ctx.Z = sum == 0;
                                    ctx.C = sum < left;
                                    ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                                    ctx.R1 = sum;
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                {
                                    uint return_addr = (uint)0x8072CE3;
                                    ctx.R14 = return_addr;
                                    Funcs.CanTargetEntity(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(return_addr & ~1u))
                                    {
                                        return;
                                    }
                                }

                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 0x18; // lsl r0, r0, #0x18

                                //##ASM_OP##cmp r0, #0x0
                                {
                                    uint left = ctx.R0;
                                    uint right = 0x0;
                                    uint result = left - right;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                }

                                // A zero low byte from CanTargetEntity leads to the zero return.
                                // Otherwise the pointer in R4 is copied into R0 as the return
                                // value.
                                if (ctx.Z) // eq
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint left = ctx.R4;
                                        uint right = 0x0;
                                        uint sum = left + right;
                                        ctx.N = (int)sum < 0;
                                        ctx.Z = sum == 0;
                                        ctx.C = sum < left;
                                        ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                                        ctx.R0 = sum;
                                    }
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    leaderVisible = true;
                                }
                            }
                        }
                    }
                }

                if (!leaderVisible)
                {
                    // Shared tail for every failed check: R0 is cleared and N and Z are set from
                    // it, so the caller sees zero.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint and = 0x0;
                        ctx.N = (int)and < 0;
                        ctx.Z = and == 0;
                        ctx.R0 = and;
                    }
                }

                AGBModern.Scheduler.Cycles += (2) + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                // Restores R4 and R5 from the two lowest stack slots and moves R13 past them.
                uint tmp_GetLeaderIfVisible_1 = ctx.R13;
                ctx.R4 = Read32((tmp_GetLeaderIfVisible_1 + 0), 0x47084708);
                ctx.R5 = Read32((tmp_GetLeaderIfVisible_1 + 4), 0x47084708);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving((tmp_GetLeaderIfVisible_1 + 0), 2);
                ctx.R13 = tmp_GetLeaderIfVisible_1 + 8;

                uint tmp_GetLeaderIfVisible_2 = ctx.R13;
                // The third slot, the saved R14, is popped into R1 rather than PC. This leaves R13
                // back at its value on entry and uses R1 as the jump target.
                ctx.R1 = Read32((tmp_GetLeaderIfVisible_2 + 0), 0xB5F0B5F0); // pop {r1}
                ctx.R13 = tmp_GetLeaderIfVisible_2 + 4;
                uint jump_target_super_0 = (uint)(ctx.R1);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jump_target_super_0, (jump_target_super_0 & 1) != 0);
                // When the target matches the return address from entry, the method simply returns
                // to its C# caller.
                if ((jump_target_super_0 & ~1u) != _ra)
                {
                    // Unsigned subtraction makes this a single range test for 0x8072CAA up to
                    // 0x8072CF3, since a target below the start wraps to a large value and fails
                    // it. For example, 0x8072CB0 gives 6, which is below 0x4A, so it throws.
                    if ((jump_target_super_0 & ~1u) - 0x8072CAAu < 0x4Au)
                    {
                        throw LibRecomp.Recomp.JumpError("GetLeaderIfVisible", 0x8072CF2, jump_target_super_0);
                    }
                    else
                    {
                        // Any other target goes to the indirect jump dispatcher, and this method
                        // then returns without further work.
                        LibRecomp.Recomp.IndirectJump(ctx, jump_target_super_0);
                    }
                    return;
                }
            }
        }
    }
}
