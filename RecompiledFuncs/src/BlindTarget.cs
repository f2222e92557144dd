/*
 * Runs BlindTarget over the emulated register context, keeping the incoming R0 in R5 and R1 in R4,
 * and exits at once unless EntityIsValid accepts R4 and SafeguardIsActive rejects it. It then
 * loads a pointer from offset 0x70 of R4 and tests the byte at offset 0xE8 of that block. If that
 * byte is already 1, it shows only the message whose pointer is stored at 0x80FB810. Otherwise it
 * sets the byte to 1, stores a turn count at 0xE9, runs a chain of dungeon update calls and shows
 * the message at 0x80FB7F4. Both paths end with UpdateStatusIconFlags, and every call is followed
 * by an unwinding check that may return early.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Stores;

namespace RecompiledFuncs;

// BlindTarget (0x08079140-0x080791D7)
public static partial class Funcs
{
    public static partial class Original
    {
        public static void BlindTarget(RecompContext ctx)
        {
            // Entry link value with bit 0 cleared by the 0xFFFFFFFE mask, kept to tell a plain
            // return from a jump at the end; e.g. R14 = 0x8012345 gives 0x8012344.
            uint _retAddr = ctx.R14 & 4294967294U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // This is the only scheduler event check in the method, made after the entry block's
            // fetch cost is charged.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint _spBase = ctx.R13;
            uint _stackAddr = _spBase - 0x10U;
            // Pushes R4, R5, R6 and R14 in ascending order 16 bytes below SP; the pops at L1 read
            // the same offsets, so any change here must be mirrored there.
            Memory.Write32(_stackAddr + 0x0U, ctx.R4);
            Memory.Write32(_stackAddr + 0x4U, ctx.R5);
            Memory.Write32(_stackAddr + 0x8U, ctx.R6);
            Memory.Write32(_stackAddr + 0xCU, ctx.R14);
            // Sequential accesses to the four stored words cost less, so that saving is taken back
            // off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr, 4);
            ctx.R13 = _spBase - 0x10U;
            ctx.R5 = ctx.R0; // mov r5, r0
            ctx.R4 = ctx.R1; // mov r4, r1
            // Adding 0 copies R4 into R0 as the argument for EntityIsValid; with a zero operand C
            // and V always end false, and only N and Z reflect the value.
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
            // Link value with bit 0 set; the resume address checked after the call is one lower
            // (0x807914D - 1 = 0x807914C).
            ctx.R14 = 0x807914DU;
            Funcs.EntityIsValid(ctx);
            // If a callee left the context unwinding, execution continues only when TryResumeAt
            // accepts the address after this call; otherwise the method returns at once without
            // restoring the pushed registers.
            if (IsUnwinding && !TryResumeAt(0x807914CU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte for the zero test: 0x100 becomes 0 and
            // counts as false, while 0x01 becomes 0x01000000 and counts as true.
            ctx.R0 = ctx.R0 << 24;
            uint _opRa_10 = ctx.R0;
            uint _opRb_10 = 0x0U;
            uint _opResult_10 = _opRa_10 - _opRb_10;
            ctx.N = (int)_opResult_10 < 0;
            ctx.Z = _opResult_10 == 0x0U;
            ctx.C = _opRa_10 >= _opRb_10;
            ctx.V = (int)((_opRa_10 ^ _opRb_10) & (_opRa_10 ^ _opResult_10)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Arguments for SafeguardIsActive are R0 = the saved first argument, R1 = R4 and R2 =
            // 1; N is forced false and Z follows R2, so Z ends false.
            ctx.R0 = ctx.R5;
            uint _opRa_11 = ctx.R4;
            uint _opRb_11 = 0x0U;
            uint _opResult_11 = _opRa_11 + _opRb_11;
            ctx.C = _opResult_11 < _opRa_11;
            ctx.V = (int)((_opRa_11 ^ _opResult_11) & (_opRb_11 ^ _opResult_11)) < 0;
            ctx.R1 = _opResult_11;
            ctx.R2 = 0x1U;
            ctx.N = false;
            ctx.Z = ctx.R2 == 0x0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807915DU;
            Funcs.SafeguardIsActive(ctx);
            if (IsUnwinding && !TryResumeAt(0x807915CU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint _opRa_21 = ctx.R0;
            uint _opRb_21 = 0x0U;
            uint _opResult_21 = _opRa_21 - _opRb_21;
            ctx.N = (int)_opResult_21 < 0;
            ctx.Z = _opResult_21 == 0x0U;
            ctx.C = _opRa_21 >= _opRb_21;
            ctx.V = (int)((_opRa_21 ^ _opRb_21) & (_opRa_21 ^ _opResult_21)) < 0;
            // A nonzero low byte from SafeguardIsActive also ends the method through the epilogue
            // with nothing changed.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // R6 holds the word at offset 0x70 of R4 and serves after the next call as the base
            // for offsets 0xE8 and 0xE9.
            ctx.R6 = Word(ctx.R4 + 0x70U, 0x1C211C21U);
            // SubstitutePlaceholderStringTags receives R0 = 0x202DF98, R1 = R4 and R2 = 0.
            ctx.R0 = 0x202DF98U;
            uint _opRa_31 = ctx.R4;
            uint _opRb_31 = 0x0U;
            uint _opResult_31 = _opRa_31 + _opRb_31;
            ctx.C = _opResult_31 < _opRa_31;
            ctx.V = (int)((_opRa_31 ^ _opResult_31) & (_opRb_31 ^ _opResult_31)) < 0;
            ctx.R1 = _opResult_31;
            ctx.R2 = 0x0U;
            ctx.N = false;
            ctx.Z = ctx.R2 == 0x0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807916FU;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (IsUnwinding && !TryResumeAt(0x807916EU)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 0xE8U;
            // Subtracting 1 from the byte at R6 + 0xE8 sets Z only when it equals 1, which sends
            // control to L1_1.
            ctx.R0 = Memory.Read8(ctx.R1, 0xD021D021U);
            uint _opRa_34 = ctx.R0;
            uint _opRb_34 = 0x1U;
            uint _opResult_34 = _opRa_34 - _opRb_34;
            ctx.Z = _opResult_34 == 0x0U;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1_1;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
            ctx.R0 = 0x1U;
            // Setting the byte to 1 makes a later run over the same block take the L1_1 branch
            // instead.
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // CalculateStatusTurns receives R0 = R4, R1 = 0x80F4F08 and R2 = 1.
            ctx.R1 = 0x80F4F08U;
            ctx.R0 = ctx.R4;
            uint _opRa_37 = ctx.R0;
            uint _opRb_37 = 0x0U;
            uint _opResult_37 = _opRa_37 + _opRb_37;
            ctx.C = _opResult_37 < _opRa_37;
            ctx.V = (int)((_opRa_37 ^ _opResult_37) & (_opRb_37 ^ _opResult_37)) < 0;
            ctx.R0 = _opResult_37;
            ctx.R2 = 0x1U;
            ctx.N = false;
            ctx.Z = ctx.R2 == 0x0U;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079187U;
            Funcs.CalculateStatusTurns(ctx);
            if (IsUnwinding && !TryResumeAt(0x8079186U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // The returned count plus one is stored as one byte, keeping the low 8 bits: 3 stores
            // 4, and 255 stores 0.
            ctx.R0 = ctx.R0 + 0x1U;
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 0xE9U;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R4;
            uint _opRa_35 = ctx.R0;
            uint _opRb_35 = 0x0U;
            uint _opResult_35 = _opRa_35 + _opRb_35;
            ctx.N = (int)_opResult_35 < 0;
            ctx.Z = _opResult_35 == 0x0U;
            ctx.C = _opResult_35 < _opRa_35;
            ctx.V = (int)((_opRa_35 ^ _opResult_35) & (_opRb_35 ^ _opResult_35)) < 0;
            ctx.R0 = _opResult_35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8079195U;
            // sub_8041E0C is called with R0 = R4.
            Funcs.sub_8041E0C(ctx);
            if (IsUnwinding && !TryResumeAt(0x8079194U)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FB7F4U;
            // R2 gets the word stored at 0x80FB7F4, with R0 = R5 and R1 = R4, as the message
            // call's arguments.
            ctx.R2 = Word(ctx.R0, 0x1C211C21U);
            ctx.R0 = ctx.R5;
            uint _opRa_41 = ctx.R4;
            uint _opRb_41 = 0x0U;
            uint _opResult_41 = _opRa_41 + _opRb_41;
            ctx.N = (int)_opResult_41 < 0;
            ctx.Z = _opResult_41 == 0x0U;
            ctx.C = _opResult_41 < _opRa_41;
            ctx.V = (int)((_opRa_41 ^ _opResult_41) & (_opRb_41 ^ _opResult_41)) < 0;
            ctx.R1 = _opResult_41;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80791A1U;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x80791A0U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // DungeonRunFrameActions receives 0x31 in R0.
            ctx.R0 = 0x31U;
            uint _opRa_43 = ctx.R0;
            uint _opRb_43 = 0x0U;
            uint _opResult_43 = _opRa_43 + _opRb_43;
            ctx.N = (int)_opResult_43 < 0;
            ctx.Z = _opResult_43 == 0x0U;
            ctx.R0 = _opResult_43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80791A7U;
            Funcs.DungeonRunFrameActions(ctx);
            if (IsUnwinding && !TryResumeAt(0x80791A6U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80791ABU;
            // No registers are set before UpdateTrapsVisibility or UpdateMinimap, so they see R0
            // to R3 as the previous call left them.
            Funcs.UpdateTrapsVisibility(ctx);
            if (IsUnwinding && !TryResumeAt(0x80791AAU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80791AFU;
            Funcs.UpdateMinimap(ctx);
            if (IsUnwinding && !TryResumeAt(0x80791AEU)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the L1_1 message, so this path shows only the message at 0x80FB7F4.
            goto L0;
        // Reached only when the byte at R6 + 0xE8 was already 1; it shows the message at 0x80FB810
        // and falls into L0 without writing offsets 0xE8 or 0xE9.
        L1_1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FB810U;
            ctx.R2 = Word(ctx.R0, 0x1C211C21U);
            ctx.R0 = ctx.R5;
            uint _opRa_53 = ctx.R4;
            uint _opRb_53 = 0x0U;
            uint _opResult_53 = _opRa_53 + _opRb_53;
            ctx.N = (int)_opResult_53 < 0;
            ctx.Z = _opResult_53 == 0x0U;
            ctx.C = _opResult_53 < _opRa_53;
            ctx.V = (int)((_opRa_53 ^ _opResult_53) & (_opRb_53 ^ _opResult_53)) < 0;
            ctx.R1 = _opResult_53;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80791C9U;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x80791C8U)) { return; }
        // Shared tail of both paths that passed the checks: UpdateStatusIconFlags runs with R0 =
        // R4.
        L0:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _opRa_55 = ctx.R4;
            uint _opRb_55 = 0x0U;
            uint _opResult_55 = _opRa_55 + _opRb_55;
            ctx.N = (int)_opResult_55 < 0;
            ctx.Z = _opResult_55 == 0x0U;
            ctx.C = _opResult_55 < _opRa_55;
            ctx.V = (int)((_opRa_55 ^ _opResult_55) & (_opRb_55 ^ _opResult_55)) < 0;
            ctx.R0 = _opResult_55;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80791CFU;
            Funcs.UpdateStatusIconFlags(ctx);
            if (IsUnwinding && !TryResumeAt(0x80791CEU)) { return; }
        // Epilogue, also the target of both early exits: pops R4 to R6, then the saved R14 into
        // R0, leaving R13 16 bytes higher, back at its entry value.
        L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _spBase_64 = ctx.R13;
            uint _stackAddr_64 = _spBase_64;
            ctx.R4 = Memory.Read32(_stackAddr_64 + 0x0U, 0x47004700U);
            ctx.R5 = Memory.Read32(_stackAddr_64 + 0x4U, 0x47004700U);
            ctx.R6 = Memory.Read32(_stackAddr_64 + 0x8U, 0x47004700U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr_64, 3);
            ctx.R13 = _spBase_64 + 0xCU;
            uint _spBase_65 = ctx.R13;
            uint _stackAddr_65 = _spBase_65;
            ctx.R0 = Memory.Read32(_stackAddr_65 + 0x0U, 0xB810B810U);
            ctx.R13 = _spBase_65 + 0x4U;
            uint _retTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_retTarget, (_retTarget & 1U) != 0);
            // A popped value matching the entry R14, ignoring bit 0, is a plain return; any other
            // value is followed as a jump.
            if ((_retTarget & 4294967294U) != _retAddr)
            {
                // Targets from 0x8079142 up to 0x80791D8 lie inside this body and throw; the entry
                // 0x8079140 falls outside the range and goes to IndirectJump.
                if ((_retTarget & 4294967294U) >= 0x8079142U && (_retTarget & 4294967294U) < 0x80791D8U)
                {
                    // Cannot jump into the middle of a function from outside
                    throw Recomp.JumpError("BlindTarget", 0x80791D2U, _retTarget);
                }
                IndirectJump(ctx, _retTarget);
            }
            // Use a return statement here so tail calls still properly return
            return;
        }
    }
}
