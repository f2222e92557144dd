/*
 * Adds an amount to a byte in each of four 8-byte entries reached through an entity, caps each sum
 * at the value GetMoveBasePP returns, and logs one of two messages. R0, R1 and R2 arrive as a
 * value passed on to the message calls, the entity and the amount, and are kept in R10, R6 and R9.
 * R8 starts at 0 and becomes 1 once any entry is written. That flag chooses the message and
 * whether sub_8041E4C runs. The prologue saves R4 to R7 and R14, then R8 to R10, and reserves two
 * local words; the epilogue releases them in reverse order.
 */
using LibRecomp;
using System;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        public static void RestorePPTarget(RecompContext ctx) {
            uint originalReturnAddress = ctx.R14 & ~1u; // Original function's return address.
            Cycles += ROMFetch(10, 2, 2, 0, 0);
            // Scheduler events are serviced before any emulated state is changed.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
// Thumb push accepts only low registers and R14, so R8 to R10 are first copied into R5 to R7 and
// pushed as a second block of three words.
uint sp = ctx.R13;
sp -= 20;
Write32(sp + 0, ctx.R4);
Write32(sp + 4, ctx.R5);
Write32(sp + 8, ctx.R6);
Write32(sp + 12, ctx.R7);
Write32(sp + 16, ctx.R14);
Cycles -= SequentialSaving(sp, 5);
ctx.R13 = sp;
ctx.R7 = ctx.R10;
ctx.R6 = ctx.R9;
ctx.R5 = ctx.R8;
sp = ctx.R13;
sp -= 12;
Write32(sp + 0, ctx.R5);
Write32(sp + 4, ctx.R6);
Write32(sp + 8, ctx.R7);
Cycles -= SequentialSaving(sp, 3);
ctx.R13 = sp;
// Two local words: sp+0 holds the entry's current value and sp+4 its base value during each pass.
ctx.R13 -= 8;
ctx.R10 = ctx.R0;
ctx.R6 = ctx.R1;
ctx.R9 = ctx.R2;
// mov r0, #0x0
ctx.R0 = 0;
// R8 is the changed flag and must be cleared before the loop.
ctx.R8 = ctx.R0;
// movs r0, r6
// NOTE: The original instruction sets the flags.
{
    uint op1 = ctx.R6;
    uint op2 = 0u;
    uint result = op1 + op2;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < op1;
    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
    ctx.R0 = result;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x8079315;
Funcs.EntityIsValid(ctx);
// An unwinding callee whose resume point TryResumeAt rejects makes this method return at once,
// without its epilogue.
if (IsUnwinding && !TryResumeAt(0x8079314))
    return;
Cycles += ROMFetch(3, 0, 0, 0, 0);
// Only the low byte of EntityIsValid's result counts. If it is zero, the loop, messages and status
// update are all skipped.
ctx.R0 <<= 24;
// cmp r0, #0x0
{
    uint op1 = ctx.R0;
    uint op2 = 0u;
    uint result = op1 - op2;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = op1 >= op2;
    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
}
if (ctx.Z) {
    Cycles += ROMFetch(1, 1, 0, 0, 0);
} else {
    // The first entry starts 0x8c << 1 = 0x118 bytes past the pointer stored at entity + 0x70.
    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
    ctx.R0 = Word(ctx.R6 + 0x70, 0x490049);
    // movs r1, #0x8c
    ctx.R1 = 0x8c;
    // lsls r1, r1, #0x1
    ctx.R1 <<= 1;
    ctx.R4 = ctx.R0 + ctx.R1;
    // R5 moves in step with R4 and is the entry address passed to GetMoveBasePP.
    ctx.R5 = ctx.R4;
    // R7 counts down from 3, and the loop ends only when it goes below zero. It therefore runs
    // four passes, over entries at offsets 0x118, 0x120, 0x128 and 0x130.
    ctx.R7 = 0x3;
    while (true) {
        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        // Events are checked on every pass, not only on entry.
        if (Cycles >= NextEvent) {
            HandleEvents(ctx);
        }
        // ldrb r1, [r4, #0x0]
        ctx.R1 = Read8(ctx.R4, 0x40084008);
        // movs r0, #0x1
        ctx.R0 = 0x1;
        // ands r0, r1
        ctx.R0 &= ctx.R1;
        // cmp r0, #0x0
        ctx.Z = ctx.R0 == 0u;
        // If bit 0 of the entry's first byte is clear, the entry is skipped and R8 is unchanged.
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += 1 + ROMFetch(2, 0, 1, 1, 1);
            // ldrb r0, [r4, #0x4]
            ctx.R0 = Read8(ctx.R4 + 0x4, 0x1c281c28);
            // The current byte at entry + 4 goes to the local at sp+0, because R0 to R3 are not
            // preserved across the call.
            Write32(ctx.R13 + 0, ctx.R0);
            // movs r0, r5
            // NOTE: The original instruction sets the flags.
            {
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < op1;
                ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
                ctx.R0 = result;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807933b;
            Funcs.GetMoveBasePP(ctx);
            if (IsUnwinding && !TryResumeAt(0x807933a))
                return;
            Cycles += 2 + ROMFetch(1, 1, 1, 2, 0);
            // The base value is kept at sp+4, and both locals are reloaded for the compare.
            Write32(ctx.R13 + 4, ctx.R0);
            ctx.R1 = Word(ctx.R13, 0x42814281);
            ctx.R0 = Word(ctx.R13 + 4, 0xda0cda0c);
            // cmp r1, r0
            {
                uint op1 = ctx.R1;
                uint op2 = ctx.R0;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
            }
            // Signed compare: when current >= base, the entry is left alone and R8 is not set.
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Below the base, the amount in R9 is added and the sum is written back to sp+0.
                Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = Word(ctx.R13, 0x90009000);
                ctx.R0 += ctx.R9;
                Write32(ctx.R13 + 0, ctx.R0);
                ctx.R1 = Word(ctx.R13, 0x42814281);
                ctx.R0 = Word(ctx.R13 + 4, 0xdd01dd01);
                // cmp r1, r0
                {
                    uint op1 = ctx.R1;
                    uint op2 = ctx.R0;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
                }
                // A sum above the base is replaced by the base. Example: current 5, base 20,
                // amount 10 stores 15; amount 30 gives 35, stored as 20.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Word(ctx.R13 + 4, 0x98009800);
                    Write32(ctx.R13, ctx.R0);
                }
                // Only the low byte of the result is written to entry + 4, and R8 is set to 1 to
                // record that an entry changed.
                Cycles += 1 + ROMFetch(1, 0, 1, 1, 1);
                // ldr r0, [sp, #0x0]
                ctx.R0 = Word(ctx.R13, 0x20012001);
                // strb r0, [r4, #0x4]
                Write8(ctx.R4 + 0x4, (byte)ctx.R0);
                ctx.R0 = 0x1;
                ctx.R8 = ctx.R0;
            }
        }
        // Steps R4 and R5 to the next 8-byte entry and decrements the counter.
        Cycles += ROMFetch(5, 0, 0, 0, 0);
        // adds r4, #0x8
        ctx.R4 += 0x8;
        // adds r5, #0x8
        ctx.R5 += 0x8;
        // subs r7, #0x1
        ctx.R7 -= 0x1;
        // cmp r7, #0x0
        {
            uint op1 = ctx.R7;
            uint op2 = 0u;
            uint result = op1 - op2;
            ctx.N = (int)result < 0;
            ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
        }
        // The loop breaks once R7 is negative, after the pass where it drops from 0 to -1.
        if (ctx.N != ctx.V) {
            break;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // mov r1, r8
    ctx.R1 = ctx.R8;
    // cmp r1, #0x0
    ctx.Z = ctx.R1 == 0u;
    // No entry changed: the message word read from 0x80fdbf0 is shown with R0 = incoming R0 and R1
    // = entity.
    if (ctx.Z) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        // ldr r0, =0x80fdbf0
        ctx.R0 = 0x80fdbf0;
        ctx.R2 = Word(ctx.R0, 0x1c311c31);
        // mov r0, r10
        ctx.R0 = ctx.R10;
        // movs r1, r6
        // NOTE: The original instruction sets the flags.
        {
            uint op1 = ctx.R6;
            uint op2 = 0u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8079395;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(0x8079394))
            return;
    } else {
        // At least one entry changed: sub_8041E4C runs with the entity, then the message word read
        // from 0x80fdbd0 is shown.
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // movs r0, r6
        // NOTE: The original instruction sets the flags.
        {
            uint op1 = ctx.R6;
            uint op2 = 0u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R0 = result;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8079375;
        Funcs.sub_8041E4C(ctx);
        if (IsUnwinding && !TryResumeAt(0x8079374))
            return;
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        // ldr r0, =0x80fdbd0
        ctx.R0 = 0x80fdbd0;
        ctx.R2 = Word(ctx.R0, 0x1c311c31);
        // mov r0, r10
        ctx.R0 = ctx.R10;
        // movs r1, r6
        // NOTE: The original instruction sets the flags.
        {
            uint op1 = ctx.R6;
            uint op2 = 0u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8079381;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(0x8079380))
            return;
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    // Both paths meet, so UpdateStatusIconFlags runs with the entity whenever it was valid.
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // movs r0, r6
    // NOTE: The original instruction sets the flags.
    {
        uint op1 = ctx.R6;
        uint op2 = 0u;
        uint result = op1 + op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R0 = result;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x807939b;
    Funcs.UpdateStatusIconFlags(ctx);
    if (IsUnwinding && !TryResumeAt(0x807939a))
        return;
}
// Drops the two locals, then pops the saved R8 to R10 through R3 to R5, since Thumb pop fills only
// low registers.
Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
ctx.R13 += 0x8;
sp = ctx.R13;
ctx.R3 = Read32(sp, 0x46a146a1);
ctx.R4 = Read32(sp + 4, 0x46a146a1);
ctx.R5 = Read32(sp + 8, 0x46a146a1);
Cycles -= SequentialSaving(sp, 3);
ctx.R13 = sp + 12;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
ctx.R10 = ctx.R5;
sp = ctx.R13;
// Restores R4 to R7 from the first push, then the saved R14 is popped into R0 as the jump target.
ctx.R4 = Read32(sp, 0x47004700);
ctx.R5 = Read32(sp + 4, 0x47004700);
ctx.R6 = Read32(sp + 8, 0x47004700);
ctx.R7 = Read32(sp + 12, 0x47004700);
Cycles -= SequentialSaving(sp, 4);
ctx.R13 = sp + 16;
sp = ctx.R13;
ctx.R0 = Read32(sp, 0x0);
ctx.R13 = sp + 4;
uint jumpAddress = ctx.R0;
Cycles += JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
// A target equal to originalReturnAddress returns normally. A target in 0x80792fa <= target <
// 0x80793b0 throws JumpError, and any other goes to IndirectJump.
if ((jumpAddress & ~1u) != originalReturnAddress) {
    if ((jumpAddress & ~1u) - 0x80792fa < 0xb6u) {
        throw JumpError("RestorePPTarget", 0x80793a8, jumpAddress);
    }
    IndirectJump(ctx, jumpAddress);
}
        }
    }
}
}
