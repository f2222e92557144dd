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
        public static void sub_8086794(RecompContext ctx)
        {
            // The Thumb bit is cleared so this value can be compared with the popped return
            // address at the exit.
            var r14 = ctx.R14 & ~1u;
            /* 0x8086794 */ AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 3, 3, 0, 1);
            // Due scheduler events run before anything is written, keeping them in step with the
            // cycles just added.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x8086794 */ { var _tmp = ctx.R13; 
            /* 0x8086794 */ _tmp -= 12; 
            /* 0x8086794 */ Memory.Write32(_tmp, (uint)(ctx.R4));
            /* 0x8086796 */ Memory.Write32(_tmp + 4, (uint)(ctx.R5));
            /* 0x8086794 */ Memory.Write32(_tmp + 8, (uint)(ctx.R14));
            /* 0x8086794 */ AGBModern.Scheduler.Cycles -= SequentialSaving(_tmp, 3);
            /* 0x8086794 */ ctx.R13 = ctx.R13 - 12; }
            /* 0x8086794 */ // PUSH
            /* 0x8086796 */ ctx.R13 -= 4;
            /* 0x8086796 */ // LDR R1, =0x0202EDC8 
            /* 0x8086796 */ ctx.R1 = (uint)0x0202EDC8;
            /* 0x8086798 */ // MOVS R0, #0
            /* 0x8086798 */ ctx.R0 = (uint)(0 << 0);
            /* 0x808679A */ // STR R0, [R1]
            /* 0x808679A */ Memory.Write32(ctx.R1, ctx.R0);
            /* 0x808679C */ // MOVS R4, #0
            /* 0x808679C */ ctx.R4 = (uint)(0 << 0);
            /* 0x808679E */ // MOV R5, R1
            /* 0x808679E */ ctx.R5 = ctx.R1;
            /* 0x80867A0 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x80867A0 */ // B 0x80867A8 
            /* 0x80867A0 */ goto _80867A8;
// Next pass: R4 counts passes from 0. This point is reached from the every-fourth-pass test and
// from the counter test below.
_80867A2:;
            /* 0x80867A2 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            /* 0x80867A2 */ // ADDS R4, #1
            /* 0x80867A2 */ if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x80867A2 */ ctx.R4 = ctx.R4 + 1;
// Loop bound. The signed test leaves once R4 exceeds 199, so there are at most 200 passes (R4 from
// 0 to 199). Each pass sets the background to black, calls BgColorCallNullsub4 and runs one frame
// of actions with 70 in R0. When R4 is a multiple of 4, the word at 0x0202EDC8 (zeroed on entry,
// addressed through R5) is incremented, and reaching 31 ends the loop early. If nothing else
// writes that word, the 31st increment comes at R4 = 120, after 121 passes.
_80867A8:;
            /* 0x80867A8 */ AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            /* 0x80867A8 */ // CMP R4, #199 
            /* 0x80867A8 */ { var _res = ctx.R4 - 199u; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = ctx.R4 >= 199u; ctx.V = (int)((ctx.R4 ^ 199u) & (ctx.R4 ^ _res)) < 0; }
            /* 0x80867AA */ // BGT 0x80867D4 
            /* 0x80867AA */ if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _80867D4; }
            /* 0x80867AC */ AGBModern.Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
            /* 0x80867AC */ // MOVS R0, #0
            /* 0x80867AC */ ctx.R0 = (uint)(0 << 0);
            /* 0x80867AE */ // STR R0, [SP]
            /* 0x80867AE */ Memory.Write32(ctx.R13, ctx.R0);
            /* 0x80867B0 */ // MOVS R1, #0
            /* 0x80867B0 */ ctx.R1 = (uint)(0 << 0);
            /* 0x80867B2 */ // MOVS R2, #0
            /* 0x80867B2 */ ctx.R2 = (uint)(0 << 0);
            /* 0x80867B4 */ // MOVS R3, #1
            /* 0x80867B4 */ ctx.N = false; ctx.Z = false; ctx.R3 = (uint)(1 << 0);
            /* 0x80867B6 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x80867B6 */ // BL SetDungeonBGColorRGB (ret = 0x80867BC)
            /* 0x80867B6 */ ctx.R14 = 0x80867BD;
            /* 0x80867BA */ Funcs.SetDungeonBGColorRGB(ctx); if (IsUnwinding && !TryResumeAt(0x80867BC)) return;
            /* 0x80867BA */ AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0) + ROMFetch(1, 1, 0, 0, 0);
            /* 0x80867BA */ // BL BgColorCallNullsub4 (ret = 0x80867C0)
            /* 0x80867BA */ ctx.R14 = 0x80867C1;
            /* 0x80867BE */ Funcs.BgColorCallNullsub4(ctx); if (IsUnwinding && !TryResumeAt(0x80867C0)) return;
            /* 0x80867BE */ AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            /* 0x80867BE */ // MOVS R0, #0x46
            /* 0x80867BE */ ctx.N = false; ctx.Z = false; ctx.R0 = (uint)(70 << 0);
            /* 0x80867C0 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x80867C0 */ // BL DungeonRunFrameActions (ret = 0x80867C6)
            /* 0x80867C0 */ ctx.R14 = 0x80867C7;
            /* 0x80867C4 */ Funcs.DungeonRunFrameActions(ctx); if (IsUnwinding && !TryResumeAt(0x80867C6)) return;
            /* 0x80867C4 */ AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            /* 0x80867C4 */ // MOVS R0, #3
            /* 0x80867C4 */ ctx.R0 = (uint)(3 << 0);
            /* 0x80867C6 */ // ANDS R0, R4 
            /* 0x80867C6 */ var _80867C6 = ctx.R0 = ctx.R0 & ctx.R4;
            /* 0x80867C8 */ // BNE 0x80867A2 
            /* 0x80867C8 */ ctx.Z = _80867C6 == 0;
            /* 0x80867C8 */ if (!ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _80867A2; }
            /* 0x80867CA */ // LDR R0, [R5]
            /* 0x80867CA */ AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            /* 0x80867CA */ ctx.R0 = Loads.Word(ctx.R5, 1613258792u);
            /* 0x80867CC */ // ADDS R0, #1
            /* 0x80867CC */ ctx.R0 = ctx.R0 + 1;
            /* 0x80867CE */ // STR R0, [R5]
            /* 0x80867CE */ Memory.Write32(ctx.R5, ctx.R0);
            /* 0x80867D0 */ // CMP R0, #0x1F 
            /* 0x80867D0 */ { var _res = ctx.R0 - 31u; ctx.Z = _res == 0; ctx.C = ctx.R0 >= 31u; ctx.V = (int)((ctx.R0 ^ 31u) & (ctx.R0 ^ _res)) < 0; }
            /* 0x80867D2 */ // BNE 0x80867A2 
            /* 0x80867D2 */ if (!ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _80867A2; }
