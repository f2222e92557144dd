/*
 * Two routines that act on an emulated ARM register set and flags held in a RecompContext. Each
 * one saves the link register on the emulated stack, makes a fixed series of calls, then pops the
 * saved word and either returns or jumps through it. sub_8098BDC calls a long, unbranched list of
 * routines, and only IncrementPlayTime gets an argument set up. sub_8098C58 clears script variable
 * arrays, then updates script variables 41 and 42 and array 66, passing arguments in R0 to R3.
 * After every call, both routines stop and return at once if an unwind is in progress and
 * Recomp.TryResumeAt does not accept the resume point, so the unwind carries on up through them.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Runs a fixed sequence of routines in order. The only value produced here is the R0
        /// argument loaded before IncrementPlayTime.
        /// </summary>
        public static void sub_8098BDC(RecompContext ctx) {
            // The caller's return address is captured before any call overwrites R14, with bit 0
            // cleared so the comparison in the epilogue ignores that bit.
            uint return_address = ctx.R14 & ~1u;
            // Every step adds its cost to Scheduler.Cycles. Pending events are handled only here,
            // at entry, once the total reaches Scheduler.NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                // Pushes R14 onto the emulated stack. The word is written at R13-4 before R13 is
                // lowered, and the epilogue pops it back into R0.
                uint r13 = ctx.R13;
                Write32(r13 - 4, ctx.R14);
                ctx.R13 = r13 - 4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Before each call, R14 is set to the address of the step that follows it. The
            // matching TryResumeAt value is that address with bit 0 cleared: 134843363 here
            // resumes at 134843362.
            ctx.R14 = 134843363;
            sub_809B57C_Async(ctx);
            // If the callee started an unwind that cannot resume at this point, the method returns
            // without running any later calls or the epilogue, so the pushed word stays on the
            // emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843362)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843367;
            GroundScript_Unlock(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843366)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843371;
            sub_809D25C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843370)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843375;
            sub_80A59DC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843374)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843379;
            sub_809B614(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843378)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843383;
            sub_809CA20(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843382)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843387;
            sub_80A6E80(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843386)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843391;
            sub_8099BE4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843390)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843395;
            sub_8099744(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843394)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843399;
            UpdateSoundEffectCounters(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843398)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            // R0 is loaded from a fixed address through Loads.Word and passed in R0 to
            // IncrementPlayTime. No other call in this method gets an argument set up here.
            ctx.R0 = 33797244;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4191418835u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843407;
            IncrementPlayTime(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843406)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843411;
            WaitForNextFrameAndAdvanceRNG(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843410)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843415;
            LoadBufferedInputs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843414)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843419;
            nullsub_120(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843418)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843423;
            sub_80A5E70(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843422)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843427;
            sub_809B638(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843426)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843431;
            nullsub_106(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843430)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843435;
            sub_80A73EC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843434)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843439;
            sub_8099750(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843438)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843443;
            DoScheduledMemCopies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843442)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843447;
            xxx_call_update_bg_sound_input(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843446)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843451;
            sub_80A6E68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843450)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843455;
            GroundMap_Action(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843454)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843459;
            nullsub_124(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843458)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843463;
            GroundLives_Action(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843462)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843467;
            GroundObject_Action(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843466)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843471;
            GroundEffect_Action(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843470)) return;
            // Epilogue: pops the word pushed at entry into R0 and raises R13 by 4, which balances
            // the push.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp = ctx.R13;
            uint addr = sp;
            ctx.R0 = Memory.Read32(addr, 0u);
            ctx.R13 = sp + 4;
            uint tgt_addr = ctx.R0;
            // The jump cost depends on the target and on its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt_addr, (tgt_addr & 1) != 0);
            // If the popped target equals the entry return address, the method simply returns to
            // its C# caller.
            if ((tgt_addr & ~1u) != return_address) {
                // A target inside this routine's own address span, other than the return address,
                // cannot be handled, so it raises a JumpError.
                if ((tgt_addr & ~1u) >= 134843358 && (tgt_addr & ~1u) <= 134843479) {
                    throw Recomp.JumpError("sub_8098BDC", 134843472, tgt_addr);
                }
                // Any other target is dispatched through Recomp.IndirectJump with the current
                // context.
                Recomp.IndirectJump(ctx, tgt_addr);
            }
        }

        /// <summary>
        /// Clears script variable arrays 54 and 57 and then the item script vars. If var 42 is
        /// nonzero, it advances var 41, wrapping past 15 to 0, and resets var 42 to 0. It then
        /// lowers array 66 entry 0 by one, with a floor of 0, and calls sub_8098CC8.
        /// </summary>
        public static void sub_8098C58(RecompContext ctx) {
            // Same entry pattern as sub_8098BDC: the return address is saved without bit 0, the
            // event check happens once, and R14 is pushed.
            uint return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            {
                uint r13 = ctx.R13;
                Write32(r13 - 4, ctx.R14);
                ctx.R13 = r13 - 4;
            }
            ctx.R0 = 0;
            { uint v=54; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R1=v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843491;
            ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843490)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0;
            { uint v=57; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R1=v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843499;
            ClearScriptVarArray(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843498)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843503;
            ClearScriptItemScriptVars(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843502)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843507;
            sub_8001D88(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843506)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0;
            { uint v=42; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R1=v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843515;
            // Reads script variable 42 (R0 = 0, R1 = 42). The result comes back in R0.
            GetScriptVarValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843514)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compares the result with zero. Only Z decides the branch: when var 42 is zero, the
            // whole update of vars 41 and 42 is skipped.
            uint result = ctx.R0;
            uint zero = 0u;
            uint diff = result - zero;
            ctx.Z = diff == 0;
            ctx.C = result >= zero;
            ctx.V = ((int)((result ^ zero) & (result ^ diff)) < 0);
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0;
                { uint v=41; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R1=v; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134843527;
                GetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843526)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R2 = var 41 + 1. It is compared with 15 and used as the new value.
                ctx.R2 = ctx.R0;
                ctx.R2 = ctx.R2 + 1;
                uint next = ctx.R2;
                uint limit = 15u;
                uint nextDiff = next - limit;
                ctx.N=(int)nextDiff<0; ctx.Z=nextDiff==0; ctx.C=next>=limit;
                ctx.V=((int)((next^limit)&(next^nextDiff))<0);
                // The kept branch is taken when Z is set or N differs from V, which is a signed
                // "less than or equal" to 15. Example: var 41 = 14 gives 15, which is kept; var 41
                // = 15 gives 16, which is replaced by 0.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Wraps the counter to 0 once it would exceed 15, so var 41 stays within 0 to
                    // 15 if it started there.
                    ctx.R2 = 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R2 still holds the new counter, so this call stores it into var 41 with
                // arguments (0, 41, R2).
                ctx.R0 = 0;
                { uint v=41; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R1=v; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134843545;
                SetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843544)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Clears var 42 to 0, so the var 41 update runs again only after something sets
                // var 42 to a nonzero value.
                ctx.R0 = 0;
                ctx.R1 = 42;
                { uint v=0; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R2=v; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134843555;
                SetScriptVarValue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843554)) return;
            }
            // Reads element 0 of script var array 66, with arguments (0, 66, 0). The value is
            // returned in R0 and copied to R3.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.R1 = 66;
            { uint v=0; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R2=v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843565;
            GetScriptVarArrayValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843564)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = ctx.R0;
            uint arrayValue = ctx.R3;
            uint arrayZero = 0u;
            uint arrayDiff = arrayValue - arrayZero;
            ctx.N = (int)arrayDiff < 0;
            ctx.Z = arrayDiff == 0;
            ctx.V = ((int)((arrayValue ^ arrayZero) & (arrayValue ^ arrayDiff)) < 0);
            // Keeps R3 only when it is greater than zero as a signed value (Z clear and N equal to
            // V). Zero or negative values are replaced by 1.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 1;
            }
            // R3 becomes max(value, 1) - 1. Example: 5 becomes 4, while 0 or -3 become 1 and then
            // 0. The element therefore never drops below 0 through this path.
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            uint counter = ctx.R3;
            uint one = 1u;
            uint decremented = counter - one;
            ctx.C = counter >= one;
            ctx.V = ((int)((counter ^ one) & (counter ^ decremented)) < 0);
            ctx.R3 = decremented;
            // The same (0, 66, 0) arguments are set again because the earlier call could have
            // changed R0 to R2. R3 carries the new value as the fourth argument to
            // SetScriptVarArrayValue.
            ctx.R0 = 0;
            ctx.R1 = 66;
            { uint v=0; ctx.N=(int)v<0; ctx.Z=v==0; ctx.R2=v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843585;
            SetScriptVarArrayValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843584)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134843589;
            // Runs after array 66 has been written, so it sees the decremented value.
            sub_8098CC8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134843588)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint sp = ctx.R13;
            uint addr = sp;
            // Epilogue: pops the saved R14 into R0 and restores R13 to its value at entry.
            ctx.R0 = Memory.Read32(addr, 3036722432u);
            ctx.R13 = sp + 4;
            uint tgt_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(tgt_addr, (tgt_addr & 1) != 0);
            // Returns normally when the popped target matches the entry return address.
            if ((tgt_addr & ~1u) != return_address) {
                // A target inside this routine's own span raises JumpError. Any other target goes
                // through Recomp.IndirectJump.
                if ((tgt_addr & ~1u) >= 134843482 && (tgt_addr & ~1u) <= 134843591) {
                    throw Recomp.JumpError("sub_8098C58", 134843590, tgt_addr);
                }
                Recomp.IndirectJump(ctx, tgt_addr);
            }
        }
    }
}
