/*
 * Three move handlers run Thumb code against a shared RecompContext. Each saves callee registers
 * and the link register on the emulated stack, adds each instruction group's cost to
 * Scheduler.Cycles, and calls helpers with arguments in R0–R3 and a fifth in the word at SP. It
 * then restores registers and returns a result in R0. CrushClawMoveAction and BlazeKickMoveAction
 * call HandleDamagingMove with 256 in R3, and on a nonzero result call sub_805727C, adding a
 * further effect only if its low byte is nonzero. PresentMoveAction uses a DungeonRandInt roll on
 * 100 to choose between healing and a damage call with one of three values.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void CrushClawMoveAction(RecompContext ctx)
        {
            // The entry link register, with bit 0 cleared, is kept so the final pop can tell a
            // normal return to the caller from any other jump target.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            // Events are handled before the frame is built, once the cycle count has reached
            // NextEvent, so no register or memory work has happened yet.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, lr}
            uint stackTop = ctx.R13;
            // The five words go at SP-20 through SP-4 in register order, so R14 lands at SP-4, the
            // slot the final pop into R1 reads back as the return address.
            uint frame = stackTop - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 20u;
            // Eight more bytes form outgoing argument space at SP and SP+4, making the frame 28
            // bytes.
            ctx.R13 = ctx.R13 - 8u;
            // R5 and R6 keep the incoming R0 and R1 across the calls, and R7 holds the value
            // returned at the end, starting at 0.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0u;
            ctx.R4 = 128u;
            // 128 shifted left once gives 256, which reaches HandleDamagingMove in R3.
            ctx.R4 = ctx.R4 << 1;
            // The caller's R3 is stored at SP before R3 is overwritten, so HandleDamagingMove
            // receives it as its fifth argument.
            Memory.Write32(ctx.R13, ctx.R3);
            uint power = ctx.R4;
            // Adding zero copies R4 into R3 and sets flags: N and Z follow the value, while C and
            // V are always false, since adding zero can neither carry nor overflow.
            uint powerSum = power + 0u;
            ctx.N = (int)powerSum < 0;
            ctx.Z = powerSum == 0u;
            ctx.C = powerSum < power;
            ctx.V = (int)((power ^ powerSum) & (0u ^ powerSum)) < 0;
            ctx.R3 = powerSum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set for Thumb state; the resume
            // check uses the same address with bit 0 clear.
            ctx.R14 = 0x0805AE8Bu;
            Funcs.HandleDamagingMove(ctx);
            // During an unwind, if TryResumeAt refuses this address the method returns at once,
            // leaving the frame unpopped and the registers as they are.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AE8Au)) return; // bl
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero result from HandleDamagingMove skips both later calls, so R7 stays 0 and the
            // method returns 0.
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R7 becomes 1 as soon as the damage call returns nonzero, so the returned value
                // does not depend on the later calls.
                ctx.R7 = 1u;
                ctx.R0 = 0x080F4DDAu;
                ctx.R1 = 0u;
                // R2 gets the signed halfword at the fixed address 0x080F4DDA, with no offset
                // since R1 is 0, sign-extended to 32 bits.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C311C31u);
                ctx.R0 = ctx.R5;
                uint target = ctx.R6;
                uint targetSum = target + 0u;
                ctx.N = (int)targetSum < 0;
                ctx.Z = targetSum == 0u;
                ctx.C = targetSum < target;
                ctx.V = (int)((target ^ targetSum) & (0u ^ targetSum)) < 0;
                ctx.R1 = targetSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805AE9Fu;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AE9Eu)) return; // bl
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 leaves only the low byte of the sub_805727C result, so the
                // zero test checks that byte alone; a result of 0x100 becomes 0 and skips
                // LowerDefensiveStat.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
                    ctx.R0 = 0x08106A4Cu;
                    ctx.R2 = Loads.Word(ctx.R0, 0x20002000u);
                    // LowerDefensiveStat receives the incoming R0 and R1, the word loaded from
                    // 0x08106A4C in R2 and 1 in R3, plus R7 (here 1) at SP and 0 at SP+4.
                    Memory.Write32(ctx.R13, ctx.R7);
                    ctx.R0 = 0u;
                    Memory.Write32(ctx.R13 + 4u, ctx.R0);
                    ctx.R0 = ctx.R5;
                    uint statTarget = ctx.R6;
                    uint statTargetSum = statTarget + 0u;
                    ctx.C = statTargetSum < statTarget;
                    ctx.V = (int)((statTarget ^ statTargetSum) & (0u ^ statTargetSum)) < 0;
                    ctx.R1 = statTargetSum;
                    uint stages = 1u;
                    ctx.N = (int)stages < 0;
                    ctx.Z = stages == 0u;
                    ctx.R3 = stages;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805AEB9u;
                    Funcs.LowerDefensiveStat(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AEB8u)) return; // bl
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // R7 goes to R0 with flags set, so the result is 1 exactly when HandleDamagingMove
            // returned nonzero.
            uint result = ctx.R7;
            uint resultSum = result + 0u;
            ctx.N = (int)resultSum < 0;
            ctx.Z = resultSum == 0u;
            ctx.C = resultSum < result;
            ctx.V = (int)((result ^ resultSum) & (0u ^ resultSum)) < 0;
            ctx.R0 = resultSum;
            // Releasing the 8-byte argument area puts SP back at the saved R4, where the block
            // written on entry begins.
            ctx.R13 = ctx.R13 + 8u;
            // pop {r4, r5, r6, r7}
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47084708u);
            ctx.R5 = Memory.Read32(popBase + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(popBase + 8u, 0x47084708u);
            ctx.R7 = Memory.Read32(popBase + 12u, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            // pop {r1}
            uint returnSlot = ctx.R13;
            ctx.R1 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // When the popped address with bit 0 cleared equals the entry link register, the
            // method returns to its C# caller; any other target goes through the checks below.
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // The unsigned subtraction tests both bounds at once. Targets from 0x0805AE76 to
                // 0x0805AECB raise JumpError. 0x0805AE70 wraps to a huge value and goes on to
                // IndirectJump.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0805AE76u < 0x56u) throw Recomp.JumpError("CrushClawMoveAction", 0x0805AEC0u, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        public static void BlazeKickMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, lr}
            uint stackTop = ctx.R13;
            uint frame = stackTop - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 20u;
            // Thumb push names only R0–R7 and LR, so R8 is copied through R7 and pushed separately
            // after R4–R7; R8 then serves as the result flag.
            ctx.R7 = ctx.R8;
            // push {r7}
            uint highTop = ctx.R13;
            Memory.Write32(highTop - 4u, ctx.R7);
            ctx.R13 = highTop - 4u;
            // Four more bytes give one outgoing argument slot at SP, making the frame 28 bytes.
            ctx.R13 = ctx.R13 - 4u;
            // The incoming R0–R3 move to R6, R7, R5 and R4, and R8 starts at 0 as the return
            // value.
            ctx.R6 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R4 = ctx.R3;
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            uint user = ctx.R6;
            uint userSum = user + 0u;
            ctx.N = (int)userSum < 0;
            ctx.Z = userSum == 0u;
            ctx.C = userSum < user;
            ctx.V = (int)((user ^ userSum) & (0u ^ userSum)) < 0;
            // SendThawedMessage gets the incoming R0 back in R0; R1–R3 still hold their incoming
            // values at this point.
            ctx.R0 = userSum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805AEE7u;
            Funcs.SendThawedMessage(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AEE6u)) return; // bl
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            ctx.R3 = 128u;
            ctx.R3 = ctx.R3 << 1;
            // HandleDamagingMove gets the incoming R0–R2, 256 in R3 and the incoming R3 at SP, the
            // same layout as in CrushClawMoveAction.
            Memory.Write32(ctx.R13, ctx.R4);
            ctx.R0 = ctx.R6;
            ctx.R1 = ctx.R7;
            uint move = ctx.R5;
            uint moveSum = move + 0u;
            ctx.N = (int)moveSum < 0;
            ctx.Z = moveSum == 0u;
            ctx.C = moveSum < move;
            ctx.V = (int)((move ^ moveSum) & (0u ^ moveSum)) < 0;
            ctx.R2 = moveSum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805AEF7u;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AEF6u)) return; // bl
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint damaged = ctx.R0;
            // In this compare with zero, C is always set because every unsigned value is at least
            // 0, and V is always clear, so only Z decides the branch.
            uint damagedDiff = damaged - 0u;
            ctx.N = (int)damagedDiff < 0;
            ctx.Z = damagedDiff == 0u;
            ctx.C = damaged >= 0u;
            ctx.V = (int)((damaged ^ 0u) & (damaged ^ damagedDiff)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                ctx.R1 = 1u;
                // R8 becomes 1 once the damage call returned nonzero, and that value is returned
                // whatever happens after.
                ctx.R8 = ctx.R1;
                ctx.R0 = 0x080F4DFEu;
                ctx.R1 = 0u;
                // R2 gets the signed halfword at the fixed address 0x080F4DFE, sign-extended.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1C391C39u);
                ctx.R0 = ctx.R6;
                uint target = ctx.R7;
                uint targetSum = target + 0u;
                ctx.N = (int)targetSum < 0;
                ctx.Z = targetSum == 0u;
                ctx.C = targetSum < target;
                ctx.V = (int)((target ^ targetSum) & (0u ^ targetSum)) < 0;
                ctx.R1 = targetSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805AF0Du;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AF0Cu)) return; // bl
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // As in CrushClawMoveAction, only the low byte of the sub_805727C result survives
                // the shift and decides the branch.
                ctx.R0 = ctx.R0 << 24;
                uint roll = ctx.R0;
                uint rollDiff = roll - 0u;
                ctx.N = (int)rollDiff < 0;
                ctx.Z = rollDiff == 0u;
                ctx.C = roll >= 0u;
                ctx.V = (int)((roll ^ 0u) & (roll ^ rollDiff)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;
                    uint burnTarget = ctx.R7;
                    uint burnTargetSum = burnTarget + 0u;
                    ctx.C = burnTargetSum < burnTarget;
                    ctx.V = (int)((burnTarget ^ burnTargetSum) & (0u ^ burnTargetSum)) < 0;
                    ctx.R1 = burnTargetSum;
                    // BurnedStatusTarget receives the incoming R0 and R1 with R2 and R3 both 0. It
                    // runs only when the damage result and that low byte are both nonzero.
                    ctx.R2 = 0u;
                    uint noMessage = 0u;
                    ctx.N = (int)noMessage < 0;
                    ctx.Z = noMessage == 0u;
                    ctx.R3 = noMessage;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805AF1Fu;
                    Funcs.BurnedStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AF1Eu)) return; // bl
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // The result is read from R8 before the saved R8 is popped back over it.
            ctx.R0 = ctx.R8;
            ctx.R13 = ctx.R13 + 4u;
            // pop {r3}
            uint highSlot = ctx.R13;
            // The saved R8 returns through R3 because pop reaches only low registers; R3 is
            // therefore overwritten on return.
            ctx.R3 = Memory.Read32(highSlot, 0xBCF0BCF0u);
            ctx.R13 = highSlot + 4u;
            ctx.R8 = ctx.R3;
            // pop {r4, r5, r6, r7}
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47084708u);
            ctx.R5 = Memory.Read32(popBase + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(popBase + 8u, 0x47084708u);
            ctx.R7 = Memory.Read32(popBase + 12u, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            // pop {r1}
            uint returnSlot = ctx.R13;
            ctx.R1 = Memory.Read32(returnSlot, 0x4DFE4DFEu);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets from 0x0805AECE to 0x0805AF2F raise JumpError naming 0x0805AF2A; all
                // others go to IndirectJump.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0805AECEu < 0x62u) throw Recomp.JumpError("BlazeKickMoveAction", 0x0805AF2Au, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        public static void PresentMoveAction(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, lr}
            uint stackTop = ctx.R13;
            uint frame = stackTop - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = stackTop - 20u;
            // One word of outgoing argument space sits at SP for the fifth argument of whichever
            // call follows.
            ctx.R13 = ctx.R13 - 4u;
            // The incoming R0, R1, R2 and R3 are kept in R7, R5, R6 and R4 across the
            // random-number call.
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R6 = ctx.R2;
            uint arg = ctx.R3;
            uint argSum = arg + 0u;
            ctx.C = argSum < arg;
            ctx.V = (int)((arg ^ argSum) & (0u ^ argSum)) < 0;
            ctx.R4 = argSum;
            uint range = 100u;
            ctx.N = (int)range < 0;
            ctx.Z = range == 0u;
            // DungeonRandInt gets 100 in R0, and its result is copied to R1 so the third
            // comparison can still read it.
            ctx.R0 = range;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805AF43u;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AF42u)) return; // bl
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            uint roll = ctx.R0;
            uint rollDiff = roll - 9u;
            ctx.N = (int)rollDiff < 0;
            ctx.Z = rollDiff == 0u;
            ctx.V = (int)((roll ^ 9u) & (roll ^ rollDiff)) < 0;
            bool healed = false;
            // !Z && N == V is the signed greater-than test. Rolls of 9 or less, negatives
            // included, take the else branch with 120. Deeper tests compare with 29 and 59, so
            // 5→120, 20 heals, 45→80, 75→40.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint healRoll = ctx.R0;
                uint healDiff = healRoll - 29u;
                ctx.N = (int)healDiff < 0;
                ctx.Z = healDiff == 0u;
                ctx.V = (int)((healRoll ^ 29u) & (healRoll ^ healDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint powerRoll = ctx.R1;
                    uint powerDiff = powerRoll - 59u;
                    ctx.N = (int)powerDiff < 0;
                    ctx.Z = powerDiff == 0u;
                    ctx.V = (int)((powerRoll ^ 59u) & (powerRoll ^ powerDiff)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        Memory.Write32(ctx.R13, ctx.R4);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ctx.R5;
                        uint target = ctx.R6;
                        uint targetSum = target + 0u;
                        ctx.C = targetSum < target;
                        ctx.V = (int)((target ^ targetSum) & (0u ^ targetSum)) < 0;
                        ctx.R2 = targetSum;
                        // A roll above 59 puts 40 in R3 and falls through to the shared damage
                        // call.
                        uint power = 40u;
                        ctx.N = (int)power < 0;
                        ctx.Z = power == 0u;
                        ctx.R3 = power;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        Memory.Write32(ctx.R13, ctx.R4);
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ctx.R5;
                        uint target = ctx.R6;
                        uint targetSum = target + 0u;
                        ctx.C = targetSum < target;
                        ctx.V = (int)((target ^ targetSum) & (0u ^ targetSum)) < 0;
                        ctx.R2 = targetSum;
                        // A roll from 30 to 59 puts 80 in R3 for the shared damage call.
                        uint power = 80u;
                        ctx.N = (int)power < 0;
                        ctx.Z = power == 0u;
                        ctx.R3 = power;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // R0 is the word at R5+112, and R2 the signed halfword 16 bytes past that
                    // address.
                    ctx.R0 = Loads.Word(ctx.R5 + 112u, 0x5E425E42u);
                    ctx.R1 = 16u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xDA00DA00u);
                    uint maxHp = ctx.R2;
                    uint maxHpDiff = maxHp - 0u;
                    ctx.N = (int)maxHpDiff < 0;
                    ctx.V = (int)((maxHp ^ 0u) & (maxHp ^ maxHpDiff)) < 0;
                    // After subtracting zero, N == V means R2 is not negative. Negatives get 3
                    // added so the arithmetic shift divides by 4 rounding toward zero: 13→3; -5
                    // becomes -2, then -1.
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 3u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R2 = (uint)((int)ctx.R2 >> 2);
                    ctx.R0 = 1u;
                    // HealTargetHP receives the incoming R0 and R1, the quarter in R2, 0 in R3 and
                    // 1 at SP.
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R7;
                    uint healTarget = ctx.R5;
                    uint healTargetSum = healTarget + 0u;
                    ctx.C = healTargetSum < healTarget;
                    ctx.V = (int)((healTarget ^ healTargetSum) & (0u ^ healTargetSum)) < 0;
                    ctx.R1 = healTargetSum;
                    uint noMessage = 0u;
                    ctx.N = (int)noMessage < 0;
                    ctx.Z = noMessage == 0u;
                    ctx.R3 = noMessage;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805AF75u;
                    Funcs.HealTargetHP(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AF74u)) return; // bl
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint success = 1u;
                    ctx.N = (int)success < 0;
                    ctx.Z = success == 0u;
                    // The heal path returns 1 whatever HealTargetHP returned.
                    ctx.R0 = success;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The flag makes the heal path skip the shared damage call that the other
                    // three paths reach.
                    healed = true;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                Memory.Write32(ctx.R13, ctx.R4);
                ctx.R0 = ctx.R7;
                ctx.R1 = ctx.R5;
                uint target = ctx.R6;
                uint targetSum = target + 0u;
                ctx.C = targetSum < target;
                ctx.V = (int)((target ^ targetSum) & (0u ^ targetSum)) < 0;
                ctx.R2 = targetSum;
                uint power = 120u;
                ctx.N = (int)power < 0;
                ctx.Z = power == 0u;
                ctx.R3 = power;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!healed)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805AF97u;
                // sub_8055864_Async receives the incoming R0–R2, the chosen 120, 80 or 40 in R3
                // and the incoming R3 at SP.
                Funcs.sub_8055864_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805AF96u)) return; // bl
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint damage = ctx.R0;
                uint negated = 0u - damage;
                ctx.V = (int)((0u ^ damage) & (0u ^ negated)) < 0;
                ctx.R1 = negated;
                // OR-ing a value with its negation sets bit 31 for any nonzero value, so the shift
                // by 31 gives 1 or 0. 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFF, hence 1. 0x80000000
                // negates to itself and still gives 1.
                ctx.R1 = ctx.R1 | ctx.R0;
                uint hit = ctx.R1 >> 31;
                ctx.N = (int)hit < 0;
                ctx.Z = hit == 0u;
                // C takes bit 30, the last bit shifted out by a logical shift right of 31.
                ctx.C = (ctx.R1 & 0x40000000u) != 0u;
                ctx.R0 = hit;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releasing the one-word argument slot puts SP back at the saved R4.
            ctx.R13 = ctx.R13 + 4u;
            // pop {r4, r5, r6, r7}
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47084708u);
            ctx.R5 = Memory.Read32(popBase + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(popBase + 8u, 0x47084708u);
            ctx.R7 = Memory.Read32(popBase + 12u, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            // pop {r1}
            uint returnSlot = ctx.R13;
            ctx.R1 = Memory.Read32(returnSlot, 0xB5F0B5F0u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets from 0x0805AF32 to 0x0805AFA3 raise JumpError naming 0x0805AFA2; any
                // other target is handed to IndirectJump.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0805AF32u < 0x72u) throw Recomp.JumpError("PresentMoveAction", 0x0805AFA2u, jumpTarget);
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
