using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // sub_80A882C @ 0x080A882C (size=0x30)
        public static void sub_80A882C(RecompContext ctx)
        {
            // Takes a 16-bit signed index. The entry is the word at 0x03001B84 plus index*496,
            // computed as ((i<<5)-i)<<4; index 3 gives 1488, and 0xFFFF sign-extends to -1 and
            // gives -496. Returns entry+0x38, or 0 when the halfword at entry+2 is 0xFFFF. The
            // caller's return address is kept with the Thumb bit cleared, so a plain return skips
            // IndirectJump.
            uint returnAddress = ctx.R14 & ~1u;
            // The opening block's cost is added before the event check, so an event falling due
            // within it is handled before this routine touches memory.
            Cycles += 3 + ROMFetch(8, 2, 4, 0, 3);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // 080A882C:  PUSH      {R14}
            ctx.R13 = ctx.R13 - 4u;
            Write32(ctx.R13, ctx.R14);
            // 080A882E:  LSL       R0,R0,#16
            ctx.R0 = ctx.R0 << 16;
            // 080A8830:  ASR       R0,R0,#16
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // 080A8832:  LDR       R2,=v03001b84
            ctx.R2 = 50338692u;
            // 080A8834:  LSL       R1,R0,#5
            ctx.R1 = ctx.R0 << 5;
            // 080A8836:  SUB       R1,R1,R0
            ctx.R1 = ctx.R1 - ctx.R0;
            // 080A8838:  LSL       R1,R1,#4
            ctx.R1 = ctx.R1 << 4;
            // 080A883A:  LDR       R0,[R2]
            ctx.R0 = Word(ctx.R2, 537010178u);
            // 080A883C:  ADD       R2,R0,R1
            ctx.R2 = ctx.R0 + ctx.R1;
            // 080A883E:  MOV       R0,#0x2
            ctx.R0 = 2u;
            // 080A8840:  LDSH      R1,[R2,R0]
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            // 080A8842:  MOV       R0,#0x1
            ctx.R0 = 1u;
            // 080A8844:  NEG       R0,R0
            ctx.R0 = 0u - ctx.R0;
            // 080A8846:  CMP       R1,R0
            {
                // R0 is 0xFFFFFFFF and R1 is a sign-extended halfword, so only a stored 0xFFFF
                // matches. Only Z is read by the BNE; N keeps its earlier value.
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 - op2;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((int)((op1 ^ op2) & (op1 ^ result))) < 0;
            }
            // 080A8848:  BNE       0x80a8854
            if (!ctx.Z)
            {
                // Taken and fall-through paths charge different fetch costs, each added only on
                // the path that runs.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 080A884A:  MOV       R0,#0x0
                {
                    uint result = 0u;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                // 080A884C:  B         0x80a8858
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The jump skips the pointer computation, so R0 leaves as 0.
                goto l_0x080A8858;
            }
            // 080A8854:  ADD       R0,R2,#0x0
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            // 080A8856:  ADD       R0,R0,#0x38
            {
                uint op1 = ctx.R0;
                uint op2 = 56u;
                uint result = op1 + op2;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R0 = result;
            }
        l_0x080A8858:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // 080A8858:  POP       {R1}
            ctx.R1 = Read32(ctx.R13, 3037771024u);
            // The word pushed at entry is popped into R1 rather than PC, so the exit passes
            // through the return check.
            ctx.R13 = ctx.R13 + 4u;
            // 080A885A:  BX        R1
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0); if ((ctx.R1 & ~1u) != returnAddress) { if ((ctx.R1 & ~1u) - 0x080A882Eu < 0x2Eu) { throw JumpError(nameof(sub_80A882C), 0x080A885Au, ctx.R1); } IndirectJump(ctx, ctx.R1); }
            return;
        }

        // sub_80A885C @ 0x080A885C (size=0x44)
        public static void sub_80A885C(RecompContext ctx)
        {
            // Same lookup as sub_80A882C. The second argument is kept in R4 and the third is
            // sign-extended from 16 bits into R3, because R1 and R2 are reused for the index
            // arithmetic. A valid entry calls GetPredefinedScript with entry+0x38, the second
            // argument and the sign-extended third; an entry marked 0xFFFF returns 0 without the
            // call.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(11, 2, 4, 0, 3);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // 080A885C:  PUSH      {R4,R14}
            ctx.R13 = ctx.R13 - 8u;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4u, ctx.R14);
            // Subtracts a saving for the two consecutive stack words written just above.
            Cycles -= SequentialSaving(ctx.R13, 2);
            // 080A885E:  ADD       R4,R1,#0x0
            ctx.R4 = ctx.R1;
            // 080A8860:  LSL       R0,R0,#16
            ctx.R0 = ctx.R0 << 16;
            // 080A8862:  ASR       R0,R0,#16
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // 080A8864:  LSL       R2,R2,#16
            ctx.R2 = ctx.R2 << 16;
            // 080A8866:  ASR       R3,R2,#16
            ctx.R3 = (uint)((int)ctx.R2 >> 16);
            // 080A8868:  LDR       R2,=v03001b84
            ctx.R2 = 50338692u;
            // 080A886A:  LSL       R1,R0,#5
            ctx.R1 = ctx.R0 << 5;
            // 080A886C:  SUB       R1,R1,R0
            ctx.R1 = ctx.R1 - ctx.R0;
            // 080A886E:  LSL       R1,R1,#4
            ctx.R1 = ctx.R1 << 4;
            // 080A8870:  LDR       R0,[R2]
            ctx.R0 = Word(ctx.R2, 537010178u);
            // 080A8872:  ADD       R2,R0,R1
            ctx.R2 = ctx.R0 + ctx.R1;
            // 080A8874:  MOV       R0,#0x2
            ctx.R0 = 2u;
            // 080A8876:  LDSH      R1,[R2,R0]
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            // 080A8878:  MOV       R0,#0x1
            ctx.R0 = 1u;
            // 080A887A:  NEG       R0,R0
            ctx.R0 = 0u - ctx.R0;
            // 080A887C:  CMP       R1,R0
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 - op2;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((int)((op1 ^ op2) & (op1 ^ result))) < 0;
            }
            // 080A887E:  BNE       0x80a8888
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 080A8880:  MOV       R0,#0x0
                {
                    uint result = 0u;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                // 080A8882:  B         0x80a8898
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_0x080A8898;
            }
            // 080A8888:  ADD       R0,R2,#0x0
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            // 080A888A:  ADD       R0,R0,#0x38
            ctx.R0 = ctx.R0 + 56u;
            // 080A888C:  ADD       R1,R4,#0x0
            ctx.R1 = ctx.R4;
            // 080A888E:  ADD       R2,R3,#0x0
            {
                uint op1 = ctx.R3;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R2 = result;
            }
            // 080A8890:  BL        GetPredefinedScript
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The set low bit marks a Thumb return, as BL would leave it.
            ctx.R14 = 0x080A8895;
            Funcs.GetPredefinedScript(ctx);
            // If the callee started unwinding and this routine cannot resume at 0x080A8894, it
            // returns at once, skipping the rest, the pops included.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8894u)) { return; }
            // 080A8894:  LSL       R0,R0,#24
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // The shift left then right by 24 keeps only the low byte, so a result of 0x1234
            // becomes 0x34.
            ctx.R0 = ctx.R0 << 24;
            // 080A8896:  LSR       R0,R0,#24
            {
                uint result = ctx.R0 >> 24;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                // After the left shift the low 24 bits are zero, so C always comes out clear.
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = result;
            }
        l_0x080A8898:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // 080A8898:  POP       {R4}
            ctx.R4 = Read32(ctx.R13, 1191724808u);
            // R4 is restored before the return address is popped, mirroring the push order.
            ctx.R13 = ctx.R13 + 4u;
            // 080A889A:  POP       {R1}
            ctx.R1 = Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            // 080A889C:  BX        R1
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0); if ((ctx.R1 & ~1u) != returnAddress) { if ((ctx.R1 & ~1u) - 0x080A885Eu < 0x40u) { throw JumpError(nameof(sub_80A885C), 0x080A889Cu, ctx.R1); } IndirectJump(ctx, ctx.R1); }
            return;
        }

        // sub_80A88A0 @ 0x080A88A0 (size=0x38)
        public static void sub_80A88A0(RecompContext ctx)
        {
            // Same lookup as sub_80A882C. A valid entry passes entry+0x38 to
            // Action_SavedStateIsNot0 and returns the low byte of its result; an entry marked
            // 0xFFFF returns 0 without the call.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(8, 2, 4, 0, 3);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // 080A88A0:  PUSH      {R14}
            ctx.R13 = ctx.R13 - 4u;
            Write32(ctx.R13, ctx.R14);
            // 080A88A2:  LSL       R0,R0,#16
            ctx.R0 = ctx.R0 << 16;
            // 080A88A4:  ASR       R0,R0,#16
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // 080A88A6:  LDR       R2,=v03001b84
            ctx.R2 = 50338692u;
            // 080A88A8:  LSL       R1,R0,#5
            ctx.R1 = ctx.R0 << 5;
            // 080A88AA:  SUB       R1,R1,R0
            ctx.R1 = ctx.R1 - ctx.R0;
            // 080A88AC:  LSL       R1,R1,#4
            ctx.R1 = ctx.R1 << 4;
            // 080A88AE:  LDR       R0,[R2]
            ctx.R0 = Word(ctx.R2, 537010178u);
            // 080A88B0:  ADD       R2,R0,R1
            ctx.R2 = ctx.R0 + ctx.R1;
            // 080A88B2:  MOV       R0,#0x2
            ctx.R0 = 2u;
            // 080A88B4:  LDSH      R1,[R2,R0]
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            // 080A88B6:  MOV       R0,#0x1
            ctx.R0 = 1u;
            // 080A88B8:  NEG       R0,R0
            ctx.R0 = 0u - ctx.R0;
            // 080A88BA:  CMP       R1,R0
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 - op2;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((int)((op1 ^ op2) & (op1 ^ result))) < 0;
            }
            // 080A88BC:  BNE       0x80a88c8
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 080A88BE:  MOV       R0,#0x0
                {
                    uint result = 0u;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                // 080A88C0:  B         0x80a88d4
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_0x080A88D4;
            }
            // 080A88C8:  ADD       R0,R2,#0x0
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            // 080A88CA:  ADD       R0,R0,#0x38
            {
                uint op1 = ctx.R0;
                uint op2 = 56u;
                uint result = op1 + op2;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R0 = result;
            }
            // 080A88CC:  BL        Action_SavedStateIsNot0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A88D1;
            Funcs.Action_SavedStateIsNot0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A88D0u)) { return; }
            // 080A88D0:  LSL       R0,R0,#24
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // 080A88D2:  LSR       R0,R0,#24
            {
                uint result = ctx.R0 >> 24;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = result;
            }
        l_0x080A88D4:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // 080A88D4:  POP       {R1}
            ctx.R1 = Read32(ctx.R13, 3052451312u);
            ctx.R13 = ctx.R13 + 4u;
            // 080A88D6:  BX        R1
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0); if ((ctx.R1 & ~1u) != returnAddress) { if ((ctx.R1 & ~1u) - 0x080A88A2u < 0x36u) { throw JumpError(nameof(sub_80A88A0), 0x080A88D6u, ctx.R1); } IndirectJump(ctx, ctx.R1); }
            return;
        }

        // GroundLives_ExecuteScript @ 0x080A88D8 (size=0x68)
        public static void GroundLives_ExecuteScript(RecompContext ctx)
        {
            // Looks up the entry for the 16-bit signed index and calls Log before any check.
            // Unless the halfword at entry+2 is 0xFFFF, it then runs GroundScript_ExecutePP on
            // entry+0x38 with the second and third arguments and 0x081181F4 in R3. Returns 1 after
            // a run and 0 otherwise; the script's own result is dropped. R4-R7 are pushed because
            // the index, the entry and both arguments must outlive the Log call.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 4 + ROMFetch(12, 3, 5, 1, 4);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // 080A88D8:  PUSH      {R4-R7,R14}
            ctx.R13 = ctx.R13 - 20u;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4u, ctx.R5);
            Write32(ctx.R13 + 8u, ctx.R6);
            Write32(ctx.R13 + 12u, ctx.R7);
            Write32(ctx.R13 + 16u, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 5);
            // 080A88DA:  SUB       SP,#0x4
            ctx.R13 = ctx.R13 - 4u;
            // 080A88DC:  ADD       R4,R0,#0x0
            ctx.R4 = ctx.R0;
            // 080A88DE:  ADD       R7,R1,#0x0
            ctx.R7 = ctx.R1;
            // 080A88E0:  ADD       R6,R2,#0x0
            ctx.R6 = ctx.R2;
            // 080A88E2:  LSL       R4,R4,#16
            ctx.R4 = ctx.R4 << 16;
            // 080A88E4:  ASR       R4,R4,#16
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            // 080A88E6:  LDR       R1,=v03001b84
            ctx.R1 = 50338692u;
            // 080A88E8:  LSL       R0,R4,#5
            ctx.R0 = ctx.R4 << 5;
            // 080A88EA:  SUB       R0,R0,R4
            ctx.R0 = ctx.R0 - ctx.R4;
            // 080A88EC:  LSL       R0,R0,#4
            ctx.R0 = ctx.R0 << 4;
            // 080A88EE:  LDR       R1,[R1]
            ctx.R1 = Word(ctx.R1, 1225345289u);
            // 080A88F0:  ADD       R5,R1,R0
            ctx.R5 = ctx.R1 + ctx.R0;
            // 080A88F2:  LDR       R1,=v081181b0
            ctx.R1 = 135365040u;
            // 080A88F4:  MOV       R0,#0x2
            ctx.R0 = 2u;
            // 080A88F6:  LDSH      R3,[R5,R0]
            ctx.R3 = SignedHalfword(ctx.R5 + ctx.R0, 536879104u);
            // 080A88F8:  STR       R6,[SP]
            Write32(ctx.R13, ctx.R6);
            // 080A88FA:  MOV       R0,#0x0
            ctx.R0 = 0u;
            // 080A88FC:  ADD       R2,R4,#0x0
            {
                // Log gets R0 = 0, R1 = 0x081181B0, R2 = the index, R3 = the halfword at entry+2
                // read before any check, and the third argument in the stack slot reserved by SUB
                // SP.
                uint op1 = ctx.R4;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R2 = result;
            }
            // 080A88FE:  BL        Log
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A8903;
            Funcs.Log(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A8902u)) { return; }
            // 080A8902:  MOV       R0,#0x2
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 2u;
            // 080A8904:  LDSH      R1,[R5,R0]
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 1111507520u);
            // 080A8906:  MOV       R0,#0x1
            ctx.R0 = 1u;
            // 080A8908:  NEG       R0,R0
            ctx.R0 = 0u - ctx.R0;
            // 080A890A:  CMP       R1,R0
            {
                // The halfword is read again from the entry after Log instead of trusting R3 from
                // before the call.
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 - op2;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((int)((op1 ^ op2) & (op1 ^ result))) < 0;
            }
            // 080A890C:  BNE       0x80a891c
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 080A890E:  MOV       R0,#0x0
                {
                    uint result = 0u;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                // 080A8910:  B         0x80a8934
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto l_0x080A8934;
            }
            // 080A891C:  ADD       R0,R5,#0x0
            Cycles += 1 + ROMFetch(6, 1, 1, 0, 1);
            ctx.R0 = ctx.R5;
            // 080A891E:  ADD       R0,R0,#0x38
            ctx.R0 = ctx.R0 + 56u;
            // 080A8920:  LDR       R3,=v081181f4
            ctx.R3 = 135365108u;
            // 080A8922:  ADD       R1,R7,#0x0
            ctx.R1 = ctx.R7;
            // 080A8924:  ADD       R2,R6,#0x0
            {
                uint op1 = ctx.R6;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R2 = result;
            }
            // 080A8926:  BL        GroundScript_ExecutePP
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A892B;
            Funcs.GroundScript_ExecutePP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A892Au)) { return; }
            // 080A892A:  MOV       R0,#0xae
            Cycles += ROMFetch(4, 1, 0, 0, 0);
            ctx.R0 = 174u;
            // 080A892C:  LSL       R0,R0,#1
            ctx.R0 = ctx.R0 << 1;
            // 080A892E:  ADD       R1,R5,R0
            {
                // 174<<1 = 348, so this addresses entry+0x15C. N and Z are left untouched by this
                // ADD.
                uint op1 = ctx.R5;
                uint op2 = ctx.R0;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R1 = result;
            }
            // 080A8930:  MOV       R0,#0x1
            {
                // The 1 is both the byte stored at entry+0x15C and the value returned.
                uint result = 1u;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            // 080A8932:  STRB      R0,[R1]
            Write8(ctx.R1, (byte)ctx.R0);
        l_0x080A8934:
            // 080A8934:  ADD       SP,#0x4
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // The argument slot is released before popping, so the pops find R4-R7 and the return
            // address where PUSH left them.
            ctx.R13 = ctx.R13 + 4u;
            // 080A8936:  POP       {R4-R7}
            ctx.R4 = Read32(ctx.R13, 1191724808u);
            ctx.R5 = Read32(ctx.R13 + 4u, 1191724808u);
            ctx.R6 = Read32(ctx.R13 + 8u, 1191724808u);
            ctx.R7 = Read32(ctx.R13 + 12u, 1191724808u);
            Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16u;
            // 080A8938:  POP       {R1}
            ctx.R1 = Read32(ctx.R13, 2180284916u);
            ctx.R13 = ctx.R13 + 4u;
            // 080A893A:  BX        R1
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0); if ((ctx.R1 & ~1u) != returnAddress) { if ((ctx.R1 & ~1u) - 0x080A88DAu < 0x66u) { throw JumpError(nameof(GroundLives_ExecuteScript), 0x080A893Au, ctx.R1); } IndirectJump(ctx, ctx.R1); }
            return;
        }

        // _ExecutePlayerScript @ 0x080A8940 (size=0x6c)
        public static void _ExecutePlayerScript(RecompContext ctx)
        {
            // Takes an entry pointer in R0, not an index. Writes halfword 0x300 at +0x15E
            // (175<<1), halfword 1 at +0x160 and word 0 at +0x164. If the signed halfword at
            // +0x168 is not 0x807, it is set to 0x807 and byte 1 is stored at +0x15C. A zero third
            // argument returns 0 without running a script. Otherwise it returns the low byte of
            // GroundScript_ExecutePP(entry+0x38, second argument, third argument, 0x08118218).
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(18, 5, 5, 1, 1);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // 080A8940:  PUSH      {R4,R5,R14}
            ctx.R13 = ctx.R13 - 12u;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4u, ctx.R5);
            Write32(ctx.R13 + 8u, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 3);
            // 080A8942:  ADD       R3,R0,#0x0
            ctx.R3 = ctx.R0;
            // 080A8944:  ADD       R5,R1,#0x0
            ctx.R5 = ctx.R1;
            // 080A8946:  ADD       R4,R2,#0x0
            ctx.R4 = ctx.R2;
            // 080A8948:  MOV       R0,#0xaf
            ctx.R0 = 175u;
            // 080A894A:  LSL       R0,R0,#1
            ctx.R0 = ctx.R0 << 1;
            // 080A894C:  ADD       R1,R3,R0
            ctx.R1 = ctx.R3 + ctx.R0;
            // 080A894E:  MOV       R2,#0x0
            ctx.R2 = 0u;
            // 080A8950:  MOV       R0,#0xc0
            ctx.R0 = 192u;
            // 080A8952:  LSL       R0,R0,#2
            ctx.R0 = ctx.R0 << 2;
            // 080A8954:  STRH      R0,[R1]
            Write16(ctx.R1, (ushort)ctx.R0);
            // 080A8956:  MOV       R0,#0xb0
            ctx.R0 = 176u;
            // 080A8958:  LSL       R0,R0,#1
            ctx.R0 = ctx.R0 << 1;
            // 080A895A:  ADD       R1,R3,R0
            ctx.R1 = ctx.R3 + ctx.R0;
            // 080A895C:  MOV       R0,#0x1
            ctx.R0 = 1u;
            // 080A895E:  STRH      R0,[R1]
            Write16(ctx.R1, (ushort)ctx.R0);
            // 080A8960:  MOV       R1,#0xb2
            ctx.R1 = 178u;
            // 080A8962:  LSL       R1,R1,#1
            ctx.R1 = ctx.R1 << 1;
            // 080A8964:  ADD       R0,R3,R1
            ctx.R0 = ctx.R3 + ctx.R1;
            // 080A8966:  STR       R2,[R0]
            Write32(ctx.R0, ctx.R2);
            // 080A8968:  MOV       R0,#0xb4
            ctx.R0 = 180u;
            // 080A896A:  LSL       R0,R0,#1
            ctx.R0 = ctx.R0 << 1;
            // 080A896C:  ADD       R2,R3,R0
            ctx.R2 = ctx.R3 + ctx.R0;
            // 080A896E:  MOV       R1,#0x0
            ctx.R1 = 0u;
            // 080A8970:  LDSH      R0,[R2,R1]
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 1116226184u);
            // 080A8972:  LDR       R1,=0x807
            ctx.R1 = 2055u;
            // 080A8974:  CMP       R0,R1
            {
                // Only Z is computed, the one flag BEQ reads. 0x807 is positive, so the
                // sign-extended load matches only a stored 0x0807.
                uint result = ctx.R0 - ctx.R1;
                ctx.Z = result == 0;
            }
            // 080A8976:  BEQ       0x80a8984
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(3, 2, 1, 0, 0);
                // 080A8978:  STRH      R1,[R2]
                Write16(ctx.R2, (ushort)ctx.R1);
                // 080A897A:  MOV       R0,#0xae
                ctx.R0 = 174u;
                // 080A897C:  LSL       R0,R0,#1
                ctx.R0 = ctx.R0 << 1;
                // 080A897E:  ADD       R1,R3,R0
                ctx.R1 = ctx.R3 + ctx.R0;
                // 080A8980:  MOV       R0,#0x1
                ctx.R0 = 1u;
                // 080A8982:  STRB      R0,[R1]
                Write8(ctx.R1, (byte)ctx.R0);
            }
            // 080A8984:  CMP       R4,#0x0
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            {
                // Comparing with 0 always sets C and clears V.
                uint result = ctx.R4 - 0u;
                ctx.Z = result == 0;
                ctx.C = ctx.R4 >= 0u;
                ctx.V = (((ctx.R4 ^ 0u) & (ctx.R4 ^ result) & 0x80000000u) != 0);
            }
            // 080A8986:  BNE       0x80a8990
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // 080A8988:  MOV       R0,#0x0
                {
                    uint result = 0u;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                // 080A898A:  B         0x80a89a2
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // A zero third argument skips GroundScript_ExecutePP, and R0 leaves as 0.
                goto l_0x080A89A2;
            }
            // 080A8990:  ADD       R0,R3,#0x0
            Cycles += 1 + ROMFetch(6, 1, 1, 0, 1);
            ctx.R0 = ctx.R3;
            // 080A8992:  ADD       R0,R0,#0x38
            ctx.R0 = ctx.R0 + 56u;
            // 080A8994:  LDR       R3,=v08118218
            ctx.R3 = 135365144u;
            // 080A8996:  ADD       R1,R5,#0x0
            ctx.R1 = ctx.R5;
            // 080A8998:  ADD       R2,R4,#0x0
            {
                uint op1 = ctx.R4;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R2 = result;
            }
            // 080A899A:  BL        GroundScript_ExecutePP
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A899F;
            Funcs.GroundScript_ExecutePP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A899Eu)) { return; }
            // 080A899E:  LSL       R0,R0,#24
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // 080A89A0:  LSR       R0,R0,#24
            {
                uint result = ctx.R0 >> 24;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = result;
            }
        l_0x080A89A2:
            // 080A89A2:  POP       {R4,R5}
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Read32(ctx.R13, 1191724808u);
            ctx.R5 = Read32(ctx.R13 + 4u, 1191724808u);
            Cycles -= SequentialSaving(ctx.R13, 2);
            ctx.R13 = ctx.R13 + 8u;
            // 080A89A4:  POP       {R1}
            ctx.R1 = Read32(ctx.R13, 2182644248u);
            ctx.R13 = ctx.R13 + 4u;
            // 080A89A6:  BX        R1
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0); if ((ctx.R1 & ~1u) != returnAddress) { if ((ctx.R1 & ~1u) - 0x080A8942u < 0x6Au) { throw JumpError(nameof(_ExecutePlayerScript), 0x080A89A6u, ctx.R1); } IndirectJump(ctx, ctx.R1); }
            return;
        }

        // sub_80A89AC @ 0x080A89AC (size=0x24)
        public static void sub_80A89AC(RecompContext ctx)
        {
            // Turns a 16-bit signed index into the entry pointer and hands it, with the second and
            // third arguments unchanged, to _ExecutePlayerScript, returning the low byte of its
            // result. Unlike the other lookups here, the halfword at entry+2 is not checked first.
            // R4 carries the base address and is pushed so the caller gets it back.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(6, 2, 3, 0, 2);
            if (Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // 080A89AC:  PUSH      {R4,R14}
            ctx.R13 = ctx.R13 - 8u;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4u, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 2);
            // 080A89AE:  LSL       R0,R0,#16
            ctx.R0 = ctx.R0 << 16;
            // 080A89B0:  ASR       R0,R0,#16
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            // 080A89B2:  LDR       R4,=v03001b84
            ctx.R4 = 50338692u;
            // 080A89B4:  LSL       R3,R0,#5
            ctx.R3 = ctx.R0 << 5;
            // 080A89B6:  SUB       R3,R3,R0
            ctx.R3 = ctx.R3 - ctx.R0;
            // 080A89B8:  LSL       R3,R3,#4
            ctx.R3 = ctx.R3 << 4;
            // 080A89BA:  LDR       R0,[R4]
            ctx.R0 = Word(ctx.R4, 4160747519u);
            // 080A89BC:  ADD       R0,R0,R3
            {
                uint op1 = ctx.R0;
                uint op2 = ctx.R3;
                uint result = op1 + op2;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < op1;
                ctx.V = (~(op1 ^ op2) & (op1 ^ result) & 0x80000000u) != 0;
                ctx.R0 = result;
            }
            // 080A89BE:  BL        0x80a8940
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A89C3;
            // R1 and R2 still hold the caller's second and third arguments; only R0, R3 and R4
            // were reused.
            Funcs._ExecutePlayerScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A89C2u)) { return; }
            // 080A89C2:  LSL       R0,R0,#24
            Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = ctx.R0 << 24;
            // 080A89C4:  LSR       R0,R0,#24
            {
                uint result = ctx.R0 >> 24;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = result;
            }
            // 080A89C6:  POP       {R4}
            ctx.R4 = Read32(ctx.R13, 1191724808u);
            ctx.R13 = ctx.R13 + 4u;
            // 080A89C8:  POP       {R1}
            ctx.R1 = Read32(ctx.R13, 461642628u);
            ctx.R13 = ctx.R13 + 4u;
            // 080A89CA:  BX        R1
            Cycles += JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0); if ((ctx.R1 & ~1u) != returnAddress) { if ((ctx.R1 & ~1u) - 0x080A89AEu < 0x22u) { throw JumpError(nameof(sub_80A89AC), 0x080A89CAu, ctx.R1); } IndirectJump(ctx, ctx.R1); }
            return;
        }
    }
}
