namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using Memory = AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        // r14 = return address
        // r15 = func address
        public static void sub_8086764(RecompContext ctx)
        {
            // Bit 0 of the return address only marks Thumb state, so it is cleared here. The exit
            // compares the popped address with this value to tell a plain return from a redirected
            // one.
            var r14 = ctx.R14 & ~1u;
            /* 0x8086764 */ AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
            // Due scheduler events run before the body, so timers and interrupts keep pace with
            // the cycle count added just above.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x8086764 */ { var _tmp = ctx.R13; 
            /* 0x8086764 */ _tmp -= 12; 
            /* 0x8086764 */ Memory.Write32(_tmp, (uint)(ctx.R4));
            /* 0x8086768 */ Memory.Write32(_tmp + 4, (uint)(ctx.R5));
            /* 0x808676A */ Memory.Write32(_tmp + 8, (uint)(ctx.R14));
            /* 0x8086764 */ AGBModern.Scheduler.Cycles -= SequentialSaving(_tmp, 3);
            /* 0x8086764 */ ctx.R13 = ctx.R13 - 12; }
            /* 0x8086764 */ // PUSH
            /* 0x8086768 */ ctx.R13 -= 4;
            /* 0x8086768 */ // LDR R4, =0x000000FA
            /* 0x8086768 */ ctx.R4 = (uint)250; // 0xFA
            /* 0x808676A */ // MOVS R5, #0
            /* 0x808676A */ ctx.R5 = (uint)(0 << 0);
// Fade loop. R4 starts at 250 and drops by 5 after each pass, so the grey level runs 250, 245, ...
// 0, which is 51 passes. Each pass sets R, G and B to the same level and runs one frame of dungeon
// actions with 70 in R0. V is cleared by the compare, so BGE reduces to a sign test and the loop
// ends when R4 reaches -5.
_086276C:;
            /* 0x808676C */ AGBModern.Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
            // Events are checked on every pass, because one call spans 51 passes and events must
            // not wait until it ends.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x808676C */ // STR R5, [SP]
            /* 0x808676C */ Memory.Write32(ctx.R13, ctx.R5);
            /* 0x808676E */ // MOV R0, R4
            /* 0x808676E */ ctx.R0 = ctx.R4;
            /* 0x8086770 */ // MOV R1, R4
            /* 0x8086770 */ ctx.R1 = ctx.R4;
            /* 0x8086772 */ // ADDS R2, R4, #0
            /* 0x8086772 */ ctx.C = false; ctx.V = false; ctx.R2 = ctx.R4;
            /* 0x8086774 */ // MOVS R3, #1
            /* 0x8086774 */ ctx.N = false; ctx.Z = false; ctx.R3 = (uint)(1 << 0);
            /* 0x8086776 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x8086776 */ // BL SetDungeonBGColorRGB (ret = 0x808677A)
            /* 0x8086776 */ ctx.R14 = 0x808677B;
            /* 0x808677A */ Funcs.SetDungeonBGColorRGB(ctx); if (IsUnwinding && !TryResumeAt(0x808677A)) return;
            /* 0x808677A */ AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            /* 0x808677A */ // MOVS R0, #0x46
            /* 0x808677A */ ctx.N = false; ctx.Z = false; ctx.R0 = (uint)(70 << 0);
            /* 0x808677C */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x808677C */ // BL DungeonRunFrameActions (ret = 0x8086780)
            /* 0x808677C */ ctx.R14 = 0x8086781;
            /* 0x8086780 */ Funcs.DungeonRunFrameActions(ctx); if (IsUnwinding && !TryResumeAt(0x8086780)) return;
            /* 0x8086780 */ AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            /* 0x8086780 */ // SUBS R4, #5
            /* 0x8086780 */ ctx.R4 = ctx.R4 - 5;
            /* 0x8086780 */ // CMP R4, #0
            /* 0x8086780 */ ctx.N = (int)ctx.R4 < 0; ctx.Z = ctx.R4 == 0; ctx.C = true; ctx.V = false;
            /* 0x8086782 */ // BGE 0x808676C
            /* 0x8086782 */ if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _086276C; }
            /* 0x8086784 */ AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            /* 0x8086784 */ // BL sub_8085EB0 (ret = 0x808678A)
            /* 0x8086784 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x8086788 */ ctx.R14 = 0x808678B;
            /* 0x8086788 */ Funcs.sub_8085EB0(ctx); if (IsUnwinding && !TryResumeAt(0x808678A)) return;
            /* 0x8086788 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 1, 1, 1) + 2;
            /* 0x8086788 */ // POP {r1}
            /* 0x8086788 */ ctx.R13 += 4;
            /* 0x8086788 */ { var _tmp = ctx.R13; 
            /* 0x8086788 */ ctx.R4 = Memory.Read32(_tmp, 0x47004700);
            /* 0x808678A */ ctx.R5 = Memory.Read32(_tmp + 4, 0x47004700);
            /* 0x808678A */ AGBModern.Scheduler.Cycles -= SequentialSaving(_tmp, 2);
            /* 0x8086788 */ ctx.R13 = ctx.R13 + 8; }
            /* 0x808678C */ // POP {r0}
            /* 0x808678C */ { var _tmp = ctx.R13; 
            /* 0x808678C */ ctx.R0 = Memory.Read32(_tmp, 0);
            /* 0x808678C */ ctx.R13 = ctx.R13 + 4; }
            /* 0x808678E */ var _da = ctx.R0;
            /* 0x808678E */ AGBModern.Scheduler.Cycles += JumpCycles(_da, (_da & 1u) != 0);
            /* 0x808678E */ // BX r0
            if ((_da & ~1u) != r14)
            {
                // A return address that lands inside this routine's own body (the 44 bytes from
                // 0x8086766) cannot be resumed from here and raises an error. Any other mismatch
                // goes to the indirect-jump dispatcher.
                if ((_da & ~1u) - 0x8086766u < 44u)
                    throw JumpError("sub_8086764", 0x8086790, _da);
                else
                    IndirectJump(ctx, _da);
            }
        }
    }
}
