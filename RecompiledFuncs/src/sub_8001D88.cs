/*
 * Runs a fixed chain of game-progress checks over a register context. R0–R2 carry arguments into
 * the called routines, R0 carries each result back, and R13 is a stack pointer into emulated
 * memory. After saving R14 and reserving two stack words, it passes their addresses to
 * GetScriptVarScenario and exits early unless the word at R13 is in 1..27, and again unless a
 * second read of it exceeds 17. Each later step tests the low byte of a query result and, when
 * nonzero, calls ScenarioCalc, sub_80973A8 or sub_809733C with constant arguments. Every step adds
 * to Scheduler.Cycles, and any call may end the method early while Recomp is unwinding.
 */
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
using System;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects ctx.R14 to hold the address to return to, and ctx.R13 to point at memory with
        /// room below it for three words: the saved R14 and two scratch words. A normal run leaves
        /// through the exit block at L_800073A. While unwinding, it can also leave through an early
        /// return after any call.
        /// </summary>
        public static void sub_8001D88(RecompContext ctx) {
            // Holds the entry return address with bit 0 cleared. The exit compares the popped
            // target against it with bit 0 cleared as well, so a target of 5 and an entry R14 of 4
            // count as the same place.
            uint _next = ctx.R14 & ~1u;
        // The entry cost is charged before the event check, so any pending event sees these
        // cycles. This is the only point in the method that compares Scheduler.Cycles with
        // NextEvent. Cycles added further down are not checked here.
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);

            {
                // Pushes R14. The word is written at R13 - 4 before R13 moves, so it sits exactly
                // where the exit pops from once the 8 scratch bytes are released.
                uint _new_sp = (ctx.R13) - 4u;
                Memory.Write32(_new_sp, ctx.R14);
                ctx.R13 = _new_sp;
            }
            // Reserves two scratch words at R13 and R13 + 4. The exit adds the same 8 back before
            // its pop, so a change to this size has to be matched there.
            ctx.R13 = (ctx.R13) - 8u;
            // R2 gets the address of the upper scratch word and R1, below, the lower one. Together
            // with R0 = 3 they form the three arguments of GetScriptVarScenario.
            ctx.R2 = (ctx.R13) + 4u;
            // Register moves like this one also set N and Z from the value written. With 3, both
            // come out false. Later compares overwrite these flags before any branch reads them.
            ctx.N = ((ctx.R0 = 3u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            ctx.R1 = ctx.R13;
            // Each call in this method is bracketed the same way. First come the fetch cycles for
            // the branch. Then R14 is set to a return point with bit 0 set, the callee runs, and
            // the unwind check tests the same address with bit 0 clear: here 134225303 and
            // 134225302.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225303u;
            GetScriptVarScenario(ctx);
            // While Recomp is unwinding, the method goes on only if TryResumeAt accepts this
            // return point. Otherwise it returns at once. That skips the exit block, so R13 stays
            // 12 bytes below its entry value.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225302u)) return;
            // One cycle beyond the fetch cost is charged for this step, which includes the stack
            // word load.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Reads the lower scratch word at R13, whose address went to GetScriptVarScenario in
            // R1. The second argument of Loads.Word is a fixed constant passed through as it
            // stands.
            ctx.R0 = Loads.Word(ctx.R13, 672802842u);
// Subtracting 1 before an unsigned compare turns the range test 1..27 into a single check. A
// stored 0 becomes 0xFFFFFFFF and so counts as too large.
ctx.R0 = (ctx.R0) - 1u;
            {
                // Sets the flags as a subtraction of 26 would. C is set when R0 >= 26 unsigned, Z
                // when they are equal, and V on signed overflow. The difference itself is thrown
                // away.
                uint _cmp = ctx.R0;
                uint _value = 26u;
                uint _result_s = (_cmp) - (_value);
                ctx.N = (int)(_result_s) < 0;
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            // Goes on when R0 <= 26 unsigned, that is, C clear or Z set. Stored 1 gives R0 = 0 and
            // stored 27 gives 26; both go on. Stored 28 gives 27, which exits. Stored 0 gives
            // 0xFFFFFFFF, which also exits.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The value is out of range, so control jumps straight to the exit block and skips
                // every check below.
                goto L_800073A; // -> L_800073A
            }
            // The first scenario block starts with ScriptVarScenarioBefore(4, 31, 0). A zero low
            // byte in its result skips the whole block and lands at L_8001E1E.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 4u;
            ctx.R1 = 31u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225323u;
            ScriptVarScenarioBefore(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225322u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result in bits 24–31. The zero
            // test then ignores bits 8–31: a result of 0x100 counts as zero and 0x101 as nonzero.
            // The same shift comes before every flag-style test in this method.
            ctx.R0 = ctx.R0 << 24;
            {
                // Only Z is read after a compare with 0. For any R0, C comes out set and V clear,
                // because an unsigned value is never below 0 and subtracting 0 cannot overflow.
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            // On a zero low byte nothing else runs in this block, and control falls past the
            // closing braces to L_8001E1E.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // On a nonzero low byte, ScriptVarScenarioAfter(3, 15, 7) chooses which of two
                // paths follows.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 3u;
                ctx.R1 = 15u;
                ctx.N = ((ctx.R2 = 7u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225339u;
                ScriptVarScenarioAfter(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225338u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                // When the After(3, 15, 7) result is zero, control drops to the
                // ScriptVarScenarioEqual(4, 0, 0) test below this block. When it is nonzero, the
                // three calls that follow run and then jump past that test.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // ScenarioCalc(4, 31, 0) uses the same first two arguments as the Before check
                    // guarding this path, with 0 in R2.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 4u;
                    ctx.R1 = 31u;
                    ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225355u;
                    ScenarioCalc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225354u)) return;
                    // SetRescueScenarioConquered is called with R0 = 14 and R1 = 1. Its result in
                    // R0 is not tested.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 14u;
                    ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225363u;
                    SetRescueScenarioConquered(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225362u)) return;
                    // SetScriptVarValue(0, 40, 2) is the last call on this path. The goto after it
                    // makes the two scenario-4 paths exclusive, so the Equal(4, 0, 0) branch never
                    // also runs.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 40u;
                    ctx.N = ((ctx.R2 = 2u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225373u;
                    SetScriptVarValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225372u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8001E1E; // -> L_8001E1E
                }
                // This point is reached only when Before(4, 31, 0) was nonzero and After(3, 15, 7)
                // was zero. ScriptVarScenarioEqual(4, 0, 0) is tested next.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.R1 = 0u;
                ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225385u;
                ScriptVarScenarioEqual(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225384u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // On a nonzero result, After(3, 15, 3) is checked. If its low byte is also
                    // nonzero, ScenarioCalc(4, 29, 1) runs. Every outcome continues at L_8001E1E.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 3u;
                    ctx.R1 = 15u;
                    ctx.N = ((ctx.R2 = 3u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225401u;
                    ScriptVarScenarioAfter(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225400u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _cmp = ctx.R0;
                        uint _value = 0u;
                        uint _result_s = (_cmp) - (_value);
                        ctx.Z = (_result_s) == 0;
                        ctx.C = _cmp >= _value;
                        ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // ScenarioCalc(4, 29, 1) is the only call made when the Equal(4, 0, 0)
                        // path fully passes.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = 4u;
                        ctx.R1 = 29u;
                        ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134225417u;
                        ScenarioCalc(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225416u)) return;
                    }
                }
            }
// Both scenario-4 paths and the skip from the first Before check meet here. Equal(4, 31, 0) is
// tested, then GetFriendAreaStatus(14). Only when both low bytes are nonzero do ScenarioCalc(4,
// 31, 1) and sub_809733C(15, 1) run.
L_8001E1E:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 4u;
            ctx.R1 = 31u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225427u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225426u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // GetFriendAreaStatus is asked only after Equal(4, 31, 0) passes. The single
                // argument goes in R0, and the move sets N and Z as a side effect.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((ctx.R0 = 14u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225439u;
                GetFriendAreaStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225438u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Both gates passed, so the scenario value is updated and then sub_809733C(15,
                    // 1) runs, in that order.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 4u;
                    ctx.R1 = 31u;
                    ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225455u;
                    ScenarioCalc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225454u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 15u;
                    ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225463u;
                    sub_809733C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225462u)) return;
                }
            }
            // The word at R13 is read again from memory instead of being kept in a register. The
            // value compared is whatever that stack slot holds at this point.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13, 3623933952u);
            {
                // This compare against 17 keeps N as well as Z, C and V, although the branch below
                // reads only C and Z.
                uint _cmp = ctx.R0;
                uint _value = 17u;
                uint _result_s = (_cmp) - (_value);
                ctx.N = (int)(_result_s) < 0;
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            // Goes on only when the word is above 17 unsigned, with C set and Z clear. So 18 goes
            // on, while 17 and 0 both exit. Combined with the first test, the rest runs for values
            // 18..27 as read at each point.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_800073A; // -> L_800073A
            }
            // sub_80973A8(37, 1) runs whenever the range test passes, with nothing else gating it.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 37u;
            ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225479u;
            sub_80973A8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225478u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // FindItemInInventory(231) returns a full 32-bit value. It is compared with R1 as a
            // whole, without the low-byte shift used for the flag-style results.
            ctx.N = ((ctx.R0 = 231u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225485u;
            FindItemInInventory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225484u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 1u;
            // 0 - 1 in uint wraps to 0xFFFFFFFF, which is -1 as a signed 32-bit integer.
            ctx.R1 = 0u - ctx.R1;
            {
                uint _cmp = ctx.R0;
                uint _value = ctx.R1;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            // If the result is anything other than -1, the next checks are skipped and
            // sub_80973A8(34, 1) runs. If it is -1, a halfword in memory is tested first.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // Reads the word at a fixed address, adds 542 to it as an offset, and reads the
                // halfword at the sum. The halfword is tested as a whole 16-bit value, not reduced
                // to a byte.
                ctx.R0 = 33797216u;
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
ctx.R1 = 542u;
                ctx.R0 = (ctx.R0) + (ctx.R1);
                ctx.R0 = Loads.Halfword(ctx.R0, 3506950407u);
{
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                // A nonzero halfword falls through to sub_80973A8(34, 1). A zero halfword leaves
                // the decision to After(5, 33, 3).
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 5u;
                    ctx.R1 = 33u;
                    ctx.N = ((ctx.R2 = 3u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225517u;
                    ScriptVarScenarioAfter(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225516u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _cmp = ctx.R0;
                        uint _value = 0u;
                        uint _result_s = (_cmp) - (_value);
                        ctx.Z = (_result_s) == 0;
                        ctx.C = _cmp >= _value;
                        ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                    }
                    // Item result -1, halfword zero and a zero low byte from After(5, 33, 3)
                    // together jump to L_8014446. That is the only case that skips sub_80973A8(34,
                    // 1).
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_8014446; // -> L_8014446
                    }
                }
            }
            // Reached when the item search result was not -1, the halfword was nonzero, or
            // After(5, 33, 3) was nonzero.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 34u;
            ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225531u;
            sub_80973A8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225530u)) return;
// L_8014446 starts a run of independent checks. Each passes an id to GetFriendAreaStatus and, on a
// nonzero low byte, calls sub_80973A8 with another id and 1. The pairs are 43→31, 36→32, 35→33,
// 25→35, 3→36 and 40, and 44 with 45→38. A failed check only skips its own call.
L_8014446:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((ctx.R0 = 43u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225537u;
            GetFriendAreaStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225536u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Status 43 is nonzero, so sub_80973A8(31, 1) runs.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 31u;
                ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225551u;
                sub_80973A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225550u)) return;
            }
            // Status 36 is tested whether or not the 43 check passed. When nonzero it leads to
            // sub_80973A8(32, 1).
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((ctx.R0 = 36u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225557u;
            GetFriendAreaStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225556u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 32u;
                ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225571u;
                sub_80973A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225570u)) return;
            }
            // Status 35, when nonzero, leads to sub_80973A8(33, 1).
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((ctx.R0 = 35u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225577u;
            GetFriendAreaStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225576u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 33u;
                ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225591u;
                sub_80973A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225590u)) return;
            }
            // Status 25, when nonzero, leads to sub_80973A8(35, 1).
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((ctx.R0 = 25u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225597u;
            GetFriendAreaStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225596u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 35u;
                ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225611u;
                sub_80973A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225610u)) return;
            }
            // Status 3, when nonzero, leads to two calls in order: sub_80973A8(36, 1), then
            // sub_80973A8(40, 1).
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((ctx.R0 = 3u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225617u;
            GetFriendAreaStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225616u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 36u;
                ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225631u;
                sub_80973A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225630u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 40u;
                ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225639u;
                sub_80973A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225638u)) return;
            }
            // Status 44 and status 45 must both be nonzero before sub_80973A8(38, 1) runs. Status
            // 45 is queried only after 44 passes.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = ((ctx.R0 = 44u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225645u;
            GetFriendAreaStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225644u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((ctx.R0 = 45u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225657u;
                GetFriendAreaStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225656u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 38u;
                    ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225671u;
                    sub_80973A8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225670u)) return;
                }
            }
            // Equal(5, 0, 0) with a nonzero low byte leads to ScenarioCalc(5, 33, 1). That is the
            // same 5 and 33 pair used by the After(5, 33, ...) checks in this method.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 5u;
            ctx.R1 = 0u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225681u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225680u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 5u;
                ctx.R1 = 33u;
                ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225697u;
                ScenarioCalc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225696u)) return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // FindItemInInventory(226) is tested against -1 in the same way as the 231 search
            // above.
            ctx.N = ((ctx.R0 = 226u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225703u;
            FindItemInInventory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225702u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R1 = 1u;
            ctx.R1 = 0u - ctx.R1;
            {
                uint _cmp = ctx.R0;
                uint _value = ctx.R1;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // This step has the same shape as the earlier halfword read, but the offset is
                // built as 133 << 2 = 532 instead of being loaded whole.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R0 = 33797216u;
                ctx.R0 = Loads.Word(ctx.R0, 8978569u);
ctx.R1 = 133u;
ctx.R1 = (ctx.R1) << (2);
                ctx.R0 = (ctx.R0) + (ctx.R1);
                ctx.R0 = Loads.Halfword(ctx.R0, 3491745823u);
{
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                // Only an item result of -1 together with a zero halfword jumps to L_8014632. That
                // skips the Equal(7, 0, 0) and Equal(9, 0, 0) checks; every other outcome runs
                // them.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8014632; // -> L_8014632
                }
            }
            // Equal(7, 0, 0) with a nonzero low byte leads to ScenarioCalc(7, 38, 1).
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 7u;
            ctx.R1 = 0u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225737u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225736u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 7u;
                ctx.R1 = 38u;
                ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225753u;
                ScenarioCalc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225752u)) return;
            }
            // Equal(9, 0, 0) and then GetFriendAreaStatus(55) must both be nonzero before
            // ScenarioCalc(9, 46, 1) runs.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 9u;
            ctx.R1 = 0u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225763u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225762u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((ctx.R0 = 55u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225775u;
                GetFriendAreaStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225774u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 9u;
                    ctx.R1 = 46u;
                    ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225791u;
                    ScenarioCalc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225790u)) return;
                }
            }
