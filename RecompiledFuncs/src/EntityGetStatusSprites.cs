/*
 * Reads the word at offset 0x70 of the structure whose address arrives in R0, adds 512 to that
 * pointer and returns in R0 the word stored there, charging the timing model for each step.
 */
using System.Numerics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void EntityGetStatusSprites(RecompContext ctx)
        {
            uint __savedReturnAddress = (ctx.R14 & ~1u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // ldr r0, [r0, #0x70]
            ctx.R0 = Loads.Word((ctx.R0 + 112u), 8978569u);
            // movs r1, #0x80
            ctx.R1 = 128u;
            // lsls r1, r1, #0x2
            {
                uint _value = ctx.R1;
                uint _shift = (2u & 0xF);
                if (_shift > 0)
                {
                    // The carry takes the last bit shifted out, bit 30 for a shift of 2; 128 has
                    // neither high bit set, so C ends clear and R1 becomes 512.
                    ctx.C = ((_value >> (int)(32u - _shift)) & 1u) != 0;
                    ctx.R1 = _value << (int)_shift;
                }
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
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word((ctx.R0 + 0u), 3044062576u);
            // bx r14
            uint _target_pc_EntityGetStatusSprites = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target_pc_EntityGetStatusSprites, (_target_pc_EntityGetStatusSprites & 1u) != 0);
            // A return to anywhere but the caller's saved address counts as a computed jump: a
            // target inside this routine's own range raises JumpError, any other goes to
            // IndirectJump.
            if ((_target_pc_EntityGetStatusSprites & ~1u) != __savedReturnAddress)
            {
                if ((_target_pc_EntityGetStatusSprites & ~1u) >= 134486142u && (_target_pc_EntityGetStatusSprites & ~1u) <= 134486151u)
                {
                    throw Recomp.JumpError("EntityGetStatusSprites", 134486150u, _target_pc_EntityGetStatusSprites);
                }
                Recomp.IndirectJump(ctx, _target_pc_EntityGetStatusSprites);
                return;
            }
            return;
        }
    }
}
