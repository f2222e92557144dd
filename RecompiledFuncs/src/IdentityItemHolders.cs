/*
 * Runs IdentityItemHolders over the emulated register context, keeping the incoming R0 in R5 and
 * R1 in R4, and exits unless EntityIsValid accepts R4 and SafeguardIsActive rejects it. It then
 * follows the pointer stored at 0x203B418 and tests the byte at offset 0x676 of the block it
 * points to. When that byte is zero it calls nullsub_89, sets the byte to 1, runs
 * UpdateStatusIconFlags and shows the message whose pointer is at 0x80FC028. When the byte is
 * nonzero it only shows the message at 0x80FC054. Cycles are charged per block, and each call is
 * followed by an unwinding check.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

// IdentityItemHolders (0x080790C8-0x0807913F)
public static partial class Funcs
{
    public static partial class Original
    {
        public static void IdentityItemHolders(RecompContext ctx)
        {
            // Entry R14 with bit 0 cleared, compared in the epilogue with the popped link value.
            uint _retAddr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // The only scheduler event check in this method, made after charging the entry block.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint _spBase = ctx.R13;
            uint _stackAddr = _spBase - 0x10U;
            // Saves R4, R5, R6 and R14 16 bytes below SP; the pops at L0 read back the same
            // offsets.
            Memory.Write32(_stackAddr + 0x0U, ctx.R4);
            Memory.Write32(_stackAddr + 0x4U, ctx.R5);
            Memory.Write32(_stackAddr + 0x8U, ctx.R6);
            Memory.Write32(_stackAddr + 0xCU, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr, 4);
            ctx.R13 = _spBase - 0x10U;
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            // Adding 0 copies R4 into R0 for EntityIsValid; C and V always end false.
            ctx.R0 = ctx.R4;
            uint _opRa = ctx.R0;
            uint _opRb = 0x0U;
            uint _opResult = _opRa + _opRb;
            ctx.N = (int)_opResult < 0;
            ctx.Z = _opResult == 0x0U;
            ctx.C = _opResult < _opRa;
            ctx.V = (int)((_opRa ^ _opResult) & (_opRb ^ _opResult)) < 0;
            ctx.R0 = _opResult;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is set in the link value; TryResumeAt below is given the same address minus
            // one, 0x80790D4.
            ctx.R14 = 0x80790D5U;
            Funcs.EntityIsValid(ctx);
            // While unwinding, execution continues only if TryResumeAt accepts the address after
            // the call; otherwise the method returns without restoring the saved registers.
            if (IsUnwinding && !TryResumeAt(0x80790D4U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result decides; shifting by 24 turns 0x100 into 0, so it
            // counts as false.
            ctx.R0 = ctx.R0 << 24;
            uint _opRa_10 = ctx.R0;
            uint _opRb_10 = 0x0U;
            uint _opResult_10 = _opRa_10 - _opRb_10;
            ctx.N = (int)_opResult_10 < 0;
            ctx.Z = _opResult_10 == 0x0U;
            ctx.C = _opRa_10 >= _opRb_10;
            ctx.V = (int)((_opRa_10 ^ _opRb_10) & (_opRa_10 ^ _opResult_10)) < 0;
            // A zero low byte from EntityIsValid exits with no changes.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            uint _opRa_11 = ctx.R4;
            uint _opRb_11 = 0x0U;
            uint _opResult_11 = _opRa_11 + _opRb_11;
            ctx.C = _opResult_11 < _opRa_11;
            ctx.V = (int)((_opRa_11 ^ _opResult_11) & (_opRb_11 ^ _opResult_11)) < 0;
            ctx.R1 = _opResult_11;
            // R2 = 1 is the third argument to SafeguardIsActive; N is cleared and Z follows R2.
            ctx.R2 = 0x1U;
            ctx.N = false;
            ctx.Z = ctx.R2 == 0x0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80790E5U;
            Funcs.SafeguardIsActive(ctx);
            if (IsUnwinding && !TryResumeAt(0x80790E4U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint _opRa_21 = ctx.R0;
            uint _opRb_21 = 0x0U;
            uint _opResult_21 = _opRa_21 - _opRb_21;
            ctx.N = (int)_opResult_21 < 0;
            ctx.Z = _opResult_21 == 0x0U;
            ctx.C = _opRa_21 >= _opRb_21;
            ctx.V = (int)((_opRa_21 ^ _opRb_21) & (_opRa_21 ^ _opResult_21)) < 0;
            // A nonzero low byte from SafeguardIsActive also exits with no changes.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            // R6 keeps the address 0x203B418 across the next calls; the word stored there is the
            // base pointer whose byte at + 0x676 picks the branch.
            ctx.R6 = 0x203B418U;
            ctx.R0 = Word(ctx.R6, 0x18401840U);
            ctx.R1 = 0x676U;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 0xD117D117U);
            ctx.Z = ctx.R0 == 0x0U;
            // A nonzero byte skips the update and shows only the message at 0x80FC054 via L1.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _opRa_34 = ctx.R4;
            uint _opRb_34 = 0x0U;
            uint _opResult_34 = _opRa_34 + _opRb_34;
            ctx.N = (int)_opResult_34 < 0;
            ctx.Z = _opResult_34 == 0x0U;
            ctx.C = _opResult_34 < _opRa_34;
            ctx.V = (int)((_opRa_34 ^ _opResult_34) & (_opRb_34 ^ _opResult_34)) < 0;
            ctx.R0 = _opResult_34;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80790FFU;
            // nullsub_89 is called with R0 = R4 before the byte is set.
            Funcs.nullsub_89(ctx);
            if (IsUnwinding && !TryResumeAt(0x80790FEU)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            // The base pointer is read again from 0x203B418 rather than reused, so the 1 is
            // written at + 0x676 of the pointer stored after nullsub_89 returns, and later runs
            // over that block take L1.
            ctx.R0 = Word(ctx.R6, 0x18401840U);
            ctx.R1 = 0x676U;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0x1U;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = ctx.R4;
            uint _opRa_27 = ctx.R0;
            uint _opRb_27 = 0x0U;
            uint _opResult_27 = _opRa_27 + _opRb_27;
            ctx.N = (int)_opResult_27 < 0;
            ctx.Z = _opResult_27 == 0x0U;
            ctx.C = _opResult_27 < _opRa_27;
            ctx.V = (int)((_opRa_27 ^ _opResult_27) & (_opRb_27 ^ _opResult_27)) < 0;
            ctx.R0 = _opResult_27;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807910FU;
            Funcs.UpdateStatusIconFlags(ctx);
            if (IsUnwinding && !TryResumeAt(0x807910EU)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FC028U;
            // R2 gets the word at 0x80FC028, with R0 = R5 and R1 = R4, as arguments for the
            // message call.
            ctx.R2 = Word(ctx.R0, 0x1C211C21U);
            ctx.R0 = ctx.R5;
            uint _opRa_25 = ctx.R4;
            uint _opRb_25 = 0x0U;
            uint _opResult_25 = _opRa_25 + _opRb_25;
            ctx.N = (int)_opResult_25 < 0;
            ctx.Z = _opResult_25 == 0x0U;
            ctx.C = _opResult_25 < _opRa_25;
            ctx.V = (int)((_opRa_25 ^ _opResult_25) & (_opRb_25 ^ _opResult_25)) < 0;
            ctx.R1 = _opResult_25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807911BU;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x807911AU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the L1 message, so this path shows only one message.
            goto L0;
        // Reached only when the byte at base + 0x676 was nonzero; nothing is written on this path.
        L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FC054U;
            ctx.R2 = Word(ctx.R0, 0x1C211C21U);
            ctx.R0 = ctx.R5;
            uint _opRa_43 = ctx.R4;
            uint _opRb_43 = 0x0U;
            uint _opResult_43 = _opRa_43 + _opRb_43;
            ctx.N = (int)_opResult_43 < 0;
            ctx.Z = _opResult_43 == 0x0U;
            ctx.C = _opResult_43 < _opRa_43;
            ctx.V = (int)((_opRa_43 ^ _opResult_43) & (_opRb_43 ^ _opResult_43)) < 0;
            ctx.R1 = _opResult_43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079135U;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x8079134U)) { return; }
        // Epilogue shared by every path: pops R4 to R6, then the saved R14 into R0, freeing 0xC +
        // 0x4 = 0x10 bytes so R13 is back at its entry value.
        L0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _spBase_48 = ctx.R13;
            uint _stackAddr_48 = _spBase_48;
            ctx.R4 = Memory.Read32(_stackAddr_48 + 0x0U, 0x47004700U);
            ctx.R5 = Memory.Read32(_stackAddr_48 + 0x4U, 0x47004700U);
            ctx.R6 = Memory.Read32(_stackAddr_48 + 0x8U, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr_48, 3);
            ctx.R13 = _spBase_48 + 0xCU;
            uint _spBase_49 = ctx.R13;
            uint _stackAddr_49 = _spBase_49;
            ctx.R0 = Memory.Read32(_stackAddr_49 + 0x0U, 0x0U);
            ctx.R13 = _spBase_49 + 0x4U;
            uint _retTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_retTarget, (_retTarget & 1U) != 0);
            // A popped value equal to the entry R14, ignoring bit 0, returns plainly; otherwise it
            // is followed as a jump.
            if ((_retTarget & 4294967294U) != _retAddr)
            {
                // Targets from 0x80790CA up to 0x8079140 are inside this body and throw; the entry
                // 0x80790C8 falls outside the range and goes to IndirectJump.
                if ((_retTarget & 4294967294U) >= 0x80790CAU && (_retTarget & 4294967294U) < 0x8079140U)
                {
                    // Cannot jump into the middle of a function from outside
                    throw Recomp.JumpError("IdentityItemHolders", 0x8079138U, _retTarget);
                }
                IndirectJump(ctx, _retTarget);
            }
            // Use a return statement here so tail calls still properly return
            return;
        }
    }
}