// At L_8014632 the large block below runs only when Before(9, 48, 0) has a zero low byte. A
// nonzero result skips straight to the Before(5, 34, 0) test.
L_8014632:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 9u;
            ctx.R1 = 48u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225801u;
            ScriptVarScenarioBefore(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225800u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Equal(5, 34, 0) is tested first, then HasRecruitedMon for 144, 145 and 146 in
                // turn. Each query runs only if the previous one passed. ScenarioCalc(5, 34, 1)
                // needs all four results nonzero.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 5u;
                ctx.R1 = 34u;
                ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225817u;
                ScriptVarScenarioEqual(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225816u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.N = ((ctx.R0 = 144u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225829u;
                    HasRecruitedMon(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225828u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _cmp = ctx.R0;
                        uint _value = 0u;
                        uint _result_s = (_cmp) - (_value);
                        ctx.Z = (_result_s) == 0;
                        ctx.C = _cmp >= _value;
                        ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = ((ctx.R0 = 145u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134225841u;
                        HasRecruitedMon(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225840u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _cmp = ctx.R0;
                            uint _value = 0u;
                            uint _result_s = (_cmp) - (_value);
                            ctx.Z = (_result_s) == 0;
                            ctx.C = _cmp >= _value;
                            ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.N = ((ctx.R0 = 146u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134225853u;
                            HasRecruitedMon(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225852u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            {
                                uint _cmp = ctx.R0;
                                uint _value = 0u;
                                uint _result_s = (_cmp) - (_value);
                                ctx.Z = (_result_s) == 0;
                                ctx.C = _cmp >= _value;
                                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = 5u;
                                ctx.R1 = 34u;
                                ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134225869u;
                                ScenarioCalc(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225868u)) return;
                            }
                        }
                    }
                }
                // This runs whether or not the recruitment chain passed. Equal(11, 0, 0), then
                // After(5, 33, 3), then GetFriendAreaStatus(14) must all be nonzero for
                // ScenarioCalc(11, 51, 1).
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 11u;
                ctx.R1 = 0u;
                ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225879u;
                ScriptVarScenarioEqual(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225878u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 5u;
                    ctx.R1 = 33u;
                    ctx.N = ((ctx.R2 = 3u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225895u;
                    ScriptVarScenarioAfter(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225894u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint _cmp = ctx.R0;
                        uint _value = 0u;
                        uint _result_s = (_cmp) - (_value);
                        ctx.Z = (_result_s) == 0;
                        ctx.C = _cmp >= _value;
                        ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = ((ctx.R0 = 14u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134225907u;
                        GetFriendAreaStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225906u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        {
                            uint _cmp = ctx.R0;
                            uint _value = 0u;
                            uint _result_s = (_cmp) - (_value);
                            ctx.Z = (_result_s) == 0;
                            ctx.C = _cmp >= _value;
                            ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = 11u;
                            ctx.R1 = 51u;
                            ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134225923u;
                            ScenarioCalc(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225922u)) return;
                        }
                    }
                }
                // GetFriendAreaStatus(14) is called again rather than reusing an earlier result.
                // When nonzero, it leads to sub_80973A8(39, 1).
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((ctx.R0 = 14u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225929u;
                GetFriendAreaStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225928u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 39u;
                    ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225943u;
                    sub_80973A8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225942u)) return;
                }
                // A third, separate query of status 14 gates sub_80973A8(41, 1).
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.N = ((ctx.R0 = 14u) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134225949u;
                GetFriendAreaStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225948u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 41u;
                    ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134225963u;
                    sub_80973A8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225962u)) return;
                }
            }
            // Before(5, 34, 0) with a nonzero low byte jumps to L_8014C40, skipping the Equal(10,
            // 0, 0) and Equal(12, 0, 0) checks.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 5u;
            ctx.R1 = 34u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225973u;
            ScriptVarScenarioBefore(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225972u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8014C40; // -> L_8014C40
            }
            // Equal(10, 0, 0) with a nonzero low byte runs ScenarioCalc(10, 49, 1) and then
            // sub_809733C(27, 1).
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.R1 = 0u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134225989u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134225988u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 10u;
                ctx.R1 = 49u;
                ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134226005u;
                ScenarioCalc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226004u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 27u;
                ctx.N = ((ctx.R1 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134226013u;
                sub_809733C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226012u)) return;
            }
            // Equal(12, 0, 0) with a nonzero low byte is followed by Before(11, 52, 0). If that is
            // nonzero, control goes straight to L_8014C40. If it is zero, ScenarioCalc(12, 53, 1)
            // runs.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 12u;
            ctx.R1 = 0u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134226023u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226022u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 11u;
                ctx.R1 = 52u;
                ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134226039u;
                ScriptVarScenarioBefore(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226038u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_8014C40; // -> L_8014C40
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 12u;
                ctx.R1 = 53u;
                ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134226055u;
                ScenarioCalc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226054u)) return;
            }
// L_8014C40 is reached from both jumps above and by falling through. Equal(6, 0, 0) and then
// HasRecruitedMon(274) gate ScenarioCalc(6, 36, 1).
L_8014C40:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 6u;
            ctx.R1 = 0u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134226065u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226064u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 137u;
                // 137 shifted left by 1 gives 274 as the HasRecruitedMon argument. C receives the
                // bit shifted out, which is 0 because 137 is below 0x80000000.
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.N = ((ctx.R0 = ctx.R0 << 1) & 2147483648u) != 0u; ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134226079u;
                HasRecruitedMon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226078u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 6u;
                    ctx.R1 = 36u;
                    ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134226095u;
                    ScenarioCalc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226094u)) return;
                }
            }
            // Equal(8, 0, 0) and then HasRecruitedMon(275) gate ScenarioCalc(8, 44, 1). These
            // compares also set N, but each branch still reads only Z.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 8u;
            ctx.R1 = 0u;
            ctx.N = ((ctx.R2 = 0u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134226105u;
            ScriptVarScenarioEqual(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226104u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint _cmp = ctx.R0;
                uint _value = 0u;
                uint _result_s = (_cmp) - (_value);
                ctx.N = (int)(_result_s) < 0;
                ctx.Z = (_result_s) == 0;
                ctx.C = _cmp >= _value;
                ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // R0 is set to 275 directly, and unlike the other calls no N or Z update comes
                // with the move.
                ctx.R0 = 275u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134226117u;
                HasRecruitedMon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226116u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _cmp = ctx.R0;
                    uint _value = 0u;
                    uint _result_s = (_cmp) - (_value);
                    ctx.N = (int)(_result_s) < 0;
                    ctx.Z = (_result_s) == 0;
                    ctx.C = _cmp >= _value;
                    ctx.V = (((_cmp ^ _value) & (_cmp ^ _result_s)) & 0x80000000) != 0u;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 8u;
                    ctx.R1 = 44u;
                    ctx.N = ((ctx.R2 = 1u) & 2147483648u) != 0u; ctx.Z = ctx.R2 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134226133u;
                    ScenarioCalc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226132u)) return;
                }
            }
