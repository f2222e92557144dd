/*
 * Adds an amount to one byte of an entity's data, caps the sum at 0xff, and logs one of two
 * messages depending on whether the byte went up. R0, R1 and R2 arrive as a value passed on to the
 * message call, the entity and the amount, and are kept in R6, R4 and R5. The prologue saves those
 * registers and R14 on the emulated stack. The byte update and messages run only when
 * EntityIsValid returns a nonzero low byte. The epilogue pops the saved R14 into R0 and either
 * returns to the C# caller or hands the address to IndirectJump.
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
        public static void RaiseAtkStatTarget(RecompContext ctx) {
            uint originalReturnAddress = ctx.R14 & ~1u; // Original function's return address.
            Cycles += ROMFetch(5, 1, 1, 0, 0);
            // Pending scheduler events are serviced once Cycles reaches NextEvent, before any
            // emulated register or memory is touched.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
// Pushes R4, R5, R6 and R14 at ascending addresses below R13, so the epilogue finds them at sp,
// sp+4, sp+8 and sp+12.
uint sp = ctx.R13;
sp -= 16;
Write32(sp + 0, ctx.R4);
Write32(sp + 4, ctx.R5);
Write32(sp + 8, ctx.R6);
Write32(sp + 12, ctx.R14);
Cycles -= SequentialSaving(sp, 4);
ctx.R13 = sp;
// R4 to R6 are callee-saved under the ARM calling convention, so the entity, the amount and the
// incoming R0 survive the calls below.
ctx.R6 = ctx.R0;
ctx.R4 = ctx.R1;
ctx.R5 = ctx.R2;
// movs r0, r4
// NOTE: The original instruction sets the flags.
{
    uint op1 = ctx.R4;
    uint op2 = 0u;
    uint result = op1 + op2;
    // With a zero second operand the carry and overflow tests can never be true, so this copy
    // clears C and V and sets N and Z from the copied value.
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < op1;
    ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
    ctx.R0 = result;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
// R14 gets the return address with bit 0 set to mark Thumb state; the resume check below uses the
// same address with that bit cleared.
ctx.R14 = 0x80793bf;
Funcs.EntityIsValid(ctx);
// If IsUnwinding is set and TryResumeAt rejects the point after the call, the method returns at
// once without its epilogue, leaving the pushed words on the emulated stack.
if (IsUnwinding && !TryResumeAt(0x80793be))
    return;
Cycles += ROMFetch(3, 0, 0, 0, 0);
// Shifting left by 24 keeps only the low byte of EntityIsValid's result, so a result such as 0x100
// counts as zero.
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
    // Valid entity: the message text is prepared with R0 = 0x202df98, R1 = entity and R2 = 0.
    Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
    // ldr r0, =0x202df98
    ctx.R0 = 0x202df98;
    // movs r1, r4
    {
        uint op1 = ctx.R4;
        uint op2 = 0u;
        uint result = op1 + op2;
        // Only C and V are set here because the following movs overwrites N and Z.
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R1 = result;
    }
    // movs r2, #0x0
    ctx.N = false;
    ctx.Z = true;
    ctx.R2 = 0x0;
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x80793cf;
    Funcs.SubstitutePlaceholderStringTags(ctx);
    if (IsUnwinding && !TryResumeAt(0x80793ce))
        return;
    Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
    // ldr r0, [r4, #0x70]
    ctx.R0 = Word(ctx.R4 + 0x70, 0x7d087d08);
    ctx.R1 = ctx.R0;
    // ldrb r0, [r1, #0x14]
    ctx.R0 = Read8(ctx.R1 + 0x14, 0x19501950);
    // R2 keeps the old byte for the compare after the store.
    ctx.R2 = ctx.R0;
    // adds r0, r2, r5
    ctx.R0 = ctx.R2 + ctx.R5;
    // cmp r0, #0xfe
    {
        uint op1 = ctx.R0;
        uint op2 = 0xfeu;
        uint result = op1 - op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.V = (int)((op1 ^ op2) & (op1 ^ result)) < 0;
    }
    // Signed test against 0xfe: sums up to 0xfe are stored as they are, larger ones become 0xff.
    // Example: old 0xfe plus 5 gives 0x103, stored as 0xff; old 0x0a plus 3 gives 0x0d. A sum that
    // is negative as a signed int also takes this path, and only its low byte is stored.
    if (ctx.Z || ctx.N != ctx.V) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        ctx.R0 = 0xff;
    }
    Cycles += ROMFetch(3, 1, 1, 0, 0);
    // strb r0, [r1, #0x14]
    Write8(ctx.R1 + 0x14, (byte)ctx.R0);
    // lsls r0, r0, #0x18
    ctx.R0 <<= 24;
    // lsrs r0, r0, #0x18
    ctx.R0 >>= 24;
    // cmp r2, r0
    ctx.C = ctx.R2 >= ctx.R0;
    // C is set when old >= new unsigned, meaning no rise: old 0xff plus 1 clamps to 0xff and shows
    // the message read from 0x80fc360. A zero amount gives the same result.
    if (ctx.C) {
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        // ldr r0, =0x80fc360
        ctx.R0 = 0x80fc360;
        ctx.R2 = Word(ctx.R0, 0x1c211c21);
        // mov r0, r6
        ctx.R0 = ctx.R6;
        // movs r1, r4
        // NOTE: The original instruction sets the flags.
        {
            uint op1 = ctx.R4;
            uint op2 = 0u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8079411;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(0x8079410))
            return;
    } else {
        // The byte rose: sub_8041E60 runs with the entity, then the message word read from
        // 0x80fc33c is shown with the same R0 and R1.
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // movs r0, r4
        // NOTE: The original instruction sets the flags.
        {
            uint op1 = ctx.R4;
            uint op2 = 0u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R0 = result;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80793ef;
        Funcs.sub_8041E60(ctx);
        if (IsUnwinding && !TryResumeAt(0x80793ee))
            return;
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        // ldr r0, =0x80fc33c
        ctx.R0 = 0x80fc33c;
        ctx.R2 = Word(ctx.R0, 0x1c211c21);
        // mov r0, r6
        ctx.R0 = ctx.R6;
        // movs r1, r4
        // NOTE: The original instruction sets the flags.
        {
            uint op1 = ctx.R4;
            uint op2 = 0u;
            uint result = op1 + op2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < op1;
            ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
            ctx.R1 = result;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80793fb;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(0x80793fa))
            return;
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    // Both branches meet here, so UpdateStatusIconFlags runs with the entity for every valid
    // entity.
    Cycles += ROMFetch(3, 0, 0, 0, 0);
    // movs r0, r4
    // NOTE: The original instruction sets the flags.
    {
        uint op1 = ctx.R4;
        uint op2 = 0u;
        uint result = op1 + op2;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = result < op1;
        ctx.V = (int)((op1 ^ result) & (op2 ^ result)) < 0;
        ctx.R0 = result;
    }
    Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8079417;
    Funcs.UpdateStatusIconFlags(ctx);
    if (IsUnwinding && !TryResumeAt(0x8079416))
        return;
}
// Restores R4 to R6 from their prologue slots, then pops the saved R14 into R0 as the jump target.
Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
sp = ctx.R13;
ctx.R4 = Read32(sp, 0x47004700);
ctx.R5 = Read32(sp + 4, 0x47004700);
ctx.R6 = Read32(sp + 8, 0x47004700);
Cycles -= SequentialSaving(sp, 3);
ctx.R13 = sp + 12;
sp = ctx.R13;
ctx.R0 = Read32(sp, 0xc360c360);
ctx.R13 = sp + 4;
uint jumpAddress = ctx.R0;
Cycles += JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
// A target equal to originalReturnAddress simply returns. Otherwise the unsigned subtraction tests
// 0x80793b2 <= target < 0x8079420 in one compare; such a target throws JumpError, and any other
// goes to IndirectJump.
if ((jumpAddress & ~1u) != originalReturnAddress) {
    if ((jumpAddress & ~1u) - 0x80793b2 < 0x6eu) {
        throw JumpError("RaiseAtkStatTarget", 0x807941a, jumpAddress);
    }
    IndirectJump(ctx, jumpAddress);
}
        }
    }
}
}
