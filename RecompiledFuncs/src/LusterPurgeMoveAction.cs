/*
 * Runs a guest Thumb routine against the shared RecompContext, memory and cycle counter. It calls
 * HandleDamagingMove with the caller's r0–r2, 256 in r3 and the caller's r3 as a stack argument.
 * On a nonzero result it calls sub_805727C with the caller's r0 and r1 and a signed halfword read
 * from 0x80F4DDC, and calls LowerDefensiveStat only if that call's low byte is nonzero. R7 carries
 * the result across these calls, 0 if the damaging call returned zero and 1 otherwise, and it is
 * returned in R0 after r4–r7 are restored and control leaves through the popped link value.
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
            // Source Address Range: 0x0805B912-0x0805B968
            public static void LusterPurgeMoveAction(RecompContext ctx)
            {
                // The caller's link register without its Thumb bit; the closing bx compares the
                // popped target with it to recognize a plain return.
                uint returnAddress = ctx.R14 & ~1u;
                unchecked
                {
                    Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);

                    // Pending scheduler events are serviced once Cycles reaches NextEvent, before
                    // any guest register is saved.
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
                    // Eight bytes below the saved registers hold the outgoing stack arguments that
                    // the called routines read.
                    ctx.R13 = ctx.R13 - 8;
// mov r5,r0
ctx.R5 = ctx.R0;
// mov r6,r1
ctx.R6 = ctx.R1;
// movs r7,#0
ctx.R7 = 0;
// movs r4,#0x80
ctx.R4 = 128;
// lsls r4,r4,#1
ctx.R4 = ((uint)(ctx.R4 << 1));
// str r3,[r13,#0]
sp_saved = ctx.R13;
Write32(sp_saved + 0, ctx.R3);
ctx.R13 = sp_saved;
// adds r3,r4,#0
{
    // R3 becomes 256, built as 0x80 shifted left once, and is passed to HandleDamagingMove as its
    // fourth argument.
    uint a = ctx.R4;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R3 = c;
}
// bl HandleDamagingMove
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592807 /* 0x805B927 */;
// During an unwind, if execution cannot resume at 0x805B926 (the link value without its Thumb
// bit), the routine returns at once and its epilogue does not run.
Funcs.HandleDamagingMove(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592806u)) return;
Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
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
    // A zero result skips both follow-up calls and leaves R7 at 0.
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Cycles += 2;

Cycles += CPUTiming.ROMFetch(5, 1, 2, 0, 2);
// movs r7,#1
ctx.R7 = 1;
// ldr r0,=0x80F4DDC
ctx.R0 = 135220700;
// movs r1,#0
ctx.R1 = 0;
// ldrsh r2,[r1,r0]
ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 472980529u);
// mov r0,r5
ctx.R0 = ctx.R5;
// adds r1,r6,#0
{
    uint a = ctx.R6;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R1 = c;
}
// bl sub_805727C
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592827 /* 0x805B93B */;
Funcs.sub_805727C(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592826u)) return;
Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// lsls r0,r0,#24
ctx.R0 = ((uint)(ctx.R0 << 24));
// cmp r0,#0
{
    // The shift left by 24 keeps only the low byte of sub_805727C's result, so a result of 0x100
    // tests as zero and LowerDefensiveStat is skipped.
    uint a_flags_tmp = ctx.R0;
    uint b_flags_tmp = 0U;
    uint c_flags_tmp = (uint)(a_flags_tmp - b_flags_tmp);
    ctx.Z = ((uint)(c_flags_tmp)) == 0;
}
// beq
if (ctx.Z)
{
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Cycles += 2;

// LowerDefensiveStat gets the caller's r0 and r1, the word at 0x8106A50 in R2, 1 in R3, and stack
// arguments 1 at [sp+0] and 0 at [sp+4].
Cycles += CPUTiming.ROMFetch(5, 2, 2, 2, 1);
// ldr r0,=0x8106A50
ctx.R0 = 135293520;
// ldr r2,[r0,#0]
ctx.R2 = Loads.Word(ctx.R0, 536879104u);
// str r7,[r13,#0]
sp_saved = ctx.R13;
Write32(sp_saved + 0, ctx.R7);
ctx.R13 = sp_saved;
// movs r0,#0
ctx.R0 = 0;
// str r0,[r13,#4]
sp_saved = ctx.R13;
Write32(sp_saved + 4, ctx.R0);
ctx.R13 = sp_saved;
// mov r0,r5
ctx.R0 = ctx.R5;
// adds r1,r6,#0
{
    uint a = ctx.R6;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R1 = c;
}
// movs r3,#1
{
    uint c = 1U;
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.R3 = c;
}
// bl LowerDefensiveStat
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592853 /* 0x805B955 */;
Funcs.LowerDefensiveStat(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592852u)) return;
    }
    }
Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
// adds r0,r7,#0
{
    uint a = ctx.R7;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R0 = c;
}
// add r13,r13,#8
ctx.R13 = ctx.R13 + 8;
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
        // own range 0x805B912–0x805B968 raises a JumpError.
        if ((target & ~1u) != returnAddress)
        {
            if ((target & ~1u) >= 134592786 && (target & ~1u) < 134592872)
                throw Recomp.JumpError("LusterPurgeMoveAction", 134592860, target);
            Recomp.IndirectJump(ctx, target);
        }
        return;
    }

                }
            }
        }

    }
}
