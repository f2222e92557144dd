/*
 * Implements seven move-effect handlers that run against an emulated ARM register context. Each
 * one saves callee-saved registers and the link register to the emulated stack at R13, and sets up
 * R0–R3 (and sometimes one stack slot) from its inputs and fixed values. It then calls one or more
 * Funcs helpers, pops the saved registers and leaves through the popped link value. Every step
 * charges cycles to Scheduler.Cycles through CPUTiming, and each entry runs HandleEvents once the
 * count reaches Scheduler.NextEvent. After each helper call, a set IsUnwinding flag makes the
 * method return at once unless TryResumeAt accepts that call's return point. Every handler except
 * DigMoveAction returns 1 in R0; DigMoveAction returns 0 or 1 depending on the tile and the branch
 * taken.
 */
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static System.MathF;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

#pragma warning disable CS0108
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604
#pragma warning disable CS0219
#pragma warning disable CS0162
#pragma warning disable CS0164
#pragma warning disable CS0168

namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Calls CalculateStatusTurns with the second input in R0, a fixed address in R1 and R2 = 1. It
/// then passes that result as R2, with R3 = 1, to SleepStatusTarget along with both inputs.
/// </summary>
public static void BasicSleepMoveAction(RecompContext ctx) {
    // Clearing bit 0 drops the Thumb flag from the link value, e.g. 0x8057709 becomes 0x8057708,
    // so it can be compared with the popped target at the end.
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
    // Pending events are serviced only here at entry, once the charged cycles reach the next
    // scheduled event.
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        HandleEvents(ctx);
    }
    uint tmp;
    uint addr;
    tmp = ctx.R13;
    addr = tmp - 12;
    // R4, R5 and R14 go to ascending addresses below the old stack top, and the pops at the end
    // read them back in the same order.
    Write32(addr + 0, ctx.R4);
    Write32(addr + 4, ctx.R5);
    Write32(addr + 8, ctx.R14);
    // Subtracts a discount for the three stores being sequential accesses, computed from the start
    // address and the word count.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
    ctx.R13 = tmp - 12;
    // The first input moves to R5 and the second to R4, so both survive the helper call, which may
    // overwrite R0–R3.
    ctx.R5 = ctx.R0;
    ctx.R4 = ctx.R1;
    { /* ldr r1, =0x80F4E74 */ ctx.R1 = 0x80F4E74; }
    { /* add r0, r4, #0 */ uint a = ctx.R4; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R0 = result; }
    { /* mov r2, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R2 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Sets R14 to the return point with bit 0 set: 179076*2 = 0x57708, and adding 0x8000001 gives
    // 0x8057709, which matches the address passed to TryResumeAt below.
    ctx.R14 = 179076 * 2 + 0x8000001;
    Funcs.CalculateStatusTurns(ctx);
    // If the callee leaves the scheduler unwinding, the method exits at once unless TryResumeAt
    // accepts 0x8057708 as this call's resume point.
    if (IsUnwinding && !TryResumeAt(0x8057708)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
    // The turn count returned in R0 becomes the third argument, and the first two arguments are
    // restored from R5 and R4.
    ctx.R2 = ctx.R0;
    ctx.R0 = ctx.R5;
    { /* add r1, r4, #0 */ uint a = ctx.R4; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R1 = result; }
    { /* mov r3, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179082 * 2 + 0x8000001;
    Funcs.SleepStatusTarget(ctx);
    if (IsUnwinding && !TryResumeAt(0x8057714)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    { /* mov r0, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
    { /* pop {r4-r5} */ tmp = ctx.R13; addr = tmp; ctx.R4 = Read32(addr, 0x47084708u); ctx.R5 = Read32(addr + 4, 0x47084708u); ctx.R13 = ctx.R13 + 8; Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2); }
    { /* pop {r1} */ tmp = ctx.R13; addr = tmp; ctx.R1 = Read32(addr, 0x4E744E74u); ctx.R13 = ctx.R13 + 4; }
    {
        // R1 holds the popped link value; bit 0 is passed to JumpCycles as the Thumb-state flag.
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        // A target equal to the caller's return address means a plain return to the C# caller; any
        // other target must be dispatched through IndirectJump.
        if ((target & ~1U) != returnAddress) {
            // A target inside this method's own address span cannot be entered partway through, so
            // it raises JumpError with the method name and the address of the returning
            // instruction.
            if ((target & ~1U) >= 0x80576FAu && (target & ~1U) < 0x8057720u) {
                throw JumpError("BasicSleepMoveAction", 0x805771Au, target);
            }
            IndirectJump(ctx, target);
        }
    }
}
/// <summary>
/// Same shape as BasicSleepMoveAction, but R1 holds a different fixed address for
/// CalculateStatusTurns and the second call goes to NightmareStatusTarget. R3 is not set before
/// that call, so it holds whatever CalculateStatusTurns left there.
/// </summary>
public static void NightmareMoveAction(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        HandleEvents(ctx);
    }
    uint tmp;
    uint addr;
    tmp = ctx.R13;
    addr = tmp - 12;
    Write32(addr + 0, ctx.R4);
    Write32(addr + 4, ctx.R5);
    Write32(addr + 8, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
    ctx.R13 = tmp - 12;
    ctx.R5 = ctx.R0;
    ctx.R4 = ctx.R1;
    { /* ldr r1, =0x80F4E78 */ ctx.R1 = 0x80F4E78; }
    { /* add r0, r4, #0 */ uint a = ctx.R4; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R0 = result; }
    { /* mov r2, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R2 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // 179096*2 = 0x57730, so R14 = 0x8057731, the resume address below with bit 0 set.
    ctx.R14 = 179096 * 2 + 0x8000001;
    Funcs.CalculateStatusTurns(ctx);
    if (IsUnwinding && !TryResumeAt(0x8057730)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R2 = ctx.R0;
    ctx.R0 = ctx.R5;
    { /* add r1, r4, #0 */ uint a = ctx.R4; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R1 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // 179101*2 = 0x5773A, giving R14 = 0x805773B to match TryResumeAt(0x805773A).
    ctx.R14 = 179101 * 2 + 0x8000001;
    Funcs.NightmareStatusTarget(ctx);
    if (IsUnwinding && !TryResumeAt(0x805773A)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    { /* mov r0, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
    { /* pop {r4-r5} */ tmp = ctx.R13; addr = tmp; ctx.R4 = Read32(addr, 0x47084708u); ctx.R5 = Read32(addr + 4, 0x47084708u); ctx.R13 = ctx.R13 + 8; Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2); }
    { /* pop {r1} */ tmp = ctx.R13; addr = tmp; ctx.R1 = Read32(addr, 0u); ctx.R13 = ctx.R13 + 4; }
    {
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1U) != returnAddress) {
            if ((target & ~1U) >= 0x8057722u && (target & ~1U) < 0x8057748u) {
                throw JumpError("NightmareMoveAction", 0x8057740u, target);
            }
            IndirectJump(ctx, target);
        }
    }
}
/// <summary>
/// Reads a signed halfword from a table at a fixed address, indexed by the low byte of
/// GetApparentWeather's result. It passes that value as R2 to HealTargetHP, along with both inputs,
/// R3 = 0 and a stack argument of 1.
/// </summary>
public static void MorningSunMoveAction(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 3, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        HandleEvents(ctx);
    }
    uint tmp;
    uint addr;
    tmp = ctx.R13;
    addr = tmp - 16;
    Write32(addr + 0, ctx.R4);
    Write32(addr + 4, ctx.R5);
    Write32(addr + 8, ctx.R6);
    Write32(addr + 12, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
    // Below the four pushed words, 4 more bytes are reserved as the outgoing stack-argument slot
    // that is filled before HealTargetHP.
    ctx.R13 = tmp - 16;
    { /* sub r13, r13, #4 */ ctx.R13 = ctx.R13 - 4u; }
    // The first input is kept in R5 and the second in R6; R0 still holds the first input when
    // GetApparentWeather is called.
    ctx.R5 = ctx.R0;
    { /* add r6, r1, #0 */ uint a = ctx.R1; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R6 = result; }
    { /* ldr r4, =0x80F502A */ ctx.R4 = 0x80F502A; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179115 * 2 + 0x8000001;
    Funcs.GetApparentWeather(ctx);
    if (IsUnwinding && !TryResumeAt(0x8057756)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
    // Shifting left 24 and then right 23 keeps only the low byte and doubles it. A result of 3
    // becomes 0x03000000 and then 6, the byte offset of entry 3 in the halfword table at R4.
    ctx.R0 = unchecked(ctx.R0 << 24);
    ctx.R0 = unchecked(ctx.R0 >> 23);
    ctx.R0 = unchecked(ctx.R0 + ctx.R4);
    ctx.R1 = 0;
    // R1 is zero, so the address is R0 alone; SignedHalfword sign-extends the 16-bit entry into
    // R2.
    ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 0x90009000u);
    { /* mov r0, #1 */ ctx.R0 = 1u; }
    // Stores 1 in the reserved slot at the stack top as the fifth argument to HealTargetHP.
    Write32(ctx.R13, ctx.R0);
    ctx.R0 = ctx.R5;
    { /* add r1, r6, #0 */ uint a = ctx.R6; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R1 = result; }
    { /* mov r3, #0 */ uint result = 0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179127 * 2 + 0x8000001;
    Funcs.HealTargetHP(ctx);
    if (IsUnwinding && !TryResumeAt(0x805776E)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
    { /* mov r0, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
    { /* add r13, r13, #4 */ ctx.R13 = ctx.R13 + 4; }
    { /* pop {r4-r6} */ tmp = ctx.R13; addr = tmp; ctx.R4 = Read32(addr, 0x47084708u); ctx.R5 = Read32(addr + 4, 0x47084708u); ctx.R6 = Read32(addr + 8, 0x47084708u); ctx.R13 = ctx.R13 + 12; Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3); }
    { /* pop {r1} */ tmp = ctx.R13; addr = tmp; ctx.R1 = Read32(addr, 0x502A502Au); ctx.R13 = ctx.R13 + 4; }
    {
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1U) != returnAddress) {
            if ((target & ~1U) >= 0x805774Au && (target & ~1U) < 0x805777Cu) {
                throw JumpError("MorningSunMoveAction", 0x8057776u, target);
            }
            IndirectJump(ctx, target);
        }
    }
}
/// <summary>
/// Pushes only the link register, because no input is needed after the call; R0–R3 reach
/// VitalThrowStatusTarget exactly as they arrived.
/// </summary>
public static void VitalThrowMoveAction(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        HandleEvents(ctx);
    }
    uint tmp;
    uint addr;
    tmp = ctx.R13;
    Write32(tmp - 4, ctx.R14);
    ctx.R13 = tmp - 4;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179137 * 2 + 0x8000001;
    Funcs.VitalThrowStatusTarget(ctx);
    if (IsUnwinding && !TryResumeAt(0x8057782)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    { /* mov r0, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
    { /* pop {r1} */ tmp = ctx.R13; addr = tmp; ctx.R1 = Read32(addr, 0xB5F0B5F0u); ctx.R13 = ctx.R13 + 4; }
    {
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1U) != returnAddress) {
            if ((target & ~1U) >= 0x805777Eu && (target & ~1U) < 0x8057788u) {
                throw JumpError("VitalThrowMoveAction", 0x8057786u, target);
            }
            IndirectJump(ctx, target);
        }
    }
}
/// <summary>
/// Returns 1 only when the tile found for the first input passes IsTileGround and its first
/// halfword has low two bits equal to 1. In that case it runs HandleDamagingMove and sub_8079764 if
/// MoveMatchesBideClassStatus is nonzero, or else SetChargeStatusTarget with 0xA. In every other
/// case it shows a message and returns 0.
/// </summary>
public static void DigMoveAction(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(10, 2, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        HandleEvents(ctx);
    }
    uint tmp;
    uint addr;
    tmp = ctx.R13;
    addr = tmp - 20;
    Write32(addr + 0, ctx.R4);
    Write32(addr + 4, ctx.R5);
    Write32(addr + 8, ctx.R6);
    Write32(addr + 12, ctx.R7);
    // Pushes R4–R7 and R14; R8 and R9 cannot be pushed directly, so they are copied into R6/R7 and
    // pushed as a second pair below.
    Write32(addr + 16, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
    ctx.R13 = tmp - 20;
    { /* mov r7, r9 */ ctx.R7 = ctx.R9; }
    { /* mov r6, r8 */ ctx.R6 = ctx.R8; }
    tmp = ctx.R13;
    addr = tmp - 8;
    Write32(addr + 0, ctx.R6);
    Write32(addr + 4, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
    ctx.R13 = tmp - 8;
    { /* sub r13, r13, #4 */ ctx.R13 = ctx.R13 - 4u; }
    // The four inputs are kept as R4 = R0, R7 = R1, R6 = R2 and R8 = R3, so all of them survive
    // the helper calls.
    ctx.R4 = ctx.R0;
    ctx.R7 = ctx.R1;
    ctx.R6 = ctx.R2;
    ctx.R8 = ctx.R3;
    { /* mov r0, #0 */ ctx.R0 = 0u; }
    // R9 holds the return value; it starts at 0 and becomes 1 only on the dig path.
    ctx.R9 = ctx.R0;
    { /* add r0, r4, #0 */ uint a = ctx.R4; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R0 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179154 * 2 + 0x8000001;
    Funcs.GetTileAtEntitySafe(ctx);
    if (IsUnwinding && !TryResumeAt(0x80577A4)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    { /* add r5, r0, #0 */ uint a = ctx.R0; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R5 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179157 * 2 + 0x8000001;
    // IsTileGround receives the tile pointer in R0, while R5 keeps a copy for the halfword read.
    Funcs.IsTileGround(ctx);
    if (IsUnwinding && !TryResumeAt(0x80577AA)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Only the low byte of the result is tested, so a result of 0x100 counts as false.
    ctx.R0 = unchecked(ctx.R0 << 24);
    ctx.Z = ctx.R0 == 0;
    bool canDig = false;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        // Reads the tile's first halfword; masking with 3 and comparing with 1 accepts values such
        // as 1, 5 or 9 and rejects 0, 2 or 3.
        ctx.R1 = Halfword(ctx.R5, 0x40084008u);
        { /* mov r0, #3 */ ctx.R0 = 3u; }
        ctx.R0 = ctx.R0 & ctx.R1;
        { /* cmp r0, #1 */ ctx.Z = ctx.R0 - 1u == 0; }
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            canDig = true;
        }
    }
    // Either failed test lands here, and R9 stays 0.
    if (!canDig) {
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // R2 is loaded from a word at a computed address and passed as the third argument, with R0
        // = R4 and R1 = R7.
        ctx.R0 = 518309 * 2 + 0x8000002;
        ctx.R2 = Word(ctx.R0, 0x1C391C39u);
        ctx.R0 = ctx.R4;
        { /* add r1, r7, #0 */ uint a = ctx.R7; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R1 = result; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 179171 * 2 + 0x8000001;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (IsUnwinding && !TryResumeAt(0x80577C6)) return;
        // The second charge covers the branch to the shared exit.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        ctx.R0 = ctx.R4;
        { /* add r1, r6, #0 */ uint a = ctx.R6; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R1 = result; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 179178 * 2 + 0x8000001;
        // Called with the first input in R0 and the third input in R1.
        Funcs.MoveMatchesBideClassStatus(ctx);
        if (IsUnwinding && !TryResumeAt(0x80577D4)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 = unchecked(ctx.R0 << 24);
        ctx.Z = ctx.R0 == 0;
        // A nonzero low byte selects the damaging path; zero selects SetChargeStatusTarget.
        if (!ctx.Z) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            ctx.R0 = 501683 * 2 + 0x8000002;
            ctx.R3 = Word(ctx.R0, 0x90009000u);
            ctx.R0 = ctx.R8;
            // The fourth input, kept in R8, goes into the reserved stack slot as the fifth
            // argument, with R3 loaded from a word.
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R7;
            { /* add r2, r6, #0 */ uint a = ctx.R6; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R2 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 179190 * 2 + 0x8000001;
            Funcs.HandleDamagingMove(ctx);
            if (IsUnwinding && !TryResumeAt(0x80577EC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { /* add r0, r4, #0 */ uint a = ctx.R4; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 179193 * 2 + 0x8000001;
            // Runs after HandleDamagingMove, with the first input in R0.
            Funcs.sub_8079764(ctx);
            if (IsUnwinding && !TryResumeAt(0x80577F2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The first charge covers the taken branch into this path, and the second covers the
            // block itself.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 2, 1);
            ctx.R0 = 513701 * 2 + 0x8000002;
            ctx.R0 = Word(ctx.R0, 0x1C201C20u);
            // The loaded word becomes the stack argument; R0 and R1 are both the first input, R2 =
            // 0xA and R3 = the third input.
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R4;
            { /* mov r2, #0xa */ ctx.R2 = 0xAu; }
            { /* add r3, r6, #0 */ uint a = ctx.R6; uint b = 0u; uint result = unchecked(a + b); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < a; ctx.V = (int)((a ^ result) & (b ^ result)) < 0; ctx.R3 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 179205 * 2 + 0x8000001;
            Funcs.SetChargeStatusTarget(ctx);
            if (IsUnwinding && !TryResumeAt(0x805780A)) return;
        }
        // Both the damaging and the charge path join here and set R9 to 1.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        { /* mov r0, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
        ctx.R9 = ctx.R0;
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
    // The result moves to R0 before R8/R9 are restored, because the restore overwrites R9.
    ctx.R0 = ctx.R9;
    { /* add r13, r13, #4 */ ctx.R13 = ctx.R13 + 4; }
    { /* pop {r3-r4} */ tmp = ctx.R13; addr = tmp; ctx.R3 = Read32(addr, 0x46A146A1u); ctx.R4 = Read32(addr + 4, 0x46A146A1u); ctx.R13 = ctx.R13 + 8; Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2); }
    // The pair pushed last is popped first into R3/R4 and moved back to R8/R9, and only then are
    // R4–R7 restored; this must mirror the push order.
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    { /* pop {r4-r7} */ tmp = ctx.R13; addr = tmp; ctx.R4 = Read32(addr, 0x47084708u); ctx.R5 = Read32(addr + 4, 0x47084708u); ctx.R6 = Read32(addr + 8, 0x47084708u); ctx.R7 = Read32(addr + 12, 0x47084708u); ctx.R13 = ctx.R13 + 16; Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4); }
    { /* pop {r1} */ tmp = ctx.R13; addr = tmp; ctx.R1 = Read32(addr, 0u); ctx.R13 = ctx.R13 + 4; }
    {
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1U) != returnAddress) {
            // The checked span, 0x805778A up to 0x8057824, covers this whole method.
            if ((target & ~1U) >= 0x805778Au && (target & ~1U) < 0x8057824u) {
                throw JumpError("DigMoveAction", 0x805781Cu, target);
            }
            IndirectJump(ctx, target);
        }
    }
}
/// <summary>
/// Passes R0/R1 through unchanged, loads R2 from a word at a computed address, sets R3 = 1 and
/// calls LowerHitChanceStat; it returns 1.
/// </summary>
public static void SweetScentMoveAction(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        HandleEvents(ctx);
    }
    uint tmp;
    uint addr;
    tmp = ctx.R13;
    Write32(tmp - 4, ctx.R14);
    ctx.R13 = tmp - 4;
    ctx.R2 = 537895 * 2 + 0x8000002;
    // The word read at the address computed on the previous line becomes the third argument.
    ctx.R2 = Word(ctx.R2, 0xF01FF01Fu);
    { /* mov r3, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179224 * 2 + 0x8000001;
    Funcs.LowerHitChanceStat(ctx);
    if (IsUnwinding && !TryResumeAt(0x8057830)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
    { /* mov r0, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
    { /* pop {r1} */ tmp = ctx.R13; addr = tmp; ctx.R1 = Read32(addr, 0u); ctx.R13 = ctx.R13 + 4; }
    {
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1U) != returnAddress) {
            if ((target & ~1U) >= 0x8057826u && (target & ~1U) < 0x805783Cu) {
                throw JumpError("SweetScentMoveAction", 0x8057834u, target);
            }
            IndirectJump(ctx, target);
        }
    }
}
/// <summary>
/// Reserves a stack slot holding 1 as the fifth argument, loads R2 from a word and sets R3 = 0x80.
/// It then calls ApplyOffensiveStatMultiplier with R0/R1 unchanged and returns 1.
/// </summary>
public static void CharmMoveAction(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1u;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        HandleEvents(ctx);
    }
    uint tmp;
    uint addr;
    tmp = ctx.R13;
    Write32(tmp - 4, ctx.R14);
    ctx.R13 = tmp - 4;
    { /* sub r13, r13, #4 */ ctx.R13 = ctx.R13 - 4u; }
    ctx.R2 = 537893 * 2 + 0x8000002;
    ctx.R2 = Word(ctx.R2, 0x93009300u);
    { /* mov r3, #1 */ ctx.R3 = 1u; }
    // The 1 is stored before R3 is reused for 0x80; reversing the order would put 0x80 on the
    // stack.
    Write32(ctx.R13, ctx.R3);
    { /* mov r3, #0x80 */ uint result = 0x80u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R3 = result; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 179239 * 2 + 0x8000001;
    Funcs.ApplyOffensiveStatMultiplier(ctx);
    if (IsUnwinding && !TryResumeAt(0x805784E)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
    { /* mov r0, #1 */ uint result = 1u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
    { /* add r13, r13, #4 */ ctx.R13 = ctx.R13 + 4; }
    { /* pop {r1} */ tmp = ctx.R13; addr = tmp; ctx.R1 = Read32(addr, 0u); ctx.R13 = ctx.R13 + 4; }
    {
        uint target = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        if ((target & ~1U) != returnAddress) {
            // Any target between 0x805783E and 0x805785C lies inside this method and is refused.
            if ((target & ~1U) >= 0x805783Eu && (target & ~1U) < 0x805785Cu) {
                throw JumpError("CharmMoveAction", 0x8057854u, target);
            }
            IndirectJump(ctx, target);
        }
    }
}
} // Original
} // Funcs
