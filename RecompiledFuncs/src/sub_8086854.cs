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
        public static void sub_8086854(RecompContext ctx)
        {
            // Per-call update of the block at 0x0202F3D0. When on, byte 4 counts down to the next
            // re-arm and byte 5 selects a word from the table at 0x8107314. That word is stored
            // 98812 bytes past the pointer held at 0x0203B418. When off, 0 is stored there
            // instead.
            var r14 = ctx.R14 & ~1u;
            /* 0x8086854 */ AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            // Due scheduler events run before the block is read.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            /* 0x8086854 */ { var _tmp = ctx.R13; 
            /* 0x8086854 */ _tmp -= 8; 
            /* 0x8086854 */ Memory.Write32(_tmp, (uint)(ctx.R4));
            /* 0x8086856 */ Memory.Write32(_tmp + 4, (uint)(ctx.R14));
            /* 0x8086854 */ AGBModern.Scheduler.Cycles -= SequentialSaving(_tmp, 2);
            /* 0x8086854 */ ctx.R13 = ctx.R13 - 8; }
            /* 0x8086854 */ // PUSH {r4, lr}
            /* 0x8086856 */ // LDR R4, =0x0202F3D0 
            /* 0x8086858 */ ctx.R4 = (uint)0x0202F3D0;
            /* 0x808685A */ // LDRB R1, [R4]
            /* 0x808685A */ ctx.R1 = Memory.Read8(ctx.R4, 3493777470u);
            /* 0x808685C */ ctx.Z = ctx.R1 == 0;
            /* 0x808685E */ if (ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _8086916; } else { AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1); }
            /* 0x8086860 */ // LDRB R0, [R4, #4]
            /* 0x8086860 */ ctx.R0 = Memory.Read8(ctx.R4 + 4, 3508523295u);
            /* 0x8086862 */ ctx.Z = ctx.R0 == 0;
            /* 0x8086864 */ if (!ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _8086868; } else { AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1); }
            /* 0x8086866 */ // LDRB R0, [R4, #1]
            /* 0x8086866 */ ctx.R0 = Memory.Read8(ctx.R4 + 1, 3490107398u);
            /* 0x808686A */ // CMP R0, #0
            /* 0x808686A */ ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
            /* 0x808686C */ if (ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _8086876; } else { AGBModern.Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0); }
            /* 0x808686E */ // MOVS R0, #0x50 
            /* 0x808686E */ ctx.R0 = (uint)(80 << 0);
            /* 0x8086870 */ // STRB R0, [R4, #4]
            /* 0x8086870 */ Memory.Write8(ctx.R4 + 4, (byte)ctx.R0);
            /* 0x8086872 */ // MOVS R0, #0x10 
            /* 0x8086872 */ ctx.R0 = (uint)(16 << 0);
            /* 0x8086874 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x8086874 */ goto _8086898;
// Random timing (byte 1 is zero): bytes 4 and 5 each get a separate RandInt result, called with 6
// in R0, plus 2.
_8086876:;
            /* 0x8086876 */ AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            /* 0x8086876 */ ctx.N = false; ctx.Z = false; ctx.R0 = (uint)(6 << 0);
            /* 0x8086878 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x8086878 */ // BL RandInt (ret = 0x808687E)
            /* 0x8086878 */ ctx.R14 = 0x808687F;
            /* 0x808687C */ Funcs.RandInt(ctx); if (IsUnwinding && !TryResumeAt(0x808687E)) return;
            /* 0x808687C */ AGBModern.Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            /* 0x808687C */ { var _op = ctx.R0; var _res = _op + 2u; ctx.C = _res < _op; ctx.V = (int)((_op ^ _res) & (2u ^ _res)) < 0; ctx.R0 = _res; }
            /* 0x808687E */ // STRB R0, [R4, #4]
            /* 0x808687E */ Memory.Write8(ctx.R4 + 4, (byte)ctx.R0);
            /* 0x8086880 */ ctx.N = false; ctx.Z = false; ctx.R0 = (uint)(6 << 0);
            /* 0x8086882 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x8086882 */ // BL RandInt (ret = 0x8086888)
            /* 0x8086882 */ ctx.R14 = 0x8086889;
            /* 0x8086886 */ Funcs.RandInt(ctx); if (IsUnwinding && !TryResumeAt(0x8086888)) return;
            /* 0x8086886 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            /* 0x8086886 */ ctx.R0 = ctx.R0 + 2;
// Re-arm point, where R0 holds the new byte 5. A nonzero byte 3 plays sound 0x1F9 on every re-arm.
// Example with byte 1 set: byte 4 = 80 and byte 5 = 16, which the decrement below turns into 15 in
// the same call. Byte 4 then takes 80 more calls to reach 0, so re-arming repeats every 81 calls.
_8086898:;
            /* 0x8086898 */ AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 2, 1, 2, 0);
            /* 0x8086898 */ // STRB R0, [R4, #5]
            /* 0x8086898 */ Memory.Write8(ctx.R4 + 5, (byte)ctx.R0);
            /* 0x808689A */ // LDR R0, =0x0202F3D0 
            /* 0x808689A */ ctx.R0 = (uint)0x0202F3D0;
            /* 0x808689C */ // LDRB R0, [R0, #3]
            /* 0x808689C */ ctx.R0 = Memory.Read8(ctx.R0 + 3, 3490304009u);
            /* 0x808689E */ // CMP R0, #0
            /* 0x808689E */ ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
            /* 0x80868A0 */ if (ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _80868B4; } else { AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1); }
            /* 0x80868A2 */ // LDR R0, =0x000001F9 
            /* 0x80868A2 */ ctx.R0 = (uint)0x000001F9;
            /* 0x80868A4 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x80868A4 */ // BL PlaySoundEffect (ret = 0x808689A)
            /* 0x80868A4 */ ctx.R14 = 0x808689B;
            /* 0x80868A8 */ Funcs.PlaySoundEffect(ctx); if (IsUnwinding && !TryResumeAt(0x808689A)) return;
            /* 0x80868A8 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            /* 0x80868A8 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x80868A8 */ goto _80868B4;
