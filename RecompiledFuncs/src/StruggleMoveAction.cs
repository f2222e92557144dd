/*
 * Runs a guest Thumb routine that saves r4–r8, reserves 24 bytes for six stack arguments, and
 * calls HandleDamagingMove with the caller's r0–r2, 256 in r3 and the caller's r3 on the stack. A
 * zero result skips to the epilogue and returns 0. Otherwise R8 becomes 1 and RollSecondaryEffect
 * is called with the caller's r0 and 0. Only if that call's low byte is nonzero does the routine
 * derive a count of at least 1 from a halfword reached through the caller's first argument and
 * look up a value with GetDungeonExitReasonFromMoveOrItem. It then passes both to
 * sub_806F370_Async. R8 is the return value, so any nonzero damage result returns 1.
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
            // Source Address Range: 0x0805B96A-0x0805B9E6
            public static void StruggleMoveAction(RecompContext ctx)
            {
                // The caller's link register without its Thumb bit; the final bx treats a target
                // equal to it as a normal return.
                uint returnAddress = ctx.R14 & ~1u;
                unchecked
                {
                    Cycles += CPUTiming.ROMFetch(9, 3, 3, 0, 0);

                    // Scheduler events are handled at entry once Cycles reaches NextEvent, before
                    // any register is saved.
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
// mov r7,r8
ctx.R7 = ((uint)(ctx.R8));
// push {r7}
sp_saved = ctx.R13 - 4;
// R8 cannot be named in this push, so it is copied through R7 and pushed on its own. The epilogue
// pops it through R3 back into R8.
Write32(sp_saved + 0, ctx.R7);
ctx.R13 = sp_saved;
// sub r13,#24
ctx.R13 = ctx.R13 - 24;
// mov r5,r0
ctx.R5 = ctx.R0;
// mov r6,r2
ctx.R6 = ctx.R2;
// mov r7,r3
ctx.R7 = ctx.R3;
// movs r0,#0
ctx.R0 = 0;
// mov r8,r0
ctx.R8 = ((uint)(ctx.R0));
// movs r3,#0x80
ctx.R3 = 128;
// lsls r3,r3,#1
ctx.R3 = ((uint)(ctx.R3 << 1));
// str r7,[r13,#0]
sp_saved = ctx.R13;
// [sp+0] holds the caller's r3 as HandleDamagingMove's stack argument. R1 and R2 still hold the
// caller's r1 and r2, and R3 holds 256.
Write32(sp_saved + 0, ctx.R7);
ctx.R13 = sp_saved;
// adds r0,r5,#0
{
    uint a = ctx.R5;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R0 = c;
}
// bl HandleDamagingMove
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592903 /* 0x805B987 */;
Funcs.HandleDamagingMove(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592902u)) return;
Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
// subs r0,#0
{
    // Subtracting 0 leaves R0 unchanged and only sets Z. A zero result branches straight to the
    // epilogue with R8 still 0.
    uint a = ctx.R0;
    uint b = 0U;
    uint c = (uint)(a - b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((a) >= (b));
    ctx.V = ((int)((((a) ^ (b)) & ((a) ^ (c))))) < 0;
    ctx.R0 = c;
}
// beq
if (ctx.Z)
{
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    // A nonzero damage result sets R8 to 1, which fixes the return value before the secondary roll
    // is made.
    Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);

// movs r1,#1
ctx.R1 = 1;
// mov r8,r1
ctx.R8 = ((uint)(ctx.R1));
// adds r0,r5,#0
{
    uint a = ctx.R5;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R0 = c;
}
// movs r1,#0
{
    uint c = 0U;
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.R1 = c;
}
// bl RollSecondaryEffect
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592919 /* 0x805B997 */;
Funcs.RollSecondaryEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592918u)) return;
Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// lsls r0,r0,#24
ctx.R0 = ((uint)(ctx.R0 << 24));
// cmp r0,#0
{
    // Only the low byte of RollSecondaryEffect's result is tested, because of the shift left by
    // 24; a zero byte skips the rest.
    uint a_flags_tmp = ctx.R0;
    uint b_flags_tmp = 0U;
    uint c_flags_tmp = (uint)(a_flags_tmp - b_flags_tmp);
    ctx.N = ((int)(c_flags_tmp)) < 0;
    ctx.Z = ((uint)(c_flags_tmp)) == 0;
    ctx.C = ((a_flags_tmp) >= (b_flags_tmp));
    ctx.V = ((int)((((a_flags_tmp) ^ (b_flags_tmp)) & ((a_flags_tmp) ^ (c_flags_tmp))))) < 0;
}
// beq
if (ctx.Z)
{
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Cycles += 2;

// R0 is loaded from the word at offset 0x70 of the caller's first argument, and R2 is the signed
// halfword 16 bytes past that address.
Cycles += CPUTiming.ROMFetch(1, 0, 2, 0, 2);
// ldr r0,[r5,#0x70]
ctx.R0 = Loads.Word(ctx.R5 + 112, 1581407810u);
// movs r1,#0x10
ctx.R1 = 16;
// ldrsh r2,[r0,r1]
ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3657488896u);
// cmp r2,#0
{
    uint a_flags_tmp = ctx.R2;
    uint b_flags_tmp = 0U;
    uint c_flags_tmp = (uint)(a_flags_tmp - b_flags_tmp);
    ctx.N = ((int)(c_flags_tmp)) < 0;
    ctx.V = ((int)((((a_flags_tmp) ^ (b_flags_tmp)) & ((a_flags_tmp) ^ (c_flags_tmp))))) < 0;
}
// bge
if (ctx.N == ctx.V)
{
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    // This performs a signed division by 4 that rounds toward zero: negative values get 3 added
    // before the arithmetic shift. For example, -5 becomes -2 and then -1, while 10 becomes 2.
    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
// adds r2,#3
ctx.R2 = ctx.R2 + 3;
}
Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// asrs r4,r2,#2
ctx.R4 = (uint)((int)ctx.R2 >> 2);
// cmp r4,#0
{
    // A quotient of 0 or less is raised to 1, so R4 is always at least 1. For example, a halfword
    // of 3 gives 0, which then becomes 1.
    uint c = ctx.R4;
    uint v = 0U;
    uint alu_out = (uint)(c - v);
    ctx.N = (int)(alu_out) < 0;
    ctx.Z = (alu_out) == 0;
    ctx.V = (int)(((c ^ v) & (c ^ alu_out))) < 0;
}
// bgt
if (!ctx.Z && ctx.N == ctx.V)
{
    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
// movs r4,#1
ctx.R4 = 1;
}
Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// mov r0,r6
ctx.R0 = ctx.R6;
// adds r1,r7,#0
{
    // GetDungeonExitReasonFromMoveOrItem receives the caller's r2 and r3, which were kept in R6
    // and R7.
    uint a = ctx.R7;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R1 = c;
}
// bl GetDungeonExitReasonFromMoveOrItem
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592953 /* 0x805B9B9 */;
Funcs.GetDungeonExitReasonFromMoveOrItem(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592952u)) return;
// The lookup result is sign-extended from its low 16 bits by shifting left then right by 16, so
// 0xFFFF becomes -1.
Cycles += CPUTiming.ROMFetch(8, 2, 2, 4, 0);
// lsls r0,r0,#16
ctx.R0 = ((uint)(ctx.R0 << 16));
// asrs r0,r0,#16
ctx.R0 = ((uint)((int)ctx.R0 >> 16));
// movs r1,#0
ctx.R1 = 0;
// str r1,[r13,#0]
sp_saved = ctx.R13;
// The six stack arguments for sub_806F370_Async are 0, 0, the sign-extended lookup result, 0, R8
// (1 on this path) and 0. The registers carry the caller's r0 twice, R4 and 0.
Write32(sp_saved + 0, ctx.R1);
ctx.R13 = sp_saved;
// str r1,[r13,#4]
sp_saved = ctx.R13;
Write32(sp_saved + 4, ctx.R1);
ctx.R13 = sp_saved;
// str r0,[r13,#8]
sp_saved = ctx.R13;
Write32(sp_saved + 8, ctx.R0);
ctx.R13 = sp_saved;
// str r1,[r13,#0x0C]
sp_saved = ctx.R13;
Write32(sp_saved + 12, ctx.R1);
ctx.R13 = sp_saved;
// mov r0,r8
ctx.R0 = ((uint)(ctx.R8));
// str r0,[r13,#0x10]
sp_saved = ctx.R13;
Write32(sp_saved + 16, ctx.R0);
ctx.R13 = sp_saved;
// str r1,[r13,#0x14]
sp_saved = ctx.R13;
Write32(sp_saved + 20, ctx.R1);
ctx.R13 = sp_saved;
// mov r0,r5
ctx.R0 = ctx.R5;
// mov r1,r5
ctx.R1 = ctx.R5;
// adds r2,r4,#0
{
    uint a = ctx.R4;
    uint b = 0U;
    uint c = (uint)(a + b);
    ctx.C = ((c) < (a));
    ctx.V = ((int)((((a) ^ (c)) & ((b) ^ (c))))) < 0;
    ctx.R2 = c;
}
// movs r3,#0
{
    uint c = 0U;
    ctx.N = ((int)(c)) < 0;
    ctx.Z = ((uint)(c)) == 0;
    ctx.R3 = c;
}
// bl sub_806F370
Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134592985 /* 0x805B9D9 */;
// During an unwind, if execution cannot resume at 0x805B9D8, the routine returns at once without
// its epilogue.
Funcs.sub_806F370_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134592984u)) return;
}
}
// All paths rejoin here, and R0 takes R8, which is 0 or 1.
Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
// mov r0,r8
ctx.R0 = ((uint)(ctx.R8));
// add r13,#24
ctx.R13 = ctx.R13 + 24;
// pop {r3}
    {
        uint sp = ctx.R13;
        uint sp_read = sp;
        ctx.R3 = Read32(sp_read + 0, 3169893616);
        ctx.R13 = sp + 4;
        // The R8 value saved at entry is restored through R3, and R3 keeps a copy of it.
        ctx.R8 = ((uint)(ctx.R3));
    }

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
        // range 0x805B96A–0x805B9E6 raises a JumpError.
        if ((target & ~1u) != returnAddress)
        {
            if ((target & ~1u) >= 134592874 && (target & ~1u) < 134592998)
                throw Recomp.JumpError("StruggleMoveAction", 134592996, target);
            Recomp.IndirectJump(ctx, target);
        }
        return;
    }

                }
            }
        }

    }
}
