/*
 * Runs five move handlers against a register context: R0–R14 and the N/Z/C/V flags live in ctx,
 * and the stack lives in Memory at the address in R13. Each handler charges fetch cycles, services
 * due scheduler events, pushes the registers it reuses plus R14, and moves its arguments into
 * saved registers. It then calls Funcs helpers with arguments in R0–R3 and the top stack word, and
 * pops everything before leaving through the saved return address. After each helper call, an
 * unwind in progress either resumes at the matching label or ends the handler at once.
 */
#pragma warning disable CS0164, CS0219, CS1061, CS8625
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls HandleDamagingMove with the caller's R0–R2 unchanged, R3 = 256 and the
            /// caller's R3 as the top stack word. If that returns nonzero, it calls sub_805727C
            /// with R2 set to a signed halfword read from 135220740. If the low byte of that result
            /// is nonzero, it calls ApplyOffensiveStatMultiplier with R3 = 128 and a zero stack
            /// word. R0 comes back as 1 when HandleDamagingMove returned nonzero, else 0.
            /// </summary>
            public static void AuroraBeamMoveAction(RecompContext ctx) {
                // tramp is R14 on entry with bit 0 cleared. At exit it is compared with the popped
                // return address to choose between a plain C# return and a jump elsewhere.
                uint _cmp_lhs = ctx.R14;
                uint tramp = _cmp_lhs & ~(uint)1;
                // Entry cycles are charged first, so HandleEvents runs before any register or
                // memory change once the count reaches NextEvent.
                Scheduler.Cycles += (CPUTiming.ROMFetch(7, 2, 2, 0, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as five words from R13-20 upward, R4 lowest, matching the
                // pop order at exit. R13 is lowered only after the stores, so every address is
                // taken from the old value.
                uint _ea = (ctx.R13);
                Memory.Write32((_ea) - 20u, ctx.R4);
                Memory.Write32((_ea - 20u) + 4u, ctx.R5);
                Memory.Write32((_ea - 20u) + 8u, ctx.R6);
                Memory.Write32((_ea - 20u) + 12u, ctx.R7);
                Memory.Write32((_ea - 20u) + 16u, ctx.R14);
                // Credits back the saving CPUTiming.SequentialSaving reports for five consecutive
                // words starting at the lowest pushed address.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_ea) - 20u, 5);
                ctx.R13 = ((ctx.R13) - 20u);
                // Reserves one more word as a local stack slot. With 20 bytes pushed, R13 ends 24
                // below its entry value, and the exit adds back 4, then 16, then 4.
                ctx.R13 = (ctx.R13) - 4u;
                // R5 and R6 keep the caller's R0 and R1 across the first helper call so they can
                // be passed again later. R7 is the result flag and starts at 0.
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R7 = 0u;
                // 128 shifted left by 1 gives 256, which is copied into R3 below.
                ctx.R4 = 128u;
                ctx.R4 = (ctx.R4 << 1);
                // Saves the caller's R3 into the local slot before R3 is overwritten, so it is the
                // top stack word while HandleDamagingMove runs.
                Memory.Write32(ctx.R13, ctx.R3);
                // Adding zero still sets flags. With a zero right operand, C and V are always
                // false, and for 256 N and Z are false too.
                uint _op_lhs = ctx.R4;
                uint _op_rhs = 0u;
                uint _alu_res = _op_lhs + _op_rhs;
                ctx.N = ((int)(_alu_res) < 0);
                ctx.Z = _alu_res == 0;
                ctx.C = _alu_res < _op_lhs;
                uint _alu_tmp = (_op_lhs ^ _alu_res) & (_op_rhs ^ _alu_res);
                ctx.V = ((int)(_alu_tmp) < 0);
                ctx.R3 = _alu_res;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                // R14 gets an odd return label. The resume check below uses the same value with
                // bit 0 cleared: 134577895 − 1 = 134577894.
                ctx.R14 = 134577895; // ret label
                Funcs.HandleDamagingMove(ctx);
                // If an unwind is under way and cannot resume at this label, the handler returns
                // at once and skips every remaining step, including the register pops.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577894)) { return; }
                Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                // A zero result from HandleDamagingMove skips both follow-up calls and leaves R7
                // at 0.
                uint _cmp_lhs_2 = ctx.R0;
                ctx.Z = (_cmp_lhs_2 == 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2));
                    // R7 is set to 1 before the secondary call, so the return value is 1 whatever
                    // sub_805727C returns.
                    ctx.R7 = 1u;
                    ctx.R0 = 135220740u;
                    ctx.R1 = 0u;
                    // R1 is 0, so the halfword comes from 135220740 itself and is sign-extended
                    // into R2.
                    ctx.R2 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 472980529u);
                    ctx.R0 = ctx.R5;
                    uint _op_lhs_3 = ctx.R6;
                    uint _op_rhs_3 = 0u;
                    uint _alu_res_3 = _op_lhs_3 + _op_rhs_3;
                    ctx.N = ((int)(_alu_res_3) < 0);
                    ctx.Z = _alu_res_3 == 0;
                    ctx.C = _alu_res_3 < _op_lhs_3;
                    uint _alu_tmp_3 = (_op_lhs_3 ^ _alu_res_3) & (_op_rhs_3 ^ _alu_res_3);
                    ctx.V = ((int)(_alu_tmp_3) < 0);
                    ctx.R1 = _alu_res_3;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 134577915; // ret label
                    // Receives the caller's original R0 and R1 again, restored from R5 and R6.
                    Funcs.sub_805727C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577914)) { return; }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    // Shifting left by 24 leaves only the low byte, so the test is zero exactly
                    // when that byte is 0. For example, 0x100 becomes 0 and skips, while 0x01
                    // becomes 0x01000000 and proceeds.
                    ctx.R0 = (ctx.R0) << 24;
                    uint _cmp_lhs_4 = ctx.R0;
                    ctx.Z = (_cmp_lhs_4 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    } else {
                        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1));
                        // R2 takes the word at 135293516. The local slot is then overwritten with
                        // 0, replacing the caller's R3 saved earlier.
                        ctx.R0 = 135293516u;
                        ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
                        ctx.R0 = 0u;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = ctx.R5;
                        uint _op_lhs_5 = ctx.R6;
                        uint _op_rhs_5 = 0u;
                        uint _alu_res_5 = _op_lhs_5 + _op_rhs_5;
                        ctx.C = _alu_res_5 < _op_lhs_5;
                        uint _alu_tmp_5 = (_op_lhs_5 ^ _alu_res_5) & (_op_rhs_5 ^ _alu_res_5);
                        ctx.V = ((int)(_alu_tmp_5) < 0);
                        ctx.R1 = _alu_res_5;
                        // R3 = 128. N and Z come from this move, while C and V come from the zero
                        // add just before it.
                        uint _mov = 128u;
                        ctx.N = ((int)(_mov) < 0);
                        ctx.Z = _mov == 0;
                        ctx.R3 = _mov;
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = 134577939; // ret label
                        Funcs.ApplyOffensiveStatMultiplier(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577938)) { return; }
                    }
                }
                // Exit path: R0 = R7 (0 or 1) is the return value, and adding zero sets Z when it
                // is 0.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1));
                uint _op_lhs_9 = ctx.R7;
                uint _op_rhs_9 = 0u;
                uint _alu_res_9 = _op_lhs_9 + _op_rhs_9;
                ctx.N = ((int)(_alu_res_9) < 0);
                ctx.Z = _alu_res_9 == 0;
                ctx.C = _alu_res_9 < _op_lhs_9;
                uint _alu_tmp_9 = (_op_lhs_9 ^ _alu_res_9) & (_op_rhs_9 ^ _alu_res_9);
                ctx.V = ((int)(_alu_tmp_9) < 0);
                ctx.R0 = _alu_res_9;
                // Drops the local slot, restores R4–R7 in push order and takes the saved R14 into
                // R1, leaving R13 at its entry value.
                ctx.R13 = (ctx.R13) + (uint)(sbyte)(4u);
                uint _ea_2 = ctx.R13;
                uint _ea_3 = _ea_2;
                ctx.R4 = Memory.Read32(_ea_3, 1191724808u);
                ctx.R5 = Memory.Read32(_ea_3 + (uint)(sbyte)(4u), 1191724808u);
                ctx.R6 = Memory.Read32(_ea_3 + (uint)(sbyte)(8u), 1191724808u);
                ctx.R7 = Memory.Read32(_ea_3 + (uint)(sbyte)(12u), 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea_3, 4);
                ctx.R13 = _ea_2 + (uint)(sbyte)(16u);
                uint _ea_4 = ctx.R13;
                uint _ea_5 = _ea_4;
                ctx.R1 = Memory.Read32(_ea_5, 1308904964u);
                ctx.R13 = _ea_4 + (uint)(sbyte)(4u);
                // If the popped address equals tramp, control returns through the C# call stack.
                // Otherwise, an address within the 82 bytes starting at 134577874 throws
                // JumpError, and any other address goes to IndirectJump. The unsigned subtraction
                // makes addresses below the start wrap: 134577873 gives 0xFFFFFFFF and does not
                // throw.
                uint jump = ctx.R1;
                // JumpCycles is told whether bit 0 of the target is set. Both comparisons mask
                // that bit off.
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~(uint)1) != tramp) {
                    if ((jump & ~(uint)1) - (uint)134577874 < 82) {
                        throw Recomp.JumpError("AuroraBeamMoveAction", 134577946, jump);
                    }
                    Recomp.IndirectJump(ctx, jump);
                    return;
                }
                return;
            }
            /// <summary>
            /// Reads a pointer from the word at R0+112 and writes halfword 1 at offset 14 of it. It
            /// then calls ApplyOffensiveStatMultiplier twice with R3 = 64 and R4 as the top stack
            /// word: first with R2 from the word at 135293516 and the caller's R1, then with R2
            /// from the word at 135293520 and R1 from R8. Finally it writes R9's low byte at offset
            /// 340 of the same pointer and returns 1. R8 and R9 are saved on entry and restored at
            /// exit.
            /// </summary>
            public static void MementoMoveAction(RecompContext ctx) {
                uint _cmp_lhs = ctx.R14;
                uint tramp = _cmp_lhs & ~(uint)1;
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(9, 4, 4, 3, 1));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _ea = (ctx.R13);
                // Pushes R4, R5, R6 and R14. R9 and R8 are then copied into R6 and R5 and pushed
                // as a second two-word block below.
                Memory.Write32((_ea) - 16u, ctx.R4);
                Memory.Write32((_ea - 16u) + 4u, ctx.R5);
                Memory.Write32((_ea - 16u) + 8u, ctx.R6);
                Memory.Write32((_ea - 16u) + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_ea) - 16u, 4);
                ctx.R13 = ((ctx.R13) - 16u);
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint _ea_2 = (ctx.R13);
                Memory.Write32((_ea_2) - 8u, ctx.R5);
                Memory.Write32((_ea_2 - 8u) + 4u, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_ea_2) - 8u, 2);
                ctx.R13 = ((ctx.R13) - 8u);
                // One extra word below both blocks serves as the top stack word for the helper
                // calls, making 16 + 8 + 4 = 28 bytes in all.
                ctx.R13 = (ctx.R13) - 4u;
                // R6 keeps the caller's R0 and R8 the caller's R1. R5 holds the pointer read from
                // R0+112, and the final byte write at the end goes through R5 as it stands after
                // both calls.
                ctx.R6 = ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R5 = Loads.Word((ctx.R6 + 112u), 1182877313u);
                // R9 = 1 is the byte written at the end. R4 = 1 is the halfword written at R5+14
                // and the value stored as the stack word before the first call.
                ctx.R0 = 1u;
                ctx.R9 = ctx.R0;
                ctx.R4 = 1u;
                Memory.Write16((ctx.R5) + 14u, (ushort)(ctx.R4));
                // R1 still holds the caller's R1 for this first call.
                ctx.R0 = 135293516u;
                ctx.R2 = Loads.Word(ctx.R0, 472914992u);
                Memory.Write32(ctx.R13, ctx.R4);
                uint _op_lhs_5 = ctx.R6;
                uint _op_rhs_5 = 0u;
                uint _alu_res_5 = _op_lhs_5 + _op_rhs_5;
                ctx.C = _alu_res_5 < _op_lhs_5;
                uint _alu_tmp_5 = (_op_lhs_5 ^ _alu_res_5) & (_op_rhs_5 ^ _alu_res_5);
                ctx.V = ((int)(_alu_tmp_5) < 0);
                ctx.R0 = _alu_res_5;
                uint _mov = 64u;
                ctx.N = ((int)(_mov) < 0);
                ctx.Z = _mov == 0;
                ctx.R3 = _mov;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134577995; // ret label
                Funcs.ApplyOffensiveStatMultiplier(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134577994)) { return; }
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1));
                // Second call: same R0, R3 and stack-word source, but R2 comes from the word at
                // 135293520 and R1 is reloaded from R8.
                ctx.R0 = 135293520u;
                ctx.R2 = Loads.Word(ctx.R0, 472914992u);
                Memory.Write32(ctx.R13, ctx.R4);
                uint _op_lhs_9 = ctx.R6;
                uint _op_rhs_9 = 0u;
                uint _alu_res_9 = _op_lhs_9 + _op_rhs_9;
                ctx.C = _alu_res_9 < _op_lhs_9;
                uint _alu_tmp_9 = (_op_lhs_9 ^ _alu_res_9) & (_op_rhs_9 ^ _alu_res_9);
                ctx.V = ((int)(_alu_tmp_9) < 0);
                ctx.R0 = _alu_res_9;
                ctx.R1 = ctx.R8;
                uint _mov_2 = 64u;
                ctx.N = ((int)(_mov_2) < 0);
                ctx.Z = _mov_2 == 0;
                ctx.R3 = _mov_2;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134578011; // ret label
                Funcs.ApplyOffensiveStatMultiplier(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578010)) { return; }
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(6, 1, 3, 1, 2));
                // 170 shifted left by 1 is 340, so the byte write lands at pointer + 340.
                ctx.R0 = 170u;
                ctx.R0 = (ctx.R0 << 1);
                uint _op_lhs_14 = ctx.R5;
                uint _op_rhs_14 = ctx.R0;
                uint _alu_res_14 = _op_lhs_14 + _op_rhs_14;
                ctx.C = _alu_res_14 < _op_lhs_14;
                uint _alu_tmp_14 = (_op_lhs_14 ^ _alu_res_14) & (_op_rhs_14 ^ _alu_res_14);
                ctx.V = ((int)(_alu_tmp_14) < 0);
                ctx.R5 = _alu_res_14;
                ctx.R0 = ctx.R9;
                Memory.Write8(ctx.R5, (byte)(ctx.R0));
                // Returns 1 unconditionally.
                uint _mov_3 = 1u;
                ctx.N = ((int)(_mov_3) < 0);
                ctx.Z = _mov_3 == 0;
                ctx.R0 = _mov_3;
                ctx.R13 = (ctx.R13) + (uint)(sbyte)(4u);
                uint _ea_5 = ctx.R13;
                uint _ea_6 = _ea_5;
                // The first two popped words are the saved R8 and R9. They pass through R3 and R4
                // and are moved back before R4–R6 are popped over them.
                ctx.R3 = Memory.Read32(_ea_6, 1184974497u);
                ctx.R4 = Memory.Read32(_ea_6 + (uint)(sbyte)(4u), 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea_6, 2);
                ctx.R13 = _ea_5 + (uint)(sbyte)(8u);
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint _ea_7 = ctx.R13;
                uint _ea_8 = _ea_7;
                ctx.R4 = Memory.Read32(_ea_8, 1191724808u);
                ctx.R5 = Memory.Read32(_ea_8 + (uint)(sbyte)(4u), 1191724808u);
                ctx.R6 = Memory.Read32(_ea_8 + (uint)(sbyte)(8u), 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea_8, 3);
                ctx.R13 = _ea_7 + (uint)(sbyte)(12u);
                uint _ea_9 = ctx.R13;
                uint _ea_10 = _ea_9;
                ctx.R1 = Memory.Read32(_ea_10, 1783392844u);
                ctx.R13 = _ea_9 + (uint)(sbyte)(4u);
                uint jump = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~(uint)1) != tramp) {
                    // The guarded window here is 86 bytes starting at 134577958.
                    if ((jump & ~(uint)1) - (uint)134577958 < 86) {
                        throw Recomp.JumpError("MementoMoveAction", 134578034, jump);
                    }
                    Recomp.IndirectJump(ctx, jump);
                    return;
                }
                return;
            }
            /// <summary>
            /// Follows the same steps as AuroraBeamMoveAction, except the R2 halfword is read from
            /// 135220738 and the follow-up call is LowerHitChanceStat. That call gets R2 from the
            /// word at 135293516 and R3 = 0. The local slot is not rewritten before it, so it still
            /// carries the caller's R3. R0 is 1 when HandleDamagingMove returned nonzero, else 0.
            /// </summary>
            public static void OctazookaMoveAction(RecompContext ctx) {
                uint _cmp_lhs = ctx.R14;
                uint tramp = _cmp_lhs & ~(uint)1;
                Scheduler.Cycles += (CPUTiming.ROMFetch(7, 2, 2, 0, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Five-word push of R4–R7 and R14, then a one-word local slot at the new R13.
                uint _ea = (ctx.R13);
                Memory.Write32((_ea) - 20u, ctx.R4);
                Memory.Write32((_ea - 20u) + 4u, ctx.R5);
                Memory.Write32((_ea - 20u) + 8u, ctx.R6);
                Memory.Write32((_ea - 20u) + 12u, ctx.R7);
                Memory.Write32((_ea - 20u) + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_ea) - 20u, 5);
                ctx.R13 = ((ctx.R13) - 20u);
                ctx.R13 = (ctx.R13) - 4u;
                ctx.R5 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R7 = 0u;
                // R3 gets 256 (128 << 1) via R4 for HandleDamagingMove, after the caller's R3 has
                // been saved to the local slot.
                ctx.R4 = 128u;
                ctx.R4 = (ctx.R4 << 1);
                Memory.Write32(ctx.R13, ctx.R3);
                uint _op_lhs = ctx.R4;
                uint _op_rhs = 0u;
                uint _alu_res = _op_lhs + _op_rhs;
                ctx.N = ((int)(_alu_res) < 0);
                ctx.Z = _alu_res == 0;
                ctx.C = _alu_res < _op_lhs;
                uint _alu_tmp = (_op_lhs ^ _alu_res) & (_op_rhs ^ _alu_res);
                ctx.V = ((int)(_alu_tmp) < 0);
                ctx.R3 = _alu_res;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134578067; // ret label
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578066)) { return; }
                Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                uint _cmp_lhs_2 = ctx.R0;
                ctx.Z = (_cmp_lhs_2 == 0u);
                // Zero from HandleDamagingMove skips both calls, and R7 stays 0.
                if (ctx.Z) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                } else {
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2));
                    // R7 = 1 is set before sub_805727C, so that call's outcome does not change the
                    // return value.
                    ctx.R7 = 1u;
                    ctx.R0 = 135220738u;
                    ctx.R1 = 0u;
                    ctx.R2 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 472980529u);
                    ctx.R0 = ctx.R5;
                    uint _op_lhs_3 = ctx.R6;
                    uint _op_rhs_3 = 0u;
                    uint _alu_res_3 = _op_lhs_3 + _op_rhs_3;
                    ctx.N = ((int)(_alu_res_3) < 0);
                    ctx.Z = _alu_res_3 == 0;
                    ctx.C = _alu_res_3 < _op_lhs_3;
                    uint _alu_tmp_3 = (_op_lhs_3 ^ _alu_res_3) & (_op_rhs_3 ^ _alu_res_3);
                    ctx.V = ((int)(_alu_tmp_3) < 0);
                    ctx.R1 = _alu_res_3;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 134578087; // ret label
                    Funcs.sub_805727C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578086)) { return; }
                    Scheduler.Cycles += (CPUTiming.ROMFetch(3, 0, 0, 0, 0));
                    // R0 << 24 is zero exactly when bits 0–7 of the result are zero.
                    ctx.R0 = (ctx.R0) << 24;
                    uint _cmp_lhs_4 = ctx.R0;
                    ctx.Z = (_cmp_lhs_4 == 0u);
                    if (ctx.Z) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    } else {
                        Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1));
                        ctx.R0 = 135293516u;
                        ctx.R2 = Loads.Word(ctx.R0, 472980529u);
                        ctx.R0 = ctx.R5;
                        uint _op_lhs_5 = ctx.R6;
                        uint _op_rhs_5 = 0u;
                        uint _alu_res_5 = _op_lhs_5 + _op_rhs_5;
                        ctx.C = _alu_res_5 < _op_lhs_5;
                        uint _alu_tmp_5 = (_op_lhs_5 ^ _alu_res_5) & (_op_rhs_5 ^ _alu_res_5);
                        ctx.V = ((int)(_alu_tmp_5) < 0);
                        ctx.R1 = _alu_res_5;
                        // R3 = 0 for LowerHitChanceStat. This move also sets Z.
                        uint _mov = 0u;
                        ctx.N = ((int)(_mov) < 0);
                        ctx.Z = _mov == 0;
                        ctx.R3 = _mov;
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = 134578107; // ret label
                        Funcs.LowerHitChanceStat(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578106)) { return; }
                    }
                }
                // Returns R7 in R0, restores R4–R7, then pops the return address into R1.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1));
                uint _op_lhs_9 = ctx.R7;
                uint _op_rhs_9 = 0u;
                uint _alu_res_9 = _op_lhs_9 + _op_rhs_9;
                ctx.N = ((int)(_alu_res_9) < 0);
                ctx.Z = _alu_res_9 == 0;
                ctx.C = _alu_res_9 < _op_lhs_9;
                uint _alu_tmp_9 = (_op_lhs_9 ^ _alu_res_9) & (_op_rhs_9 ^ _alu_res_9);
                ctx.V = ((int)(_alu_tmp_9) < 0);
                ctx.R0 = _alu_res_9;
                ctx.R13 = (ctx.R13) + (uint)(sbyte)(4u);
                uint _ea_2 = ctx.R13;
                uint _ea_3 = _ea_2;
                ctx.R4 = Memory.Read32(_ea_3, 1191724808u);
                ctx.R5 = Memory.Read32(_ea_3 + (uint)(sbyte)(4u), 1191724808u);
                ctx.R6 = Memory.Read32(_ea_3 + (uint)(sbyte)(8u), 1191724808u);
                ctx.R7 = Memory.Read32(_ea_3 + (uint)(sbyte)(12u), 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea_3, 4);
                ctx.R13 = _ea_2 + (uint)(sbyte)(16u);
                uint _ea_4 = ctx.R13;
                uint _ea_5 = _ea_4;
                ctx.R1 = Memory.Read32(_ea_5, 1308773890u);
                ctx.R13 = _ea_4 + (uint)(sbyte)(4u);
                uint jump = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~(uint)1) != tramp) {
                    // The guarded window here is 78 bytes starting at 134578046.
                    if ((jump & ~(uint)1) - (uint)134578046 < 78) {
                        throw Recomp.JumpError("OctazookaMoveAction", 134578114, jump);
                    }
                    Recomp.IndirectJump(ctx, jump);
                    return;
                }
                return;
            }
            /// <summary>
            /// Calls ConfuseStatusTarget with the caller's R0 and R1 and R2 = 1. It then calls
            /// BoostOffensiveStat with the same R0 and R1, R2 from the word at 135293520 and R3 =
            /// 1, and returns 1. No local slot is reserved, so R13 drops only 12 bytes.
            /// </summary>
            public static void FlatterMoveAction(RecompContext ctx) {
                uint _cmp_lhs = ctx.R14;
                uint tramp = _cmp_lhs & ~(uint)1;
                Scheduler.Cycles += (CPUTiming.ROMFetch(4, 1, 1, 0, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14. R4 and R5 then carry the caller's R0 and R1 across the
                // first call.
                uint _ea = (ctx.R13);
                Memory.Write32((_ea) - 12u, ctx.R4);
                Memory.Write32((_ea - 12u) + 4u, ctx.R5);
                Memory.Write32((_ea - 12u) + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_ea) - 12u, 3);
                ctx.R13 = ((ctx.R13) - 12u);
                ctx.R4 = ctx.R0;
                // Copies R1 into R5 by adding zero, which makes C and V false. N and Z are then
                // set by the move of 1 into R2.
                uint _op_lhs = ctx.R1;
                uint _op_rhs = 0u;
                uint _alu_res = _op_lhs + _op_rhs;
                ctx.C = _alu_res < _op_lhs;
                uint _alu_tmp = (_op_lhs ^ _alu_res) & (_op_rhs ^ _alu_res);
                ctx.V = ((int)(_alu_tmp) < 0);
                ctx.R5 = _alu_res;
                uint _mov = 1u;
                ctx.N = ((int)(_mov) < 0);
                ctx.Z = _mov == 0;
                ctx.R2 = _mov;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134578137; // ret label
                Funcs.ConfuseStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578136)) { return; }
                // R0 and R1 are reloaded from R4 and R5 because the first call may have changed
                // them.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1));
                ctx.R0 = 135293520u;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R4;
                uint _op_lhs_5 = ctx.R5;
                uint _op_rhs_5 = 0u;
                uint _alu_res_5 = _op_lhs_5 + _op_rhs_5;
                ctx.C = _alu_res_5 < _op_lhs_5;
                uint _alu_tmp_5 = (_op_lhs_5 ^ _alu_res_5) & (_op_rhs_5 ^ _alu_res_5);
                ctx.V = ((int)(_alu_tmp_5) < 0);
                ctx.R1 = _alu_res_5;
                uint _mov_2 = 1u;
                ctx.N = ((int)(_mov_2) < 0);
                ctx.Z = _mov_2 == 0;
                ctx.R3 = _mov_2;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134578151; // ret label
                Funcs.BoostOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578150)) { return; }
                // Returns 1 whatever either helper returned.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                uint _mov_3 = 1u;
                ctx.N = ((int)(_mov_3) < 0);
                ctx.Z = _mov_3 == 0;
                ctx.R0 = _mov_3;
                // With no local slot to drop, the pop starts at R13: R4, R5, then the return
                // address.
                uint _ea_2 = ctx.R13;
                uint _ea_3 = _ea_2;
                ctx.R4 = Memory.Read32(_ea_3, 1191724808u);
                ctx.R5 = Memory.Read32(_ea_3 + (uint)(sbyte)(4u), 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea_3, 2);
                ctx.R13 = _ea_2 + (uint)(sbyte)(8u);
                uint _ea_4 = ctx.R13;
                uint _ea_5 = _ea_4;
                ctx.R1 = Memory.Read32(_ea_5, 0u);
                ctx.R13 = _ea_4 + (uint)(sbyte)(4u);
                uint jump = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~(uint)1) != tramp) {
                    // The guarded window here is 38 bytes starting at 134578126.
                    if ((jump & ~(uint)1) - (uint)134578126 < 38) {
                        throw Recomp.JumpError("FlatterMoveAction", 134578156, jump);
                    }
                    Recomp.IndirectJump(ctx, jump);
                    return;
                }
                return;
            }
            /// <summary>
            /// Passes the caller's R1 to GetFlashFireStatus and branches on the low byte of the
            /// result. When that byte is 0, it calls BurnedStatusTarget with the caller's R0 and
            /// R1, R2 = 0 and R3 = 1. Otherwise it checks the byte at offset 338 of the pointer
            /// stored at R1+112; if that byte is zero, it sets it to 1 and runs two message
            /// helpers. Returns 1 in every path.
            /// </summary>
            public static void WillOWispMoveAction(RecompContext ctx) {
                uint _cmp_lhs = ctx.R14;
                uint tramp = _cmp_lhs & ~(uint)1;
                Scheduler.Cycles += (CPUTiming.ROMFetch(4, 1, 1, 0, 0));
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14. R5 then keeps the caller's R0 and R4 the caller's R1.
                uint _ea = (ctx.R13);
                Memory.Write32((_ea) - 16u, ctx.R4);
                Memory.Write32((_ea - 16u) + 4u, ctx.R5);
                Memory.Write32((_ea - 16u) + 8u, ctx.R6);
                Memory.Write32((_ea - 16u) + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((_ea) - 16u, 4);
                ctx.R13 = ((ctx.R13) - 16u);
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                // R0 = R4, the caller's R1, is the only argument set for GetFlashFireStatus.
                uint _op_lhs = ctx.R4;
                uint _op_rhs = 0u;
                uint _alu_res = _op_lhs + _op_rhs;
                ctx.N = ((int)(_alu_res) < 0);
                ctx.Z = _alu_res == 0;
                ctx.C = _alu_res < _op_lhs;
                uint _alu_tmp = (_op_lhs ^ _alu_res) & (_op_rhs ^ _alu_res);
                ctx.V = ((int)(_alu_tmp) < 0);
                ctx.R0 = _alu_res;
                Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R14 = 134578177; // ret label
                Funcs.GetFlashFireStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578176)) { return; }
                Scheduler.Cycles += (CPUTiming.ROMFetch(4, 0, 0, 0, 0));
                // Shifting left and then unsigned right by 24 keeps bits 0–7 in R6; for example,
                // 0x1FF becomes 0xFF. R6 later selects the message address.
                ctx.R0 = (ctx.R0) << 24;
                ctx.R6 = (ctx.R0) >>> 24;
                uint _cmp_lhs_2 = ctx.R6;
                ctx.Z = (_cmp_lhs_2 == 0u);
                if (ctx.Z) {
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    Scheduler.Cycles += (CPUTiming.ROMFetch(6, 0, 0, 0, 0));
                    // Zero branch: R0 and R1 get the caller's R0 and R1, R2 = 0 and R3 = 1 for
                    // BurnedStatusTarget.
                    ctx.R0 = ctx.R5;
                    uint _op_lhs_23 = ctx.R4;
                    uint _op_rhs_23 = 0u;
                    uint _alu_res_23 = _op_lhs_23 + _op_rhs_23;
                    ctx.C = _alu_res_23 < _op_lhs_23;
                    uint _alu_tmp_23 = (_op_lhs_23 ^ _alu_res_23) & (_op_rhs_23 ^ _alu_res_23);
                    ctx.V = ((int)(_alu_tmp_23) < 0);
                    ctx.R1 = _alu_res_23;
                    ctx.R2 = 0u;
                    uint _mov_3 = 1u;
                    ctx.N = ((int)(_mov_3) < 0);
                    ctx.Z = _mov_3 == 0;
                    ctx.R3 = _mov_3;
                    Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    ctx.R14 = 134578261; // ret label
                    Funcs.BurnedStatusTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578260)) { return; }
                } else {
                    Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2));
                    // Loads the pointer stored at R4+112, adds 338 (169 << 1), and reads the byte
                    // at that address.
                    ctx.R0 = Loads.Word((ctx.R4 + 112u), 5374034u);
                    ctx.R2 = 169u;
                    ctx.R2 = (ctx.R2 << 1);
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R1, 3508457758u);
                    uint _cmp_lhs_4 = ctx.R0;
                    uint _cmp_rhs_4 = 0u;
                    uint _alu_res_4 = _cmp_lhs_4 - _cmp_rhs_4;
                    ctx.Z = _alu_res_4 == 0;
                    ctx.C = _cmp_lhs_4 >= _cmp_rhs_4;
                    uint _alu_tmp_4 = (_cmp_lhs_4 ^ _cmp_rhs_4) & (_cmp_lhs_4 ^ _alu_res_4);
                    ctx.V = ((int)(_alu_tmp_4) < 0);
                    // A nonzero byte skips the write and both message calls.
                    if (!(ctx.Z)) {
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    } else {
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0));
                        // The byte is set to 1 before the calls, so a later run with the same
                        // pointer and a nonzero byte takes the skip path.
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)(ctx.R0));
                        // Sets R0 = 33742824, R1 = the caller's R1 and R2 = 0 for
                        // SubstitutePlaceholderStringTags.
                        ctx.R0 = 33742824u;
                        uint _op_lhs_11 = ctx.R4;
                        uint _op_rhs_11 = 0u;
                        uint _alu_res_11 = _op_lhs_11 + _op_rhs_11;
                        ctx.C = _alu_res_11 < _op_lhs_11;
                        uint _alu_tmp_11 = (_op_lhs_11 ^ _alu_res_11) & (_op_rhs_11 ^ _alu_res_11);
                        ctx.V = ((int)(_alu_tmp_11) < 0);
                        ctx.R1 = _alu_res_11;
                        uint _mov_2 = 0u;
                        ctx.N = ((int)(_mov_2) < 0);
                        ctx.Z = _mov_2 == 0;
                        ctx.R2 = _mov_2;
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = 134578213; // ret label
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578212)) { return; }
                        Scheduler.Cycles += (CPUTiming.ROMFetch(2, 0, 0, 0, 0));
                        // Compares R6 with 1. Exactly 1 selects the word at 135245312, and any
                        // other nonzero value selects the word at 135245272; that word becomes R2.
                        uint _op_lhs_13 = ctx.R6;
                        uint _op_rhs_13 = 1u;
                        uint _alu_res_13 = _op_lhs_13 - _op_rhs_13;
                        ctx.Z = _alu_res_13 == 0;
                        if (!(ctx.Z)) {
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1));
                            ctx.R0 = 135245272u;
                        } else {
                            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1));
                            ctx.R0 = 135245312u;
                            Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        }
                        Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        // R0 and R1 again hold the caller's R0 and R1 for
                        // TryDisplayDungeonLoggableMessage3_Async.
                        ctx.R0 = ctx.R5;
                        uint _op_lhs_22 = ctx.R4;
                        uint _op_rhs_22 = 0u;
                        uint _alu_res_22 = _op_lhs_22 + _op_rhs_22;
                        ctx.N = ((int)(_alu_res_22) < 0);
                        ctx.Z = _alu_res_22 == 0;
                        ctx.C = _alu_res_22 < _op_lhs_22;
                        uint _alu_tmp_22 = (_op_lhs_22 ^ _alu_res_22) & (_op_rhs_22 ^ _alu_res_22);
                        ctx.V = ((int)(_alu_tmp_22) < 0);
                        ctx.R1 = _alu_res_22;
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                        ctx.R14 = 134578241; // ret label
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134578240)) { return; }
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                        Scheduler.Cycles += (CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                    }
                }
                // Every path ends here with R0 = 1, then pops R4–R6 and the return address.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1));
                uint _mov_4 = 1u;
                ctx.N = ((int)(_mov_4) < 0);
                ctx.Z = _mov_4 == 0;
                ctx.R0 = _mov_4;
                uint _ea_2 = ctx.R13;
                uint _ea_3 = _ea_2;
                ctx.R4 = Memory.Read32(_ea_3, 1191724808u);
                ctx.R5 = Memory.Read32(_ea_3 + (uint)(sbyte)(4u), 1191724808u);
                ctx.R6 = Memory.Read32(_ea_3 + (uint)(sbyte)(8u), 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ea_3, 3);
                ctx.R13 = _ea_2 + (uint)(sbyte)(12u);
                uint _ea_4 = ctx.R13;
                uint _ea_5 = _ea_4;
                ctx.R1 = Memory.Read32(_ea_5, 3052451312u);
                ctx.R13 = _ea_4 + (uint)(sbyte)(4u);
                uint jump = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jump, (jump & 1) != 0);
                if ((jump & ~(uint)1) != tramp) {
                    // The guarded window here is 102 bytes starting at 134578166.
                    if ((jump & ~(uint)1) - (uint)134578166 < 102) {
                        throw Recomp.JumpError("WillOWispMoveAction", 134578266, jump);
                    }
                    Recomp.IndirectJump(ctx, jump);
                    return;
                }
                return;
            }
        }
    }
}