// The out-of-range gotos and the end of the last check both arrive here.
L_800073A:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
// Releases the two scratch words first, so the pop below reads the R14 value pushed at entry. R13
// ends back at its entry value.
ctx.R13 = (ctx.R13) + 8u;
            {
                uint _sp = ctx.R13;
                // The popped return address goes into R0, replacing whatever the last callee left
                // there. R14 is not reloaded from it.
                ctx.R0 = Memory.Read32(_sp, 0u);
ctx.R13 = _sp + 4u;
            }
            uint _target = ctx.R0;
            // The jump cost depends on the target address and on whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0);
            // A target equal to _next, ignoring bit 0, is a normal return: the method just ends.
            // Any other value means the word popped is not the R14 pushed at entry.
            if ((_target & ~1u) != _next) {
                // This unsigned range test holds only for targets from 0x8001D8A up to 0x80020E7.
                // For example, 0x8001D90 gives 6 and throws. 0x8001D88 wraps to 0xFFFFFFFE, which
                // fails the test and goes to IndirectJump instead.
                if ((_target & ~1u) - 0x8001D8Au < 0x35Eu) {
                    // The error is built from the method name, the fixed address 0x80020D8 and the
                    // raw target, then thrown.
                    throw Recomp.JumpError("sub_8001D88", 0x80020D8u, _target);
                }
                // Targets outside that range are handed to Recomp.IndirectJump with the full
                // value, bit 0 included.
                Recomp.IndirectJump(ctx, _target);
            }
        }
    }
}
