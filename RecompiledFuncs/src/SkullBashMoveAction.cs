/*
 * Runs a guest Thumb routine that first calls MoveMatchesBideClassStatus with the caller's r0 and
 * r2, then branches on the low byte of its result. When that byte is zero, it calls
 * SetChargeStatusTarget with the argument 6 and a word loaded from 0x80FAE10, and it returns 1.
 * Otherwise it calls HandleDamagingMove and then sub_8079764, and it returns 1 or 0 depending on
 * whether the damaging call returned nonzero. On entry r4–r7 and the link value are saved and 4
 * extra stack bytes are reserved for the single stack argument; all of these are released on exit.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // Source Address Range: 0x0805B8B2-0x0805B910
            public static void SkullBashMoveAction(RecompContext ctx)
            {
                // The caller's link register without its Thumb bit; a popped target that equals it
                // is an ordinary return.
                uint returnAddress = ctx.R14 & ~1u;
                unchecked
                {
                    Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);

                    // Pending scheduler events are handled before the prologue whenever Cycles has
                    // reached NextEvent.
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    // push {r4-r7,r14}
                    uint sp_saved = ctx.R13;
                    sp_saved -= 20;
                    Write32(sp_saved + 0, ctx.R4);
                    Write32(sp_saved + 4, ctx.R5);
                    Write32(sp_saved + 8, ctx.R6);
                    Write32(sp_saved + 12, ctx.R7);
                    Write32(sp_saved + 16, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(sp_saved, 5);
                    ctx.R13 = sp_saved;
                    ctx.R13 = ctx.R13 - 4;
// mov r5,r0
ctx.R5 = ctx.R0;
// mov r7,r1
ctx.R7 = ctx.R1;
// mov r4,r2
ctx.R4 = ctx.R2;
// mov r6,r3
ctx.R6 = ctx.R3;
// adds r1,r4,#0
{
    // The caller's r0–r3 are kept in R5, R7, R4 and R6 so that they survive the calls. R1 receives
    // the caller's r2 for MoveMatchesBideClassStatus.
    uint a = ctx.R4;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R1 = c;
}
// bl MoveMatchesBideClassStatus
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592707 /* 0x805B8C3 */;
Funcs.MoveMatchesBideClassStatus(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592706u)) return;
Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// lsls r0,r0,#24
ctx.R0 = ((uint)(ctx.R0 << 24));
// cmp r0,#0
{
    uint a_flags_tmp = ctx.R0;
    uint b_flags_tmp = 0U;
    uint c_flags_tmp = (uint)(a_flags_tmp - b_flags_tmp);
    ctx.Z = ((uint)(c_flags_tmp)) == 0;
}
// beq
if (ctx.Z)
{
    // This is the beq-taken path, used when the low byte of MoveMatchesBideClassStatus's result is
    // zero.
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

// SetChargeStatusTarget gets the caller's r0 and r1, 6 in R2, the caller's r2 in R3, and the word
// at 0x80FAE10 as its stack argument at [sp+0].
Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 2, 1);
// ldr r0,=0x80FAE10
ctx.R0 = 135245808;
// ldr r0,[r0,#0]
ctx.R0 = Loads.Word(ctx.R0, 472390696u);
// str r0,[r13,#0]
sp_saved = ctx.R13;
Write32(sp_saved + 0, ctx.R0);
ctx.R13 = sp_saved;
// mov r0,r5
ctx.R0 = ctx.R5;
// mov r1,r7
ctx.R1 = ctx.R7;
// movs r2,#6
ctx.R2 = 6;
// adds r3,r4,#0
{
    uint a = ctx.R4;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R3 = c;
}
// bl SetChargeStatusTarget
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592767 /* 0x805B8FF */;
Funcs.SetChargeStatusTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592766u)) return;
// R4 is overwritten with 1, so this path always returns 1, whatever SetChargeStatusTarget
// returned.
Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
// movs r4,#1
ctx.R4 = 1;
}
else
{
    Cycles += 2;

// HandleDamagingMove gets the caller's r0–r2, the word at 0x80F4F58 in R3, and the caller's r3 as
// its stack argument.
Cycles += CPUTiming.ROMFetch(5, 1, 1, 2, 1);
// ldr r0,=0x80F4F58
ctx.R0 = 135221080;
// ldr r3,[r0,#0]
ctx.R3 = Loads.Word(ctx.R0, 472390696u);
// str r6,[r13,#0]
sp_saved = ctx.R13;
Write32(sp_saved + 0, ctx.R6);
ctx.R13 = sp_saved;
// mov r0,r5
ctx.R0 = ctx.R5;
// mov r1,r7
ctx.R1 = ctx.R7;
// adds r2,r4,#0
{
    uint a = ctx.R4;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R2 = c;
}
// bl HandleDamagingMove
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592729 /* 0x805B8D9 */;
Funcs.HandleDamagingMove(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592728u)) return;
// The rsbs/orrs/lsrs sequence reduces the result to 0 or 1. For any nonzero x, -x | x has bit 31
// set, so 5 gives 0xFFFFFFFF and then 1, while 0 stays 0.
Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// rsbs r1,r0,#0
ctx.R1 = ((uint)(0U - ctx.R0));
// orrs r1,r0
ctx.R1 = ((uint)(ctx.R1 | ctx.R0));
// lsrs r4,r1,#31
ctx.R4 = ((uint)(ctx.R1 >> 31));
// adds r0,r5,#0
{
    // sub_8079764 receives the caller's r0. Its result is not kept, because the epilogue sets R0
    // from R4.
    uint a = ctx.R5;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R0 = c;
}
// bl sub_8079764
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592741 /* 0x805B8E5 */;
Funcs.sub_8079764(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592740u)) return;
Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
// Both branches rejoin here, and R4 (0 or 1) becomes the return value in R0.
Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
// adds r0,r4,#0
{
    uint a = ctx.R4;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R0 = c;
}
// add r13,r13,#4
ctx.R13 = ctx.R13 + 4;
// pop {r4-r7}
    {
        uint sp = ctx.R13;
        uint sp_read = sp;
        ctx.R4 = Read32(sp_read + 0, 1191724808);
        ctx.R5 = Read32(sp_read + 4, 1191724808);
        ctx.R6 = Read32(sp_read + 8, 1191724808);
        ctx.R7 = Read32(sp_read + 12, 1191724808);
        Cycles -= CPUTiming.SequentialSaving(sp_read, 4);

        ctx.R13 = sp + 16;
    }

// pop {r1}
    {
        uint sp = ctx.R13;
        uint sp_read = sp;
        ctx.R1 = Read32(sp_read + 0, 0u);
        ctx.R13 = sp + 4;
    }

// bx r1
    {
        uint target = ctx.R1;
        Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);

        // Any other target goes through IndirectJump, except that a target inside this routine's
        // range 0x805B8B2–0x805B910 raises a JumpError.
        if ((target & ~1u) != returnAddress)
        {
            if ((target & ~1u) >= 134592690 && (target & ~1u) < 134592784)
                throw Recomp.JumpError("SkullBashMoveAction", 134592776, target);
            Recomp.IndirectJump(ctx, target);
        }
        return;
    }

                }
            }
        }

    }
}
