/*
 * Runs a group of emulated CPU routines on a shared RecompContext. Each routine passes arguments
 * in R0–R3, and for the print calls also on the guest stack at R13. It updates the N/Z/C/V flags
 * after each compare or flag-setting move, and adds the cost of each step to Scheduler.Cycles.
 * Several routines test a call's R0 result and choose a mailbox or board state from it. Every call
 * site first loads R14 with the address just past the call, and afterwards checks
 * Recomp.IsUnwinding. Most routines save R14 on entry, then pop it at the end and either return
 * normally or pass it to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_802C898. When its R0 result is 2 or 3 (unsigned), it then calls sub_802C8F4
        /// and SetMailboxState with R0 = 1; any other result goes straight to the return.
        /// </summary>
        public static void sub_802E758(RecompContext ctx)
        {
            // Entry return address with bit 0 cleared. The epilogue compares the popped address
            // against it to tell a plain return from a redirected one.
            uint r14_2 = (ctx.R14 & ~(uint)1);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events are serviced only here at entry, not between the later
            // steps.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx); }
            uint r13_3 = ctx.R13;
            // Pushes R14 one word below R13 so the calls below can overwrite R14; the epilogue
            // pops this word back.
            Memory.Write32(r13_3 - 4, ctx.R14);
            ctx.R13 = r13_3 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 134408031 is 0x802E75F, the resume address 0x802E75E with bit 0 set.
            ctx.R14 = (uint)134408031;
            Funcs.sub_802C898(ctx);
            // If an unwind is in progress, it resumes at the instruction after the call. When
            // TryResumeAt returns false, the method leaves at once and nothing after the call
            // runs.
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E75E)) return ; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0ans = ctx.R0;
            uint r1ans = 1;
            // Flags follow a compare of R0 with 1: C when R0 >= 1 unsigned, Z when R0 == 1, and V
            // from the signed-overflow rule for subtraction.
            uint res = r0ans - r1ans;
            ctx.N = (int)(res) < 0;
            ctx.Z = res == 0;
            ctx.C = r0ans >= r1ans;
            ctx.V = (int)((r0ans ^ r1ans) & (r0ans ^ res)) < 0;
            unchecked
            {
                // Skips when R0 <= 1 unsigned. For example, R0 = 0 wraps res to 0xFFFFFFFF with C
                // false, and R0 = 1 sets Z.
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0ans_2 = ctx.R0;
                    uint r1ans_2 = 3;
                    uint res_2 = r0ans_2 - r1ans_2;
                    ctx.N = (int)(res_2) < 0;
                    ctx.Z = res_2 == 0;
                    ctx.C = r0ans_2 >= r1ans_2;
                    ctx.V = (int)((r0ans_2 ^ r1ans_2) & (r0ans_2 ^ res_2)) < 0;
                    // Skips when R0 > 3 unsigned, so only R0 = 2 or 3 reaches the calls. R0 = 4
                    // gives C true and Z false, and skips.
                    if (ctx.C && !(ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)134408043;
                        Funcs.sub_802C8F4(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E76A)) return ; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R0 = 1 is the argument to SetMailboxState; N and Z are set as by a
                        // flag-setting move, and C and V are left as they were.
                        uint r0ans_3 = (uint)1;
                        ctx.N = (int)(r0ans_3) < 0;
                        ctx.Z = r0ans_3 == 0;
                        ctx.R0 = r0ans_3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)134408049;
                        Funcs.SetMailboxState(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E770)) return ; }
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13_4 = ctx.R13;
            uint addr = r13_4;
            // Pops the saved return address into R0 and moves R13 back up by one word.
            ctx.R0 = Memory.Read32(addr, 0xB500B500);
            ctx.R13 = r13_4 + 4;
            uint r0ans_4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r0ans_4, (r0ans_4 & 0x1) != 0);
            // A popped address equal to the entry R14, ignoring bit 0, is a plain return, so the
            // method just ends.
            if ((r0ans_4 & ~(uint)1) != r14_2)
            {
                // A target inside this routine's own address range is reported as a JumpError
                // rather than followed. Any other target goes to Recomp.IndirectJump.
                if ((r0ans_4 & ~(uint)1) >= 0x802E75A && (r0ans_4 & ~(uint)1) < 0x802E774)
                {
                    throw Recomp.JumpError(nameof(sub_802E758), 0x802E772, r0ans_4);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r0ans_4);
                    return ;
                }
            }
        }

        /// <summary>
        /// Calls sub_802B720 with R0 = 1. A result from 0 to 4 indexes a table of words whose
        /// entries pick one of three cases; results above 4 go straight to the return.
        /// </summary>
        public static void sub_802E774(RecompContext ctx)
        {
            uint r14_2 = (ctx.R14 & ~(uint)1);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx); }
            uint r13_3 = ctx.R13;
            Memory.Write32(r13_3 - 4, ctx.R14);
            ctx.R13 = r13_3 - 4;
            unchecked
            {
                uint r0ans_5 = (uint)1;
                ctx.N = (int)(r0ans_5) < 0;
                ctx.Z = r0ans_5 == 0;
                ctx.R0 = r0ans_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134408061;
                Funcs.sub_802B720(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E77C)) return ; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0ans_6 = ctx.R0;
                uint r1ans_3 = 4;
                uint res_3 = r0ans_6 - r1ans_3;
                ctx.N = (int)(res_3) < 0;
                ctx.Z = res_3 == 0;
                ctx.C = r0ans_6 >= r1ans_3;
                ctx.V = (int)((r0ans_6 ^ r1ans_3) & (r0ans_6 ^ res_3)) < 0;
                // Skips the table when R0 > 4 unsigned, so the index read below is between 0 and
                // 4.
                if (ctx.C && !(ctx.Z))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The index times 4, added to the table base 134408080 (0x802E790), gives the
                    // entry address. For example, R0 = 2 reads the word at 0x802E798.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = (uint)134408080;
                    uint r0_lhs = ctx.R0;
                    uint r1_lhs = ctx.R1;
                    uint r0ans_7 = r0_lhs + r1_lhs;
                    ctx.N = (int)(r0ans_7) < 0;
                    ctx.Z = r0ans_7 == 0;
                    // For an addition, C is set when the sum wraps below its first operand.
                    ctx.C = r0ans_7 < r0_lhs;
                    ctx.V = (int)((r0_lhs ^ r0ans_7) & (r1_lhs ^ r0ans_7)) < 0;
                    ctx.R0 = r0ans_7;
                    ctx.R0 = Loads.Word(ctx.R0, 0);
                    uint r0ans_8 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 of the loaded entry is cleared before matching, so 0x802E7A5 and
                    // 0x802E7A4 select the same case.
                    uint sw_key = (uint)(r0ans_8 & ~1);
                    switch (sw_key)
                    {
                        // This entry leads straight to the exit, so nothing is done.
                        case 0x802E7CA:
                            break;
                        case 0x802E7A4:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)134408105;
                            // GetPokemonNewsIndex's R0 result is stored as a byte at offset 9 of
                            // the structure whose pointer is loaded from address 33796868.
                            Funcs.GetPokemonNewsIndex(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E7A8)) return ; }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
                            ctx.R2 = (uint)33796868;
                            ctx.R1 = Loads.Word(ctx.R2, 1745971217);
                            Memory.Write8(ctx.R1 + 9, (byte)ctx.R0);
                            // The pointer is loaded again from the address still in R2 before 10
                            // is written at offset 4. R0 = 11 then goes to SetMailboxState.
                            ctx.R1 = Loads.Word(ctx.R2, 1615355976);
                            ctx.R0 = 10;
                            Memory.Write32(ctx.R1 + 4, ctx.R0);
                            uint r0ans_9 = (uint)11;
                            ctx.N = (int)(r0ans_9) < 0;
                            ctx.Z = r0ans_9 == 0;
                            ctx.R0 = r0ans_9;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)134408123;
                            Funcs.SetMailboxState(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E7BA)) return ; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 0x802E7C0:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)134408133;
                            // sub_802B81C runs, then SetMailboxState with R0 = 1, the same state
                            // the other routines choose for results of 2 or 3.
                            Funcs.sub_802B81C(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E7C4)) return ; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            uint r0ans_10 = (uint)1;
                            ctx.N = (int)(r0ans_10) < 0;
                            ctx.Z = r0ans_10 == 0;
                            ctx.R0 = r0ans_10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = (uint)134408139;
                            Funcs.SetMailboxState(ctx);
                            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E7CA)) return ; }
                            break;
                        // A table entry matching none of the cases raises SwitchError with the raw
                        // loaded value, bit 0 included.
                        default: throw Recomp.SwitchError(nameof(sub_802E774), 0x802E788, r0ans_8);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13_4 = ctx.R13;
            uint addr = r13_4;
            // Pops the return address saved at entry into R0.
            ctx.R0 = Memory.Read32(addr, 0);
            ctx.R13 = r13_4 + 4;
            uint r0_2ans = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r0_2ans, (r0_2ans & 0x1) != 0);
            if ((r0_2ans & ~(uint)1) != r14_2)
            {
                // Targets inside this routine's own range throw; all others go to
                // Recomp.IndirectJump.
                if ((r0_2ans & ~(uint)1) >= 0x802E776 && (r0_2ans & ~(uint)1) < 0x802E7CE)
                {
                    throw Recomp.JumpError(nameof(sub_802E774), 0x802E7CC, r0_2ans);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r0_2ans);
                    return ;
                }
            }
        }

        /// <summary>
        /// Calls sub_802BA8C and, for an R0 result of 2 or 3, calls sub_802BACC and then
        /// SetMailboxState with a value read from memory; other results go straight to the return.
        /// </summary>
        public static void sub_802E7D0(RecompContext ctx)
        {
            uint r14_2 = (ctx.R14 & ~(uint)1);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx); }
            uint r13_3 = ctx.R13;
            Memory.Write32(r13_3 - 4, ctx.R14);
            ctx.R13 = r13_3 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408151;
            Funcs.sub_802BA8C(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E7D6)) return ; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r0ans_11 = ctx.R0;
            uint r1ans_4 = 1;
            uint res_4 = r0ans_11 - r1ans_4;
            ctx.N = (int)(res_4) < 0;
            ctx.Z = res_4 == 0;
            ctx.C = r0ans_11 >= r1ans_4;
            ctx.V = (int)((r0ans_11 ^ r1ans_4) & (r0ans_11 ^ res_4)) < 0;
            unchecked
            {
                // Skips when the result is 0 or 1: 0 clears C and 1 sets Z.
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0ans_12 = ctx.R0;
                    uint r1ans_5 = 3;
                    uint res_5 = r0ans_12 - r1ans_5;
                    ctx.N = (int)(res_5) < 0;
                    ctx.Z = res_5 == 0;
                    ctx.C = r0ans_12 >= r1ans_5;
                    ctx.V = (int)((r0ans_12 ^ r1ans_5) & (r0ans_12 ^ res_5)) < 0;
                    // Skips results above 3, so only 2 and 3 reach sub_802BACC.
                    if (ctx.C && !(ctx.Z))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)134408163;
                        Funcs.sub_802BACC(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E7E2)) return ; }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                        ctx.R0 = (uint)33796868;
                        // R0 becomes the structure pointer stored at 33796868, then the word at
                        // offset 4 of that structure. This is the same offset the 0x802E7A4 case
                        // of sub_802E774 writes 10 to. That word is the SetMailboxState argument.
                        ctx.R0 = Loads.Word(ctx.R0, 4160747519);
                        ctx.R0 = Loads.Word(ctx.R0 + 4, 4233034830);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)134408173;
                        Funcs.SetMailboxState(ctx);
                        if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E7EC)) return ; }
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13_4 = ctx.R13;
            uint addr_2 = r13_4;
            // Pops the saved return address into R0.
            ctx.R0 = Memory.Read32(addr_2, 0xB304B304);
            ctx.R13 = r13_4 + 4;
            uint r0_3ans = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r0_3ans, (r0_3ans & 0x1) != 0);
            if ((r0_3ans & ~(uint)1) != r14_2)
            {
                // Targets inside this routine's range throw; others go to Recomp.IndirectJump.
                if ((r0_3ans & ~(uint)1) >= 0x802E7D2 && (r0_3ans & ~(uint)1) < 0x802E7F4)
                {
                    throw Recomp.JumpError(nameof(sub_802E7D0), 0x802E7EE, r0_3ans);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r0_3ans);
                    return ;
                }
            }
        }

        /// <summary>
        /// Returns straight through R14 without touching the stack or any register. Only the cycle
        /// count and pending events are handled.
        /// </summary>
        public static void nullsub_133(RecompContext ctx)
        {
            uint r14_2 = (ctx.R14 & ~(uint)1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx); }
            uint r14_3 = ctx.R14;
            uint r0ans_13 = r14_3;
            Scheduler.Cycles += CPUTiming.JumpCycles(r0ans_13, (r0ans_13 & 0x1) != 0);
            if ((r0ans_13 & ~(uint)1) != r14_2)
            {
                Recomp.IndirectJump(ctx, r0ans_13);
                return ;
            }
        }

        /// <summary>
        /// Keeps its R0 argument in R4 and passes it to CallPrepareTextbox_8008C54 and sub_80073B8.
        /// It then prints two strings and two numbers: the GetNumAcceptedJobs count and the
        /// constant 8. It finishes by calling sub_80073E0 with the same argument.
        /// </summary>
        public static void CreateMailAcceptedStatusBox(RecompContext ctx)
        {
            uint r14_2 = (ctx.R14 & ~(uint)1);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx); }
            uint r13_3 = ctx.R13;
            uint addr_3 = r13_3 - 16;
            // Pushes R4, R5, R6 and R14 as one block at R13-16 in ascending order. The epilogue
            // restores R4–R6 from the bottom, then pops R14's slot as the return address.
            Memory.Write32(addr_3, ctx.R4);
            Memory.Write32(addr_3 + 4, ctx.R5);
            Memory.Write32(addr_3 + 8, ctx.R6);
            Memory.Write32(addr_3 + 12, ctx.R14);
            // The cycle charge is reduced by SequentialSaving for the four-word block.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_3, 4);
            ctx.R13 = r13_3 - 16;
            // Reserves 8 bytes for outgoing arguments; the print calls read extra arguments at
            // [R13] and [R13+4].
            ctx.R13 = ctx.R13 - 8;
            uint r0ans_14 = ctx.R0;
            uint r1ans_6 = 0;
            // Adding 0 copies R0 into R4 while setting flags. With 0 added, C and V always come
            // out false.
            uint res_6 = r0ans_14 + r1ans_6;
            ctx.N = (int)(res_6) < 0;
            ctx.Z = res_6 == 0;
            ctx.C = res_6 < r0ans_14;
            ctx.V = (int)((r0ans_14 ^ res_6) & (r1ans_6 ^ res_6)) < 0;
            ctx.R4 = res_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408195;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E802)) return ; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r4ans = ctx.R4;
            uint r0ans_15 = r4ans;
            uint r1ans_7 = 0;
            uint res_7 = r0ans_15 + r1ans_7;
            ctx.N = (int)(res_7) < 0;
            ctx.Z = res_7 == 0;
            ctx.C = res_7 < r0ans_15;
            ctx.V = (int)((r0ans_15 ^ res_7) & (r1ans_7 ^ res_7)) < 0;
            ctx.R0 = res_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408201;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E808)) return ; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            ctx.R2 = (uint)135136024;
            // R6 = 0 is the stack argument for this print and is stored again for the second
            // string print.
            ctx.R6 = 0;
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 3;
            ctx.R1 = 0;
            // R3 receives the saved argument from R4, the same value each print call gets in R3.
            uint r0_4ans = ctx.R4;
            uint r1ans_8 = 0;
            uint res_8 = r0_4ans + r1ans_8;
            ctx.N = (int)(res_8) < 0;
            ctx.Z = res_8 == 0;
            ctx.C = res_8 < r0_4ans;
            ctx.V = (int)((r0_4ans ^ res_8) & (r1ans_8 ^ res_8)) < 0;
            ctx.R3 = res_8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408217;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E818)) return ; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408221;
            Funcs.GetNumAcceptedJobs(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E81C)) return ; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0);
            // The GetNumAcceptedJobs result becomes R2, the value PrintNumOnWindow is given.
            uint r0ans_16 = ctx.R0;
            uint r1ans_9 = 0;
            uint res_9 = r0ans_16 + r1ans_9;
            ctx.C = res_9 < r0ans_16;
            ctx.V = (int)((r0ans_16 ^ res_9) & (r1ans_9 ^ res_9)) < 0;
            ctx.R2 = res_9;
            // R5 = 7 goes in the first stack slot and R4 in the second. R5 keeps 7 for the second
            // number print.
            ctx.R5 = 7;
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            ctx.R0 = 18;
            ctx.R1 = 13;
            uint r0ans_17 = (uint)2;
            ctx.N = (int)(r0ans_17) < 0;
            ctx.Z = r0ans_17 == 0;
            ctx.R3 = r0ans_17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408239;
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E82E)) return ; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // The second string's R2 constant is 12 above the first one's; the print reuses R6 = 0
            // as its stack argument.
            ctx.R2 = (uint)135136036;
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R0 = 22;
            ctx.R1 = 13;
            uint r0_5ans = ctx.R4;
            uint r1ans_10 = 0;
            uint res_10 = r0_5ans + r1ans_10;
            ctx.N = (int)(res_10) < 0;
            ctx.Z = res_10 == 0;
            ctx.C = res_10 < r0_5ans;
            ctx.V = (int)((r0_5ans ^ res_10) & (r1ans_10 ^ res_10)) < 0;
            ctx.R3 = res_10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408253;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E83C)) return ; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
            Memory.Write32(ctx.R13, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            ctx.R0 = 35;
            ctx.R1 = 13;
            // The second number is the constant 8, printed with the same R1, R3 and stack
            // arguments as the first.
            ctx.R2 = 8;
            uint r0ans_18 = (uint)2;
            ctx.N = (int)(r0ans_18) < 0;
            ctx.Z = r0ans_18 == 0;
            ctx.R3 = r0ans_18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408269;
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E84C)) return ; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint r0_6ans = ctx.R4;
            uint r1ans_11 = 0;
            uint res_11 = r0_6ans + r1ans_11;
            ctx.N = (int)(res_11) < 0;
            ctx.Z = res_11 == 0;
            ctx.C = res_11 < r0_6ans;
            ctx.V = (int)((r0_6ans ^ res_11) & (r1ans_11 ^ res_11)) < 0;
            ctx.R0 = res_11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)134408275;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E852)) return ; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 8-byte argument area first, so R13 points back at the saved R4 before the
            // pops.
            ctx.R13 = ctx.R13 + 8;
            uint r13_4 = ctx.R13;
            uint addr_4 = r13_4;
            ctx.R4 = Memory.Read32(addr_4, 0x47004700);
            ctx.R5 = Memory.Read32(addr_4 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(addr_4 + 8, 0x47004700);
            // Cycle discount for the three-word sequential load.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_4, 3);
            ctx.R13 = r13_4 + 12;
            uint r13_5 = ctx.R13;
            uint addr_5 = r13_5;
            // Pops the return address last, leaving R13 at its value on entry.
            ctx.R0 = Memory.Read32(addr_5, 0);
            ctx.R13 = r13_5 + 4;
            uint r0_7ans = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r0_7ans, (r0_7ans & 0x1) != 0);
            if ((r0_7ans & ~(uint)1) != r14_2)
            {
                // Targets inside this routine's range throw; others go to Recomp.IndirectJump.
                if ((r0_7ans & ~(uint)1) >= 0x802E7FA && (r0_7ans & ~(uint)1) < 0x802E864)
                {
                    throw Recomp.JumpError(nameof(CreateMailAcceptedStatusBox), 0x802E858, r0_7ans);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r0_7ans);
                    return ;
                }
            }
        }

        /// <summary>
        /// Allocates a 364-byte block through MemoryAlloc with R1 = 8, stores its pointer at
        /// address 33796872 and zeros three words in it. It then calls SetPelipperBoardState with 0
        /// and returns 1 in R0.
        /// </summary>
        public static void sub_802E864(RecompContext ctx)
        {
            uint r14_2 = (ctx.R14 & ~(uint)1);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {Recomp.HandleEvents(ctx); }
            uint r13_3 = ctx.R13;
            uint addr_6 = r13_3 - 8;
            // Pushes R4 and R14 as a two-word block; R4 is used below to hold the store address
            // across the call.
            Memory.Write32(addr_6, ctx.R4);
            Memory.Write32(addr_6 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_6, 2);
            ctx.R13 = r13_3 - 8;
            unchecked
            {
                ctx.R4 = (uint)33796872;
                ctx.R0 = 182;
                // 182 shifted left by 1 gives 364. C takes the shifted-out bit 31 of 182, which is
                // 0.
                uint r0ans_19 = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = r0ans_19;
                uint r0ans_20 = (uint)8;
                ctx.N = (int)(r0ans_20) < 0;
                ctx.Z = r0ans_20 == 0;
                ctx.R1 = r0ans_20;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134408307;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E872)) return ; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 2, 0);
                // Stores MemoryAlloc's returned pointer at the address in R4, then zeros the words
                // at offsets 100, 104 and 4 of the new block.
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.R1 = 0;
                Memory.Write32(ctx.R0 + 100, ctx.R1);
                Memory.Write32(ctx.R0 + 104, ctx.R1);
                Memory.Write32(ctx.R0 + 4, ctx.R1);
                uint r0ans_21 = (uint)0;
                ctx.N = (int)(r0ans_21) < 0;
                ctx.Z = r0ans_21 == 0;
                ctx.R0 = r0ans_21;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)134408323;
                Funcs.SetPelipperBoardState(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x802E882)) return ; }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The result 1 is placed in R0 before the pops, so the return address is popped into
            // R1 instead, keeping R0 intact.
            uint r0ans_22 = (uint)1;
            ctx.N = (int)(r0ans_22) < 0;
            ctx.Z = r0ans_22 == 0;
            ctx.R0 = r0ans_22;
            uint r13_4 = ctx.R13;
            uint addr_7 = r13_4;
            // Restores R4 first; the next word up is the saved R14.
            ctx.R4 = Memory.Read32(addr_7, 0x47084708);
            ctx.R13 = r13_4 + 4;
            uint r13_5 = ctx.R13;
            uint addr_8 = r13_5;
            ctx.R1 = Memory.Read32(addr_8, 0);
            ctx.R13 = r13_5 + 4;
            uint r1ans = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(r1ans, (r1ans & 0x1) != 0);
            if ((r1ans & ~(uint)1) != r14_2)
            {
                // Targets inside this routine's range throw; others go to Recomp.IndirectJump with
                // R0 still 1.
                if ((r1ans & ~(uint)1) >= 0x802E866 && (r1ans & ~(uint)1) < 0x802E890)
                {
                    throw Recomp.JumpError(nameof(sub_802E864), 0x802E888, r1ans);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r1ans);
                    return ;
                }
            }
        }
    }
}
