/*
 * Each method here models a routine of guest code on a RecompContext. It charges fetch and memory
 * cycles to Scheduler, saves the callee registers it uses on the guest stack at R13, runs the
 * modelled instructions, and returns after checking the popped return address against the entry
 * R14. _write, _swiopen and _swiclose share a table at 0x2039e28 of 8-byte entries, indexed by the
 * slot findslot returns; a slot of 20 leaves the table untouched. _swiopen, _swiclose, _exit and
 * _kill reach the host through Recomp.SWI 0xAB, with an operation number in R0 and a pointer or
 * value in R1. _open and _close call _swiopen or _swiclose and then wrap. Before each call R14 is
 * set to a return address, and after it an unwind that cannot resume at that call site makes the
 * method return at once.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Writes through _swiwrite using the incoming R0, R1 and R2, and returns in R0 the
            /// requested count R2 minus _swiwrite's result. If _swiwrite returns -1 or exactly the
            /// requested count, R0 is instead error's result. R4–R7 are saved at entry and reloaded
            /// at exit, so they survive the call on every path that reaches the epilogue.
            /// </summary>
            public static void _write(RecompContext ctx) {
                // Entry return address with bit 0 cleared; the exit compares the popped address
                // against it, so a normal return only charges jump cycles.
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events are handled only here at entry, once the counter
                // reaches NextEvent; this method makes no later check of its own.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                uint sp = ctx.R13;
                // Five words (R4, R5, R6, R7, LR) go below the current SP, lowest register at the
                // lowest address, matching the order in which the exit reads them back.
                uint sp_8_ptr = sp - 20;
                Memory.Write32(sp_8_ptr, ctx.R4);
                Memory.Write32(sp_8_ptr + 4, ctx.R5);
                Memory.Write32(sp_8_ptr + 8, ctx.R6);
                Memory.Write32(sp_8_ptr + 12, ctx.R7);
                Memory.Write32(sp_8_ptr + 16, ctx.R14);
                // The five-word burst earns a rebate from SequentialSaving; the same call appears
                // again after the five matching reads at the exit.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_8_ptr, 5);
                ctx.R13 = sp - 20;
                // R4, R5 and R6 keep the incoming R0, R1 and R2 so they can be reloaded after
                // remap_handle and findslot have run.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                var tmp_3_rhs = ctx.R2;
                // Adding zero copies R2 while setting flags: C and V always come out false (result
                // equals the operand, so result < operand fails and operand ^ result is 0),
                // leaving N and Z to reflect the value.
                uint result = tmp_3_rhs + 0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < tmp_3_rhs;
                ctx.V = (int)((uint)(tmp_3_rhs ^ result) & (uint)(0 ^ result)) < 0;
                ctx.R6 = result;
                // Return address for remap_handle; TryResumeAt below uses the same value minus
                // one, i.e. with bit 0 cleared, to name this call site.
                ctx.R14 = 134964477U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl remap_handle
                Funcs.remap_handle(ctx);
                // With an unwind in progress that does not resume here, the method returns
                // immediately, without reloading R4–R7 or moving SP back.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964476U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // mov r2,r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r0,r0
                ctx.R14 = 134964481U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl findslot
                // findslot receives remap_handle's result in R0; the slot it returns is kept in R7
                // for the table update at L.
                Funcs.findslot(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964480U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0); // movs r7,r0
                ctx.R7 = ctx.R0;
                // _swiwrite gets the arguments exactly as they entered _write, from R4, R5 and R6,
                // not remap_handle's result.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                var tmp_4_rhs = ctx.R6;
                uint result_9 = tmp_4_rhs + 0;
                ctx.N = (int)result_9 < 0;
                ctx.Z = result_9 == 0;
                ctx.C = result_9 < tmp_4_rhs;
                ctx.V = (int)((uint)(tmp_4_rhs ^ result_9) & (uint)(0 ^ result_9)) < 0;
                ctx.R2 = result_9;
                ctx.R14 = 134964493U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl _swiwrite
                Funcs._swiwrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964492U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R1 becomes 0xFFFFFFFF (-1), since 0 - 1 wraps in uint.
                ctx.R1 = 1;
                ctx.R1 = 0 - ctx.R1;
                var tmp_2_lhs = ctx.R0;
                var tmp_2_rhs = ctx.R1;
                uint tmp_2 = tmp_2_lhs - tmp_2_rhs;
                ctx.Z = tmp_2 == 0;
                // A result of -1 goes straight to the error call; otherwise a result equal to the
                // requested count R6 also reaches it, and any other result jumps to L.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r0,r0
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // cmp r0, r6
                    tmp_2 = ctx.R0 - ctx.R6;
                    ctx.Z = tmp_2 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bne $+6
                        goto L;
                    }
                }
                // error is called with -1 in R0, its R0 becomes the return value, and the goto
                // skips the count computation and the table update.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // add r0,r1,#0
                var tmp_6_rhs = ctx.R1;
                uint result_28 = tmp_6_rhs + 0;
                ctx.N = (int)result_28 < 0;
                ctx.Z = result_28 == 0;
                ctx.C = result_28 < tmp_6_rhs;
                ctx.V = (int)((uint)(tmp_6_rhs ^ result_28) & (uint)(0 ^ result_28)) < 0;
                ctx.R0 = result_28;
                ctx.R14 = 134964511U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl error
                Funcs.error(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964510U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r0,r0
                goto L_after;
                L:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Return value: requested count minus _swiwrite's result, e.g. R6 = 10 and R0 = 3
                // give R2 = 7.
                ctx.R2 = ctx.R6 - ctx.R0;
                var tmp_7_lhs = ctx.R7;
                uint tmp_7 = tmp_7_lhs - 20;
                ctx.Z = tmp_7 == 0;
                // A slot of 20 skips the table; any other slot adds R2 to the second word of that
                // slot's entry.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r0,r0
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 0, 2); // ldr r0, =0x2039e28
                    ctx.R0 = 0x2039e28U;
                    // Word address is 0x2039e28 + 4 + slot * 8; for slot 3 that is 0x2039e28 + 28,
                    // the second word of the fourth 8-byte entry.
                    ctx.R1 = ctx.R7 << 3;
                    ctx.R0 = ctx.R0 + 4;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    // Read-modify-write of that word; the sum wraps in uint on overflow.
                    ctx.R0 = Loads.Word(ctx.R1, 1611161608U);
                    var tmp_1_lhs = ctx.R0;
                    var tmp_1_rhs = ctx.R2;
                    uint add_result = tmp_1_lhs + tmp_1_rhs;
                    ctx.R0 = add_result;
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // add r0,r2,#0
                var tmp_9_rhs = ctx.R2;
                // R0 = R2 with the same flag rule as the earlier add of zero; this is what the
                // caller receives.
                uint result_50 = tmp_9_rhs + 0;
                ctx.N = (int)result_50 < 0;
                ctx.Z = result_50 == 0;
                ctx.C = result_50 < tmp_9_rhs;
                ctx.V = (int)((uint)(tmp_9_rhs ^ result_50) & (uint)(0 ^ result_50)) < 0;
                ctx.R0 = result_50;
                L_after:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0); // pop r4,r5,r6,r7
                // Both exits meet here; R4–R7 and the return address are read from the five-word
                // block saved at entry, and SP rises by 20, which relies on every path leaving SP
                // where the prologue set it.
                uint sp_2 = ctx.R13;
                uint sp_sub_ptr_4 = sp_2;
                ctx.R4 = Memory.Read32(sp_sub_ptr_4, 33751555U);
                ctx.R5 = Memory.Read32(sp_sub_ptr_4 + 4, 33751555U);
                ctx.R6 = Memory.Read32(sp_sub_ptr_4 + 8, 33751555U);
                ctx.R7 = Memory.Read32(sp_sub_ptr_4 + 12, 33751555U);
                uint pop_ret_addr_swiwrite_31055_4 = Memory.Read32(sp_sub_ptr_4 + 16, 33751555U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_sub_ptr_4, 5);
                ctx.R13 = sp_2 + 20;
                Scheduler.Cycles += CPUTiming.JumpCycles(pop_ret_addr_swiwrite_31055_4, true); // pop { r4, r5, r6, r7, pc }
                // A popped address equal to the entry LR is a plain return. Otherwise one unsigned
                // compare checks 134964466 <= address < 134964540 (lower addresses wrap to huge
                // values); those raise JumpError, and all others go through IndirectJump.
                if ((pop_ret_addr_swiwrite_31055_4 & ~1U) != lr) {
                    if ((pop_ret_addr_swiwrite_31055_4 & ~1U) - 134964466U < 74U) {
                        throw Recomp.JumpError("_write", 134964534U, pop_ret_addr_swiwrite_31055_4);
                    }
                    Recomp.IndirectJump(ctx, pop_ret_addr_swiwrite_31055_4);
                }
            }
            /// <summary>
            /// Takes a pointer in R0 and a flag word in R1 and gets a slot from findslot(-1). It
            /// builds a three-word block on the stack (pointer, converted mode, strlen of the
            /// pointer) and issues SWI 0xAB with R0 = 1 and R1 = SP. A non-negative result fills
            /// the slot's entry and returns result + 32; a negative one goes to error; a slot of 20
            /// returns -1.
            /// </summary>
            public static void _swiopen(RecompContext ctx) {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0); // push lr,r4,r5,r6,r7
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp_3 = ctx.R13;
                uint sp_8_ptr_5 = sp_3 - 20;
                Memory.Write32(sp_8_ptr_5, ctx.R4);
                Memory.Write32(sp_8_ptr_5 + 4, ctx.R5);
                Memory.Write32(sp_8_ptr_5 + 8, ctx.R6);
                Memory.Write32(sp_8_ptr_5 + 12, ctx.R7);
                Memory.Write32(sp_8_ptr_5 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_8_ptr_5, 5);
                ctx.R13 = sp_3 - 20;
                // R8 is saved separately, copied through R7 and stored as a sixth word below the
                // five-word block; the epilogue restores it through R3.
                ctx.R7 = ctx.R8;
                uint sp_4 = ctx.R13;
                uint sp_sub_ptr_7 = sp_4;
                Memory.Write32(sp_sub_ptr_7 - 4, ctx.R7);
                ctx.R13 = sp_4 - 4;
                // Twelve more bytes form the argument block: [SP] pointer, [SP+4] mode, [SP+8]
                // length, all filled before the SWI.
                ctx.R13 = ctx.R13 - 12;
                ctx.R7 = ctx.R0;
                ctx.R4 = ctx.R1;
                // R5 accumulates mode bits built from the flag word in R4; R6 holds -1, used both
                // as the findslot argument and as the failure return.
                ctx.R5 = 0;
                ctx.R6 = 1;
                ctx.R6 = 0 - ctx.R6;
                var tmp_9_rhs = ctx.R6;
                uint result_16 = tmp_9_rhs + 0;
                ctx.N = (int)result_16 < 0;
                ctx.Z = result_16 == 0;
                ctx.C = result_16 < tmp_9_rhs;
                ctx.V = (int)((uint)(tmp_9_rhs ^ result_16) & (uint)(0 ^ result_16)) < 0;
                ctx.R0 = result_16;
                ctx.R14 = 134964565U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl findslot
                Funcs.findslot(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964564U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // adds r8,r0,#0
                // The slot stays in R8, saved on entry, across strlen and the SWI, because the
                // table update at the end needs it.
                ctx.R8 = ctx.R0;
                var tmp_1_lhs = ctx.R0;
                uint tmp_1 = tmp_1_lhs - 20;
                ctx.Z = tmp_1 == 0;
                // A slot of 20 returns -1 from R6 without issuing the SWI or touching the table;
                // any other slot continues.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // add r0,r6,#0
                    var tmp_10_rhs = ctx.R6;
                    uint result_20 = tmp_10_rhs + 0;
                    ctx.N = (int)result_20 < 0;
                    ctx.Z = result_20 == 0;
                    ctx.C = result_20 < tmp_10_rhs;
                    ctx.V = (int)((uint)(tmp_10_rhs ^ result_20) & (uint)(0 ^ result_20)) < 0;
                    ctx.R0 = result_20;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_after_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // mov r0, #2
                // Mode translation, traced for a flag word of 0x20A: the 2 bit sets R5 = 2; 0x200
                // (128 << 2) ORs in 4, giving 6; 0x400 (128 << 3) is clear; the 8 bit clears 4
                // through the mask -5 (0xFFFFFFFB) and ORs in 8, giving 10.
                ctx.R0 = 2;
                ctx.R0 = ctx.R0 & ctx.R4;
                var tmp_12_lhs = ctx.R0;
                uint tmp_12 = tmp_12_lhs - 0;
                ctx.Z = tmp_12 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r0,r0
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // mov r5, #2
                    ctx.R5 = 2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // mov r0, #128
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 & ctx.R4;
                var tmp_15_lhs = ctx.R0;
                uint tmp_15 = tmp_15_lhs - 0;
                ctx.Z = tmp_15 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // nop
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // mov r0,#4
                    ctx.R0 = 4;
                    ctx.R5 = ctx.R5 | ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0); // mov r0, #128
                ctx.R0 = 128;
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 & ctx.R4;
                var tmp_19_lhs = ctx.R0;
                uint tmp_19 = tmp_19_lhs - 0;
                ctx.Z = tmp_19 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // nop
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // mov r0,#4
                    ctx.R0 = 4;
                    ctx.R5 = ctx.R5 | ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // mov r1, #8
                ctx.R1 = 8;
                // R4 is overwritten with just the flag word's 8 bit; the full flag word is not
                // read again.
                ctx.R4 = ctx.R4 & ctx.R1;
                var tmp_22_lhs = ctx.R4;
                uint tmp_22 = tmp_22_lhs - 0;
                ctx.Z = tmp_22 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // nop
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // mov r0,#5
                    ctx.R0 = 5;
                    ctx.R0 = 0 - ctx.R0;
                    ctx.R5 = ctx.R5 & ctx.R0;
                    ctx.R5 = ctx.R5 | ctx.R1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); // str r7, [sp]
                // First block word is the pointer kept in R7 from entry R0, which is also the
                // argument passed to strlen.
                Memory.Write32(ctx.R13, ctx.R7);
                var tmp_24_rhs = ctx.R7;
                uint result_27 = tmp_24_rhs + 0;
                ctx.N = (int)result_27 < 0;
                ctx.Z = result_27 == 0;
                ctx.C = result_27 < tmp_24_rhs;
                ctx.V = (int)((uint)(tmp_24_rhs ^ result_27) & (uint)(0 ^ result_27)) < 0;
                ctx.R0 = result_27;
                ctx.R14 = 134964637U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl strlen
                Funcs.strlen(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964636U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 1, 0); // str r0, [sp, #8]
                // Block completed: strlen's result at SP+8 and the mode at SP+4.
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                ctx.R2 = 1;
                ctx.R0 = ctx.R2;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += 2;
                // SWI 0xAB with R0 = 1 and R1 pointing at the three-word block; the code then
                // reads the result from R0.
                Recomp.SWI(ctx, 0xAB);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b $+8
                ctx.R3 = ctx.R0;
                var tmp_8_lhs = ctx.R3;
                uint tmp_8_rhs = 0;
                // Comparing with 0 leaves V false (lhs ^ lhs is 0), so N != V holds exactly when
                // the result is negative as a signed int; e.g. 0xFFFFFFFF goes to error and 5 to
                // the success branch.
                uint tmp_8 = tmp_8_lhs - tmp_8_rhs;
                ctx.N = (int)tmp_8 < 0;
                ctx.V = (int)((uint)(tmp_8_lhs ^ tmp_8_rhs) & (uint)(tmp_8_lhs ^ tmp_8)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // nop
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 3, 3, 0, 1); // ldr r0, =0x2039e28
                    // Success: the entry at 0x2039e28 + slot * 8 gets the SWI result in its first
                    // word and 0 in its second; for slot 2 these are at +16 and +20.
                    ctx.R0 = 0x2039e28U;
                    ctx.R1 = ctx.R8;
                    ctx.R2 = ctx.R1 << 3;
                    ctx.R1 = ctx.R2 + ctx.R0;
                    Memory.Write32(ctx.R1, ctx.R3);
                    ctx.R0 = ctx.R0 + 4;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R2, ctx.R0);
                    // Return value is the SWI result plus 32, e.g. 5 becomes 37; the flags this
                    // add sets are not read here.
                    ctx.R0 = ctx.R3;
                    var tmp_5_lhs = ctx.R0;
                    uint tmp_5_rhs = 32;
                    uint result_36 = tmp_5_lhs + tmp_5_rhs;
                    ctx.N = (int)result_36 < 0;
                    ctx.Z = result_36 == 0;
                    ctx.C = result_36 < tmp_5_lhs;
                    ctx.V = (int)((uint)(tmp_5_lhs ^ result_36) & (uint)(tmp_5_rhs ^ result_36)) < 0;
                    ctx.R0 = result_36;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b $+10
                    goto L_after_2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // add r0,r3,#0
                // Negative result: error receives it in R0, and error's R0 falls through to the
                // epilogue as the return value.
                var tmp_2_rhs = ctx.R3;
                uint result_47 = tmp_2_rhs + 0;
                ctx.N = (int)result_47 < 0;
                ctx.Z = result_47 == 0;
                ctx.C = result_47 < tmp_2_rhs;
                ctx.V = (int)((uint)(tmp_2_rhs ^ result_47) & (uint)(0 ^ result_47)) < 0;
                ctx.R0 = result_47;
                ctx.R14 = 134964691U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl error
                Funcs.error(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964690U)) {
                    return;
                }
                L_after_2:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); // add sp, #12
                // Epilogue undoes the prologue in reverse: drop the 12-byte block, pop the saved
                // R8 through R3, then pop R4–R7 and the return address, so R3 ends holding the old
                // R8.
                ctx.R13 = ctx.R13 + 12;
                uint sp_2_2 = ctx.R13;
                uint sp_sub_ptr_34 = sp_2_2;
                ctx.R3 = Memory.Read32(sp_sub_ptr_34, 3186671088U);
                ctx.R13 = sp_2_2 + 4;
                ctx.R8 = ctx.R3;
                uint sp_5 = ctx.R13;
                uint sp_sub_ptr_35 = sp_5;
                ctx.R4 = Memory.Read32(sp_sub_ptr_35, 3020862478U);
                ctx.R5 = Memory.Read32(sp_sub_ptr_35 + 4, 3020862478U);
                ctx.R6 = Memory.Read32(sp_sub_ptr_35 + 8, 3020862478U);
                ctx.R7 = Memory.Read32(sp_sub_ptr_35 + 12, 3020862478U);
                uint pop_ret_addr_swiopen_31061_35 = Memory.Read32(sp_sub_ptr_35 + 16, 3020862478U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_sub_ptr_35, 5);
                ctx.R13 = sp_5 + 20;
                Scheduler.Cycles += CPUTiming.JumpCycles(pop_ret_addr_swiopen_31061_35, true); // pop { r4, r5, r6, r7, pc }
                // Same return check as _write, here rejecting popped addresses from 134964542 to
                // 134964697.
                if ((pop_ret_addr_swiopen_31061_35 & ~1U) != lr) {
                    if ((pop_ret_addr_swiopen_31061_35 & ~1U) - 134964542U < 156U) {
                        throw Recomp.JumpError("_swiopen", 134964696U, pop_ret_addr_swiopen_31061_35);
                    }
                    Recomp.IndirectJump(ctx, pop_ret_addr_swiopen_31061_35);
                }
            }
            /// <summary>
            /// Spills R1–R3 and then LR, reloads R1 from its spilled word, calls _swiopen and
            /// passes its result to wrap, then returns to the saved LR. When SP moves back, the
            /// spilled R1–R3 words are skipped, not reloaded.
            /// </summary>
            public static void _open(RecompContext ctx) {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 2, 0); // push { r1, r2, r3, lr }
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp_7 = ctx.R13;
                uint sp_12_ptr_7 = sp_7 - 12;
                Memory.Write32(sp_12_ptr_7, ctx.R1);
                Memory.Write32(sp_12_ptr_7 + 4, ctx.R2);
                Memory.Write32(sp_12_ptr_7 + 8, ctx.R3);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_12_ptr_7, 3);
                ctx.R13 = sp_7 - 12;
                uint sp_8 = ctx.R13;
                uint sp_sub_ptr_9 = sp_8;
                Memory.Write32(sp_sub_ptr_9 - 4, ctx.R14);
                ctx.R13 = sp_8 - 4;
                // SP+4 is where R1 was spilled (SP+0 holds LR), so R1 reads back the value it
                // entered with.
                ctx.R1 = Loads.Word(ctx.R13 + 4, 4289462187U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b swiopen
                ctx.R14 = 134964711U;
                Funcs._swiopen(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964710U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // mov r0,r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134964715U;
                // wrap receives _swiopen's R0 unchanged.
                Funcs.wrap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964714U)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // pop r3
                uint sp_2 = ctx.R13;
                uint sp_sub_ptr_11 = sp_2;
                // The saved LR is read into R3, so R3 ends holding the return address instead of
                // its entry value; SP then rises by 16 in total.
                ctx.R3 = Memory.Read32(sp_sub_ptr_11, 1192773400U);
                ctx.R13 = sp_2 + 4;
                ctx.R13 = ctx.R13 + 12;
                uint pop_ret_addr_open_31062_11 = ctx.R3;
                // Jump cost here depends on bit 0 of the popped address, where the other methods
                // pass a fixed true.
                Scheduler.Cycles += CPUTiming.JumpCycles(pop_ret_addr_open_31062_11, (pop_ret_addr_open_31062_11 & 1) != 0); // pop { r1, r2, r3, pc }
                if ((pop_ret_addr_open_31062_11 & ~1U) != lr) {
                    if ((pop_ret_addr_open_31062_11 & ~1U) - 134964702U < 18U) {
                        throw Recomp.JumpError("_open", 134964718U, pop_ret_addr_open_31062_11);
                    }
                    Recomp.IndirectJump(ctx, pop_ret_addr_open_31062_11);
                }
            }
            /// <summary>
            /// Passes handle R0 through remap_handle and stores the result as a one-word block at
            /// SP. Unless findslot returns 20, it sets the matching slot's first word to -1, then
            /// issues SWI 0xAB with R0 = 2 and R1 = SP. The SWI result is returned in R0 and also
            /// left in R2.
            /// </summary>
            public static void _swiclose(RecompContext ctx) {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp_4 = ctx.R13;
                uint sp_sub_ptr_15 = sp_4 - 4;
                Memory.Write32(sp_sub_ptr_15, ctx.R14);
                ctx.R13 = sp_4 - 4;
                // Four bytes are reserved for the one-word argument block below the saved LR.
                ctx.R13 = ctx.R13 - 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl remap_handle
                ctx.R14 = 134964729U;
                Funcs.remap_handle(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964728U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); // str r0, [sp, #0]
                Memory.Write32(ctx.R13, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl findslot
                ctx.R14 = 134964735U;
                // findslot receives remap_handle's result, still in R0 after the store.
                Funcs.findslot(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964734U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // adds r1,r0,#0
                ctx.R1 = ctx.R0;
                var tmp_6_lhs = ctx.R1;
                uint tmp_6 = tmp_6_lhs - 20;
                ctx.Z = tmp_6 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // beq $+8
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 0, 1); // ldr r0, =0x2039e28
                    ctx.R0 = 0x2039e28U;
                    // The slot's first word becomes 0xFFFFFFFF, e.g. at 0x2039e28 + 8 for slot 1;
                    // its second word is left as it was.
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = 1;
                    ctx.R0 = 0 - ctx.R0;
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 0, 0, 0); // mov r3,#2
                // The SWI is issued whether or not the table was updated.
                ctx.R3 = 2;
                ctx.R0 = ctx.R3;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += 2;
                Recomp.SWI(ctx, 0xAB);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r2,r0
                ctx.R2 = ctx.R0;
                var tmp_4_lhs = ctx.R2;
                uint tmp_4_rhs = 0;
                // Adding zero makes N and Z follow the SWI result; C and V come out false as in
                // _write.
                uint result_17 = tmp_4_lhs + tmp_4_rhs;
                ctx.N = (int)result_17 < 0;
                ctx.Z = result_17 == 0;
                ctx.C = result_17 < tmp_4_lhs;
                ctx.V = (int)((uint)(tmp_4_lhs ^ result_17) & (uint)(tmp_4_rhs ^ result_17)) < 0;
                ctx.R0 = result_17;
                // Frees the one-word block, then pops only the return address.
                ctx.R13 = ctx.R13 + 4;
                uint sp_2_5 = ctx.R13;
                uint sp_sub_ptr_23 = sp_2_5;
                uint pop_ret_addr_swiclose_31064_23 = Memory.Read32(sp_sub_ptr_23, 33751555U);
                ctx.R13 = sp_2_5 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(pop_ret_addr_swiclose_31064_23, true); // pop { pc }
                if ((pop_ret_addr_swiclose_31064_23 & ~1U) != lr) {
                    if ((pop_ret_addr_swiclose_31064_23 & ~1U) - 134964722U < 50U) {
                        throw Recomp.JumpError("_swiclose", 134964766U, pop_ret_addr_swiclose_31064_23);
                    }
                    Recomp.IndirectJump(ctx, pop_ret_addr_swiclose_31064_23);
                }
            }
            /// <summary>
            /// Pushes LR, calls _swiclose with the caller's R0, passes its result to wrap, and
            /// returns through the saved LR, rejecting popped addresses from 134964774 to
            /// 134964783.
            /// </summary>
            public static void _close(RecompContext ctx) {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); // push { lr }
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp_6 = ctx.R13;
                uint sp_sub_ptr_29 = sp_6 - 4;
                Memory.Write32(sp_sub_ptr_29, ctx.R14);
                ctx.R13 = sp_6 - 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b _swiclose
                ctx.R14 = 134964779U;
                Funcs._swiclose(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964778U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // mov r0,r0
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134964783U;
                Funcs.wrap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134964782U)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint sp_2_6 = ctx.R13;
                uint sp_sub_ptr_30 = sp_2_6;
                uint pop_ret_addr_close_31063_30 = Memory.Read32(sp_sub_ptr_30, 1178814019U);
                ctx.R13 = sp_2_6 + 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(pop_ret_addr_close_31063_30, true); // pop { pc }
                if ((pop_ret_addr_close_31063_30 & ~1U) != lr) {
                    if ((pop_ret_addr_close_31063_30 & ~1U) - 134964774U < 10U) {
                        throw Recomp.JumpError("_close", 134964782U, pop_ret_addr_close_31063_30);
                    }
                    Recomp.IndirectJump(ctx, pop_ret_addr_close_31063_30);
                }
            }
            /// <summary>
            /// Saves R8 on the stack, issues SWI 0xAB with R0 = 24 and R1 = 131110, restores R8,
            /// and returns to R14 as it stands after the SWI. Entry R3 and R12 are not preserved:
            /// R12 ends with the entry R3, and R3 with the saved R8.
            /// </summary>
            public static void _exit(RecompContext ctx) {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R3 is parked in R12 so it can carry R8 to the stack; it is put back from R12 and
                // then overwritten with 131110.
                ctx.R12 = ctx.R3;
                ctx.R3 = ctx.R8;
                uint sp_3_2 = ctx.R13;
                uint sp_sub_ptr_37 = sp_3_2 - 4;
                Memory.Write32(sp_sub_ptr_37, ctx.R3);
                ctx.R13 = sp_3_2 - 4;
                ctx.R3 = ctx.R12;
                ctx.R2 = 24;
                ctx.R3 = 131110;
                ctx.R0 = ctx.R2;
                var tmp_2_lhs = ctx.R3;
                uint tmp_2_rhs = 0;
                // R1 = 131110 via an add of zero, which leaves C and V false.
                uint result_9 = tmp_2_lhs + tmp_2_rhs;
                ctx.N = (int)result_9 < 0;
                ctx.Z = result_9 == 0;
                ctx.C = result_9 < tmp_2_lhs;
                ctx.V = (int)((uint)(tmp_2_lhs ^ result_9) & (uint)(tmp_2_rhs ^ result_9)) < 0;
                ctx.R1 = result_9;
                Scheduler.Cycles += 2;
                Recomp.SWI(ctx, 0xAB);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r8,r0
                // R8 briefly takes the SWI's R0 before being restored from the stack, so the SWI
                // result stays in R0 for the caller.
                ctx.R8 = ctx.R0;
                uint sp_2_7 = ctx.R13;
                uint sp_sub_ptr_39 = sp_2_7;
                ctx.R3 = Memory.Read32(sp_sub_ptr_39, 1198540656U);
                ctx.R13 = sp_2_7 + 4;
                ctx.R8 = ctx.R3;
                // No return address was pushed, so the exit uses R14 directly; if the SWI left R14
                // unchanged it equals lr and the method returns normally.
                uint pop_ret_addr_exit_31072_40 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(pop_ret_addr_exit_31072_40, (pop_ret_addr_exit_31072_40 & 1) != 0);
                if ((pop_ret_addr_exit_31072_40 & ~1U) != lr) {
                    // Addresses from 134964786 to 134964815 raise JumpError; any other mismatch
                    // goes through IndirectJump.
                    if ((pop_ret_addr_exit_31072_40 & ~1U) - 134964786U < 30U) {
                        throw Recomp.JumpError("_exit", 134964808U, pop_ret_addr_exit_31072_40);
                    }
                    Recomp.IndirectJump(ctx, pop_ret_addr_exit_31072_40);
                }
            }
            /// <summary>
            /// Runs the same sequence as _exit, with the same SWI arguments (R0 = 24, R1 = 131110)
            /// and the same register effects; only the name and the address range in the return
            /// check (134964818 to 134964847) differ.
            /// </summary>
            public static void _kill(RecompContext ctx) {
                uint lr = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 2, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R12 = ctx.R3;
                ctx.R3 = ctx.R8;
                uint sp_3_3 = ctx.R13;
                uint sp_sub_ptr_41 = sp_3_3 - 4;
                Memory.Write32(sp_sub_ptr_41, ctx.R3);
                ctx.R13 = sp_3_3 - 4;
                ctx.R3 = ctx.R12;
                ctx.R2 = 24;
                ctx.R3 = 131110;
                ctx.R0 = ctx.R2;
                var tmp_2_lhs = ctx.R3;
                uint tmp_2_rhs = 0;
                uint result_9 = tmp_2_lhs + tmp_2_rhs;
                ctx.N = (int)result_9 < 0;
                ctx.Z = result_9 == 0;
                ctx.C = result_9 < tmp_2_lhs;
                ctx.V = (int)((uint)(tmp_2_lhs ^ result_9) & (uint)(tmp_2_rhs ^ result_9)) < 0;
                ctx.R1 = result_9;
                Scheduler.Cycles += 2;
                Recomp.SWI(ctx, 0xAB);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // mov r8,r0
                ctx.R8 = ctx.R0;
                uint sp_2_8 = ctx.R13;
                uint sp_sub_ptr_43 = sp_2_8;
                ctx.R3 = Memory.Read32(sp_sub_ptr_43, 1198540656U);
                ctx.R13 = sp_2_8 + 4;
                ctx.R8 = ctx.R3;
                uint pop_ret_addr_kill_31073_44 = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(pop_ret_addr_kill_31073_44, (pop_ret_addr_kill_31073_44 & 1) != 0);
                if ((pop_ret_addr_kill_31073_44 & ~1U) != lr) {
                    if ((pop_ret_addr_kill_31073_44 & ~1U) - 134964818U < 30U) {
                        throw Recomp.JumpError("_kill", 134964840U, pop_ret_addr_kill_31073_44);
                    }
                    Recomp.IndirectJump(ctx, pop_ret_addr_kill_31073_44);
                }
            }
        }
    }
}
