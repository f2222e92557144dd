/*
 * Runs a fixed cutscene sequence against an emulated ARM register context. It saves R4–R6 and the
 * link register on the emulated stack, then keeps three call results in R4, R5 and R6 and drives a
 * chain of dialogue, look-direction, wait, flash, sound, boss-setup and camera calls, passing
 * arguments in R0–R3. Every call first stores a return address in R14 and is followed by an unwind
 * check, so the sequence can stop partway and resume at a known address. Cycles gathers an
 * estimated cost for each step. The routine ends by restoring the saved registers and branching to
 * the saved return address.
 */
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes all inputs and results through ctx. R0–R3 and the flags are overwritten
            /// freely, while R4–R6 and R13 are reloaded from the frame before the final branch, so
            /// on a full run the caller sees them as they were on entry.
            /// </summary>
            public static void RayquazaPreFightDialogue(LibRecomp.RecompContext ctx)
            {
                // Captures the caller's return address with bit 0 cleared before the first call
                // overwrites R14. The closing branch compares against this value to choose between
                // a plain return and an indirect jump; for example, an R14 of 0x08012345 gives an
                // lr of 0x08012344.
                var lr = ctx.R14 &  ~1u;
                Cycles += ROMFetch(0, 1, 2, 0, 0);
                // Pending scheduler events are serviced only here at entry; no later step in this
                // method compares Cycles with NextEvent again.
                if (Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint sp = ctx.R13;
                var __sp2 = sp - 16;
                // Builds a 16-byte frame below the incoming stack pointer: R4 at offset 0, R5 at
                // 4, R6 at 8 and the return address at 12. The exit sequence reads the slots back
                // in this same order, so the two layouts must stay in step.
                Write32(__sp2 + 0, ctx.R4);
                Write32(__sp2 + 4, ctx.R5);
                Write32(__sp2 + 8, ctx.R6);

                Write32(__sp2 + 12, ctx.R14);

                // Subtracts from the running count whatever SequentialSaving reports for a
                // four-word store at this address.
                Cycles -= SequentialSaving(__sp2, 4);
                // The stack pointer is lowered only after the stores. It stays lowered until the
                // exit sequence adds back 12 and then 4.
                ctx.R13 = sp - 16;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to the address just after it with bit 0 set, and the matching
                // TryResumeAt receives the same address with bit 0 cleared: 0x080893EB here pairs
                // with 0x080893EA.
                ctx.R14 = 0x080893EB;
                CutsceneGetLeader(ctx);
                // If an unwind is in progress and TryResumeAt does not accept this point, the
                // method returns at once. That skips every later step and the stack restore, and
                // the same check follows every call below.
                if (IsUnwinding && !TryResumeAt(0x080893EA)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding zero copies R0 into R5 while updating flags. Because the result
                    // always equals the source, C and V always come out false, and only N and Z
                    // depend on the value; for example, 0x80000000 sets N and clears Z.
                    uint _src = ctx.R0;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R5 = _res;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080893F1;
                CutsceneGetPartner(ctx);
                if (IsUnwinding && !TryResumeAt(0x080893F0)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    // Copies the CutsceneGetPartner result into R4. N and Z are not assigned in
                    // this block, so they keep the values from the previous block.
                    uint _src = ctx.R0;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R4 = _res;
                }

                {
                    // R0 = 15 is the only argument set for GetEntityFromMonsterBehavior. Its
                    // result is kept in R6 for the drop-in and boss HP steps further down.
                    uint _imm = (uint)(15);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R0 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080893F9;
                GetEntityFromMonsterBehavior(ctx);
                if (IsUnwinding && !TryResumeAt(0x080893F8)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _src = ctx.R0;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R6 = _res;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080893FF;
                // R0 is not changed after being copied into R6, so sub_8086448 receives that same
                // value as its first argument.
                sub_8086448(ctx);
                if (IsUnwinding && !TryResumeAt(0x080893FE)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                // Each dialogue call takes a constant address in R0. A different constant is
                // loaded before each of the eleven DisplayDungeonDialogue_Async calls.
                ctx.R0 = 0x08103500;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089405;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089404)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089409;
                // No argument is set for RayquazaScreenFlash here; R0 holds whatever
                // DisplayDungeonDialogue_Async left in it.
                RayquazaScreenFlash(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089408)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x0810352C;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808940F;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808940E)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    // R0 = R4 and R1 = 4 form the two arguments to sub_80856E0.
                    uint _src = ctx.R4;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                {
                    uint _imm = (uint)(4);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R1 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089417;
                sub_80856E0(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089416)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    uint _src = ctx.R4;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808941D;
                // CutsceneLookAroundEffect_Async receives the R4 value in R0, copied in the block
                // just above.
                CutsceneLookAroundEffect_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808941C)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // R0 = 10 and R1 = 70 are the wait arguments. The same pair is passed to all three
                // DungeonWaitFrames_Async calls.
                ctx.R0 = (uint)(10);

                {
                    uint _imm = (uint)(70);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R1 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089425;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089424)) return;
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                {
                    uint _src = ctx.R4;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                // Four CutsceneLookDir_Async calls follow, each with R1 = 4 and a saved result in
                // R0. Their R2 and R3 pairs are: R4 with 1 and 2, R5 with 2 and 6, R4 with 2 and
                // 4, and R5 with 1 and 4.
                ctx.R1 = (uint)(4);

                ctx.R2 = (uint)(1);

                {
                    uint _imm = (uint)(2);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R3 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089431;
                CutsceneLookDir_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089430)) return;
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                {
                    // R5 is read again here, after several calls, without being reloaded. This
                    // depends on R4–R6 being callee-saved registers under the ARM calling
                    // convention that the frame at entry follows.
                    uint _src = ctx.R5;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                ctx.R1 = (uint)(4);

                ctx.R2 = (uint)(2);

                {
                    uint _imm = (uint)(6);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R3 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808943D;
                CutsceneLookDir_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808943C)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08103578;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089443;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089442)) return;
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                {
                    uint _src = ctx.R4;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                ctx.R1 = (uint)(4);

                ctx.R2 = (uint)(2);

                {
                    uint _imm = (uint)(4);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R3 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808944F;
                CutsceneLookDir_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808944E)) return;
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                {
                    uint _src = ctx.R5;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                ctx.R1 = (uint)(4);

                ctx.R2 = (uint)(1);

                {
                    uint _imm = (uint)(4);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R3 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808945B;
                CutsceneLookDir_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808945A)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x081035D4;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089461;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089460)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)(10);

                {
                    uint _imm = (uint)(70);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R1 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089469;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089468)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08103618;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808946F;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808946E)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (uint)(10);

                {
                    uint _imm = (uint)(70);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R1 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089477;
                DungeonWaitFrames_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089476)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x0810367C;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808947D;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808947C)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089481;
                RayquazaScreenFlash(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089480)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    // Shifting 237 left by one puts 474 in R0 as the argument to PlaySoundEffect.
                    // Bit 31 of 237 is clear, so C ends false.
                    uint _imm = (uint)(237);

                    ctx.R0 = _imm << 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = ((_imm & 0x80000000) >> 30) != 0; // arithmetic shift left, involving carry
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089489;
                PlaySoundEffect(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089488)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08103690;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808948F;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808948E)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // R6, the GetEntityFromMonsterBehavior result, is passed in R0 to
                    // RayquazaDropInEffect.
                    uint _src = ctx.R6;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08089495;
                RayquazaDropInEffect(ctx);
                if (IsUnwinding && !TryResumeAt(0x08089494)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x081036C8;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808949B;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808949A)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808949F;
                RayquazaScreenFlash(ctx);
                if (IsUnwinding && !TryResumeAt(0x0808949E)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x081037A0;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080894A5;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x080894A4)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080894A9;
                RayquazaScreenFlash(ctx);
                if (IsUnwinding && !TryResumeAt(0x080894A8)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x081037D4;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080894AF;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x080894AE)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080894B3;
                RayquazaScreenFlash(ctx);
                if (IsUnwinding && !TryResumeAt(0x080894B2)) return;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x08103820;

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080894B9;
                DisplayDungeonDialogue_Async(ctx);
                if (IsUnwinding && !TryResumeAt(0x080894B8)) return;
                Cycles += ROMFetch(6, 0, 0, 0, 0);

                {
                    // Shifting 150 left by two gives 600 in R1, and this shift sets no flags.
                    // SetupBossFightHP then receives R0 = R6, R1 = 600 and R2 = 32.
                    uint _imm = (uint)(150);

                    ctx.R1 = _imm << 2;
                }

                {
                    uint _src = ctx.R6;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                {
                    uint _imm = (uint)(32);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R2 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080894C5;
                SetupBossFightHP(ctx);
                if (IsUnwinding && !TryResumeAt(0x080894C4)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // Adds 12 to the CutsceneGetLeader value in R5 before passing it to
                // ShiftCameraToPosition with R1 = 16. R5 is reloaded from the frame right after,
                // so the caller never sees this change.
                ctx.R5 = ctx.R5 + 12;
                {
                    uint _src = ctx.R5;
                    uint _imm = (uint)(0);
                    uint _res = _src + _imm;
                    ctx.C = _res < _src;
                    ctx.V = (int)((_src ^ _res) & (_imm ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                {
                    uint _imm = (uint)(16);
                    ctx.N = (int)_imm < 0;
                    ctx.Z = _imm == 0;
                    ctx.R1 = _imm;
                }

                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080894CF;
                ShiftCameraToPosition(ctx);
                if (IsUnwinding && !TryResumeAt(0x080894CE)) return;
                // Starts the exit: R4, R5 and R6 are read back from the bottom three frame slots,
                // and the stack pointer is raised by 12.
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                {
                    uint sp2 = ctx.R13;
                    var __sp3 = sp2;
                    ctx.R4 = Read32(__sp3 + 0, 0x47004700);
                    ctx.R5 = Read32(__sp3 + 4, 0x47004700);
                    ctx.R6 = Read32(__sp3 + 8, 0x47004700);

                    Cycles -= SequentialSaving(__sp3, 3);
                    ctx.R13 = sp2 + 12;
                }

                {
                    uint sp3 = ctx.R13;
                    var __sp4 = sp3;

                    // The fourth slot, stored from R14 at entry, is read into R0 rather than R14.
                    // Raising the stack pointer by these last 4 bytes restores the value it had on
                    // entry.
                    ctx.R0 = Read32(__sp4 + 0, 0x35003500);

                    ctx.R13 = sp3 + 4;
                }

                {
                    // The branch target is the value read from the saved slot. Its bit 0 is passed
                    // to JumpCycles as a separate flag when charging the branch cost.
                    uint target = ctx.R0;
                    Cycles += JumpCycles(target, (target & 1) != 0);
                    // When the target matches lr from entry, nothing more happens and the C#
                    // method simply returns to its caller. Any other target goes through the
                    // checks below.
                    if ((target & ~1u) != lr)
                    {
                        // The unsigned subtraction wraps around for targets below 0x080893E6, so
                        // only targets from 0x080893E6 up to but not including 0x08089500 throw.
                        // That span holds every resume address used above; for example, 0x080894D0
                        // minus 0x080893E6 is 234, which is below 282.
                        if (((target & ~1u) - 0x080893E6) < 282)
                            throw JumpError("RayquazaPreFightDialogue", 0x080894D2, target);
                        // Targets outside that span go to IndirectJump with the context as it
                        // stands, with R0 still holding the target.
                        IndirectJump(ctx, target);
                    }

                }

            }

        }

    }
}
