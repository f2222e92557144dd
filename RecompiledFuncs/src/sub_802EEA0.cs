/*
 * Runs a group of Thumb routines against a shared RecompContext. Each routine adds
 * instruction-fetch cycles to Scheduler.Cycles, services pending events once on entry, keeps its
 * saved registers on the emulated stack in Memory, and calls other Funcs routines by setting R14
 * to a Thumb return address before the C# call. sub_802EEA0 and sub_802EEBC each run one query
 * routine, and only when the R0 it returns is 2 or 3 do they call a second routine and then
 * SetPelipperBoardState with 5 or 1. CreatePelipperAcceptedStatusBox makes a fixed series of setup
 * and print calls and passes its incoming R0 to every one of them. sub_802EF48 stores a
 * MemoryAlloc result in the word at 0x203B30C, and sub_802EF6C and sub_802EFC4 read through that
 * stored pointer. Each routine ends by comparing its jump target with the LR it had on entry: a
 * match is a plain return, a target inside the routine's own address span throws, and any other
 * target goes to Recomp.IndirectJump.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Pushes LR, calls sub_802DEE0 and tests the R0 it returns as an unsigned value. Values 0
        /// and 1, and any value above 3, go straight to the return. Values 2 and 3 call sub_802DF24
        /// and then SetPelipperBoardState with R0 = 5. The saved LR is popped into R0 and used as
        /// the jump target, so on exit R0 holds that popped address and not a callee result.
        /// </summary>
        public static void sub_802EEA0(RecompContext ctx) {
            // The final jump target is compared with this value to choose between a plain C#
            // return and Recomp.IndirectJump.
            uint _retAddr = ctx.R14 & 0xFFFFFFFE;  // LibRecomp: clear Thumb bit (BX LR)
            // The entry charge is added before the event check, so it counts toward reaching
            // NextEvent; this routine checks for events only here and not after any later cycle
            // additions.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {LR}
            {
            // The emulated stack grows downward: LR is written at SP-4 and only then is SP
            // lowered, so the pop at the end reads the same slot back.
            uint _newSp = ctx.R13 - 4;
            Memory.Write32(_newSp, ctx.R14);
            ctx.R13 = _newSp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address just past the call with bit 0 set for Thumb state. The
            // routines in this file compare their popped target with this value to return
            // normally.
            ctx.R14 = 0x802EEA7;  // LibRecomp: return address (after BL)
            Funcs.sub_802DEE0(ctx);
            // While an unwind is in progress, TryResumeAt with the even address 0x802EEA6 (the
            // return address 0x802EEA7 with its Thumb bit cleared) decides whether to continue
            // here. If it fails, the routine returns at once and leaves its pushed word on the
            // emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EEA6)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // CMP r0, #1
            {
            // CMP is modelled as a subtraction that is thrown away. C is set when no borrow occurs
            // (unsigned left >= right), and V is set when the operands differ in sign and the
            // result's sign differs from left. For R0 = 2, 2 - 1 = 1 gives C set and Z clear; for
            // R0 = 0 the subtraction wraps to 0xFFFFFFFF and C is clear.
            var left = ctx.R0;
            var right = (uint)1;
            var result = unchecked(left - right);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
            }
            // !C || Z is the unsigned lower-or-same test, so R0 of 0 or 1 skips every call. For
            // example, R0 = 1 gives 1 - 1 = 0 with Z set.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0, #3
                {
                var left = ctx.R0;
                var right = (uint)3;
                var result = unchecked(left - right);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                }
                // C && !Z is the unsigned higher test, so R0 above 3 skips the calls, including
                // values that are negative as signed integers. R0 = 3 gives 3 - 3 = 0 with Z set
                // and falls through, so only 2 and 3 reach the else branch.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802EEB3;  // LibRecomp: return address (after BL)
                    Funcs.sub_802DF24(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EEB2)) { return; }  // LibRecomp: resume after BL
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // MOVS r0, #5
                    {
                    // R0 = 5 is the argument handed to SetPelipperBoardState, and sub_802DF24's
                    // result in R0 is replaced.
                    var result = (uint)5;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802EEB9;  // LibRecomp: return address (after BL)
                    Funcs.SetPelipperBoardState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EEB8)) { return; }  // LibRecomp: resume after BL
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1) + 0;
            uint _addr = ctx.R13;
            // POP {r0}: the LR pushed at entry is read into R0 and SP rises by 4, which undoes the
            // push and leaves the stack as the caller had it.
            ctx.R0 = Memory.Read32(_addr, 0xB500B500);
            ctx.R13 = _addr + 4;
            uint _pcVal = (uint)ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_pcVal, (_pcVal & 1) != 0);
            // A popped target equal to the entry LR, ignoring bit 0, is a normal return to the C#
            // caller.
            if ((_pcVal & ~1u) != _retAddr) {
                // The unsigned subtraction tests whether the target lies from 0x802EEA2 up to but
                // not including 0x802EEBC (0x802EEA2 + 0x1A). A target below 0x802EEA2 wraps to a
                // large value and fails the test. A target inside the span throws JumpError, and
                // any other target is passed to Recomp.IndirectJump.
                if ((_pcVal & ~1u) - 0x802EEA2 < 0x1A) {
                    throw Recomp.JumpError("sub_802EEA0", 0x802EEBA, _pcVal);
                }
                Recomp.IndirectJump(ctx, _pcVal);
            }
        }

        /// <summary>
        /// Has the same shape as sub_802EEA0 with different callees. sub_802C898 supplies the value
        /// tested in R0, and only 2 or 3 lead to sub_802C8F4 and then SetPelipperBoardState with R0
        /// = 1. Here too the popped return address ends up in R0.
        /// </summary>
        public static void sub_802EEBC(RecompContext ctx) {
            uint _retAddr = ctx.R14 & 0xFFFFFFFE;  // LibRecomp: clear Thumb bit (BX LR)
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {LR}
            {
            uint _newSp = ctx.R13 - 4;
            Memory.Write32(_newSp, ctx.R14);
            ctx.R13 = _newSp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EEC3;  // LibRecomp: return address (after BL)
            Funcs.sub_802C898(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EEC2)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // CMP r0, #1
            {
            var left = ctx.R0;
            var right = (uint)1;
            var result = unchecked(left - right);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
            }
            // Unsigned R0 <= 1 skips to the return; R0 = 0 wraps to 0xFFFFFFFF with C clear, and
            // R0 = 1 gives Z set.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r0, #3
                {
                var left = ctx.R0;
                var right = (uint)3;
                var result = unchecked(left - right);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
                }
                // R0 > 3 skips the calls; R0 = 3 sets Z and R0 = 2 clears C, so both fall through.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802EECF;  // LibRecomp: return address (after BL)
                    Funcs.sub_802C8F4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EECE)) { return; }  // LibRecomp: resume after BL
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // MOVS r0, #1
                    {
                    // R0 = 1 is the argument to SetPelipperBoardState, where sub_802EEA0 passes 5.
                    var result = (uint)1;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802EED5;  // LibRecomp: return address (after BL)
                    Funcs.SetPelipperBoardState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EED4)) { return; }  // LibRecomp: resume after BL
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1) + 0;
            uint _addr = ctx.R13;
            ctx.R0 = Memory.Read32(_addr, 0x47704770);
            ctx.R13 = _addr + 4;
            // The word popped into R0 is the LR saved at entry, and it becomes the jump target.
            uint _pcVal = (uint)ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_pcVal, (_pcVal & 1) != 0);
            if ((_pcVal & ~1u) != _retAddr) {
                // The in-routine span here runs from 0x802EEBE up to 0x802EED8 (0x802EEBE + 0x1A).
                if ((_pcVal & ~1u) - 0x802EEBE < 0x1A) {
                    throw Recomp.JumpError("sub_802EEBC", 0x802EED6, _pcVal);
                }
                Recomp.IndirectJump(ctx, _pcVal);
            }
        }

        /// <summary>
        /// Does nothing beyond one fetch charge, the entry event check and BX LR; no register or
        /// memory is written.
        /// </summary>
        public static void nullsub_134(RecompContext ctx) {
            uint _retAddr = ctx.R14 & 0xFFFFFFFE;  // LibRecomp: clear Thumb bit (BX LR)
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint _pcVal = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_pcVal, (_pcVal & 1) != 0);
            // The target is R14 itself, so the plain return is taken whenever R14 still matches
            // the value captured at entry. Unlike the other routines, there is no in-routine span
            // check before IndirectJump.
            if ((_pcVal & ~1u) != _retAddr) {
                Recomp.IndirectJump(ctx, _pcVal);
            }
        }

        /// <summary>
        /// Keeps the incoming R0 in R4 for the whole routine and passes it to every callee. It goes
        /// in R0 to CallPrepareTextbox_8008C54, sub_80073B8 and sub_80073E0, in R3 to both
        /// PrintStringOnWindow calls, and in the second stack slot to both PrintNumOnWindow calls.
        /// The calls run in a fixed order: two setup calls, a string print with 0x80E03AC, a number
        /// print of the GetNumAcceptedJobs result, a string print with 0x80E03B8, a number print of
        /// the constant 8, and then sub_80073E0.
        /// </summary>
        public static void CreatePelipperAcceptedStatusBox(RecompContext ctx) {
            uint _retAddr = ctx.R14 & 0xFFFFFFFE;  // LibRecomp: clear Thumb bit (BX LR)
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {r4, r5, r6, LR}
            {
            // Sixteen bytes hold R4 at the lowest address and LR at SP+12. The exit reads R4, R5
            // and R6 back in that order and then takes LR last as the jump target.
            uint _newSp = ctx.R13 - 16;
            Memory.Write32(_newSp, ctx.R4);
            Memory.Write32(_newSp + 4, ctx.R5);
            Memory.Write32(_newSp + 8, ctx.R6);
            Memory.Write32(_newSp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_newSp, 4);
            ctx.R13 = _newSp;
            }
            // SUB sp, #8
            ctx.R13 = ctx.R13 - 8;
            // ADDS r4, r0, #0
            {
            // ADDS with 0 copies R0 into R4 and sets flags; adding zero never carries or
            // overflows, so C and V come out clear. R4 is callee-saved under the ARM calling
            // convention, which keeps the value across the calls below.
            var left = ctx.R0;
            var right = (uint)0;
            var result = unchecked(left + right);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = ((left ^ result) & (right ^ result)) >> 31 != 0;
            ctx.R4 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EEE7;  // LibRecomp: return address (after BL)
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EEE6)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ADDS r0, r4, #0
            {
            // R0 is loaded again from R4 because the previous call's result in R0 is not kept.
            var left = ctx.R4;
            var right = (uint)0;
            var result = unchecked(left + right);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = ((left ^ result) & (right ^ result)) >> 31 != 0;
            ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EEED;  // LibRecomp: return address (after BL)
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EEEC)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
            // Arguments for the first PrintStringOnWindow are R0 = 3, R1 = 0, R2 = 0x80E03AC and
            // R3 = the saved R4, with a fifth argument of 0 in the slot at SP, taken from R6. R6
            // stays 0 so the second string print can reuse it.
            ctx.R2 = 0x80E03AC;
            // MOVS r6, #0
            ctx.R6 = 0;
            // STR r6, [sp, #0]
            Memory.Write32(ctx.R13, ctx.R6);
            // MOVS r0, #3
            ctx.R0 = 3;
            // MOVS r1, #0
            ctx.R1 = 0;
            // ADDS r3, r4, #0
            {
            var left = ctx.R4;
            var right = (uint)0;
            var result = unchecked(left + right);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = ((left ^ result) & (right ^ result)) >> 31 != 0;
            ctx.R3 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EEFD;  // LibRecomp: return address (after BL)
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EEFC)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EF01;  // LibRecomp: return address (after BL)
            // No arguments are set up for GetNumAcceptedJobs; its result in R0 becomes the number
            // argument in R2 of the next PrintNumOnWindow.
            Funcs.GetNumAcceptedJobs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EF00)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0);
            // ADDS r2, r0, #0
            {
            // This ADDS updates only C and V; N and Z keep whatever values the call left.
            var left = ctx.R0;
            var right = (uint)0;
            var result = unchecked(left + right);
            ctx.C = result < left;
            ctx.V = ((left ^ result) & (right ^ result)) >> 31 != 0;
            ctx.R2 = result;
            }
            // MOVS r5, #7
            ctx.R5 = 7;
            // STR r5, [sp, #0]
            Memory.Write32(ctx.R13, ctx.R5);
            // STR r4, [sp, #4]
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            // MOVS r0, #0x12
            ctx.R0 = 0x12;
            // MOVS r1, #0xD
            ctx.R1 = 0xD;
            // MOVS r3, #2
            {
            // PrintNumOnWindow receives R0 = 0x12, R1 = 0xD, R2 = the job count and R3 = 2, with
            // the slot at SP set to 7 from R5 and the slot at SP+4 set to R4. R5 is callee-saved,
            // so the 7 is reused for the second number.
            var result = (uint)2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R3 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EF13;  // LibRecomp: return address (after BL)
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EF12)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // The second PrintStringOnWindow uses R0 = 0x16, R1 = 0xD, R2 = 0x80E03B8 and R3 = R4,
            // and the slot at SP is reset to 0 from R6. The slot at SP+4 is not rewritten for this
            // call.
            ctx.R2 = 0x80E03B8;
            // STR r6, [sp, #0]
            Memory.Write32(ctx.R13, ctx.R6);
            // MOVS r0, #0x16
            ctx.R0 = 0x16;
            // MOVS r1, #0xD
            ctx.R1 = 0xD;
            // ADDS r3, r4, #0
            {
            var left = ctx.R4;
            var right = (uint)0;
            var result = unchecked(left + right);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = ((left ^ result) & (right ^ result)) >> 31 != 0;
            ctx.R3 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EF21;  // LibRecomp: return address (after BL)
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EF20)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 1, 0);
            // STR r5, [sp, #0]
            Memory.Write32(ctx.R13, ctx.R5);
            // STR r4, [sp, #4]
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            // MOVS r0, #0x23
            ctx.R0 = 0x23;
            // MOVS r1, #0xD
            ctx.R1 = 0xD;
            // MOVS r2, #8
            ctx.R2 = 8;
            // MOVS r3, #2
            {
            // The second PrintNumOnWindow prints the constant 8 from R2, with R0 = 0x23, R1 = 0xD
            // and R3 = 2, and both stack slots are written again as 7 and R4 before the call.
            var result = (uint)2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R3 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EF31;  // LibRecomp: return address (after BL)
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EF30)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // ADDS r0, r4, #0
            {
            // sub_80073E0 receives R4 in R0 and is the last call before the stack is unwound.
            var left = ctx.R4;
            var right = (uint)0;
            var result = unchecked(left + right);
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < left;
            ctx.V = ((left ^ result) & (right ^ result)) >> 31 != 0;
            ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EF37;  // LibRecomp: return address (after BL)
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EF36)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1) + 0;
            // ADD sp, #8  (0x08)
            ctx.R13 = ctx.R13 + 8;
            // POP {r4, r5, r6}
            {
            // SP has already risen by 8, past the two argument slots, so these reads return the
            // caller's R4, R5 and R6 from the words pushed at entry.
            uint _addr = ctx.R13;
            ctx.R4 = Memory.Read32(_addr, 0x47004700);
            ctx.R5 = Memory.Read32(_addr + 4, 0x47004700);
            ctx.R6 = Memory.Read32(_addr + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
            ctx.R13 = _addr + 12;
            }
            // POP {r0}
            uint _pcVal;
            {
            // The LR pushed at entry is popped into R0, so on exit R0 holds that address.
            uint _addr = ctx.R13;
            ctx.R0 = Memory.Read32(_addr, 0x00000000);
            ctx.R13 = _addr + 4;
            _pcVal = (uint)ctx.R0;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(_pcVal, (_pcVal & 1) != 0);
            // LibRecomp: BX r0
            if ((_pcVal & ~1u) != _retAddr) {
                // The in-routine span runs from 0x802EEDE up to 0x802EF48 (0x802EEDE + 0x6A).
                if ((_pcVal & ~1u) - 0x802EEDE < 0x6A) {
                    throw Recomp.JumpError("CreatePelipperAcceptedStatusBox", 0x802EF3C, _pcVal);
                }
                Recomp.IndirectJump(ctx, _pcVal);
            }
        }

        /// <summary>
        /// Allocates a block with MemoryAlloc and stores its address in the word at 0x203B30C. It
        /// then calls sub_802EFEC with R0 = 0 and returns 1 in R0. In this file, sub_802EF6C and
        /// sub_802EFC4 read through that stored word, so they depend on it having been set.
        /// </summary>
        public static void sub_802EF48(RecompContext ctx) {
            uint _retAddr = ctx.R14 & 0xFFFFFFFE;  // LibRecomp: clear Thumb bit (BX LR)
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {r4, LR}
            {
            uint _newSp = ctx.R13 - 8;
            Memory.Write32(_newSp, ctx.R4);
            Memory.Write32(_newSp + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_newSp, 2);
            ctx.R13 = _newSp;
            }
            // R4 holds 0x203B30C across the MemoryAlloc call as a callee-saved register, so the
            // result can be stored there afterwards.
            ctx.R4 = 0x203B30C;
            // MOVS r0, #0xA8
            ctx.R0 = 0xA8;
            // LSLS r0, r0, #1
            {
            // 0xA8 shifted left by 1 gives 0x150 (336) as the first MemoryAlloc argument. Bit 31
            // of 0xA8 is 0, so C ends clear; this shift updates only C.
            var left = ctx.R0;
            var result = (uint)(left << 1);
            ctx.C = (left >> 31) != 0;
            ctx.R0 = result;
            }
            // MOVS r1, #8
            {
            // R1 = 8 is the second MemoryAlloc argument.
            var result = (uint)8;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EF57;  // LibRecomp: return address (after BL)
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EF56)) { return; }  // LibRecomp: resume after BL
            // The address returned in R0 is written to the word at R4 before R0 is cleared for the
            // next call.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // STR r0, [r4, #0]
            Memory.Write32(ctx.R4, ctx.R0);
            // MOVS r0, #0
            {
            var result = (uint)0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802EF5F;  // LibRecomp: return address (after BL)
            Funcs.sub_802EFEC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EF5E)) { return; }  // LibRecomp: resume after BL
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // MOVS r0, #1
            {
            // R0 = 1 is the return value. The return address is popped into R1 and not R0, so the
            // 1 survives the jump.
            var result = (uint)1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R0 = result;
            }
            // POP {r4}
            {
            uint _addr = ctx.R13;
            ctx.R4 = Memory.Read32(_addr, 0x47084708);
            ctx.R13 = _addr + 4;
            }
            // POP {r1}
            uint _pcVal;
            {
            uint _addr = ctx.R13;
            ctx.R1 = Memory.Read32(_addr, 0x00000000);
            ctx.R13 = _addr + 4;
            _pcVal = (uint)ctx.R1;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(_pcVal, (_pcVal & 1) != 0);
            // LibRecomp: BX r1
            if ((_pcVal & ~1u) != _retAddr) {
                // The in-routine span runs from 0x802EF4A up to 0x802EF6C (0x802EF4A + 0x22).
                if ((_pcVal & ~1u) - 0x802EF4A < 0x22) {
                    throw Recomp.JumpError("sub_802EF48", 0x802EF64, _pcVal);
                }
                Recomp.IndirectJump(ctx, _pcVal);
            }
        }

        /// <summary>
        /// Reads a state value from the first word of the block whose address is stored at
        /// 0x203B30C and turns it into a result in R0. Values above 5 return 2 at once. Values 0 to
        /// 5 select one of five jump-table targets: three call sub_802F148, sub_802F184 or
        /// sub_802F1E8 and return 0, and two return 3 or 2 without a call. Which index leads to
        /// which target depends on the table words read at run time.
        /// </summary>
        public static void sub_802EF6C(RecompContext ctx) {
            uint _retAddr = ctx.R14 & 0xFFFFFFFE;  // LibRecomp: clear Thumb bit (BX LR)
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {LR}
            {
            uint _newSp = ctx.R13 - 4;
            Memory.Write32(_newSp, ctx.R14);
            ctx.R13 = _newSp;
            }
            ctx.R0 = 0x203B30C;
            // The first load fetches the pointer stored at 0x203B30C; the second reads the word at
            // offset 0 of the block it points to.
            ctx.R0 = Loads.Word(ctx.R0, 0x28052805);
            ctx.R0 = Loads.Word(ctx.R0, 0xD820D820);
            // CMP r0, #5
            {
            // Unsigned compare with 5; this CMP leaves N unchanged.
            var left = ctx.R0;
            var right = (uint)5;
            var result = unchecked(left - right);
            ctx.Z = result == 0;
            ctx.C = left >= right;
            ctx.V = ((left ^ right) & (left ^ result)) >> 31 != 0;
            }
            // _handlerCalled marks the three cases that call a routine. Those cases share the MOVS
            // r0, #0 after the switch, so R0 = 0 replaces whatever the callee returned.
            bool _handlerCalled = false;
            // C && !Z means R0 > 5 unsigned, so out-of-range values, including negative ones,
            // return 2 without reading the table.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // MOVS r0, #2
                {
                var result = (uint)2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // LSLS r0, r0, #2
                {
                // The state times 4, plus 0x802EF8C, addresses one word of the table. For example,
                // state 2 gives 8 + 0x802EF8C = 0x802EF94, and states 0 to 5 cover 0x802EF8C to
                // 0x802EFA0.
                var left = ctx.R0;
                var result = (uint)(left << 2);
                ctx.R0 = result;
                }
                ctx.R1 = 0x802EF8C;
                // ADDS r0, r0, r1
                {
                var left = ctx.R0;
                var right = ctx.R1;
                var result = unchecked(left + right);
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = ((left ^ result) & (right ^ result)) >> 31 != 0;
                ctx.R0 = result;
                }
                // LDR r0, [r0, #0]
                ctx.R0 = Loads.Word(ctx.R0, 0x00000000);
                // The loaded word is a code address; bit 0 is masked off before matching, so a
                // Thumb-marked address still selects its case.
                uint _caseVal = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                switch (_caseVal & ~1u) {
                    case 0x802EFA4:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802EFA9;  // LibRecomp: return address (after BL)
                        // The call result is discarded later, because _handlerCalled forces R0 to
                        // 0 after the switch; the same holds for the next two cases.
                        Funcs.sub_802F148(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EFA8)) { return; }  // LibRecomp: resume after BL
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _handlerCalled = true;
                        break;
                    case 0x802EFAA:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802EFAF;  // LibRecomp: return address (after BL)
                        Funcs.sub_802F184(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EFAE)) { return; }  // LibRecomp: resume after BL
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _handlerCalled = true;
                        break;
                    case 0x802EFB0:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802EFB5;  // LibRecomp: return address (after BL)
                        Funcs.sub_802F1E8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EFB4)) { return; }  // LibRecomp: resume after BL
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _handlerCalled = true;
                        break;
                    case 0x802EFB6:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // MOVS r0, #3
                        {
                        // Returns 3 without a call, so _handlerCalled stays false and this R0
                        // reaches the caller.
                        var result = (uint)3;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x802EFBA:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // MOVS r0, #2
                        {
                        // Returns 2, the same value as the out-of-range path.
                        var result = (uint)2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    default:
                        // A table word that matches none of the five targets throws SwitchError
                        // and does not jump.
                        throw Recomp.SwitchError("sub_802EF6C", 0x802EF80, _caseVal);
                }
            }
            // Handler cases end with R0 = 0; for example, the case at 0x802EFA4 calls sub_802F148
            // and then returns 0.
            if (_handlerCalled) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // MOVS r0, #0
                {
                var result = (uint)0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1) + 0;
            uint _addr = ctx.R13;
            // The return address is popped into R1, so the result in R0 survives the return.
            ctx.R1 = Memory.Read32(_addr, 0x48014801);
            ctx.R13 = _addr + 4;
            uint _pcVal = (uint)ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_pcVal, (_pcVal & 1) != 0);
            if ((_pcVal & ~1u) != _retAddr) {
                // The in-routine span runs from 0x802EF6E up to 0x802EFC4 (0x802EF6E + 0x56).
                if ((_pcVal & ~1u) - 0x802EF6E < 0x56) {
                    throw Recomp.JumpError("sub_802EF6C", 0x802EFC2, _pcVal);
                }
                Recomp.IndirectJump(ctx, _pcVal);
            }
        }

        /// <summary>
        /// A leaf routine with no push and no calls: it returns in R0 the byte at offset 4 of the
        /// block whose address is stored at 0x203B30C.
        /// </summary>
        public static void sub_802EFC4(RecompContext ctx) {
            uint _retAddr = ctx.R14 & 0xFFFFFFFE;  // LibRecomp: clear Thumb bit (BX LR)
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // The first load fetches the stored block pointer, and the byte read then adds 4 to
            // that pointer; R0 ends with only that byte's value.
            ctx.R0 = 0x203B30C;
            // LDR r0, [r0, #0]
            ctx.R0 = Loads.Word(ctx.R0, 0x47704770);
            // LDRB r0, [r0, #4]
            ctx.R0 = Memory.Read8(ctx.R0 + 4, 0xB30CB30C);
            // BX LR
            uint _pcVal = (uint)ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_pcVal, (_pcVal & 1) != 0);
            if ((_pcVal & ~1u) != _retAddr) {
                // The in-routine span runs from 0x802EFC6 up to 0x802EFD0 (0x802EFC6 + 0xA).
                if ((_pcVal & ~1u) - 0x802EFC6 < 0xA) {
                    throw Recomp.JumpError("sub_802EFC4", 0x802EFCA, _pcVal);
                }
                Recomp.IndirectJump(ctx, _pcVal);
            }
        }

    }
}