// The countdown is still running. This is only reached with byte 4 nonzero, so the decrement
// cannot wrap.
_8086868:;
            /* 0x8086868 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x8086868 */ ctx.R0 = ctx.R0 - 1;
            /* 0x8086868 */ // STRB R0, [R4, #4]
            /* 0x8086868 */ Memory.Write8(ctx.R4 + 4, (byte)ctx.R0);
// Byte 5 decrements only while nonzero, so it stops at 0. Table entry 0 then stays selected until
// the next re-arm.
_80868B4:;
            /* 0x80868B4 */ AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            /* 0x80868B4 */ // LDR R3, =0x0202F3D0 
            /* 0x80868B4 */ ctx.R3 = (uint)0x0202F3D0;
            /* 0x80868B4 */ // LDRB R0, [R3, #5]
            /* 0x80868B4 */ ctx.R0 = Memory.Read8(ctx.R3 + 5, 3489779713u);
            /* 0x80868B6 */ ctx.Z = ctx.R0 == 0;
            /* 0x80868B8 */ if (ctx.Z) { AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); goto _80868BE; }
            /* 0x80868BA */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x80868BA */ ctx.R0 = ctx.R0 - 1;
            /* 0x80868BA */ // STRB R0, [R3, #5]
            /* 0x80868BA */ Memory.Write8(ctx.R3 + 5, (byte)ctx.R0);
// Table lookup: byte 5 times 4 plus 0x8107314. For example, byte 5 = 15 reads the word at
// 0x8107350.
_80868BE:;
            /* 0x80868BE */ AGBModern.Scheduler.Cycles += 6 + ROMFetch(4, 3, 3, 4, 3);
            /* 0x80868BE */ // LDR R0, =0x0203B418 
            /* 0x80868BE */ ctx.R0 = (uint)0x0203B418;
            /* 0x80868BE */ ctx.R1 = Loads.Word(ctx.R0, 403249161u);
            /* 0x80868BE */ ctx.R0 = 98812;
            /* 0x80868BE */ ctx.R1 = ctx.R1 + ctx.R0;
            /* 0x80868BE */ ctx.R2 = 0x8107314;
            /* 0x80868BE */ ctx.R0 = Memory.Read8(ctx.R3 + 5, 411048064u);
            /* 0x80868BE */ ctx.R0 = ctx.R0 << 2;
            /* 0x80868BE */ { var _op = ctx.R0; var _op2 = ctx.R2; var _res = _op + _op2; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op; ctx.V = (int)((_op ^ _res) & (_op2 ^ _res)) < 0; ctx.R0 = _res; }
            /* 0x8086902 */ // LDR R0, [R0]
            /* 0x8086902 */ ctx.R0 = Loads.Word(ctx.R0, 3759005709u);
            /* 0x8086904 */ // STR R0, [R1]
            /* 0x8086904 */ Memory.Write32(ctx.R1, ctx.R0);
            /* 0x8086906 */ AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            /* 0x8086906 */ goto _808691A;
// Off path: R1 still holds byte 0, which is 0 here, so the output word is cleared.
_8086916:;
            /* 0x8086916 */ AGBModern.Scheduler.Cycles += 3 + ROMFetch(2, 3, 1, 2, 1);
            /* 0x8086916 */ // LDR R0, =0x0203B418 
            /* 0x8086916 */ ctx.R0 = (uint)0x0203B418;
            /* 0x8086916 */ ctx.R0 = Loads.Word(ctx.R0, 411048064u);
            /* 0x8086918 */ ctx.R2 = 98812;
            /* 0x8086918 */ { var _op = ctx.R0; var _op2 = ctx.R2; var _res = _op + _op2; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _op; ctx.V = (int)((_op ^ _res) & (_op2 ^ _res)) < 0; ctx.R0 = _res; }
            /* 0x8086918 */ // STR R1, [R0]
            /* 0x8086918 */ Memory.Write32(ctx.R0, ctx.R1);
// All paths end here. R4 is restored before the return address is popped.
_808691A:;
            /* 0x8086918 */ AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            /* 0x8086918 */ // POP {r4}
            /* 0x8086918 */ { var _tmp = ctx.R13; 
            /* 0x8086918 */ ctx.R4 = Memory.Read32(_tmp, 0x47004700);
            /* 0x8086918 */ ctx.R13 = ctx.R13 + 4; }
            /* 0x808691A */ // POP {r0}
            /* 0x808691A */ { var _tmp = ctx.R13; 
            /* 0x808691A */ ctx.R0 = Memory.Read32(_tmp, 3021517848u);
            /* 0x808691A */ ctx.R13 = ctx.R13 + 4; }
            /* 0x80868EA */ var _da = ctx.R0;
            /* 0x80868EA */ AGBModern.Scheduler.Cycles += JumpCycles(_da, (_da & 1u) != 0);
            /* 0x80868EA */ // BX r0
            if ((_da & ~1u) != r14)
            {
                // A return target inside the 158 bytes from 0x8086856 raises an error. Any other
                // mismatch is dispatched indirectly.
                if ((_da & ~1u) - 0x8086856u < 158u)
                    throw JumpError("sub_8086854", 0x80868EA, _da);
                else
                    IndirectJump(ctx, _da);
            }
        }
    }
}
