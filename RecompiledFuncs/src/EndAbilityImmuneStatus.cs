/*
 * Ends a fixed series of status effects on the object passed in R1, each one guarded by an ability
 * check. The first argument is kept in R6, the second in R4, and the word at R4+112 in R5. For
 * each of nine ability ids, the method calls AbilityIsActive(R4, id). When the low byte of that
 * answer is nonzero and a byte field under R5 matches a set value, it calls an End*ClassStatus
 * method with R0=R6 and R1=R4. All registers live in ctx and all memory goes through Memory, so
 * callees see and change the same state, and every step adds to Scheduler.Cycles. R4–R6 and the
 * link value are pushed on entry and popped at the end.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void EndAbilityImmuneStatus(RecompContext ctx) {
                // Link value with its low bit cleared. At exit the popped target is compared with
                // this to choose between a plain return and an indirect jump.
                uint _savedReturnAddress = ctx.R14 & ~1u;
                // Charges the entry cost to the shared cycle counter first. Events are serviced as
                // soon as the count reaches NextEvent, so they run before this method touches
                // memory.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 as one 16-byte block below SP, with the lowest
                // register at the lowest address. The epilogue can then pop R4–R6 and afterwards
                // the link value, in that order.
                uint _localSP = ctx.R13;
                uint _localMem = _localSP - 16;
                Memory.Write32(_localMem + 0, ctx.R4);
                Memory.Write32(_localMem + 4, ctx.R5);
                Memory.Write32(_localMem + 8, ctx.R6);
                Memory.Write32(_localMem + 12, ctx.R14);
                // Subtracts the saving that SequentialSaving computes for four back-to-back stores
                // starting at _localMem.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_localMem, 4);
                // SP moves only after the stores, so the block ends up at the new SP+0 through
                // SP+12.
                ctx.R13 = _localSP - 16;
                // The first argument goes to R6 and the second to R4. Both stay fixed for the rest
                // of the method and feed each End call, because R0 and R1 are overwritten by every
                // check.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                // R5 holds the word at R4+112. Every byte field tested below is an offset from
                // this pointer, not from R4.
                ctx.R5 = Loads.Word(ctx.R4 + 112, 555098390);
                {
                    // Adding zero only copies R4 into R0; C and V always come out false here.
                    // Every flag is set again before any branch reads it.
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Ability id 22 goes in R1, so the call below asks AbilityIsActive about (R4, 22).
                uint _d8888544 = 22;
                ctx.N = (int)_d8888544 < 0;
                ctx.Z = _d8888544 == 0;
                ctx.R1 = _d8888544;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets a link value one above the resume address later passed to TryResumeAt,
                // with its low bit set. Every call site below follows the same pattern with its
                // own pair of values.
                ctx.R14 = 134654909;
                Funcs.AbilityIsActive(ctx);
                // If the callee left an unwind in progress and it cannot resume at this call site,
                // return at once. The pushed registers and SP are left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654908u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the answer counts. Shifting left by 24 leaves R0 zero
                // unless bits 0–7 were set: 0x100 becomes 0 and is taken as false, while 0x01
                // becomes 0x01000000 and is taken as true.
                ctx.R0 = ctx.R0 << 24;
                uint _dfb01e93 = ctx.R0;
                ctx.Z = _dfb01e93 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L14;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Loads the byte at R5+172; control goes on to the End call only when it equals 4.
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 172;
                ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
                uint _4956c086 = ctx.R0 - 4;
                ctx.Z = _4956c086 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L14;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Both End arguments are rebuilt from R6 and R4 because the check overwrote R0 and
                // R1.
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654933;
                // Called only when ability 22 is active and the byte at R5+172 is 4. Every path,
                // whether or not it called, meets at L14.
                Funcs.EndBurnClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654932u)) {
                    return;
                }
L14:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Second check: ability 64 together with the byte at R5+188 equal to 2 leads to
                // EndCringeClassStatus.
                uint _c2195ea9 = 64;
                ctx.N = (int)_c2195ea9 < 0;
                ctx.Z = _c2195ea9 == 0;
                ctx.R1 = _c2195ea9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654941;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654940u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _a9c60ff2 = ctx.R0;
                ctx.Z = _a9c60ff2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L30;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 188;
                ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
                uint _29199504 = ctx.R0 - 2;
                ctx.Z = _29199504 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L30;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654965;
                // Reached only when ability 64 is active and the byte at R5+188 is 2; all paths
                // join again at L30.
                Funcs.EndCringeClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654964u)) {
                    return;
                }
L30:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Third check: ability 66 with the byte at R5+172 equal to 1 leads to
                // EndBurnClassStatus. The field is read from memory again, so the value compared
                // is the one present after the earlier calls.
                uint _e44eecca = 66;
                ctx.N = (int)_e44eecca < 0;
                ctx.Z = _e44eecca == 0;
                ctx.R1 = _e44eecca;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654973;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654972u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _305d73bd = ctx.R0;
                ctx.Z = _305d73bd == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L47;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 172;
                ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
                uint _9399683e = ctx.R0 - 1;
                ctx.Z = _9399683e == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L47;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654997;
                Funcs.EndBurnClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654996u)) {
                    return;
                }
L47:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Fourth check: ability 41 together with the byte at R5+188 equal to 7 leads to
                // EndCringeClassStatus.
                uint _118d8c77 = 41;
                ctx.N = (int)_118d8c77 < 0;
                ctx.Z = _118d8c77 == 0;
                ctx.R1 = _118d8c77;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655005;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655004u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _5feae5eb = ctx.R0;
                ctx.Z = _5feae5eb == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L80;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 188;
                ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
                uint _e19401a1 = ctx.R0 - 7;
                ctx.Z = _e19401a1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L80;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655029;
                Funcs.EndCringeClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655028u)) {
                    return;
                }
L80:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Fifth check, an either-or. If ability 54 is active, control goes straight to L86
                // and ability 73 is never asked. Otherwise ability 73 decides between L86 and
                // skipping to L96.
                uint _0d10d2a3 = 54;
                ctx.N = (int)_0d10d2a3 < 0;
                ctx.Z = _0d10d2a3 == 0;
                ctx.R1 = _0d10d2a3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655037;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655036u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _49f5f19d = ctx.R0;
                ctx.Z = _49f5f19d == 0;
                // Inverted branch: a nonzero low byte here means active and jumps ahead rather
                // than skipping.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L86;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                uint _21b8f4be = 73;
                ctx.N = (int)_21b8f4be < 0;
                ctx.Z = _21b8f4be == 0;
                ctx.R1 = _21b8f4be;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655051;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655050u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _e778a4b2 = ctx.R0;
                ctx.Z = _e778a4b2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L96;
                }
// Reached when ability 54 or 73 is active; IsMonsterSleeping is called with R0 = R4.
L86:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655063;
                Funcs.IsMonsterSleeping(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655062u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _dc281fb5 = ctx.R0;
                ctx.Z = _dc281fb5 == 0;
                // A nonzero low byte from IsMonsterSleeping goes straight to the End call.
                // Otherwise the byte at R5+168 must equal 4, so either condition alone is enough.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L93;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 168;
                ctx.R0 = Memory.Read8(ctx.R0, 3506819333);
                uint _7058cec1 = ctx.R0 - 4;
                ctx.Z = _7058cec1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L96;
                }
// EndSleepClassStatus is called with R0 = R6, R1 = R4, R2 = 0 and R3 = 1. This is the only call
// here that sets R2 and R3.
L93:
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                ctx.R2 = 0;
                uint _b3f1a2c4 = 1;
                ctx.N = (int)_b3f1a2c4 < 0;
                ctx.Z = _b3f1a2c4 == 0;
                ctx.R3 = _b3f1a2c4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655091;
                Funcs.EndSleepClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655090u)) {
                    return;
                }
L96:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Sixth check: ability 65 together with the byte at R5+176 equal to 1 leads to
                // EndFrozenClassStatus.
                uint _dc4439f7 = 65;
                ctx.N = (int)_dc4439f7 < 0;
                ctx.Z = _dc4439f7 == 0;
                ctx.R1 = _dc4439f7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655099;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655098u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _86c302bf = ctx.R0;
                ctx.Z = _86c302bf == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L113;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 176;
                ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
                uint _bfec2fff = ctx.R0 - 1;
                ctx.Z = _bfec2fff == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L113;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655123;
                Funcs.EndFrozenClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655122u)) {
                    return;
                }
L113:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Seventh check: ability 69, followed by a range test rather than an equality test
                // on the byte at R5+172.
                uint _e8dfff01 = 69;
                ctx.N = (int)_e8dfff01 < 0;
                ctx.Z = _e8dfff01 == 0;
                ctx.R1 = _e8dfff01;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655131;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655130u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint _6961b458 = ctx.R0;
                ctx.Z = _6961b458 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L134;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 172;
                ctx.R0 = Memory.Read8(ctx.R0, 100664832);
                // Subtracts 2 and keeps the low 8 bits, so values below 2 wrap around. For
                // example, 1 gives 0xFFFFFFFF, which the shifts reduce to 255.
                ctx.R0 = ctx.R0 - 2;
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                uint _28248b0e = ctx.R0;
                uint _010cad0f = 1;
                uint _432ac428 = _28248b0e - _010cad0f;
                ctx.Z = _432ac428 == 0;
                ctx.C = _28248b0e >= _010cad0f;
                // Skips when the masked value is above 1 unsigned (C set and Z clear), so
                // EndBurnClassStatus runs only for bytes 2 and 3. For example, 3 gives 1 and does
                // not skip, while 1 gives 255 and 4 gives 2, and both skip.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L134;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655161;
                Funcs.EndBurnClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655160u)) {
                    return;
                }
L134:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R0 = result;
                }
                // Eighth and last check: ability 37.
                uint _b18b856c = 37;
                ctx.N = (int)_b18b856c < 0;
                ctx.Z = _b18b856c == 0;
                ctx.R1 = _b18b856c;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655169;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655168u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Compares against zero; of the flags set here, only Z is read by the branch.
                ctx.R0 = ctx.R0 << 24;
                uint _9208c81b = ctx.R0;
                uint _68e6cd58 = 0;
                uint _10a2c477 = _9208c81b - _68e6cd58;
                ctx.N = (int)_10a2c477 < 0;
                ctx.Z = _10a2c477 == 0;
                ctx.C = _9208c81b >= _68e6cd58;
                ctx.V = (int)((_9208c81b ^ _68e6cd58) & (_9208c81b ^ _10a2c477)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L146;
                }
                // Once ability 37 is active, the byte at R5+246 is cleared whether or not the next
                // test passes.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 246;
                ctx.R0 = 0;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 + 196;
                ctx.R0 = Memory.Read8(ctx.R0, 3506688259);
                uint _9974f713 = ctx.R0;
                // EndReflectClassStatus runs only when the byte at R5+196 equals 12.
                uint _01bc2102 = 12;
                uint _2066ef5f = _9974f713 - _01bc2102;
                ctx.N = (int)_2066ef5f < 0;
                ctx.Z = _2066ef5f == 0;
                ctx.C = _9974f713 >= _01bc2102;
                ctx.V = (int)((_9974f713 ^ _01bc2102) & (_9974f713 ^ _2066ef5f)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L146;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6;
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = (int)((a ^ result) & (b ^ result)) < 0;
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134655201;
                Funcs.EndReflectClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134655200u)) {
                    return;
                }
// Every completed path ends here, including all skipped checks. Early returns after an unwind
// never reach this point.
L146:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // Pops R4–R6 from the block pushed on entry, restoring the caller's values,
                    // and moves SP past those three words.
                    uint sp = ctx.R13;
                    ctx.R4 = Memory.Read32(sp + 0, 1191200512);
                    ctx.R5 = Memory.Read32(sp + 4, 1191200512);
                    ctx.R6 = Memory.Read32(sp + 8, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                    ctx.R13 = ctx.R13 + 12;
                }
                {
                    uint sp = ctx.R13;
                    // Pops the stored link value into R0, where it serves as the return target.
                    ctx.R0 = Memory.Read32(sp + 0, 0);
                    ctx.R13 = ctx.R13 + 4;
                }
                // The target's low bit selects the timing mode passed to JumpCycles.
                uint t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t, (t & 1) != 0);
                // The usual case: the target matches the saved return address, and the method
                // simply returns to its C# caller. Only the low bit may differ between them.
                if ((t & ~1u) != _savedReturnAddress) {
                    // One unsigned subtraction checks both bounds. Targets below 134654894 wrap to
                    // huge values and fail, so only targets from 134654894 to 134655205, inside
                    // this method's own span, throw JumpError.
                    if (((uint)(t & ~1u) - 134654894u) <= 311) {
                        throw Recomp.JumpError("EndAbilityImmuneStatus", 134655204u, t);
                    }
                    // Any other target is handed to IndirectJump, with ctx as it stands after the
                    // pops.
                    Recomp.IndirectJump(ctx, t);
                }
            }
        }
    }
}
