/*
 * Runs two routines against a RecompContext register set and shared Memory, adding each step's
 * cost to Scheduler.Cycles and handling events once the count reaches Scheduler.NextEvent.
 * sub_8037900 saves R4 and the return address, then reads the word at 0x203B35C as a pointer and
 * calls sub_8035CC0. It then takes the first word at that pointer as an index into a jump table at
 * 0x8037930. Indices 0 to 10 are sent through the table, whose targets include blocks that call
 * SetMenuItems with one of five addresses passed on the stack; larger values skip to the common
 * tail. Every path then calls sub_8035CF4, sub_80373C4 and sub_80130A8, restores R4 and returns
 * through the popped address. nullsub_202 only charges cycles and returns.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8037900(RecompContext ctx)
        {
            // LR keeps the caller's return address with bit 0 cleared. The exit compares the
            // popped return target against it to choose between a plain return and IndirectJump.
            var LR = ctx.R14 & (~1u);

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // R4 and R14 are pushed as a pair, with R4 at the lower address, so the exit can pop
            // R4 first and the return address second. The 16 bytes reserved next hold the four
            // stack arguments later passed to SetMenuItems.
            ctx.R13 = ctx.R13 - 8 | 0;
            Memory.Write32(ctx.R13, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 - 16 | 0;
            ctx.R4 = (uint)0x203B35C;
            ctx.R0 = Loads.Word(ctx.R4, (uint)0x490049);
            // 0xAE shifted left by one gives 0x15C (348), so R0 becomes the loaded pointer plus
            // 348, the first argument to sub_8035CC0. Only C and V are set by this add.
            ctx.R1 = 0xAE;
            ctx.R1 = ctx.R1 << 1;
            {
                var Op1 = ctx.R0;
                var Op2 = ctx.R1;
                var Result = Op1 + Op2;
                ctx.C = Result < Op1;
                ctx.V = (int)((Op1 ^ Result) & (Op2 ^ Result)) < 0;
                ctx.R0 = Result;
            }
            {
                // Clearing R1 as the second argument leaves N false and Z true.
                var Result = 0x0u;
                ctx.N = (int)Result < 0;
                ctx.Z = Result == 0;
                ctx.R1 = Result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set. The IsUnwinding check
            // afterwards returns early unless TryResumeAt accepts that address.
            ctx.R14 = 0x8037914 + 1;
            Funcs.sub_8035CC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037914)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // R4 still holds 0x203B35C after the call, so this reloads the pointer and then reads
            // the first word it points to, which selects the case.
            ctx.R0 = Loads.Word(ctx.R4, (uint)0x280A280A);
            ctx.R0 = Loads.Word(ctx.R0, (uint)0xD900D900);
            {
                var Op1 = ctx.R0;
                var Op2 = 0xAu;
                var Result = Op1 - Op2;
                ctx.Z = Result == 0;
                ctx.C = Op1 >= Op2;
            }
            // The branch goes to the table when C is clear or Z is set, which means an unsigned
            // value of 10 or less. Anything larger, including values that are negative as signed,
            // jumps to L679. For example, 10 sets Z and uses the table, while 11 sets C, clears Z
            // and skips.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L679;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is four bytes starting at 0x8037930, so index 3 reads the word at
            // 0x803793C. The target is matched with its low bit cleared, and an address outside
            // the six cases throws SwitchError.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = (uint)0x8037930;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, (uint)0xB35CB35C);
            var JumpTableTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            
            switch (JumpTableTarget & (~1u))
            {
                case 0x803795C: goto L547;
                case 0x803797C: goto L589;
                case 0x803799C: goto L630;
                case 0x80379BC: goto L676;
                case 0x80379F0: goto L678;
                case 0x8037A14: goto L679;
                default: throw Recomp.SwitchError("sub_8037900", 0x8037926, JumpTableTarget);
            }
        L547:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            // L547, L589, L630 and L676 build identical arguments and differ only in the address
            // put in R2. R0 is the pointer plus 0x1C, R1 is the pointer plus 0x15C and R3 is
            // 0x80E6554.
            ctx.R0 = (uint)0x203B35C;
            ctx.R1 = Loads.Word(ctx.R0, (uint)0x301C301C);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0x1C;
            ctx.R2 = 0xAE;
            ctx.R2 = ctx.R2 << 1;
            {
                var Op1 = ctx.R1;
                var Op2 = ctx.R2;
                var Result = Op1 + Op2;
                ctx.C = Result < Op1;
                ctx.V = (int)((Op1 ^ Result) & (Op2 ^ Result)) < 0;
                ctx.R1 = Result;
            }
            ctx.R3 = (uint)0x80E6554;
            ctx.R2 = (uint)0x80E656C;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L677;
        L589:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = (uint)0x203B35C;
            ctx.R1 = Loads.Word(ctx.R0, (uint)0x301C301C);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0x1C;
            ctx.R2 = 0xAE;
            ctx.R2 = ctx.R2 << 1;
            {
                var Op1 = ctx.R1;
                var Op2 = ctx.R2;
                var Result = Op1 + Op2;
                ctx.C = Result < Op1;
                ctx.V = (int)((Op1 ^ Result) & (Op2 ^ Result)) < 0;
                ctx.R1 = Result;
            }
            ctx.R3 = (uint)0x80E6554;
            ctx.R2 = (uint)0x80E65D8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L677;
        L630:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = (uint)0x203B35C;
            ctx.R1 = Loads.Word(ctx.R0, (uint)0x301C301C);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0x1C;
            ctx.R2 = 0xAE;
            ctx.R2 = ctx.R2 << 1;
            {
                var Op1 = ctx.R1;
                var Op2 = ctx.R2;
                var Result = Op1 + Op2;
                ctx.C = Result < Op1;
                ctx.V = (int)((Op1 ^ Result) & (Op2 ^ Result)) < 0;
                ctx.R1 = Result;
            }
            ctx.R3 = (uint)0x80E6554;
            ctx.R2 = (uint)0x80E661C;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L677;
        L676:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 3, 1, 2, 2);
            ctx.R0 = (uint)0x203B35C;
            ctx.R1 = Loads.Word(ctx.R0, (uint)0x301C301C);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0x1C;
            ctx.R2 = 0xAE;
            ctx.R2 = ctx.R2 << 1;
            {
                var Op1 = ctx.R1;
                var Op2 = ctx.R2;
                var Result = Op1 + Op2;
                ctx.C = Result < Op1;
                ctx.V = (int)((Op1 ^ Result) & (Op2 ^ Result)) < 0;
                ctx.R1 = Result;
            }
            ctx.R3 = (uint)0x80E6554;
            ctx.R2 = (uint)0x80E665C;
        L677:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 3, 3, 1, 0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R4 = 0;
            Memory.Write32(ctx.R13 + 4 | 0, ctx.R4);
            ctx.R2 = 6;
            Memory.Write32(ctx.R13 + 8 | 0, ctx.R2);
            Memory.Write32(ctx.R13 + 12 | 0, ctx.R4);
            {
                // R2 is cleared for the call only after its case address has been stored on the
                // stack.
                var Result = 0x0u;
                ctx.N = (int)Result < 0;
                ctx.Z = Result == 0;
                ctx.R2 = Result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80379E0 + 1;
            Funcs.SetMenuItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80379E0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L679;
        L678:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 5, 4, 4, 2);
            ctx.R0 = (uint)0x203B35C;
            ctx.R1 = Loads.Word(ctx.R0, (uint)0x301C301C);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 0x1C;
            ctx.R2 = 0xAE;
            ctx.R2 = ctx.R2 << 1;
            {
                var Op1 = ctx.R1;
                var Op2 = ctx.R2;
                var Result = Op1 + Op2;
                ctx.C = Result < Op1;
                ctx.V = (int)((Op1 ^ Result) & (Op2 ^ Result)) < 0;
                ctx.R1 = Result;
            }
            ctx.R3 = (uint)0x80E6554;
            ctx.R2 = (uint)0x80E667C;
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R4 = 0;
            Memory.Write32(ctx.R13 + 4 | 0, ctx.R4);
            ctx.R2 = 6;
            Memory.Write32(ctx.R13 + 8 | 0, ctx.R2);
            Memory.Write32(ctx.R13 + 12 | 0, ctx.R4);
            {
                var Result = 0x0u;
                ctx.N = (int)Result < 0;
                ctx.Z = Result == 0;
                ctx.R2 = Result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037A14 + 1;
            Funcs.SetMenuItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037A14)) return;
        L679:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // R4 must be reloaded here because the SetMenuItems paths zeroed it. sub_8035CF4
            // receives the pointer plus 0x1C, 0 and 1 in R0 to R2.
            ctx.R4 = (uint)0x203B35C;
            ctx.R0 = Loads.Word(ctx.R4, (uint)0x21002100);
            var AddOp1 = ctx.R0;
            var AddOp2 = 0x1Cu;
            var AddResult = AddOp1 + AddOp2;
            ctx.C = AddResult < AddOp1;
            ctx.V = (int)((AddOp1 ^ AddResult) & (AddOp2 ^ AddResult)) < 0;
            ctx.R0 = AddResult;
            ctx.R1 = 0;
            {
                var Result = 0x1u;
                ctx.N = (int)Result < 0;
                ctx.Z = Result == 0;
                ctx.R2 = Result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037A22 + 1;
            Funcs.sub_8035CF4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037A22)) return;
            // sub_80373C4 receives whatever registers sub_8035CF4 left behind, since nothing is
            // set up before this call.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037A26 + 1;
            Funcs.sub_80373C4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037A26)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R0 is again the pointer plus 0x1C, passed to sub_80130A8. This add sets all four
            // flags, unlike the earlier adds.
            ctx.R0 = Loads.Word(ctx.R4, (uint)0xF7DBF7DB);
            {
                var Op1 = ctx.R0;
                var Op2 = 0x1Cu;
                var Result = Op1 + Op2;
                ctx.N = (int)Result < 0;
                ctx.Z = Result == 0;
                ctx.C = Result < Op1;
                ctx.V = (int)((Op1 ^ Result) & (Op2 ^ Result)) < 0;
                ctx.R0 = Result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037A2E + 1;
            Funcs.sub_80130A8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037A2E)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 16-byte argument area, then pops the saved R4 and pops the saved return
            // address into R0. This leaves SP where it was on entry.
            ctx.R13 = ctx.R13 + 16 | 0;
            uint PopBase1 = ctx.R13; uint PopAddress1 = PopBase1; ctx.R4 = Memory.Read32(PopAddress1, 0x47004700); ctx.R13 = PopBase1 + 4;

            uint PopBase2 = ctx.R13; uint PopAddress2 = PopBase2; ctx.R0 = Memory.Read32(PopAddress2, 0x0); ctx.R13 = PopBase2 + 4;
            var ReturnTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ReturnTarget, (ReturnTarget & 1u) != 0u);
            // A target equal to the entry LR returns to the C# caller. A target from 0x8037902 to
            // 0x8037A43 throws JumpError, because the unsigned subtraction wraps to a large value
            // for anything below the start. Any other target goes through IndirectJump.
            if ((ReturnTarget & (~1u)) == LR) return;
            if ((ReturnTarget & (~1u)) - 0x8037902 <= 0x141) throw Recomp.JumpError("sub_8037900", 0x8037A34, ReturnTarget);
            Recomp.IndirectJump(ctx, ReturnTarget);
        }

        /// <summary>
        /// Does no work beyond charging one fetch, handling due events and returning to R14.
        /// </summary>
        public static void nullsub_202(RecompContext ctx)
        {
            var LR = ctx.R14 & (~1u);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            var ReturnTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(ReturnTarget, (ReturnTarget & 1u) != 0u);
            // Returns directly when R14, with bit 0 cleared, still equals the value captured on
            // entry; otherwise control continues through IndirectJump.
            if ((ReturnTarget & (~1u)) == LR) return;
            Recomp.IndirectJump(ctx, ReturnTarget);
        }
    }
}
