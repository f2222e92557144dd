/*
 * Three routines run on an emulated CPU context: each adds an estimated cost to Scheduler.Cycles
 * for every step, saves registers on the emulated stack addressed by R13, calls helpers in Funcs
 * with arguments in R0–R2, then pops the saved R14 into R0 and jumps to it. HandleEnteiBossFaint
 * acts only when its two byte arguments match one case: it sets a cutscene flag and stores a byte
 * through a pointer read from memory. EnteiPreFightDialogue and EnteiReFightDialogue run the same
 * call sequence and differ only in three dialogue addresses and their own address ranges. After
 * each call, unwinding state is checked and the routine may return early.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using static AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes byte-sized arguments in R0 and R1; only R0 low byte 0x12 with R1 low byte in
        /// 32..34 reaches the flag-setting branch, every other input just returns.
        /// </summary>
        public static void HandleEnteiBossFaint(RecompContext ctx)
        {
            // Return address with bit 0 cleared, kept so the final jump can be recognised as a
            // plain return.
            var returnAddressDynamic = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            // Pending scheduler events are serviced once on entry, before any register or memory
            // change.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var R13 = ctx.R13;
            // Pushes R14 so the exit path can pop it back as the jump target.
            Write32(R13 - 4, ctx.R14);
            ctx.R13 = R13 - 4;

            // Shifting left then right by 24 keeps only the low byte of R0.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // Computes (R1 + 224) & 0xFF: the low byte goes to the top, 0xE0000000 is added with
            // wraparound and the result is shifted back; for R1 = 33, 33 + 224 = 257 wraps to 1.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 224;
            ctx.R2 = ctx.R2 << 24;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 >> 24;

            var R1 = ctx.R1;
            // Compare R1 with 2, setting flags as a subtraction would; C means R1 >= 2 unsigned.
            var diff = R1 - 2u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0;
            ctx.C = R1 >= 2u;
            ctx.V = (int)((R1 ^ 2u) & (R1 ^ diff)) < 0;

            // C set and Z clear means R1 > 2 unsigned, so only R1 values 0, 1 or 2 (original low
            // byte 32, 33 or 34) continue to the R0 test.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var R0 = ctx.R0;
                // Same compare pattern against 0x12; only Z is read afterwards, so R0 must equal
                // 0x12 exactly.
                diff = R0 - 0x12u;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = R0 >= 0x12u;
                ctx.V = (int)((R0 ^ 0x12u) & (R0 ^ diff)) < 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Loads 0x15 as the argument for SetTempCutsceneFlag; N and Z follow the
                    // loaded value.
                    var imm = 0x15u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R0 = imm;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 holds the address just after the call with bit 0 set; the resume check
                    // uses the same address with bit 0 cleared.
                    ctx.R14 = 0x08089D1B;

                    Funcs.SetTempCutsceneFlag(ctx);
                    // When the callee leaves the context unwinding, execution continues only if
                    // TryResumeAt accepts the post-call address; otherwise this routine returns at
                    // once with no stack cleanup.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D1A))
                        return;

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 0x0203B418;
                    // Reads a pointer word from the fixed address in R0; the stored byte 1 then
                    // lands at that pointer plus 2.
                    ctx.R1 = Loads.Word(ctx.R0, 0x70887088);

                    imm = 1u;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    ctx.R0 = imm;

                    Write8(ctx.R1 + 2, (byte)ctx.R0);
                }
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var sp = ctx.R13;
            var poppedPc = sp;
            // Pops the saved R14 into R0 to use as the return target; R0 is overwritten, so this
            // routine returns no value in R0.
            ctx.R0 = Read32(poppedPc, 0);
            ctx.R13 = sp + 4;
            var targetAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x1) != 0);
            // A target matching the entry return address ends the routine as a normal return.
            if ((targetAddress & ~0x1u) == returnAddressDynamic)
            return;
            // A target inside this routine's own address range cannot be continued here and raises
            // a jump error; any other target is handed to IndirectJump.
            if ((targetAddress & ~0x1u) is >= 0x08089CFE and < 0x08089D2C)
            throw Recomp.JumpError(nameof(HandleEnteiBossFaint), 0x08089D24, targetAddress);
            Recomp.IndirectJump(ctx, targetAddress);
        }

        /// <summary>
        /// Uses R4 for the leader value and R5 for the entity, so both are saved on entry and
        /// restored before return.
        /// </summary>
        public static void EnteiPreFightDialogue(RecompContext ctx)
        {
            var returnAddressDynamic = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var R13 = ctx.R13;
            // Pushes R4, R5 and R14 as three consecutive words, lowest address first, and
            // SequentialSaving takes back part of the cost already charged.
            var stackBase = R13 - 12;
            Write32(stackBase, ctx.R4);
            Write32(stackBase + 4, ctx.R5);
            Write32(stackBase + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase, 3);
            ctx.R13 = R13 - 12;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D33;

            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D32))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var R0 = ctx.R0;
            // Adding zero copies R0 into R4 and clears C and V; N and Z are left unchanged.
            var sum = R0 + 0u;
            ctx.C = sum < R0;
            ctx.V = (int)((R0 ^ sum) & sum) < 0;
            ctx.R4 = sum;

            // 0x12 is the argument passed to GetEntityFromMonsterBehavior.
            var imm = 0x12u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R0 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D3B;

            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D3A))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            R0 = ctx.R0;
            // The returned entity is kept in R5 for SetupBossFightHP later; this copy also sets N
            // and Z from it.
            sum = R0 + 0u;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < R0;
            ctx.V = (int)((R0 ^ sum) & sum) < 0;
            ctx.R5 = sum;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D41;

            Funcs.EnteiScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D40))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Each flash is followed by dialogue whose address is passed in R0; the three rounds
            // differ only in this address.
            ctx.R0 = 0x08104150;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D47;

            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D46))
                return;

            // No registers are prepared between the dialogue call and the next flash, only cycles
            // charged.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D4B;

            Funcs.EnteiScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D4A))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x081041AC;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D51;

            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D50))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D55;

            Funcs.EnteiScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D54))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x081041F8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D5B;

            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D5A))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // DungeonWaitFrames_Async receives R0 = 10 and R1 = 0x46.
            ctx.R0 = 10;
            imm = 0x46u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R1 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D63;

            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D62))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // 150 shifted left by 2 gives R1 = 600, the second SetupBossFightHP argument, with R0
            // the entity from R5 and R2 = 11.
            ctx.R1 = 150;
            ctx.R1 = ctx.R1 << 2;

            var R5 = ctx.R5;
            sum = R5 + 0u;
            ctx.C = sum < R5;
            ctx.V = (int)((R5 ^ sum) & sum) < 0;
            ctx.R0 = sum;

            imm = 11u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R2 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D6F;

            Funcs.SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D6E))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Adds 12 to the saved leader value in R4, then passes it in R0 with R1 = 0x10 to
            // ShiftCameraToPosition.
            ctx.R4 = ctx.R4 + 12;

            var R4 = ctx.R4;
            sum = R4 + 0u;
            ctx.C = sum < R4;
            ctx.V = (int)((R4 ^ sum) & sum) < 0;
            ctx.R0 = sum;

            imm = 0x10u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R1 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D79;

            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D78))
                return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var sp = ctx.R13;
            // Restores R4 and R5 from the two lower stack words before popping the return target.
            ctx.R4 = Read32(sp, 0x47004700);
            ctx.R5 = Read32(sp + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8;

            sp = ctx.R13;
            var poppedPc = sp;
            // The third pushed word, the entry R14, becomes the jump target.
            ctx.R0 = Read32(poppedPc, 0);
            ctx.R13 = sp + 4;
            var targetAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x1) != 0);
            if ((targetAddress & ~0x1u) == returnAddressDynamic)
            return;
            // This range covers the routine's own addresses; any target inside it throws instead
            // of jumping.
            if ((targetAddress & ~0x1u) is >= 0x08089D2E and < 0x08089D8C)
            throw Recomp.JumpError(nameof(EnteiPreFightDialogue), 0x08089D7C, targetAddress);
            Recomp.IndirectJump(ctx, targetAddress);
        }

        /// <summary>
        /// Follows the same step order and register use as EnteiPreFightDialogue; only the three
        /// dialogue addresses, the return addresses and the guarded range differ.
        /// </summary>
        public static void EnteiReFightDialogue(RecompContext ctx)
        {
            var returnAddressDynamic = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            var R13 = ctx.R13;
            // Saves R4, R5 and R14, which are restored in that order at exit.
            var stackBase = R13 - 12;
            Write32(stackBase, ctx.R4);
            Write32(stackBase + 4, ctx.R5);
            Write32(stackBase + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase, 3);
            ctx.R13 = R13 - 12;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D93;

            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D92))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var R0 = ctx.R0;
            var sum = R0 + 0u;
            ctx.C = sum < R0;
            ctx.V = (int)((R0 ^ sum) & sum) < 0;
            // R4 keeps the CutsceneGetLeader result for the later camera shift.
            ctx.R4 = sum;

            var imm = 0x12u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R0 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089D9B;

            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089D9A))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            R0 = ctx.R0;
            sum = R0 + 0u;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0;
            ctx.C = sum < R0;
            ctx.V = (int)((R0 ^ sum) & sum) < 0;
            // R5 keeps the entity result for SetupBossFightHP.
            ctx.R5 = sum;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DA1;

            Funcs.EnteiScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DA0))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // First of three dialogue addresses, each passed in R0 after a screen flash.
            ctx.R0 = 0x08104240;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DA7;

            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DA6))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DAB;

            Funcs.EnteiScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DAA))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x081042AC;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DB1;

            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DB0))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DB5;

            Funcs.EnteiScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DB4))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x081042B8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DBB;

            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DBA))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Same wait arguments as the pre-fight sequence: R0 = 10, R1 = 0x46.
            ctx.R0 = 10;
            imm = 0x46u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R1 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DC3;

            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DC2))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = 150;
            // R1 becomes 600 for SetupBossFightHP, with R0 from R5 and R2 = 11.
            ctx.R1 = ctx.R1 << 2;

            var R5 = ctx.R5;
            sum = R5 + 0u;
            ctx.C = sum < R5;
            ctx.V = (int)((R5 ^ sum) & sum) < 0;
            ctx.R0 = sum;

            imm = 11u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R2 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DCF;

            Funcs.SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DCE))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Leader value plus 12 is the camera target passed in R0.
            ctx.R4 = ctx.R4 + 12;

            var R4 = ctx.R4;
            sum = R4 + 0u;
            ctx.C = sum < R4;
            ctx.V = (int)((R4 ^ sum) & sum) < 0;
            ctx.R0 = sum;

            imm = 0x10u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R1 = imm;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08089DD9;

            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089DD8))
                return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var sp = ctx.R13;
            // Pops R4 and R5 back from the stack before the return target is read.
            ctx.R4 = Read32(sp, 0x47004700);
            ctx.R5 = Read32(sp + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp + 8;

            sp = ctx.R13;
            var poppedPc = sp;
            ctx.R0 = Read32(poppedPc, 0);
            ctx.R13 = sp + 4;
            var targetAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddress, (targetAddress & 0x1) != 0);
            if ((targetAddress & ~0x1u) == returnAddressDynamic)
            return;
            // Guards this routine's own address range; a target inside it is a jump error.
            if ((targetAddress & ~0x1u) is >= 0x08089D8E and < 0x08089DEC)
            throw Recomp.JumpError(nameof(EnteiReFightDialogue), 0x08089DDC, targetAddress);
            Recomp.IndirectJump(ctx, targetAddress);
        }
    }
}
