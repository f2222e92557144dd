/*
 * Two routines each run a fixed scripted sequence by working on the shared RecompContext registers
 * and an emulated stack in Memory, and every step adds its cost to Scheduler.Cycles. Each one
 * saves R4, R5 and R14 on entry and finds two entities through CutsceneGetLeader and
 * GetEntityFromMonsterBehavior. It then calls other Funcs routines in a set order, placing their
 * arguments in R0 to R2: screen flashes, dialogue, a frame wait, a boss HP setup and a camera
 * shift. RayquazaPostStoryPreFightDialogue runs that sequence only when the low byte returned by
 * sub_8086AE4 is zero, and otherwise makes a single call to sub_80866C4. After every call, a
 * routine stops early if Recomp is unwinding and cannot resume at that call's return point.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs{
    public static partial class Original {
        /// <summary>
        /// Runs the sequence with no branch. On entry R14 must hold the return address and R13 the
        /// emulated stack pointer, because the prologue writes through R13 and the epilogue
        /// compares the popped address with R14.
        /// </summary>
        public static void RayquazaReFightDialogue(RecompContext ctx) {
            {
                // Bit 0 is cleared so the final comparison with the popped return address ignores
                // it. When the two match, returning from this C# method is enough and no indirect
                // jump is made.
                uint target_addr = ctx.R14 & ~1u;
                // The entry cost is charged before the event check, so an event that falls due at
                // this point is handled before any register or memory changes.
                Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                // Pushes R4, R5 and R14. The stack pointer moves down 12 bytes and the three words
                // go to offsets 0, 4 and 8, so R14 sits highest and is popped last.
                uint _sp_000 = ctx.R13;
                _sp_000 -= 12;
                uint cse0_000 = _sp_000;
                Memory.Write32(cse0_000 + 0u, ctx.R4);
                Memory.Write32(cse0_000 + 4u, ctx.R5);
                Memory.Write32(cse0_000 + 8u, ctx.R14);
                // The three stores go to consecutive addresses, so the discount from
                // SequentialSaving is subtracted once, after all of them.
                Scheduler.Cycles -= SequentialSaving(cse0_000, 3);
                ctx.R13 = _sp_000;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return point with bit 0 set, and the matching TryResumeAt gets the
                // same value minus one. For example, 134780167 becomes 134780166. Each call in
                // both routines follows this pairing, so moving a call means changing both numbers
                // together.
                ctx.R14 = 134780167u;
                Funcs.CutsceneGetLeader(ctx);
                // If the callee left Recomp unwinding and execution cannot continue here, this
                // method returns at once without its epilogue. R13 then still points at the three
                // saved words.
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780166u)) {return;}
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    // Adding zero copies CutsceneGetLeader's R0 result into R4, which must survive
                    // the later calls. C and V always come out false because the sum equals the
                    // operand. N and Z are set by the constant load that follows.
                    uint _tmp_b_000 = ctx.R0;
                    uint _tmp_d_000 = 0u;
                    uint cse0_001 = _tmp_b_000 + _tmp_d_000;
                    ctx.C = cse0_001 < _tmp_b_000;
                    ctx.V = (int)((_tmp_b_000 ^ cse0_001) & (_tmp_d_000 ^ cse0_001)) < 0;
                    ctx.R4 = cse0_001;
                }
                // R0 = 15 is the argument to GetEntityFromMonsterBehavior. Because 15 is positive
                // and non-zero, N and Z are both cleared.
                uint cse1_000 = 15u;
                ctx.N = (int)cse1_000 < 0;
                ctx.Z = cse1_000 == 0u;
                ctx.R0 = 15u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780175u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780174u)) {return;}
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // The returned entity is kept in R5. This copy also sets N and Z from the
                    // value, so Z is true when zero was returned, but nothing here branches on it.
                    uint _tmp_b_001 = ctx.R0;
                    uint _tmp_d_001 = 0u;
                    uint cse0_002 = _tmp_b_001 + _tmp_d_001;
                    ctx.N = (int)cse0_002 < 0;
                    ctx.Z = cse0_002 == 0u;
                    ctx.C = cse0_002 < _tmp_b_001;
                    ctx.V = (int)((_tmp_b_001 ^ cse0_002) & (_tmp_d_001 ^ cse0_002)) < 0;
                    ctx.R5 = cse0_002;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780181u;
                // No argument is set up for this call. R0 still holds the entity that was just
                // copied to R5, so sub_8086448 sees it there if it reads R0.
                Funcs.sub_8086448(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780180u)) {return;}
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780185u;
                Funcs.RayquazaScreenFlash(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780184u)) {return;}
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // The sound argument is 237 shifted left once, which gives 474 in R0. C takes the
                // old bit 31, which is 0, and N and Z come from 474.
                ctx.R0 = 237u;
                uint cse1_001 = ctx.R0 << 1;
                ctx.N = (int)cse1_001 < 0;
                ctx.Z = cse1_001 == 0u;
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.R0 = cse1_001;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780193u;
                Funcs.PlaySoundEffect(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780192u)) {return;}
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                // R0 gets a fixed address as the argument to DisplayDungeonDialogue_Async. Each
                // later dialogue call loads a different address.
                ctx.R0 = 135280272u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780199u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780198u)) {return;}
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async receives R0 = 10 and R1 = 70. Only the R1 load updates N
                // and Z, and both end up cleared.
                ctx.R0 = 10u;
                uint cse1_002 = 70u;
                ctx.N = (int)cse1_002 < 0;
                ctx.Z = cse1_002 == 0u;
                ctx.R1 = cse1_002;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780207u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780206u)) {return;}
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // R5, the entity from GetEntityFromMonsterBehavior, is copied to R0 as the
                    // argument to RayquazaDropInEffect. C and V end up false as in the earlier
                    // copies.
                    uint _tmp_b_002 = ctx.R5;
                    uint _tmp_d_002 = 0u;
                    uint cse0_003 = _tmp_b_002 + _tmp_d_002;
                    ctx.N = (int)cse0_003 < 0;
                    ctx.Z = cse0_003 == 0u;
                    ctx.C = cse0_003 < _tmp_b_002;
                    ctx.V = (int)((_tmp_b_002 ^ cse0_003) & (_tmp_d_002 ^ cse0_003)) < 0;
                    ctx.R0 = cse0_003;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780213u;
                Funcs.RayquazaDropInEffect(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780212u)) {return;}
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                // From here, dialogue and RayquazaScreenFlash alternate three times before the
                // last dialogue. The pairs differ only in the text address and the return points.
                ctx.R0 = 135280708u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780219u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780218u)) {return;}
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780223u;
                Funcs.RayquazaScreenFlash(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780222u)) {return;}
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135280756u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780229u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780228u)) {return;}
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780233u;
                Funcs.RayquazaScreenFlash(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780232u)) {return;}
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135280808u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780239u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780238u)) {return;}
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780243u;
                Funcs.RayquazaScreenFlash(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780242u)) {return;}
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 135280888u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780249u;
                Funcs.DisplayDungeonDialogue_Async(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780248u)) {return;}
                Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                // R1 is built as 150 shifted left by 2, which gives 600. Unlike the shift for the
                // sound argument, this one leaves the flags alone.
                ctx.R1 = 150u;
                ctx.R1 <<= 2;
                {
                    // SetupBossFightHP receives R0 = the entity held in R5, R1 = 600 and R2 = 32.
                    uint _tmp_b_003 = ctx.R5;
                    uint _tmp_d_003 = 0u;
                    uint cse0_004 = _tmp_b_003 + _tmp_d_003;
                    ctx.C = cse0_004 < _tmp_b_003;
                    ctx.V = (int)((_tmp_b_003 ^ cse0_004) & (_tmp_d_003 ^ cse0_004)) < 0;
                    ctx.R0 = cse0_004;
                }
                uint cse1_003 = 32u;
                ctx.N = (int)cse1_003 < 0;
                ctx.Z = cse1_003 == 0u;
                ctx.R2 = 32u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780261u;
                Funcs.SetupBossFightHP(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780260u)) {return;}
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // R4, the leader, is advanced by 12 and passed in R0, with R1 = 16, to
                // ShiftCameraToPosition. R4 is never set back to the leader, because the epilogue
                // reloads it from the stack.
                ctx.R4 += 12u;
                {
                    uint _tmp_b_004 = ctx.R4;
                    uint _tmp_d_004 = 0u;
                    uint cse0_005 = _tmp_b_004 + _tmp_d_004;
                    ctx.C = cse0_005 < _tmp_b_004;
                    ctx.V = (int)((_tmp_b_004 ^ cse0_005) & (_tmp_d_004 ^ cse0_005)) < 0;
                    ctx.R0 = cse0_005;
                }
                uint cse1_004 = 16u;
                ctx.N = (int)cse1_004 < 0;
                ctx.Z = cse1_004 == 0u;
                ctx.R1 = 16u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780271u;
                Funcs.ShiftCameraToPosition(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780270u)) {return;}
                // Pops R4 and R5 from the two lowest saved words, then R13 moves up 8.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint _sp_001 = ctx.R13;
                uint cse0_006 = _sp_001;
                ctx.R4 = Memory.Read32(cse0_006 + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(cse0_006 + 4u, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(cse0_006, 2);
                ctx.R13 = _sp_001 + 8u;
                uint _sp_002 = ctx.R13;
                uint cse0_007 = _sp_002;
                // The third saved word, the R14 pushed at entry, is popped into R0. R13 moves up
                // another 4, which restores the entry stack pointer, and R0 no longer holds any
                // callee result.
                ctx.R0 = Memory.Read32(cse0_007 + 0u, 915420816u);
                ctx.R13 = _sp_002 + 4u;
                uint _tmp_000 = ctx.R0;
                // The cost of the return jump depends on the target address and on its bit 0.
                Scheduler.Cycles += JumpCycles(_tmp_000, ((_tmp_000 & 1u) != 0u));
                // Suppose the popped address, with bit 0 cleared, is at least 134780162 and below
                // 134780296 (134780162 + 134). That address lies in the range checked for this
                // routine and raises JumpError. Addresses below 134780162 wrap to large unsigned
                // numbers, fail the test and go to IndirectJump like any other outside address.
                if((_tmp_000 & ~1u) != target_addr) {
                    if((_tmp_000 & ~1u) - 134780162u < 134u) {
                        throw Recomp.JumpError("RayquazaReFightDialogue", 134780274u, _tmp_000);
                    }
                    Recomp.IndirectJump(ctx, _tmp_000);
                }
            }
        }

        /// <summary>
        /// Uses the same frame and call protocol as RayquazaReFightDialogue, but the register roles
        /// are swapped. Here R5 keeps CutsceneGetLeader's result and R4 keeps the entity from
        /// GetEntityFromMonsterBehavior.
        /// </summary>
        public static void RayquazaPostStoryPreFightDialogue(RecompContext ctx) {
            {
                uint target_addr = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                
                uint _sp_000 = ctx.R13;
                _sp_000 -= 12;
                uint cse0_000 = _sp_000;
                Memory.Write32(cse0_000 + 0u, ctx.R4);
                Memory.Write32(cse0_000 + 4u, ctx.R5);
                Memory.Write32(cse0_000 + 8u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(cse0_000, 3);
                ctx.R13 = _sp_000;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780303u;
                Funcs.CutsceneGetLeader(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780302u)) {return;}
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    uint _tmp_b_000 = ctx.R0;
                    uint _tmp_d_000 = 0u;
                    uint cse0_001 = _tmp_b_000 + _tmp_d_000;
                    ctx.C = cse0_001 < _tmp_b_000;
                    ctx.V = (int)((_tmp_b_000 ^ cse0_001) & (_tmp_d_000 ^ cse0_001)) < 0;
                    ctx.R5 = cse0_001;
                }
                uint cse1_000 = 15u;
                ctx.N = (int)cse1_000 < 0;
                ctx.Z = cse1_000 == 0u;
                ctx.R0 = 15u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780311u;
                Funcs.GetEntityFromMonsterBehavior(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780310u)) {return;}
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _tmp_b_001 = ctx.R0;
                    uint _tmp_d_001 = 0u;
                    uint cse0_002 = _tmp_b_001 + _tmp_d_001;
                    ctx.N = (int)cse0_002 < 0;
                    ctx.Z = cse0_002 == 0u;
                    ctx.C = cse0_002 < _tmp_b_001;
                    ctx.V = (int)((_tmp_b_001 ^ cse0_002) & (_tmp_d_001 ^ cse0_002)) < 0;
                    ctx.R4 = cse0_002;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780317u;
                Funcs.sub_8086448(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780316u)) {return;}
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // sub_8086AE4 receives R0 = 206 shifted left once, which is 412. The shift clears
                // C because bit 31 of 206 is 0.
                ctx.R0 = 206u;
                uint cse1_001 = ctx.R0 << 1;
                ctx.N = (int)cse1_001 < 0;
                ctx.Z = cse1_001 == 0u;
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.R0 = cse1_001;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134780325u;
                Funcs.sub_8086AE4(ctx);
                if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780324u)) {return;}
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so the compare with
                // zero sets Z exactly when that byte is zero. For example, a return of 0x100 gives
                // Z true and 0x101 gives false. Subtracting zero always sets C and clears V.
                ctx.R0 <<= 24;
                uint cse1_002 = ctx.R0;
                uint _tmp_d_005 = 0u;
                uint cse0_003 = cse1_002 - _tmp_d_005;
                ctx.N = (int)cse0_003 < 0;
                ctx.Z = cse0_003 == 0u;
                ctx.C = cse1_002 >= _tmp_d_005;
                ctx.V = (int)((cse1_002 ^ _tmp_d_005) & (cse1_002 ^ cse0_003)) < 0;
                // A zero low byte takes the long sequence, and any other value takes the else
                // branch with its single call.
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 237u;
                    uint cse1_003 = ctx.R0 << 1;
                    ctx.N = (int)cse1_003 < 0;
                    ctx.Z = cse1_003 == 0u;
                    ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                    ctx.R0 = cse1_003;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780353u;
                    Funcs.PlaySoundEffect(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780352u)) {return;}
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 135280900u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780359u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780358u)) {return;}
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {
                        // R4 holds the entity in this routine and is passed in R0 to
                        // RayquazaDropInEffect.
                        uint _tmp_b_002 = ctx.R4;
                        uint _tmp_d_002 = 0u;
                        uint cse0_004 = _tmp_b_002 + _tmp_d_002;
                        ctx.N = (int)cse0_004 < 0;
                        ctx.Z = cse0_004 == 0u;
                        ctx.C = cse0_004 < _tmp_b_002;
                        ctx.V = (int)((_tmp_b_002 ^ cse0_004) & (_tmp_d_002 ^ cse0_004)) < 0;
                        ctx.R0 = cse0_004;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780365u;
                    Funcs.RayquazaDropInEffect(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780364u)) {return;}
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 135280952u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780371u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780370u)) {return;}
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780375u;
                    Funcs.RayquazaScreenFlash(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780374u)) {return;}
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 135281316u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780381u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780380u)) {return;}
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780385u;
                    Funcs.RayquazaScreenFlash(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780384u)) {return;}
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 135281380u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780391u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780390u)) {return;}
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780395u;
                    Funcs.RayquazaScreenFlash(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780394u)) {return;}
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 135281456u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780401u;
                    Funcs.DisplayDungeonDialogue_Async(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780400u)) {return;}
                    Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R1 = 150u;
                    ctx.R1 <<= 2;
                    {
                        // SetupBossFightHP receives the entity, R1 = 600 and R2 = 11. Only R2
                        // differs from the other routine's call.
                        uint _tmp_b_003 = ctx.R4;
                        uint _tmp_d_003 = 0u;
                        uint cse0_005 = _tmp_b_003 + _tmp_d_003;
                        ctx.C = cse0_005 < _tmp_b_003;
                        ctx.V = (int)((_tmp_b_003 ^ cse0_005) & (_tmp_d_003 ^ cse0_005)) < 0;
                        ctx.R0 = cse0_005;
                    }
                    uint cse1_004 = 11u;
                    ctx.N = (int)cse1_004 < 0;
                    ctx.Z = cse1_004 == 0u;
                    ctx.R2 = 11u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780413u;
                    Funcs.SetupBossFightHP(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780412u)) {return;}
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // The leader in R5 is copied to R0 and 12 is added there, so R5 itself is
                    // unchanged. The result goes with R1 = 16 to ShiftCameraToPosition.
                    ctx.R0 = ctx.R5;
                    {
                        uint _tmp_b_004 = ctx.R0;
                        uint _tmp_d_004 = 12u;
                        uint cse0_006 = _tmp_b_004 + _tmp_d_004;
                        ctx.C = cse0_006 < _tmp_b_004;
                        ctx.V = (int)((_tmp_b_004 ^ cse0_006) & (_tmp_d_004 ^ cse0_006)) < 0;
                        ctx.R0 = cse0_006;
                    }
                    uint cse1_005 = 16u;
                    ctx.N = (int)cse1_005 < 0;
                    ctx.Z = cse1_005 == 0u;
                    ctx.R1 = 16u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780423u;
                    Funcs.ShiftCameraToPosition(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780422u)) {return;}
                } else {
                    // In the else branch, sub_80866C4 gets a fixed address in R0, and control then
                    // falls into the shared epilogue without any other call.
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                    ctx.R0 = 135281496u;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134780337u;
                    Funcs.sub_80866C4(ctx);
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(134780336u)) {return;}
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches join here. The epilogue pops the same 12 bytes the prologue
                // pushed, so both paths leave R13 as it was on entry.
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint _sp_001 = ctx.R13;
                uint cse0_007 = _sp_001;
                ctx.R4 = Memory.Read32(cse0_007 + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(cse0_007 + 4u, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(cse0_007, 2);
                ctx.R13 = _sp_001 + 8u;
                uint _sp_002 = ctx.R13;
                uint cse0_008 = _sp_002;
                ctx.R0 = Memory.Read32(cse0_008 + 0u, 956578052u);
                ctx.R13 = _sp_002 + 4u;
                uint _tmp_000 = ctx.R0;
                Scheduler.Cycles += JumpCycles(_tmp_000, ((_tmp_000 & 1u) != 0u));
                if((_tmp_000 & ~1u) != target_addr) {
                    // The checked range runs from 134780298 up to, but not including, 134780448.
                    // Because the subtraction is unsigned, addresses below the base wrap around
                    // and skip the throw.
                    if((_tmp_000 & ~1u) - 134780298u < 150u) {
                        throw Recomp.JumpError("RayquazaPostStoryPreFightDialogue", 134780426u, _tmp_000);
                    }
                    Recomp.IndirectJump(ctx, _tmp_000);
                }
            }
        }
    }
}
