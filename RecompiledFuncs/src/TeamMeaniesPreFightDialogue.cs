/*
 * Two cutscene routines drive a fixed script of calls through one shared register context. Each
 * saves R4 (and in the second routine R5) with the incoming R14 on the emulated stack. It then
 * keeps the result of CutsceneGetLeader (and CutsceneGetPartner) in those registers. Next it
 * alternates DisplayDungeonDialogue_Async, with a text pointer in R0, and DungeonWaitFrames_Async,
 * with R0 = 10 and R1 = 70, and ends by moving the camera. Most steps add their cost to the global
 * Scheduler.Cycles counter, and after each call an unwinding check decides whether to continue or
 * return. On exit the saved R14 is popped into R0 and either ends the method or is dispatched
 * through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
public static partial class Original 
{
   /// <summary>
   /// Plays the first scripted sequence: saves R4 and R14, keeps the leader value in R4, and runs
   /// dialogue, waits, sub_8087144, a music start and more dialogue. It then moves the camera using
   /// the leader value plus 12 and returns through the saved R14. Registers R0–R2 and the N, Z, C
   /// and V flags are left as the last steps set them; R4 and R13 are restored before exit.
   /// </summary>
   public static void TeamMeaniesPreFightDialogue(LibRecomp.RecompContext ctx) {
            // Entry R14 with bit 0 cleared, kept for the exit check. For example, an entry R14 of
            // 101 gives 100, so a popped target of 100 or 101 counts as a plain return.
            global::System.UInt32 _r14 = ctx.R14 & (global::System.UInt32)~1U;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Pending scheduler events are handled only here at entry; later cycle charges in this
            // method build up without another check.
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            global::System.UInt32 _r13 = ctx.R13;
            // Two words are reserved below the current stack pointer. For example, with SP = 1000,
            // R4 goes to 992 and R14 to 996, and SP becomes 992. The exit code pops them back in
            // that same order.
            global::System.UInt32 frameAddress = unchecked(_r13 - 8u);
            global::AGBModern.Memory.Write32(frameAddress + 0, (global::System.UInt32)ctx.R4);
            global::AGBModern.Memory.Write32(frameAddress + 4, ctx.R14);
            // The cost of the two-word store is reduced by what SequentialSaving returns for a run
            // of 2 words starting at frameAddress, after both writes are done.
            global::AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddress, 2);
            // SP is lowered only after both writes, so frameAddress and the new SP match. The
            // callees below then see a stack whose top two words hold the saved R4 and R14.
            ctx.R13 = unchecked((global::System.UInt32)(_r13 - 8u));
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call site first puts an odd value into R14, the same value that this method
            // reads as its own R14 at entry. The resume check after the call passes that value
            // minus one, here 134770623 − 1 = 134770622.
            ctx.R14 = 134770623u;
            Funcs.CutsceneGetLeader(ctx);
            // While an unwind is in progress, the method keeps going only if TryResumeAt accepts
            // this call site. Otherwise it returns at once and skips every later step, including
            // the stack restore at the end.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770622u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // R4 = R0 + 0 copies the leader value into R4 and sets flags as an add would. C is
                // false because the result equals the operand. V is false because op XOR result is
                // 0. N and Z follow the value, so R0 = 0 gives Z true and N false.
                global::System.UInt32 _op0 = ctx.R0;
                global::System.Int32 _res0 = (global::System.Int32)((global::System.UInt32)(_op0 + 0u));
                ctx.N = _res0 < 0;
                ctx.Z = _res0 == 0;
                ctx.C = (global::System.UInt32)_res0 < _op0;
                ctx.V = (((global::System.Int32)((_op0 ^ (global::System.UInt32)_res0) & ((global::System.UInt32)0u ^ (global::System.UInt32)_res0))) < 0);
                ctx.R4 = (global::System.UInt32)_res0;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770629u;
            // sub_8086448 gets R0 still holding the leader value, because nothing between the copy
            // and this call changes R0.
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770628u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R0 = 10 and R1 = 70 are the two arguments for DungeonWaitFrames_Async. N and Z are
            // set only from R1's constant, so both end false.
            ctx.R0 = 10u;
            global::System.UInt32 _r1v = 70u;
            ctx.N = (global::System.Int32)_r1v < 0;
            ctx.Z = _r1v == 0;
            ctx.R1 = _r1v;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770637u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770636u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135269808u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770643u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770642u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v2 = 70u;
            ctx.N = (global::System.Int32)_r1v2 < 0;
            ctx.Z = _r1v2 == 0;
            ctx.R1 = _r1v2;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770651u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770650u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135269988u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770657u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770656u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v3 = 70u;
            ctx.N = (global::System.Int32)_r1v3 < 0;
            ctx.Z = _r1v3 == 0;
            ctx.R1 = _r1v3;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770665u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770664u)) {
                return;
            }
            // Only fetch cycles are charged before sub_8087144; no register is set, so it receives
            // R0–R3 and the flags as DungeonWaitFrames_Async left them.
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770669u;
            Funcs.sub_8087144(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770668u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = 10 is the only argument set for DungeonStartNewBGM; the flags come from that
            // constant, so N and Z are both false.
            global::System.UInt32 _r0v4 = 10u;
            ctx.N = (global::System.Int32)_r0v4 < 0;
            ctx.Z = _r0v4 == 0;
            ctx.R0 = _r0v4;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770675u;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770674u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135270024u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770681u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770680u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v5 = 70u;
            ctx.N = (global::System.Int32)_r1v5 < 0;
            ctx.Z = _r1v5 == 0;
            ctx.R1 = _r1v5;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770689u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770688u)) {
                return;
            }
            // The rest of the script repeats a pattern: a dialogue pointer in R0, then a wait with
            // R0 = 10 and R1 = 70. A change to one pair must keep each R14 value and its
            // TryResumeAt value (R14 minus one) in step.
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135270164u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770695u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770694u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v6 = 70u;
            ctx.N = (global::System.Int32)_r1v6 < 0;
            ctx.Z = _r1v6 == 0;
            ctx.R1 = _r1v6;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770703u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770702u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135270404u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770709u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770708u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v7 = 70u;
            ctx.N = (global::System.Int32)_r1v7 < 0;
            ctx.Z = _r1v7 == 0;
            ctx.R1 = _r1v7;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770717u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770716u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135270480u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770723u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770722u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v8 = 70u;
            ctx.N = (global::System.Int32)_r1v8 < 0;
            ctx.Z = _r1v8 == 0;
            ctx.R1 = _r1v8;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770731u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770730u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135270608u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770737u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770736u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v9 = 70u;
            ctx.N = (global::System.Int32)_r1v9 < 0;
            ctx.Z = _r1v9 == 0;
            ctx.R1 = _r1v9;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770745u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770744u)) {
                return;
            }
            // Fetch cost for the five-instruction block that builds the camera arguments.
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 12u;
            {
                // The adjusted R4 is copied to R0 through an add of zero. This block sets only C
                // and V, both false; N and Z are set just after from R1.
                global::System.UInt32 _op2 = ctx.R4;
                global::System.Int32 _res2 = (global::System.Int32)((global::System.UInt32)(_op2 + 0u));
                ctx.C = (global::System.UInt32)_res2 < _op2;
                ctx.V = (((global::System.Int32)((_op2 ^ (global::System.UInt32)_res2) & (0u ^ (global::System.UInt32)_res2))) < 0);
                ctx.R0 = (global::System.UInt32)_res2;
            }
            // R1 = 16 is the second argument to ShiftCameraToPosition; N and Z come from 16, so
            // both end false.
            global::System.UInt32 _r1v10 = 16u;
            ctx.N = (global::System.Int32)_r1v10 < 0;
            ctx.Z = _r1v10 == 0;
            ctx.R1 = _r1v10;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770755u;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770754u)) {
                return;
            }
            // Epilogue: the fetch cost plus two extra cycles are charged before the two stack
            // loads.
            global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            global::System.UInt32 _r13v2 = ctx.R13;
            // R4 is read back from the slot written at entry and SP moves up one word. The next
            // load then takes the saved R14 from the slot just above it.
            ctx.R4 = (global::System.UInt32)global::AGBModern.Memory.Read32(_r13v2, 1191200512u);
            ctx.R13 = unchecked((global::System.UInt32)(_r13v2 + 4));
            global::System.UInt32 _r13v3 = ctx.R13;
            // The saved R14 is loaded into R0 rather than straight into the program flow, so R0
            // holds the return target after the method ends.
            ctx.R0 = (global::System.UInt32)global::AGBModern.Memory.Read32(_r13v3, 229641648u);
            ctx.R13 = unchecked((global::System.UInt32)(_r13v3 + 4));
            // The popped target decides the exit, and JumpCycles charges for it with bit 0 passed
            // as a separate flag.
            global::System.UInt32 _jumpTarget = ctx.R0;
            global::AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1u) != 0u);
            // If the target, ignoring bit 0, equals the masked entry R14, nothing more is done and
            // the C# method simply returns to its caller.
            if ((_jumpTarget & ~1U) != _r14) {
                // The unsigned subtraction turns the range test into one comparison. A target from
                // 134770618 up to 134770787 gives a result below 170 and throws JumpError. A
                // target below 134770618 wraps to a large number and passes on to IndirectJump.
                if ((_jumpTarget & ~1U) - 134770618u < 170u) {
                    throw Recomp.JumpError("TeamMeaniesPreFightDialogue", 134770758u, _jumpTarget);
                }
                // Any other target is handed to Recomp.IndirectJump with the current context, so
                // control continues wherever that dispatcher maps the address.
                Recomp.IndirectJump(ctx, _jumpTarget);
            }
        }
   /// <summary>
   /// Plays the second scripted sequence. It saves R4, R5 and R14 and keeps the leader value in R4
   /// and the partner value in R5. Around the dialogue and waits it calls sub_806CDD4 four times on
   /// those two values, then moves the camera using the leader value plus 12 and returns through
   /// the saved R14.
   /// </summary>
   public static void TeamMeaniesReFightDialogue(LibRecomp.RecompContext ctx) {
            global::System.UInt32 _r14 = ctx.R14 & (global::System.UInt32)~1U;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // As in the first routine, scheduler events are checked only once, here at entry.
            if (global::AGBModern.Scheduler.Cycles >= global::AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            global::System.UInt32 _r13 = ctx.R13;
            // Three words are reserved. For example, with SP = 1000, R4 goes to 988, R5 to 992 and
            // R14 to 996, and SP becomes 988.
            global::System.UInt32 frameAddress = unchecked(_r13 - 12u);
            global::AGBModern.Memory.Write32(frameAddress + 0, (global::System.UInt32)ctx.R4);
            global::AGBModern.Memory.Write32(frameAddress + 4, (global::System.UInt32)ctx.R5);
            global::AGBModern.Memory.Write32(frameAddress + 8, ctx.R14);
            // The store cost is reduced by what SequentialSaving returns for 3 words from
            // frameAddress.
            global::AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frameAddress, 3);
            ctx.R13 = unchecked((global::System.UInt32)(_r13 - 12u));
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770795u;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770794u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // R4 takes CutsceneGetLeader's R0 through an add of zero. C and V end false, and N
                // and Z follow the value.
                global::System.UInt32 _op3 = ctx.R0;
                global::System.Int32 _res3 = (global::System.Int32)((global::System.UInt32)(_op3 + 0u));
                ctx.N = _res3 < 0;
                ctx.Z = _res3 == 0;
                ctx.C = (global::System.UInt32)_res3 < _op3;
                ctx.V = (((global::System.Int32)((_op3 ^ (global::System.UInt32)_res3) & ((global::System.UInt32)0u ^ (global::System.UInt32)_res3))) < 0);
                ctx.R4 = (global::System.UInt32)_res3;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770801u;
            // CutsceneGetPartner is called after R4 is set, so its own use of R0 cannot disturb
            // the leader value now kept in R4.
            Funcs.CutsceneGetPartner(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770800u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // Same add-of-zero copy, this time moving the partner value into R5; flags behave
                // as in the copy above.
                global::System.UInt32 _op4 = ctx.R0;
                global::System.Int32 _res4 = (global::System.Int32)((global::System.UInt32)(_op4 + 0u));
                ctx.N = _res4 < 0;
                ctx.Z = _res4 == 0;
                ctx.C = (global::System.UInt32)_res4 < _op4;
                ctx.V = (((global::System.Int32)((_op4 ^ (global::System.UInt32)_res4) & ((global::System.UInt32)0u ^ (global::System.UInt32)_res4))) < 0);
                ctx.R5 = (global::System.UInt32)_res4;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770807u;
            // Unlike the first routine, sub_8086448 here gets R0 as CutsceneGetPartner returned
            // it, because the copy to R5 leaves R0 unchanged.
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770806u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135270756u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770813u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770812u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v11 = 70u;
            ctx.N = (global::System.Int32)_r1v11 < 0;
            ctx.Z = _r1v11 == 0;
            ctx.R1 = _r1v11;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770821u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770820u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135269988u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770827u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770826u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v12 = 70u;
            ctx.N = (global::System.Int32)_r1v12 < 0;
            ctx.Z = _r1v12 == 0;
            ctx.R1 = _r1v12;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770835u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770834u)) {
                return;
            }
            // As in the first routine, sub_8087144 is reached with only fetch cycles charged and
            // with the registers the preceding wait left.
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770839u;
            Funcs.sub_8087144(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770838u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v13 = 70u;
            ctx.N = (global::System.Int32)_r1v13 < 0;
            ctx.Z = _r1v13 == 0;
            ctx.R1 = _r1v13;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770847u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770846u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135270976u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770853u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770852u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v14 = 70u;
            ctx.N = (global::System.Int32)_r1v14 < 0;
            ctx.Z = _r1v14 == 0;
            ctx.R1 = _r1v14;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770861u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770860u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135271184u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770867u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770866u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v15 = 70u;
            ctx.N = (global::System.Int32)_r1v15 < 0;
            ctx.Z = _r1v15 == 0;
            ctx.R1 = _r1v15;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770875u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770874u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            global::System.UInt32 _r0v16 = ctx.R4;
            {
                // R0 = R4 + 0 with C and V cleared; N and Z are set just after from R2.
                global::System.UInt32 _op5 = _r0v16;
                global::System.Int32 _res5 = (global::System.Int32)((global::System.UInt32)(_op5 + 0u));
                ctx.C = (global::System.UInt32)_res5 < _op5;
                ctx.V = (((global::System.Int32)((_op5 ^ (global::System.UInt32)_res5) & (0u ^ (global::System.UInt32)_res5))) < 0);
                ctx.R0 = (global::System.UInt32)_res5;
            }
            // sub_806CDD4 takes R0 = leader value, R1 = 6 and R2 = 4. The four calls run in the
            // order leader/6, partner/6, leader/7, partner/7, all with R2 = 4.
            global::System.UInt32 _r1v17 = 6u;
            global::System.UInt32 _r2v18 = 4u;
            // N and Z come from R2's constant 4, the last value moved, so both end false; R1 is
            // assigned after the flags but does not affect them.
            ctx.N = (global::System.Int32)_r2v18 < 0;
            ctx.Z = _r2v18 == 0;
            ctx.R1 = _r1v17;
            ctx.R2 = _r2v18;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770885u;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770884u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            global::System.UInt32 _r0v19 = ctx.R5;
            {
                global::System.UInt32 _op6 = _r0v19;
                global::System.Int32 _res6 = (global::System.Int32)((global::System.UInt32)(_op6 + 0u));
                ctx.C = (global::System.UInt32)_res6 < _op6;
                ctx.V = (((global::System.Int32)((_op6 ^ (global::System.UInt32)_res6) & (0u ^ (global::System.UInt32)_res6))) < 0);
                ctx.R0 = (global::System.UInt32)_res6;
            }
            global::System.UInt32 _r1v20 = 6u;
            global::System.UInt32 _r2v21 = 4u;
            ctx.N = (global::System.Int32)_r2v21 < 0;
            ctx.Z = _r2v21 == 0;
            ctx.R1 = _r1v20;
            ctx.R2 = _r2v21;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770895u;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770894u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v22 = 70u;
            ctx.N = (global::System.Int32)_r1v22 < 0;
            ctx.Z = _r1v22 == 0;
            ctx.R1 = _r1v22;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770903u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770902u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The second pair of sub_806CDD4 calls differs from the first only in R1 = 7; a wait
            // with R0 = 10 and R1 = 70 separates the pairs.
            global::System.UInt32 _r0v23 = ctx.R4;
            {
                global::System.UInt32 _op7 = _r0v23;
                global::System.Int32 _res7 = (global::System.Int32)((global::System.UInt32)(_op7 + 0u));
                ctx.C = (global::System.UInt32)_res7 < _op7;
                ctx.V = (((global::System.Int32)((_op7 ^ (global::System.UInt32)_res7) & (0u ^ (global::System.UInt32)_res7))) < 0);
                ctx.R0 = (global::System.UInt32)_res7;
            }
            global::System.UInt32 _r1v24 = 7u;
            global::System.UInt32 _r2v25 = 4u;
            ctx.N = (global::System.Int32)_r2v25 < 0;
            ctx.Z = _r2v25 == 0;
            ctx.R1 = _r1v24;
            ctx.R2 = _r2v25;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770913u;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770912u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            global::System.UInt32 _r0v26 = ctx.R5;
            {
                global::System.UInt32 _op8 = _r0v26;
                global::System.Int32 _res8 = (global::System.Int32)((global::System.UInt32)(_op8 + 0u));
                ctx.C = (global::System.UInt32)_res8 < _op8;
                ctx.V = (((global::System.Int32)((_op8 ^ (global::System.UInt32)_res8) & (0u ^ (global::System.UInt32)_res8))) < 0);
                ctx.R0 = (global::System.UInt32)_res8;
            }
            global::System.UInt32 _r1v27 = 7u;
            global::System.UInt32 _r2v28 = 4u;
            ctx.N = (global::System.Int32)_r2v28 < 0;
            ctx.Z = _r2v28 == 0;
            ctx.R1 = _r1v27;
            ctx.R2 = _r2v28;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770923u;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770922u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v29 = 70u;
            ctx.N = (global::System.Int32)_r1v29 < 0;
            ctx.Z = _r1v29 == 0;
            ctx.R1 = _r1v29;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770931u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770930u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Two dialogue calls run back to back here with no wait between them; the second
            // receives its own pointer constant in R0.
            ctx.R0 = 135271292u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770937u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770936u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 135271432u;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770943u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770942u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            global::System.UInt32 _r1v30 = 70u;
            ctx.N = (global::System.Int32)_r1v30 < 0;
            ctx.Z = _r1v30 == 0;
            ctx.R1 = _r1v30;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770951u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770950u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The leader value in R4 is raised by 12 in place, for example 300 to 312. R4 is
            // reloaded from the stack before exit.
            ctx.R4 = ctx.R4 + 12u;
            {
                global::System.UInt32 _op9 = ctx.R4;
                global::System.Int32 _res9 = (global::System.Int32)((global::System.UInt32)(_op9 + 0u));
                ctx.C = (global::System.UInt32)_res9 < _op9;
                ctx.V = (((global::System.Int32)((_op9 ^ (global::System.UInt32)_res9) & (0u ^ (global::System.UInt32)_res9))) < 0);
                ctx.R0 = (global::System.UInt32)_res9;
            }
            // R1 = 16 is again passed to ShiftCameraToPosition, so both routines end on the same
            // camera call shape.
            global::System.UInt32 _r1v31 = 16u;
            ctx.N = (global::System.Int32)_r1v31 < 0;
            ctx.Z = _r1v31 == 0;
            ctx.R1 = _r1v31;
            global::AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134770961u;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134770960u)) {
                return;
            }
            global::AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            global::System.UInt32 _r13v4 = ctx.R13;
            // R4 and R5 are reloaded from the two lowest saved slots. For example, with SP = 988,
            // they come from 988 and 992, and SP moves to 996.
            ctx.R4 = (global::System.UInt32)global::AGBModern.Memory.Read32(_r13v4, 1191200512u);
            ctx.R5 = (global::System.UInt32)global::AGBModern.Memory.Read32(_r13v4 + 4u, 1191200512u);
            // The load cost is reduced by what SequentialSaving returns for a two-word run at the
            // old SP.
            global::AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13v4, 2);
            ctx.R13 = unchecked((global::System.UInt32)(_r13v4 + 8));
            global::System.UInt32 _r13v5 = ctx.R13;
            // The saved R14 from the third slot is loaded into R0, and SP returns to its entry
            // value, 1000 in the running example.
            ctx.R0 = (global::System.UInt32)global::AGBModern.Memory.Read32(_r13v5, 0u);
            ctx.R13 = unchecked((global::System.UInt32)(_r13v5 + 4));
            global::System.UInt32 _jumpTarget = ctx.R0;
            global::AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1u) != 0u);
            // A target that matches the masked entry R14 ends the method with a normal C# return.
            if ((_jumpTarget & ~1U) != _r14) {
                // A target from 134770790 up to 134770991 throws JumpError. For example, 134770790
                // + 201 gives 201, which is below 202. A target below the start wraps around and
                // goes to IndirectJump.
                if ((_jumpTarget & ~1U) - 134770790u < 202u) {
                    throw Recomp.JumpError("TeamMeaniesReFightDialogue", 134770964u, _jumpTarget);
                }
                // Any other target is dispatched through Recomp.IndirectJump, and R0 still holds
                // it.
                Recomp.IndirectJump(ctx, _jumpTarget);
            }
        }
}
}
