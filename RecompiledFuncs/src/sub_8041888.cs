/*
 * Walks 20 entries of a word table at offset 0x135CC from the pointer stored at 0x203B418, one for
 * each index from 0 to 19. For each entry that EntityIsValid accepts with a nonzero low byte, it
 * calls UpdateStatusIconFlags on the entry. When the byte argument in R0 is nonzero, it first
 * writes 1 to the byte at offset 332 inside the structure pointed to by the entry's word at 0x70,
 * the same word EntityGetStatusSprites reads. Entries that fail the check get no write and no
 * call. The pointer at 0x203B418 is the same one sub_804178C_Async writes through.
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
        public static void sub_8041888(RecompContext ctx)
        {
            // Bit 0 of R14 is cleared so the final bx can compare its target against the caller's
            // return point.
            uint __savedReturnAddress = (ctx.R14 & ~1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // push {r4, r5, r6, r14}
            {
                // Pushes four words: 4294967280 is -16 in 32-bit wraparound, so R4, R5, R6 and R14
                // go to SP-16 upward and SP ends 16 lower.
                uint _spBase = ctx.R13;
                uint _addr = _spBase + 4294967280u;
                Memory.Write32(_addr + 0u, ctx.R4);
                Memory.Write32(_addr + 4u, ctx.R5);
                Memory.Write32(_addr + 8u, ctx.R6);
                Memory.Write32(_addr + 12u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _spBase + 4294967280u;
            }
            // lsls r0, r0, #24
            ctx.R0 = (uint)(ctx.R0 << 24);
            // lsrs r6, r0, #24
            ctx.R6 = (uint)(ctx.R0 >> 24);
            // movs r5, #0
            ctx.R5 = 0u;
        // Loop top: R6 holds the low byte of the argument and R5 the index from 0; the pointer at
        // 0x203B418 is read again on every pass rather than kept.
        sub_8041888_loop_8041890:;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r0, =0x203B418
            ctx.R0 = 33797144u;
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word((ctx.R0 + 0u), 1242450446u);
            // lsls r1, r5, #0x2
            {
                // R1 becomes R5 times 4, the entry's byte offset; for index 3 the entry sits at
                // the base pointer plus 0x135CC plus 12.
                uint _value = ctx.R5;
                uint _shift = (2u & 0xF);
                if (_shift > 0)
                {
                    ctx.C = ((_value >> (int)(32u - _shift)) & 1u) != 0;
                    ctx.R1 = _value << (int)_shift;
                }
            }
            // ldr r2, =0x000135CC
            ctx.R2 = 79308u;
            // adds r0, r0, r2
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R2;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // adds r0, r0, r1
            {
                uint _lhs = ctx.R0;
                uint _rhs = ctx.R1;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // ldr r4, [r0, #0x0]
            ctx.R4 = Loads.Word((ctx.R0 + 0u), 4026789891u);
            // adds r0, r4, #0
            {
                // The entry word goes to R4 for use after the call and to R0 as EntityIsValid's
                // argument; the ADDS also sets N and Z from it.
                uint _lhs = ctx.R4;
                uint _rhs = 0u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl EntityIsValid
            ctx.R14 = 134486181u;
            Funcs.EntityIsValid(ctx);
            // If the call left the run unwinding and TryResumeAt rejects this point, the routine
            // returns at once, skipping the remaining entries and the pop.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134486180u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsls r0, r0, #24
            ctx.R0 = (uint)(ctx.R0 << 24);
            // cmp r0, #0
            {
                // Only the low byte of the result decides validity, since the shift into the top
                // byte drops the rest; a zero byte skips to the index increment.
                uint _lhs = ctx.R0;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // beq 0x80418C0
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_8041888_branch_80418C0;
            }
            // R1 takes the word at offset 0x70 of the entry; with a zero argument byte no write
            // happens and only UpdateStatusIconFlags runs.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldr r1, [r4, #0x70]
            ctx.R1 = Loads.Word((ctx.R4 + 112u), 3489976324u);
            // cmp r6, #0
            {
                uint _lhs = ctx.R6;
                uint _rhs = 0u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // beq 0x80418BA
            if ((ctx.Z))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_8041888_branch_80418BA;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
            // movs r0, #0xa6
            ctx.R0 = 166u;
            // lsls r0, r0, #0x1
            {
                // R0 becomes 166 shifted left by 1, which is 332, so the 1 lands in the byte at
                // that offset from the R1 pointer.
                uint _value = ctx.R0;
                uint _shift = (1u & 0xF);
                if (_shift > 0)
                {
                    ctx.C = ((_value >> (int)(32u - _shift)) & 1u) != 0;
                    ctx.R0 = _value << (int)_shift;
                }
            }
            // adds r1, r1, r0
            {
                uint _lhs = ctx.R1;
                uint _rhs = ctx.R0;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R1 = _result;
            }
            // movs r0, #0x1
            ctx.R0 = 1u;
            // strb r0, [r1, #0x0]
            Memory.Write8((ctx.R1 + 0u), (byte)ctx.R0);
        sub_8041888_branch_80418BA:;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r0, r4, #0
            {
                uint _lhs = ctx.R4;
                uint _rhs = 0u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R0 = _result;
            }
            // UpdateStatusIconFlags gets the entry in R0 whether or not the byte was written.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl UpdateStatusIconFlags
            ctx.R14 = 134486209u;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134486208u)) return;
        sub_8041888_branch_80418C0:;
            // Next index: BLE loops while R5 is 19 or less, so indices 0 to 19, twenty entries,
            // are visited.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // adds r5, r5, #1
            {
                uint _lhs = ctx.R5;
                uint _rhs = 1u;
                uint _result = _lhs + _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _lhs;
                ctx.V = (int)((_lhs ^ _result) & (_rhs ^ _result)) < 0;
                ctx.R5 = _result;
            }
            // cmp r5, #0x13
            {
                uint _lhs = ctx.R5;
                uint _rhs = 19u;
                uint _result = _lhs - _rhs;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
            }
            // ble 0x8041890
            if (!(!ctx.Z && ctx.N == ctx.V))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto sub_8041888_loop_8041890;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6}
            {
                // Restores R4–R6 and loads the saved R14 into R0, moving SP up by 16 in total to
                // where it stood on entry.
                uint _spBase = ctx.R13;
                uint _addr = _spBase;
                ctx.R4 = Memory.Read32(_addr + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(_addr + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(_addr + 8u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                ctx.R13 = _spBase + 12u;
            }
            // pop {r0}
            {
                uint _spBase = ctx.R13;
                uint _addr = _spBase;
                ctx.R0 = Memory.Read32(_addr + 0u, 3021517848u);
                ctx.R13 = _spBase + 4u;
            }
            // bx r0
            uint _target_pc_sub_8041888_153 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target_pc_sub_8041888_153, (_target_pc_sub_8041888_153 & 1u) != 0);
            // A target other than the caller's return point is a computed jump: inside this
            // routine's own range it raises JumpError, elsewhere it goes to IndirectJump, and a
            // matching target leaves the method as a normal return.
            if ((_target_pc_sub_8041888_153 & ~1u) != __savedReturnAddress)
            {
                if ((_target_pc_sub_8041888_153 & ~1u) >= 134486154u && (_target_pc_sub_8041888_153 & ~1u) <= 134486227u)
                {
                    throw Recomp.JumpError("sub_8041888", 134486218u, _target_pc_sub_8041888_153);
                }
                Recomp.IndirectJump(ctx, _target_pc_sub_8041888_153);
                return;
            }
        }
    }
}