// Both exits meet here. One more frame of actions runs, then byte 7 of the block whose address is
// stored at 0x0203B418 is set to 0.
_80867D4:;
            /* 0x80867D4 */ AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            /* 0x80867D4 */ // MOVS R0, #0x46
            /* 0x80867D4 */ ctx.N = false; ctx.Z = false; ctx.R0 = (uint)(70 << 0);
            /* 0x80867D6 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x80867D6 */ // BL DungeonRunFrameActions (ret = 0x80867DE)
            /* 0x80867D6 */ ctx.R14 = 0x80867DF;
            /* 0x80867DA */ Funcs.DungeonRunFrameActions(ctx); if (IsUnwinding && !TryResumeAt(0x80867DE)) return;
            /* 0x80867DA */ AGBModern.Scheduler.Cycles += 4 + ROMFetch(1, 2, 3, 2, 2);
            /* 0x80867DA */ // LDR R0, =0x0203B418 
            /* 0x80867DA */ ctx.R0 = (uint)0x0203B418;
            /* 0x80867DC */ // LDR R1, [R0]
            /* 0x80867DC */ ctx.R1 = Loads.Word(ctx.R0, 1908961736u);
            /* 0x80867DE */ // MOVS R0, #0
            /* 0x80867DE */ ctx.N = false; ctx.Z = true; ctx.R0 = (uint)(0 << 0);
            /* 0x80867E0 */ // STRB R0, [R1, #7]
            /* 0x80867E0 */ Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
            /* 0x80867E2 */ // POP {r4, r5}
            /* 0x80867E2 */ ctx.R13 += 4;
            /* 0x80867E2 */ { var _tmp = ctx.R13; 
            /* 0x80867E2 */ ctx.R4 = Memory.Read32(_tmp, 0x47004700);
            /* 0x80867E4 */ ctx.R5 = Memory.Read32(_tmp + 4, 0x47004700);
            /* 0x80867E4 */ AGBModern.Scheduler.Cycles -= SequentialSaving(_tmp, 2);
            /* 0x80867E2 */ ctx.R13 = ctx.R13 + 8; }
            /* 0x80867E6 */ // POP {r0}
            /* 0x80867E6 */ { var _tmp = ctx.R13; 
            /* 0x80867E6 */ ctx.R0 = Memory.Read32(_tmp, 0);
            /* 0x80867E6 */ ctx.R13 = ctx.R13 + 4; }
            /* 0x80867E8 */ var _da = ctx.R0;
            /* 0x80867E8 */ AGBModern.Scheduler.Cycles += JumpCycles(_da, (_da & 1u) != 0);
            /* 0x80867E8 */ // BX r0
            if ((_da & ~1u) != r14)
            {
                // A return address inside this body (94 bytes from 0x8086796) cannot be resumed
                // and raises an error. Any other mismatch is dispatched indirectly.
                if ((_da & ~1u) - 0x8086796u < 94u)
                    throw JumpError("sub_8086794", 0x80867EC, _da);
                else
                    IndirectJump(ctx, _da);
            }
        }
    }
}
