/*
 * Runs scripted dungeon screen and music sequences on an emulated register context. Each method
 * takes its arguments in ctx.R0–R3, plus a stack word at [R13] where one is needed, and adds
 * instruction timing to AGBModern.Scheduler.Cycles as it goes. ArticunoScreenFlash and sub_8088574
 * run counted loops, and each pass calls SetDungeonBGColorRGB and then DungeonRunFrameActions.
 * sub_80885A0 and sub_80885C4 fade out and stop the BGM and then make further calls, and
 * sub_8088608 sets a byte through a pointer. After each outgoing call, an unwinding check can end
 * the method early. On exit, a return target equal to the entry R14 simply returns, a target
 * inside the method's own address range throws, and any other target goes through IndirectJump.
 */
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Plays sound effect 0x2AD, then runs three colour loops with a DungeonWaitFrames_Async(4,
        /// 0x46) after each, and finally calls sub_8085EB0.
        /// </summary>
        public static void ArticunoScreenFlash(LibRecomp.RecompContext ctx) {
            // R14 is captured with bit 0 cleared before the first call overwrites it. The epilogue
            // compares the popped return target against this value to decide whether a plain C#
            // return is enough.
            var recomp_return_address = (ctx.R14) & 0xFFFFFFFEu;
            // Charges the entry cycles, then services any scheduler events that are already due
            // before the method touches memory.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 as three consecutive words below the stack pointer, with R4 at
            // the lowest address. The epilogue reads R4 and R5 first and the saved R14 last, so
            // this layout must stay in step with it.
            uint temp_sp = (ctx.R13 - 12u);
            AGBModern.Memory.Write32((uint)(temp_sp + 0u), ctx.R4);
            AGBModern.Memory.Write32((uint)(temp_sp + 4u), ctx.R5);
            AGBModern.Memory.Write32((uint)(temp_sp + 8u), ctx.R14);
            // The three stores are contiguous, so the SequentialSaving amount for three words
            // starting at temp_sp is taken back off the cycle count.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_sp, 3);
            ctx.R13 = (ctx.R13 - 12u);
            // The extra 4 bytes reserve the word at [R13] that each loop fills as the fifth,
            // stack-passed argument of SetDungeonBGColorRGB. The epilogue releases it before
            // popping.
            ctx.R13 = (ctx.R13 - 4u);
            ctx.R0 = 0x2AD;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume address with bit 0 set. The unwinding check below
            // passes the same address with bit 0 cleared.
            ctx.R14 = 0x80884EB;
            Funcs.PlaySoundEffect(ctx);
            // If an unwind is in progress and execution cannot resume at this return point, the
            // method leaves at once, skipping the rest of its body and its epilogue.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80884EA))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R4 is the counter of the first loop. It starts at 0xFA (250) and drops by 10 per
            // pass.
            ctx.R4 = 0xFAu;
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                // Events are checked on every pass, so a long loop cannot run past a scheduled
                // event without servicing it.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // These three lines give a signed halving that rounds toward zero: the sign bit is
                // added before an arithmetic shift right. R4 stays positive in this loop, so for
                // R4 = 250 the result is R0 = 125.
                ctx.R0 = ctx.R4 >> 31;
                ctx.R0 = ctx.R4 + ctx.R0;
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                ctx.R1 = 1;
                // The fifth argument, 1, goes into the reserved stack slot.
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                // R1 and R2 both receive R4. The copy into R2 adds zero, so C and V end up clear,
                // and loading R3 = 1 clears N and Z. The first pass therefore calls
                // SetDungeonBGColorRGB(125, 250, 250, 1) with the stack word set to 1.
                ctx.R1 = ctx.R4;
                {uint RN = ctx.R4; uint RM = 0; uint RD = RN + RM; ctx.C = RD < RN; ctx.V = ((((RN ^ RD) & (RM ^ RD)))) >= 0x80000000; ctx.R2 = RD;}
                {uint RD = 1u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R3 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088501;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088500))
                    return;
                // R0 is set to 0x46 as the only argument to DungeonRunFrameActions, and the flags
                // are updated from that value.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088507;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088506))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 is lowered by 10 and then compared, signed, with 0x95 (149). The loop exits
                // when R4 <= 149. Passes run with R4 = 250, 240, …, 150, which is 11 calls, and
                // the loop stops when R4 reaches 140.
                ctx.R4 = ctx.R4 - 0xAu;
                {uint RN = ctx.R4; uint RM = 0x95; uint RD = RN - RM; ctx.Z = RD == 0; ctx.N = RD >= 0x80000000; ctx.C = RN >= RM; ctx.V = ((((RN ^ RM) & (RN ^ RD)))) >= 0x80000000;}
                if (ctx.Z || (ctx.N != ctx.V))
                    break;
                // The cost of the branch back to the loop head is charged only when the loop
                // continues.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 4 and R1 = 0x46 are the two arguments to DungeonWaitFrames_Async, which runs
            // between the colour loops.
            ctx.R0 = 4;
            {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R1 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088515;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088514))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The second loop also counts down from 250, but it keeps the stack argument in R5 = 1
            // and passes R0 = 0 instead of half of R4.
            ctx.R4 = 0xFAu;
            ctx.R5 = 1;
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                // Each pass calls SetDungeonBGColorRGB(0, R4, R4, 1) with the stack word set to 1.
                // R2 is copied by adding zero, which leaves C and V clear.
                AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = 0;
                ctx.R1 = ctx.R4;
                {uint RN = ctx.R4; uint RM = 0; uint RD = RN + RM; ctx.C = RD < RN; ctx.V = ((((RN ^ RD) & (RM ^ RD)))) >= 0x80000000; ctx.R2 = RD;}
                {uint RD = 1u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R3 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088527;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088526))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808852D;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808852C))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The exit test compares the lowered R4 with 0xC7 (199) and leaves when R4 <= 199.
                // Passes run with R4 = 250 down to 200, which is 6 calls, and the loop stops when
                // R4 reaches 190.
                ctx.R4 = ctx.R4 - 0xAu;
                {uint RN = ctx.R4; uint RM = 0xC7u; uint RD = RN - RM; ctx.Z = RD == 0; ctx.N = RD >= 0x80000000; ctx.C = RN >= RM; ctx.V = ((((RN ^ RM) & (RN ^ RD)))) >= 0x80000000;}
                if (ctx.Z || (ctx.N != ctx.V))
                    break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 4;
            {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R1 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808853B;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808853A))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // The third loop repeats the first loop's arguments, (R4/2, R4, R4, 1) with the stack
            // word 1, but runs all the way down to zero.
            ctx.R4 = 0xFAu;
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R4 >> 31;
                ctx.R0 = ctx.R4 + ctx.R0;
                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                ctx.R1 = 1;
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                ctx.R1 = ctx.R4;
                {uint RN = ctx.R4; uint RM = 0; uint RD = RN + RM; ctx.C = RD < RN; ctx.V = ((((RN ^ RD) & (RM ^ RD)))) >= 0x80000000; ctx.R2 = RD;}
                {uint RD = 1u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R3 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088551;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088550))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088557;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088556))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // This compare with zero updates N, C and V but not Z. The exit test reads only N
                // and V, so the loop breaks once R4 turns negative. Passes run with R4 = 250 down
                // to 0, which is 26 calls, and the last pass passes R0 = 0.
                ctx.R4 = ctx.R4 - 0xAu;
                {uint RN = ctx.R4; uint RM = 0; uint RD = RN - RM; ctx.N = RD >= 0x80000000; ctx.C = RN >= RM; ctx.V = ((((RN ^ RM) & (RN ^ RD)))) >= 0x80000000;}
                if (ctx.N != ctx.V)
                    break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 4;
            {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R1 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088565;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088564))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // sub_8085EB0 is called without any argument registers being set here.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088569;
            Funcs.sub_8085EB0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088568))
                return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the stack-argument slot so that R13 points at the saved R4 again.
            ctx.R13 = ctx.R13 + 4u;
            uint temp_sp0 = ctx.R13;
            uint temp_0 = temp_sp0;
            // Restores R4 and R5 from the first two saved words. The second argument to Read32 is
            // passed through unchanged.
            ctx.R4 = AGBModern.Memory.Read32(temp_0, 0x47004700u);
            ctx.R5 = AGBModern.Memory.Read32(temp_0 + 4, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_0, 2);
            ctx.R13 = temp_sp0 + 8u;
            uint temp_sp1 = ctx.R13;
            uint temp_00 = temp_sp1;
            // The saved R14 is popped into R0 and becomes the return target, and R13 is then back
            // at its value on entry.
            ctx.R0 = AGBModern.Memory.Read32((uint)(temp_00 + 0u), 0x02AD02ADu);
            ctx.R13 += 4u;
            uint recomp_jump_target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(recomp_jump_target, (recomp_jump_target & 1u) != 0u);
            // If the target matches the entry return address, the method ends with a normal C#
            // return. Otherwise a target inside this method's own range raises JumpError, and any
            // other target is handed to IndirectJump.
            if ((recomp_jump_target & 0xFFFFFFFEu) != recomp_return_address) {
                if ((recomp_jump_target & 0xFFFFFFFEu) >= 0x80884E2u && (recomp_jump_target & 0xFFFFFFFEu) < 0x8088574u)
                    throw LibRecomp.Recomp.JumpError("ArticunoScreenFlash", 0x808856Eu, recomp_jump_target);
                LibRecomp.Recomp.IndirectJump(ctx, recomp_jump_target);
            }
        }
        /// <summary>
        /// Runs a loop that counts R4 up from 0 in steps of 8, calling SetDungeonBGColorRGB(R4, R4,
        /// R4, 0) with a stack word of 0 and then DungeonRunFrameActions(0x46) on each pass. It
        /// uses the same push and pop layout and scratch stack slot as ArticunoScreenFlash.
        /// </summary>
        public static void sub_8088574(LibRecomp.RecompContext ctx) {
            var recomp_return_address = (ctx.R14) & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint temp_sp = (ctx.R13 - 12u);
            AGBModern.Memory.Write32((uint)(temp_sp + 0u), ctx.R4);
            AGBModern.Memory.Write32((uint)(temp_sp + 4u), ctx.R5);
            AGBModern.Memory.Write32((uint)(temp_sp + 8u), ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_sp, 3);
            ctx.R13 = (ctx.R13 - 12u);
            ctx.R13 = (ctx.R13 - 4u);
            // R5 = 0 is the value written to the stack-argument slot on every pass.
            ctx.R4 = 0u;
            ctx.R5 = 0u;
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
                AGBModern.Memory.Write32(ctx.R13, ctx.R5);
                ctx.R0 = ctx.R4;
                // R0, R1 and R2 all carry the counter, and R3 = 0. R2 is copied by adding zero,
                // which clears C and V, and the R3 load sets Z.
                ctx.R1 = ctx.R4;
                {uint RN = ctx.R4; uint RM = 0; uint RD = RN + RM; ctx.C = RD < RN; ctx.V = ((((RN ^ RD) & (RM ^ RD)))) >= 0x80000000; ctx.R2 = RD;}
                {uint RD = 0u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R3 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808858B;
                Funcs.SetDungeonBGColorRGB(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808858A))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8088591;
                Funcs.DungeonRunFrameActions(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088590))
                    return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R4 is raised by 8 and compared, signed, with 0x50 (80). The loop exits only when
                // R4 > 80 (Z clear and N equal to V). Passes run with R4 = 0, 8, …, 80, which is
                // 11 calls, and the loop ends when R4 reaches 88.
                ctx.R4 = ctx.R4 + 0x8u;
                {uint RN = ctx.R4; uint RM = 0x50u; uint RD = RN - RM; ctx.Z = RD == 0; ctx.N = RD >= 0x80000000; ctx.C = RN >= RM; ctx.V = ((((RN ^ RM) & (RN ^ RD)))) >= 0x80000000;}
                if (!ctx.Z && (ctx.N == ctx.V))
                    break;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the scratch slot, restores R4 and R5, and then pops the saved R14 into R0 as
            // the return target.
            ctx.R13 = ctx.R13 + 4u;
            uint temp_sp0 = ctx.R13;
            uint temp_0 = temp_sp0;
            ctx.R4 = AGBModern.Memory.Read32(temp_0, 0x47004700u);
            ctx.R5 = AGBModern.Memory.Read32(temp_0 + 4, 0x47004700u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_0, 2);
            ctx.R13 = temp_sp0 + 8u;
            uint temp_sp1 = ctx.R13;
            uint temp_00 = temp_sp1;
            ctx.R0 = AGBModern.Memory.Read32((uint)(temp_00 + 0u), 0u);
            ctx.R13 += 4u;
            uint recomp_jump_target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(recomp_jump_target, (recomp_jump_target & 1u) != 0u);
            if ((recomp_jump_target & 0xFFFFFFFEu) != recomp_return_address) {
                if ((recomp_jump_target & 0xFFFFFFFEu) >= 0x8088576u && (recomp_jump_target & 0xFFFFFFFEu) < 0x808859Eu)
                    throw LibRecomp.Recomp.JumpError("sub_8088574", 0x808859Cu, recomp_jump_target);
                LibRecomp.Recomp.IndirectJump(ctx, recomp_jump_target);
            }
        }
        /// <summary>
        /// Saves only R14, since no callee-saved register is used. It then fades out the BGM with
        /// 0x3C, waits with (0x3C, 0x46), stops the BGM, and writes 1 into a byte reached through a
        /// pointer.
        /// </summary>
        public static void sub_80885A0(LibRecomp.RecompContext ctx) {
            var recomp_return_address = (ctx.R14) & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint temp_sp = ctx.R13;
            uint temp = (uint)(temp_sp - 4u);
            AGBModern.Memory.Write32((uint)(temp), ctx.R14);
            ctx.R13 = ctx.R13 - 4u;
            {uint RD = 0x3Cu; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885A9;
            // DungeonFadeOutBGM receives the value 0x3C in R0, which was loaded just above.
            Funcs.DungeonFadeOutBGM(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885A8))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 0x3C and R1 = 0x46 are the arguments to DungeonWaitFrames_Async.
            ctx.R0 = 0x3C;
            {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R1 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885B1;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885B0))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885B5;
            Funcs.DungeonStopBGM(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885B4))
                return;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 2, 1);
            // A word is read from the fixed address 0x203B418 and used as a base pointer. The flag
            // write goes to that pointer plus 7.
            ctx.R0 = 0x203B418u;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0x71C871C8u);
            {uint RD = 1u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
            // Only the low byte of R0, which is 1, is stored.
            AGBModern.Memory.Write8(ctx.R1 + 7u, (byte)ctx.R0);
            uint temp_sp0 = ctx.R13;
            uint temp_0 = temp_sp0;
            // The single pushed word, the saved R14, is popped into R0 as the return target.
            ctx.R0 = AGBModern.Memory.Read32(temp_0, 0xB418B418u);
            ctx.R13 = temp_sp0 + 4u;
            uint recomp_jump_target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(recomp_jump_target, (recomp_jump_target & 1u) != 0u);
            if ((recomp_jump_target & 0xFFFFFFFEu) != recomp_return_address) {
                if ((recomp_jump_target & 0xFFFFFFFEu) >= 0x80885A2u && (recomp_jump_target & 0xFFFFFFFEu) < 0x80885C4u)
                    throw LibRecomp.Recomp.JumpError("sub_80885A0", 0x80885BEu, recomp_jump_target);
                LibRecomp.Recomp.IndirectJump(ctx, recomp_jump_target);
            }
        }
        /// <summary>
        /// Pushes R4 and R14, gets a leader value from CutsceneGetLeader, fades out and stops the
        /// BGM, and runs three setup calls. It then passes two signed 16-bit fields read relative
        /// to the leader value to sub_8085860.
        /// </summary>
        public static void sub_80885C4(LibRecomp.RecompContext ctx) {
            var recomp_return_address = (ctx.R14) & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint temp_sp = (ctx.R13 - 8u);
            AGBModern.Memory.Write32((uint)(temp_sp + 0u), ctx.R4);
            AGBModern.Memory.Write32((uint)(temp_sp + 4u), ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(temp_sp, 2);
            ctx.R13 = (ctx.R13 - 8u);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885CB;
            Funcs.CutsceneGetLeader(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885CA))
                return;
            // The result of CutsceneGetLeader is moved from R0 into R4, the register saved at
            // entry, so that it is still available after the calls that follow. R0 is then set to
            // 0x3C for DungeonFadeOutBGM.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {uint RN = ctx.R0; uint RM = 0; uint RD = RN + RM; ctx.C = RD < RN; ctx.V = ((((RN ^ RD) & (RM ^ RD)))) >= 0x80000000; ctx.R4 = RD;}
            {uint RD = 0x3Cu; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885D3;
            Funcs.DungeonFadeOutBGM(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885D2))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x3C;
            {uint RD = 0x46u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R1 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885DB;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885DA))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885DF;
            Funcs.DungeonStopBGM(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885DE))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885E3;
            Funcs.sub_80854D4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885E2))
                return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {uint RD = 0x4u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885E9;
            Funcs.sub_8085930(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885E8))
                return;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // The constant 0x8086A3D is passed in R0 to sub_80855E4.
            ctx.R0 = 0x8086A3DU;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885EF;
            Funcs.sub_80855E4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885EE))
                return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            // Both fields are read as signed halfwords, which sign-extends them: R0 comes from R4
            // + 4 and R1 from R4 + 6.
            ctx.R1 = 0x4u;
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x5EA15EA1u);
            ctx.R2 = 0x6u;
            // R1 is then reduced by 3 with flags set. A field value of 10 gives R1 = 7, and a
            // field value of 1 gives R1 = 0xFFFFFFFE (-2) with C clear.
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 0xF7FDF7FDu);
            {uint RN = ctx.R1; uint RM = 0x3u; uint RD = RN - RM; ctx.Z = RD == 0; ctx.N = RD >= 0x80000000; ctx.C = RN >= RM; ctx.V = ((((RN ^ RM) & (RN ^ RD)))) >= 0x80000000; ctx.R1 = RD;}
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80885FD;
            Funcs.sub_8085860(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80885FC))
                return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint temp_sp0 = ctx.R13;
            uint temp_0 = temp_sp0;
            // The pops run in push order: R4 is restored from the lower word, then the saved R14
            // is popped into R0 as the return target.
            ctx.R4 = AGBModern.Memory.Read32(temp_0, 0x47004700u);
            ctx.R13 = temp_sp0 + 4u;
            uint temp_sp1 = ctx.R13;
            uint temp_00 = temp_sp1;
            ctx.R0 = AGBModern.Memory.Read32((uint)(temp_00 + 0u), 0u);
            ctx.R13 += 4u;
            uint recomp_jump_target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(recomp_jump_target, (recomp_jump_target & 1u) != 0u);
            if ((recomp_jump_target & 0xFFFFFFFEu) != recomp_return_address) {
                if ((recomp_jump_target & 0xFFFFFFFEu) >= 0x80885C6u && (recomp_jump_target & 0xFFFFFFFEu) < 0x8088608u)
                    throw LibRecomp.Recomp.JumpError("sub_80885C4", 0x8088600u, recomp_jump_target);
                LibRecomp.Recomp.IndirectJump(ctx, recomp_jump_target);
            }
        }
        /// <summary>
        /// A leaf method. It pushes nothing, writes 1 into the byte at offset 2 from the pointer
        /// held at 0x203B418, and returns through R14 directly.
        /// </summary>
        public static void sub_8088608(LibRecomp.RecompContext ctx) {
            var recomp_return_address = (ctx.R14) & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            ctx.R0 = 0x203B418u;
            // The base pointer comes from the same fixed address that sub_80885A0 reads, but the
            // flag is written at offset 2 rather than offset 7.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 0x70887088u);
            {uint RD = 1u; ctx.N = RD >= 0x80000000; ctx.Z = RD == 0; ctx.R0 = RD;}
            AGBModern.Memory.Write8(ctx.R1 + 2u, (byte)ctx.R0);
            // The return target is R14 itself, because this method makes no calls and so never
            // overwrites it.
            uint recomp_jump_target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(recomp_jump_target, (recomp_jump_target & 1u) != 0u);
            if ((recomp_jump_target & 0xFFFFFFFEu) != recomp_return_address) {
                if ((recomp_jump_target & 0xFFFFFFFEu) >= 0x808860Au && (recomp_jump_target & 0xFFFFFFFEu) < 0x8088618u)
                    throw LibRecomp.Recomp.JumpError("sub_8088608", 0x8088610u, recomp_jump_target);
                LibRecomp.Recomp.IndirectJump(ctx, recomp_jump_target);
            }
        }
        /// <summary>
        /// Saves R14, calls sub_8086448, then calls sub_80866C4 with R0 = 0x8102B10, and pops the
        /// return target.
        /// </summary>
        public static void sub_8088618(LibRecomp.RecompContext ctx) {
            var recomp_return_address = (ctx.R14) & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint temp_sp = ctx.R13;
            uint temp = (uint)(temp_sp - 4u);
            AGBModern.Memory.Write32((uint)(temp), ctx.R14);
            ctx.R13 = ctx.R13 - 4u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x808861F;
            Funcs.sub_8086448(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x808861E))
                return;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x8102B10u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8088625;
            Funcs.sub_80866C4(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8088624))
                return;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint temp_sp0 = ctx.R13;
            uint temp_0 = temp_sp0;
            // The single pushed word, the saved R14, is popped into R0 and becomes the jump target
            // checked below.
            ctx.R0 = AGBModern.Memory.Read32(temp_0, 0x2B102B10u);
            ctx.R13 = temp_sp0 + 4u;
            uint recomp_jump_target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(recomp_jump_target, (recomp_jump_target & 1u) != 0u);
            if ((recomp_jump_target & 0xFFFFFFFEu) != recomp_return_address) {
                if ((recomp_jump_target & 0xFFFFFFFEu) >= 0x808861Au && (recomp_jump_target & 0xFFFFFFFEu) < 0x808862Cu)
                    throw LibRecomp.Recomp.JumpError("sub_8088618", 0x8088626u, recomp_jump_target);
                LibRecomp.Recomp.IndirectJump(ctx, recomp_jump_target);
            }
        }
    }
}
