/*
 * Takes a byte argument in R0, runs two bounded wait loops that advance frames through
 * DungeonRunFrameActions, then calls sub_8042E98 and returns. The first loop repeats while
 * sub_800E9FC, given the saved byte, returns a nonzero low byte, for at most 1000 frames, then two
 * more frames run; sub_800DBBC follows if that loop hit its limit or the byte is nonzero. The
 * second loop runs only while the word at 0x202EDC8 is 30 or less: it raises that word by 4 per
 * pass, clamping it to 31 once it passes 30, and steps the halfword at 0x2026E4E down by 0x101 per
 * pass until it equals 0x808. Around that loop the byte at 0x203B40D is forced to 1 and afterwards
 * restored, and the halfword is finally set to 0x808.
 */
using System;
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_804178C_Async(RecompContext ctx)
        {
            // Bit 0 of R14 marks Thumb state, so it is cleared here; the bx at the end compares
            // its target against this value to tell a normal return from a computed jump.
            uint __savedReturnAddress = (ctx.R14 & ~1u);
            // Each block first charges its instruction fetches to the shared cycle counter and,
            // once that reaches the next scheduled event, services events before going on; the
            // same check recurs at the top of each loop, so long waits still let events run.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 4, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, r7, r14}
            {
                // Pushes five words: 4294967276 is -20 in 32-bit wraparound, so R4–R7 and R14 land
                // in ascending order from SP-20 and SP ends 20 lower; the cycle count is then
                // reduced by SequentialSaving for the five stores.
                uint _spBase = ctx.R13;
                uint _addr = _spBase + 4294967276u;
                Memory.Write32(_addr + 0u, ctx.R4);
                Memory.Write32(_addr + 4u, ctx.R5);
                Memory.Write32(_addr + 8u, ctx.R6);
                Memory.Write32(_addr + 12u, ctx.R7);
                Memory.Write32(_addr + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                ctx.R13 = _spBase + 4294967276u;
            }
            // lsls r0, r0, #24
            ctx.R0 = (uint)(ctx.R0 << 24);
            // lsrs r5, r0, #24
            ctx.R5 = (uint)(ctx.R0 >> 24);
            // movs r4, #0
            ctx.R4 = 0u;
            // ldr r0, =0x203B418
            ctx.R0 = 33797144u;
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word((ctx.R0 + 0u), 406853696u);
            // ldr r1, =0x00018204
            ctx.R1 = 98820u;
            // adds r0, r0, r1
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _result = _lhs + _rhs;
                // Flags follow an ADDS: C is set when the unsigned sum wraps, seen as the result
                // falling below the left operand, and V when both operands share a sign that the
                // result lacks.
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // str r4, [r0, #0x0]
            Memory.Write32((ctx.R0 + 0u), ctx.R4);
            // adds r0, r5, #0
            {
                uint _lhs = ctx.R5;
                uint _rhs = 0u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // The next fetch is charged before the call, and R14 gets the return point that the
            // callee checks its own return against.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_800E9FC
            ctx.R14 = 134485925u;
            Funcs.sub_800E9FC(ctx);
            // If the callee left the run unwinding and TryResumeAt rejects this point, which is
            // the R14 value with bit 0 cleared, the routine returns at once without popping its
            // saved registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485924u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0, r0, #24
            ctx.R0 = (uint)(ctx.R0 << 24);
            // cmp r0, #0
            {
                // Only the low byte of the call's result counts: shifting it into the top byte
                // makes the compare with 0 test that byte alone, so a result of 0x100 reads as
                // false.
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                // For a compare, C means no borrow, so the left value is unsigned at least the
                // right, and V is set when the operands differ in sign and the result's sign
                // differs from the left one.
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // beq 0x80417E0
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_80417E0;
            }
            // 999 is the loop limit; the check at 80417C4 runs before each call, so the body runs
            // at most 1000 times and R4 leaves at 1000 only when the limit, not the callee, ends
            // the loop.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // ldr r6, =0x3E7
            ctx.R6 = 999u;
            // b 0x80417C4
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto sub_804178C_Async_branch_80417C4;
        // Loop body: one frame of DungeonRunFrameActions with 74 in R0, then the count in R4 goes
        // up by one.
        sub_804178C_Async_loop_80417BC:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // movs r0, #0x4a
            ctx.R0 = 74u;
            {
                // This block only sets N and Z from the 74 just loaded, as a MOVS does; C and V
                // keep their earlier values.
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl DungeonRunFrameActions
            ctx.R14 = 134485955u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485954u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // adds r4, r4, #1
            {
                uint _lhs = ctx.R4;
                uint _rhs = 1u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R4 = _result;
            }
        // Loop test entry: the count is compared before sub_800E9FC is asked again, so the callee
        // is not called once the limit is passed.
        sub_804178C_Async_branch_80417C4:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r4, r6
            {
                uint _lhs = ctx.R4;
                uint _rhs = ctx.R6;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // bgt 0x80417D4
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_80417D4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r5, #0
            {
                uint _lhs = ctx.R5;
                uint _rhs = 0u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_800E9FC
            ctx.R14 = 134485967u;
            Funcs.sub_800E9FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485966u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0, r0, #24
            ctx.R0 = (uint)(ctx.R0 << 24);
            // cmp r0, #0
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // bne 0x80417BC
            if (!((ctx.Z)))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_loop_80417BC;
            }
        // Both loop exits pass through here, so two more frames run whether the callee reported
        // zero or the limit was hit; only the zero on the very first call skips them.
        sub_804178C_Async_branch_80417D4:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #0x4a
            ctx.R0 = 74u;
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl DungeonRunFrameActions
            ctx.R14 = 134485979u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485978u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #0x4a
            ctx.R0 = 74u;
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl DungeonRunFrameActions
            ctx.R14 = 134485985u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134485984u)) return;
        // R0 becomes 250 shifted left by 2, which is 1000, the value R4 can hold only when the
        // wait loop ran out.
        sub_804178C_Async_branch_80417E0:;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // movs r0, #0xfa
            ctx.R0 = 250u;
            // lsls r0, r0, #0x2
            {
                uint _value = ctx.R0;
                uint _shift = (2u & 0xF);
                if (_shift > 0)
                {
                    ctx.C = ((_value >> (int)(32u - _shift)) & 1u) != 0;
                    ctx.R0 = _value << (int)_shift;
                }
            }
            // cmp r4, r0
            {
                uint _lhs = ctx.R4;
                uint _rhs = ctx.R0;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // beq 0x80417EC
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_80417EC;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r5, #0
            {
                uint _lhs = ctx.R5;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // beq 0x80417F0
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_80417F0;
            }
        // Reached from the limit check or by falling through with a nonzero byte; no register is
        // set up here, so R0 still holds 1000 at the call.
        sub_804178C_Async_branch_80417EC:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_800DBBC
            ctx.R14 = 134486001u;
            Funcs.sub_800DBBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134486000u)) return;
        sub_804178C_Async_branch_80417F0:;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            // ldr r2, =0x202EDC8
            ctx.R2 = 33746376u;
            // ldr r0, [r2, #0x0]
            ctx.R0 = Loads.Word((ctx.R2 + 0u), 3694386227u);
            // cmp r0, #0x1e
            {
                uint _lhs = ctx.R0;
                uint _rhs = 30u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // bgt 0x8041860
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_8041860;
            }
            // The old byte at 0x203B40D is kept in R7 and 1 written in its place until the restore
            // at 8041854; R5 keeps the address 0x202EDC8, R6 the target 0x808, and R4 counts
            // passes from 0.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 1, 2);
            // ldr r1, =0x203B40D
            ctx.R1 = 33797133u;
            // ldrb r7, [r1, #0x0]
            ctx.R7 = Memory.Read8((ctx.R1 + 0u), 1879601160u);
            // movs r0, #0x1
            ctx.R0 = 1u;
            // strb r0, [r1, #0x0]
            Memory.Write8((ctx.R1 + 0u), (byte)ctx.R0);
            // movs r4, #0x0
            ctx.R4 = 0u;
            // adds r5, r2, #0
            ctx.R5 = ctx.R2;
            // ldr r6, =0x808
            ctx.R6 = 2056u;
        // Each pass bumps or clamps the word at 0x202EDC8, steps the halfword toward 0x808, calls
        // sub_803EA10, runs one frame, and stops once the word reads 31 or after 1000 passes.
        sub_804178C_Async_loop_8041806:;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r0, [r5, #0x0]
            ctx.R0 = Loads.Word((ctx.R5 + 0u), 3692420117u);
            // cmp r0, #0x1e
            {
                uint _lhs = ctx.R0;
                uint _rhs = 30u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // bgt 0x8041838
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_8041838;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            // adds r0, r0, #0x4
            {
                uint _lhs = ctx.R0;
                uint _rhs = 4u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // str r0, [r5, #0x0]
            Memory.Write32((ctx.R5 + 0u), ctx.R0);
            // ldr r1, =0x2026E4E
            ctx.R1 = 33713742u;
            // ldrh r2, [r1, #0x0]
            ctx.R2 = Loads.Halfword((ctx.R1 + 0u), 1590189768u);
            // movs r3, #0x0
            ctx.R3 = 0u;
            // ldrsh r0, [r1, r3]
            ctx.R0 = Loads.SignedHalfword((ctx.R1 + ctx.R3), 3490697231u);
            // cmp r0, r6
            {
                // The halfword is read twice, signed for the compare with 0x808 and unsigned in R2
                // for the update, and is left alone once it equals 0x808.
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R6;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // beq 0x804183C
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_804183C;
            }
            // Adding 0xFFFFFEFF subtracts 0x101, lowering both bytes by one when the low byte does
            // not borrow: 0x1010 becomes 0x0F0F, and from 0x1010 eight passes reach 0x0808.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            // ldr r3, =0xFFFFFEFF
            ctx.R3 = 4294967039u;
            // adds r0, r2, r3
            {
                uint _lhs = ctx.R2;
                uint _rhs = ctx.R3;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // strh r0, [r1, #0x0]
            Memory.Write16((ctx.R1 + 0u), (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // b 0x804183C
            goto sub_804178C_Async_branch_804183C;
        // Clamp path: the word is set to 31, which the test after the frame treats as the end of
        // the loop; the halfword is not stepped on this pass.
        sub_804178C_Async_branch_8041838:;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // movs r0, #0x1f
            ctx.R0 = 31u;
            // A MOVS sets only N and Z; C and V are left as they were.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // str r0, [r5, #0x0]
            Memory.Write32((ctx.R5 + 0u), ctx.R0);
        // All three paths meet here, and sub_803EA10 gets whatever R0 holds: the stepped value,
        // 0x808 when the halfword already matched, or 31 after a clamp.
        sub_804178C_Async_branch_804183C:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_803EA10
            ctx.R14 = 134486081u;
            Funcs.sub_803EA10(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134486080u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r0, #0x4a
            ctx.R0 = 74u;
            {
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl DungeonRunFrameActions
            ctx.R14 = 134486087u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134486086u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldr r0, [r5, #0x0]
            ctx.R0 = Loads.Word((ctx.R5 + 0u), 3489910787u);
            // cmp r0, #0x1f
            {
                // Only an exact 31, the value the clamp writes, ends the loop before the pass
                // limit.
                uint _lhs = ctx.R0;
                uint _rhs = 31u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // beq 0x8041854
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_branch_8041854;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // adds r4, r4, #1
            {
                uint _lhs = ctx.R4;
                uint _rhs = 1u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R4 = _result;
            }
            // ldr r0, =0x3E7
            ctx.R0 = 999u;
            // cmp r4, r0
            {
                // BLE loops while R4, after the increment, is 999 or less, so at most 1000 passes
                // run.
                uint _lhs = ctx.R4;
                uint _rhs = ctx.R0;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // ble 0x8041806
            if (!(!ctx.Z && ctx.N == ctx.V))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_804178C_Async_loop_8041806;
            }
        // Both loop exits end here: the halfword at 0x2026E4E is set to 0x808 even if the stepping
        // had not reached it, and the byte at 0x203B40D gets back the value saved in R7.
        sub_804178C_Async_branch_8041854:;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 1, 3, 1);
            // ldr r0, =0x2026E4E
            ctx.R0 = 33713742u;
            // ldr r2, =0x808
            ctx.R2 = 2056u;
            // adds r1, r2, #0
            {
                uint _lhs = ctx.R2;
                uint _rhs = 0u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R1 = _result;
            }
            // strh r1, [r0, #0x0]
            Memory.Write16((ctx.R0 + 0u), (ushort)ctx.R1);
            // ldr r0, =0x203B40D
            ctx.R0 = 33797133u;
            // strb r7, [r0, #0x0]
            Memory.Write8((ctx.R0 + 0u), (byte)ctx.R7);
        // Every path ends with sub_8042E98, after which the saved registers come back off the
        // stack.
        sub_804178C_Async_branch_8041860:;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8042E98
            ctx.R14 = 134486117u;
            Funcs.sub_8042E98(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134486116u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6, r7}
            {
                // Pops R4–R7 from the words the push stored at SP-20, then the saved R14 into R0,
                // giving back the caller's values and raising SP by 20 in all.
                uint _spBase = ctx.R13;
                uint _addr = _spBase;
                ctx.R4 = Memory.Read32(_addr + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(_addr + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(_addr + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(_addr + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _spBase + 16u;
            }
            // pop {r0}
            {
                uint _spBase = ctx.R13;
                uint _addr = _spBase;
                ctx.R0 = Memory.Read32(_addr + 0u, 0u);
                ctx.R13 = _spBase + 4u;
            }
            // bx r0
            uint _target_pc_sub_804178C_Async_196 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target_pc_sub_804178C_Async_196, (_target_pc_sub_804178C_Async_196 & 1u) != 0);
            // A target other than the caller's return point is a computed jump: one inside this
            // routine's address range raises JumpError, any other goes to IndirectJump, and this
            // routine returns after it.
            if ((_target_pc_sub_804178C_Async_196 & ~1u) != __savedReturnAddress)
            {
                if ((_target_pc_sub_804178C_Async_196 & ~1u) >= 134485902u && (_target_pc_sub_804178C_Async_196 & ~1u) <= 134486139u)
                {
                    throw Recomp.JumpError("sub_804178C_Async", 134486120u, _target_pc_sub_804178C_Async_196);
                }
                Recomp.IndirectJump(ctx, _target_pc_sub_804178C_Async_196);
                return;
            }
            return;
        }
    }
}
