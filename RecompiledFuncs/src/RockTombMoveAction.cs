/*
 * Three routines run on a shared emulated register file in RecompContext. R0–R3 carry arguments in
 * and R0 carries the result out, R13 is a stack pointer into Memory, and R14 is the return
 * address. Each routine saves R4–R7 and R14 (plus R8 in the third) and reserves one extra stack
 * word that serves as the fifth argument to callees. It then chains calls to other Funcs routines
 * whose R0 results pick the branch taken, and returns 0 or 1 in R0. Scheduler.Cycles is charged
 * block by block, and after every call the routine stops early if Recomp is unwinding and cannot
 * resume at that call's return point.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 in R0 when HandleDamagingMove gives a nonzero R0, otherwise 0. On the nonzero
        /// path it calls sub_805727C with the caller's R0 and R1 and a zero R2. Only if that
        /// result's low byte is nonzero does it call LowerSpeed with the same R0 and R1, R2 = 1 and
        /// R3 = 0; neither later result changes the return value.
        /// </summary>
        public static void RockTombMoveAction(RecompContext ctx)
        {
            // loop holds the caller's return address with bit 0 cleared, so the exit can tell a
            // plain return from a jump elsewhere.
            uint loop = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            // Pending scheduler events are serviced only here at entry, before any register or
            // memory is touched.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint temp0;
            uint operand;
            uint result;
            temp0 = ctx.R13;
            // Pushes R4–R7 and R14 as five words, lowest register at the lowest address; the exit
            // reads them back in the same layout.
            ctx.R13 = temp0 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            // The five stored words are consecutive, so the cycles SequentialSaving reports for a
            // five-word run are subtracted from the count already charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 20 / 4);
            ctx.R13 = temp0 - 20;
            // Reserves one more word; [R13] is used as the fifth argument of the call below, and
            // the exit adds the 4 back before popping.
            ctx.R13 -= 4;
            // The caller's R0 and R1 go into R5 and R6 so they survive the calls; R7 holds the
            // return value and starts at 0.
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = 0;
            ctx.R4 = 128;
            // 128 shifted left once gives 256, which becomes R3 before HandleDamagingMove.
            ctx.R4 <<= 1;
            Memory.Write32(ctx.R13 + 0, ctx.R3);
            operand = ctx.R4;
            // Adding zero is a register move that also sets flags: N and Z follow the value while
            // C and V always come out false, since the result never drops below the operand and no
            // sign changes. The same pattern recurs throughout.
            result = operand + 0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < operand;
            ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
            ctx.R3 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the resume address with bit 0 set; 0x805864F with bit 0 cleared is
            // 0x0805864E, the address passed to TryResumeAt.
            ctx.R14 = 0x805864F;
            Funcs.HandleDamagingMove(ctx);
            // Returns at once, leaving R13 and the saved registers as they are, only when an
            // unwind is in progress and this return point cannot take it.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805864E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // A zero from HandleDamagingMove skips both follow-up calls and leaves R7, the result,
            // at 0.
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R7 is set to 1 before sub_805727C runs, so this path returns 1 whatever the
                // later calls give.
                ctx.R7 = 1;
                ctx.R0 = ctx.R5;
                operand = ctx.R6;
                result = operand + 0;
                ctx.C = result < operand;
                ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                ctx.R1 = result;
                ctx.R2 = 0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805865F;
                Funcs.sub_805727C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805865E))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte, so the test below looks at bits 0–7
                // alone; for example 0x100 becomes 0 and skips LowerSpeed.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    operand = ctx.R6;
                    result = operand + 0;
                    ctx.C = result < operand;
                    ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                    ctx.R1 = result;
                    ctx.R2 = 1;
                    ctx.R3 = 0;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8058671;
                    Funcs.LowerSpeed(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058670))
                        return;
                }
            }
            // Shared exit: R7 is copied to R0 as the result, then the reserved word is dropped and
            // R4–R7 are restored.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            operand = ctx.R7;
            result = operand + 0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < operand;
            ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R13 += 4;
            temp0 = ctx.R13;
            ctx.R4 = Memory.Read32(temp0 + 0, 0x47084708u);
            ctx.R5 = Memory.Read32(temp0 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(temp0 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(temp0 + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 16 / 4);
            ctx.R13 = temp0 + 16;
            temp0 = ctx.R13;
            // The saved R14 comes back into R1 rather than straight into a program counter, so the
            // exit can inspect it before leaving.
            ctx.R1 = Memory.Read32(temp0 + 0, 0u);
            ctx.R13 = temp0 + 4;
            uint loadResult;
            uint exec;
            uint nextPC;
            loadResult = ctx.R1;
            // BX R1
            exec = loadResult & 0x00000001;
            // Bit 0 of the popped address is passed to JumpCycles as a flag; nextPC drops it for
            // the comparisons below.
            Scheduler.Cycles += CPUTiming.JumpCycles(loadResult, exec != 0);
            nextPC = loadResult & ~1u;
            // When the popped address matches the one the routine was entered with, the method
            // simply returns to its C# caller.
            if (nextPC != loop)
            {
                // Unsigned wraparound lets one compare cover 0x0805863A up to 0x08058679, because
                // an address below the base wraps to a huge value and fails. Targets in that
                // window, which holds this routine's own resume addresses, raise JumpError; any
                // other target goes to IndirectJump.
                if (nextPC - 0x0805863Au < 64u)
                    throw Recomp.JumpError("RockTombMoveAction", 0x08058678u, loadResult);
                Recomp.IndirectJump(ctx, loadResult);
            }
        }
        
        /// <summary>
        /// Calls MoveMatchesBideClassStatus with the first and third arguments. If the low byte of
        /// its result is zero, SetChargeStatusTarget runs and the routine returns 1. Otherwise
        /// HandleDamagingMove runs with all four arguments, the return value is 1 if its R0 was
        /// nonzero and 0 if it was zero, and sub_8079764 is then called with the first argument.
        /// </summary>
        public static void FocusPunchMoveAction(RecompContext ctx)
        {
            uint loop = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint temp0;
            uint operand;
            uint result;
            temp0 = ctx.R13;
            ctx.R13 = temp0 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 20 / 4);
            ctx.R13 = temp0 - 20;
            ctx.R13 -= 4;
            // The four arguments are parked in callee-saved registers: R0 in R5, R1 in R7, R2 in
            // R4 and R3 in R6.
            ctx.R5 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R6 = ctx.R3;
            operand = ctx.R4;
            result = operand + 0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < operand;
            ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
            ctx.R1 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805868F;
            Funcs.MoveMatchesBideClassStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805868E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            // Zero here means the low byte of MoveMatchesBideClassStatus's result was zero.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Both charges apply on this path: one for the taken branch and one for the block
                // that follows it.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 2, 1);
                // The word read from this fixed address goes into the reserved stack slot as
                // SetChargeStatusTarget's fifth argument. The call gets the first argument in both
                // R0 and R1, 5 in R2 and the third argument in R3.
                ctx.R0 = 0x080FACA4;
                ctx.R0 = Loads.Word(ctx.R0, 0x1C281C28u);
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R5;
                ctx.R2 = 5;
                operand = ctx.R4;
                result = operand + 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < operand;
                ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                ctx.R3 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80586CB;
                Funcs.SetChargeStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080586CA))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // A fixed 1 becomes the result on this path.
                ctx.R4 = 1;
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                // Here the fixed word goes to R3 and the caller's fourth argument goes to the
                // stack slot, so HandleDamagingMove receives R0, R1 and R2 in the same order the
                // routine got them.
                ctx.R0 = 0x080F4F54;
                ctx.R3 = Loads.Word(ctx.R0, 0x1C281C28u);
                Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R7;
                operand = ctx.R4;
                result = operand + 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < operand;
                ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                ctx.R2 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80586A5;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080586A4))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Turns R0 into 0 or 1: for any nonzero x, either x or its negation has bit 31
                // set, so ((0 - x) | x) >> 31 is 1. For 5, 0xFFFFFFFB | 5 = 0xFFFFFFFF gives 1,
                // and 0 gives 0.
                ctx.R1 = 0 - ctx.R0;
                ctx.R1 |= ctx.R0;
                ctx.R4 = ctx.R1 >> 31;
                operand = ctx.R5;
                result = operand + 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < operand;
                ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                // sub_8079764 receives the first argument; its R0 is not kept, because R4 already
                // holds the result.
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80586B1;
                Funcs.sub_8079764(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080586B0))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            operand = ctx.R4;
            result = operand + 0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < operand;
            ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R13 += 4;
            temp0 = ctx.R13;
            ctx.R4 = Memory.Read32(temp0 + 0, 0x47084708u);
            ctx.R5 = Memory.Read32(temp0 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(temp0 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(temp0 + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 16 / 4);
            ctx.R13 = temp0 + 16;
            temp0 = ctx.R13;
            ctx.R1 = Memory.Read32(temp0 + 0, 0u);
            ctx.R13 = temp0 + 4;
            uint loadResult;
            uint exec;
            uint nextPC;
            loadResult = ctx.R1;
            // BX R1
            exec = loadResult & 0x00000001;
            Scheduler.Cycles += CPUTiming.JumpCycles(loadResult, exec != 0);
            nextPC = loadResult & ~1u;
            if (nextPC != loop)
            {
                // Same exit check as above, over 94 bytes from 0x0805867E up to 0x080586DB.
                if (nextPC - 0x0805867Eu < 94u)
                    throw Recomp.JumpError("FocusPunchMoveAction", 0x080586D4u, loadResult);
                Recomp.IndirectJump(ctx, loadResult);
            }
        }
        
        /// <summary>
        /// Tests AbilityIsActive on the second argument with 58 and keeps the low byte in R8, then
        /// calls HandleDamagingMove with all four arguments and 256 in R3. If that result is
        /// nonzero and RollSecondaryEffect's low byte is nonzero, half the result (at least 1) goes
        /// to HealTargetHP when the ability byte was zero, and to DealDamageToEntity_Async
        /// otherwise. Returns 1 when HandleDamagingMove's result was nonzero, else 0.
        /// </summary>
        public static void GigaDrainMoveAction(RecompContext ctx)
        {
            uint loop = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint temp0;
            uint operand;
            uint result;
            temp0 = ctx.R13;
            ctx.R13 = temp0 - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 20 / 4);
            ctx.R13 = temp0 - 20;
            // R8 is saved through R7 into its own stack word just below the 20-byte block, and the
            // exit restores it through R3 before popping R4–R7.
            ctx.R7 = ctx.R8;
            ctx.R13 -= 4;
            Memory.Write32(ctx.R13, ctx.R7);
            ctx.R13 -= 4;
            // Arguments R0–R3 are moved into R7, R4, R6 and R5.
            ctx.R7 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R5 = ctx.R3;
            operand = ctx.R4;
            result = operand + 0;
            ctx.C = result < operand;
            ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R1 = 58;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80586F5;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080586F4))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0);
            // Shifting left then right by 24 zero-extends the low byte, so R8 holds 0–255 and only
            // a zero byte later chooses HealTargetHP.
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            ctx.R8 = ctx.R0;
            ctx.R3 = 128;
            // R3 = 128 << 1 = 256, and the fourth argument goes into the reserved stack slot as
            // the fifth argument.
            ctx.R3 <<= 1;
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = ctx.R7;
            ctx.R1 = ctx.R4;
            operand = ctx.R6;
            result = operand + 0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < operand;
            ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
            ctx.R2 = result;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805870B;
            Funcs.HandleDamagingMove(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805870A))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R4 keeps HandleDamagingMove's raw R0 for halving later, while R5 gets the 0-or-1
            // nonzero test that is also the return value.
            ctx.R4 = ctx.R0;
            ctx.R0 = 0 - ctx.R4;
            ctx.R0 |= ctx.R4;
            ctx.R5 = ctx.R0 >> 31;
            ctx.Z = ctx.R5 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                operand = ctx.R7;
                result = operand + 0;
                ctx.C = result < operand;
                ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                ctx.R0 = result;
                ctx.R1 = 0;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805871F;
                Funcs.RollSecondaryEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805871E))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Signed halving rounded toward zero: adding the sign bit before the
                    // arithmetic shift turns -7 into -6 and then -3, while 7 shifts straight to 3.
                    ctx.R0 = ctx.R4 >> 31;
                    ctx.R0 = ctx.R4 + ctx.R0;
                    ctx.R2 = (uint)((int)ctx.R0 >> 1);
                    // R0 receives the word at offset 112 from the first argument; the byte 251
                    // past that word's value is set below only when it currently reads zero.
                    ctx.R0 = Loads.Word(ctx.R7 + 112, 0x2A002A00u);
                    // R5 becomes 1 here; it is the byte written below, the fifth argument to
                    // HealTargetHP and the return value.
                    ctx.R5 = 1;
                    operand = ctx.R2;
                    result = operand - 0;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((operand ^ 0) & (operand ^ result)) < 0;
                    // R2 is kept when it is greater than zero as a signed number; 0 or a negative
                    // value becomes 1, so a result of 1, which halves to 0, still gives 1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 1;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R0;
                    ctx.R1 += 251;
                    ctx.R0 = Memory.Read8(ctx.R1, 0xD100D100u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write8(ctx.R1, (byte)ctx.R5);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R8 still holds AbilityIsActive's low byte from the start.
                    ctx.R0 = ctx.R8;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        // HealTargetHP gets the first argument in R0 and R1, the halved amount
                        // still in R2, 0 in R3 and 1 as its stack argument.
                        Memory.Write32(ctx.R13, ctx.R5);
                        ctx.R0 = ctx.R7;
                        operand = ctx.R7;
                        result = operand + 0;
                        ctx.C = result < operand;
                        ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                        ctx.R1 = result;
                        ctx.R3 = 0;
                        ctx.N = (int)ctx.R3 < 0;
                        ctx.Z = ctx.R3 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8058763;
                        Funcs.HealTargetHP(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058762))
                            return;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // 0xFD << 1 = 0x1FA, or 506, goes in R3; the halved amount moves to R1 and
                        // R2 becomes 0xD before DealDamageToEntity_Async.
                        ctx.R3 = 0xFD;
                        ctx.R3 <<= 1;
                        ctx.R0 = ctx.R7;
                        operand = ctx.R2;
                        result = operand + 0;
                        ctx.C = result < operand;
                        ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
                        ctx.R1 = result;
                        ctx.R2 = 0xD;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8058755;
                        Funcs.DealDamageToEntity_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08058754))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The exit pops R8 first from the word pushed last, then R4–R7, then the return
            // address into R1.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            operand = ctx.R5;
            result = operand + 0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < operand;
            ctx.V = (int)((operand ^ result) & (0 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R13 += 4;
            temp0 = ctx.R13;
            ctx.R3 = Memory.Read32(temp0 + 0, 0xBCF0BCF0u);
            ctx.R13 = temp0 + 4;
            ctx.R8 = ctx.R3;
            temp0 = ctx.R13;
            ctx.R4 = Memory.Read32(temp0 + 0, 0x47084708u);
            ctx.R5 = Memory.Read32(temp0 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(temp0 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(temp0 + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 16 / 4);
            ctx.R13 = temp0 + 16;
            temp0 = ctx.R13;
            ctx.R1 = Memory.Read32(temp0 + 0, 0xB5F0B5F0u);
            ctx.R13 = temp0 + 4;
            uint loadResult;
            uint exec;
            uint nextPC;
            loadResult = ctx.R1;
            // BX R1
            exec = loadResult & 0x00000001;
            Scheduler.Cycles += CPUTiming.JumpCycles(loadResult, exec != 0);
            nextPC = loadResult & ~1u;
            if (nextPC != loop)
            {
                // Same exit check, covering 146 bytes from 0x080586DE up to 0x0805876F.
                if (nextPC - 0x080586DEu < 146u)
                    throw Recomp.JumpError("GigaDrainMoveAction", 0x0805876Eu, loadResult);
                Recomp.IndirectJump(ctx, loadResult);
            }
        }
    }
}
