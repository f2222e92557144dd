/*
 * Two routines run converted Thumb code against the shared RecompContext registers and emulated
 * Memory, charging each block's fetch cost to Scheduler.Cycles. DrawSOSPasswordScreen finds a
 * 48-byte record, prints a fixed string, and hands the record and a stack buffer to sub_803D2C0.
 * It then draws 54 bytes from that buffer as three rows of 18, each followed by a highlight. The
 * three SelectSOSPasswordRowGroup helpers read the counter in R7 and write the per-character
 * values in R5 and R6. CreateAdventureLogScreen allocates a 160-byte block, publishes it at
 * 0x0203B338, fills one 24-byte entry chosen by its argument, opens the windows and menu, and
 * returns 1.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{

    public static partial class Original
    {

/// <summary>
/// Takes no register arguments. On return R4–R8 and SP hold their entry values, and control goes to
/// the popped link address.
/// </summary>
public static void DrawSOSPasswordScreen(RecompContext ctx)
{
    // Keeps the caller's return address without the Thumb bit, so the epilogue can tell a plain
    // return from a redirected one.
    uint ctx_R14_u32 = ctx.R14 & ~1u;
    // Fetch cost is charged before the block runs. Pending events run once Cycles reaches
    // NextEvent, so timers and interrupts can fire at entry.
    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 4, 6, 3, 3);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    // Emulates push {r4-r7, lr}: five words from SP-20 upward with LR highest. The epilogue reads
    // them back in the same order.
    uint tmp_addr_0 = ctx.R13 - 20u;
    Memory.Write32(tmp_addr_0, ctx.R4);
    Memory.Write32(tmp_addr_0 + 4u, ctx.R5);
    Memory.Write32(tmp_addr_0 + 8u, ctx.R6);
    Memory.Write32(tmp_addr_0 + 12u, ctx.R7);
    Memory.Write32(tmp_addr_0 + 16u, ctx.R14);
    // A multi-word store gets a sequential-access discount, which is subtracted after the per-word
    // writes.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 20u, 5);
    ctx.R13 = ctx.R13 - 20u;
    // mov r7, r8
    ctx.R7 = ctx.R8;
    // push {r7}
    uint tmp_addr_1 = ctx.R13 - 4u;
    Memory.Write32(tmp_addr_1, ctx.R7);
    ctx.R13 = ctx.R13 - 4u;
    // sub sp, 60
    ctx.R13 = ctx.R13 - 60u;
    // R5 holds the address of a RAM word that points to a record. Offset 0 of that record holds an
    // index, and offset 16 holds the pointer handed to several calls below.
    ctx.R3 = 0x0203B480u;
    ctx.R5 = 0x0203B334u;
    // ldr r2, [r5]
    ctx.R2 = Loads.Word(ctx.R5, 0x00480048u);
    // ldr r1, [r2]
    ctx.R1 = Loads.Word(ctx.R2, 0x18401840u);
    // lsls r0, r1, 1
    ctx.R0 = ctx.R1 << 1;
    // adds r0, r1
    ctx.R0 = ctx.R0 + ctx.R1;
    // lsls r0, 4
    ctx.R0 = ctx.R0 << 4;
    // ldr r4, [r3]
    ctx.R4 = Loads.Word(ctx.R3, 0x69106910u);
    // adds r4, r0
    { uint a = ctx.R4; uint b = ctx.R0; uint r = a + b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R4 = r; }
    // ldr r0, [r2, 16]
    ctx.R0 = Loads.Word(ctx.R2 + 16u, 0xFA92FA92u);
    // R4 now holds [0x0203B480] + index*48, built as ((i<<1)+i)<<4; for example, index 2 gives
    // base+96. R4 is callee-saved, so it survives the next two calls and reaches sub_803D2C0.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Call pattern: R14 gets the resume address with bit 0 set for Thumb. After the callee
    // returns, if the runtime is unwinding and cannot resume here, this function returns at once
    // so the unwind propagates.
    ctx.R14 = 0x08031E95u;
    Funcs.sub_80073B8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031E94u)) return;
    // PrintStringOnWindow receives r0=20, r1=0, r2 = a fixed ROM address, r3 = the record's
    // offset-16 word, and 0 in the stack-argument slot at [sp].
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
    ctx.R2 = 0x080E1FDCu;
    // ldr r0, [r5]
    ctx.R0 = Loads.Word(ctx.R5, 0x20002000u);
    // ldr r3, [r0, 16]
    ctx.R3 = Loads.Word(ctx.R0 + 16u, 0x90009000u);
    // movs r0, 0
    ctx.R0 = 0x00000000u;
    // str r0, [sp]
    Memory.Write32(ctx.R13, ctx.R0);
    // movs r0, 20
    ctx.R0 = 0x00000014u;
    // movs r1, 0
    ctx.R1 = 0x00000000u;
    // movs sets only N and Z; here N=0 and Z=1.
    ctx.N = ((int)ctx.R1 < 0); ctx.Z = ctx.R1 == 0u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031EA7u;
    Funcs.PrintStringOnWindow(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031EA6u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // add r0, sp, 4
    ctx.R0 = ctx.R13 + 4u;
    // adds r1, r4, 0
    { uint a = ctx.R4; uint b = 0u; uint r = a + b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R1 = r; }
    // sub_803D2C0 receives r0 = SP+4, which is the 56 bytes of the 60-byte frame above the
    // outgoing-argument slot, and r1 = the record pointer. The loop later reads one byte per
    // position from SP+4.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031EAFu;
    Funcs.sub_803D2C0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031EAEu)) return;
    // R7 becomes the character counter. R8 keeps 0x0203B334 because the row helpers overwrite R5
    // on every pass.
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // movs r7, 0
    ctx.R7 = 0x00000000u;
    // mov r8, r5
    ctx.R8 = ctx.R5;
    // Runs for R7 = 0 through 53 (54 passes) and leaves only through the break below.
    while(true)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // The helpers set R6 and R5 from R7. Group 1 handles 0–17 and group 2 handles 18–35. A
        // false result means the index is past that group, so the next one decides. Group 3
        // decides everything left over.
        if (!SelectSOSPasswordRowGroup1(ctx) && !SelectSOSPasswordRowGroup2(ctx))
            SelectSOSPasswordRowGroup3(ctx);

        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // adds r0, r7, 0
        { uint a = ctx.R7; uint b = 0u; uint r = a + b; ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R0 = r; }
        // movs r1, 18
        ctx.R1 = 0x00000012u;
        { uint a = 18u; ctx.N = ((int)a < 0); ctx.Z = (a == 0u); ctx.R1 = a; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08031F09u;
        // __modsi3 returns r0 % r1 in R0, which gives the column R7 % 18.
        Funcs.__modsi3(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031F08u)) return;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 3, 2, 3);
        // movs r1, 11
        ctx.R1 = 0x0000000Bu;
        // adds r4, r0, 0
        ctx.R4 = ctx.R0;
        // Multiply timing depends on R4 before the multiply, which is the column value.
        Scheduler.Cycles += CPUTiming.Multiply(ctx.R4);
        // muls r4, r1
        ctx.R4 = ctx.R1 * ctx.R4;
        // adds r4, 6
        ctx.R4 = ctx.R4 + 6u;
        // add r0, sp
        ctx.R0 = ctx.R13 + ctx.R7;
        // adds r0, 4
        ctx.R0 = ctx.R0 + 4u;
        // ldrb r2, [r0]
        ctx.R2 = Memory.Read8(ctx.R0, 0x68086808u);
        // mov r1, r8
        ctx.R1 = ctx.R8;
        // ldr r0, [r1]
        ctx.R0 = Loads.Word(ctx.R1, 0x90009000u);
        // ldr r0, [r0, 16]
        ctx.R0 = Loads.Word(ctx.R0 + 16u, 0x1C201C20u);
        // str r0, [sp]
        Memory.Write32(ctx.R13, ctx.R0);
        // adds r0, r4, 0
        ctx.R0 = ctx.R4;
        // adds r1, r5, 0
        ctx.R1 = ctx.R5;
        // adds r3, r6, 0
        { uint a = ctx.R6; uint b = 0u; uint r = a + b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R3 = r; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08031F2Bu;
        // Arguments are r0 = column*11+6, r1 = R5, r2 = the byte at SP+4+R7, r3 = R6, and the
        // stack slot holds the record's offset-16 word read through R8. For R7=25: column 7 gives
        // r0=83, group 2 gives R5=37 and R6=6, and the byte comes from SP+29.
        Funcs.DrawCharOnWindowWidth12(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031F2Au)) return;
        // The record pointer is reloaded through R8 because the draw call may clobber R0–R3.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
        // mov r1, r8
        ctx.R1 = ctx.R8;
        // ldr r0, [r1]
        ctx.R0 = Loads.Word(ctx.R1, 0x1C2A1C2Au);
        // ldr r0, [r0, 16]
        ctx.R0 = Loads.Word(ctx.R0 + 16u, 0x320A320Au);
        // adds r2, r5, 0
        ctx.R2 = ctx.R5;
        // adds r2, 10
        ctx.R2 = ctx.R2 + 10u;
        // movs r1, 5
        ctx.R1 = 0x00000005u;
        // str r1, [sp]
        Memory.Write32(ctx.R13, ctx.R1);
        // adds r1, r4, 0
        { uint a = ctx.R4; uint b = 0u; uint r = a + b; ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R1 = r; }
        // movs r3, 10
        ctx.R3 = 0x0000000Au;
        { uint a = 10u; ctx.N = ((int)a < 0); ctx.Z = (a == 0u); ctx.R3 = a; }
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08031F41u;
        // Arguments are r0 = record word 16, r1 = R4, r2 = R5+10, r3 = 10, and 5 on the stack. For
        // R7=25 this gives r1=83 and r2=47.
        Funcs.AddDoubleUnderScoreHighlight(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031F40u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // adds r7, 1
        ctx.R7 = ctx.R7 + 1u;
        // cmp r7, 53
        { uint a = ctx.R7; uint b = 53u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
        // Signed greater-than on the incremented counter: the loop exits once R7 > 53, so index 53
        // is still drawn.
        if (!ctx.Z && ctx.N == ctx.V) break;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
    // Reloads through the global because R0–R3 were overwritten. sub_80073E0 gets the same
    // offset-16 word that sub_80073B8 received before drawing.
    ctx.R0 = 0x0203B334u;
    // ldr r0, [r0]
    ctx.R0 = Loads.Word(ctx.R0, 0xF7D5F7D5u);
    // ldr r0, [r0, 16]
    ctx.R0 = Loads.Word(ctx.R0 + 16u, 0xFA48FA48u);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031F51u;
    Funcs.sub_80073E0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031F50u)) return;
    // Unwinds in reverse push order: free the 60-byte frame, pop the saved R8 through R3, then
    // R4–R7, then the saved LR into R0.
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
    // add sp, 60
    ctx.R13 = ctx.R13 + 60u;
    // pop {r3}
    uint pop_addr_0 = ctx.R13;
    ctx.R3 = Memory.Read32(pop_addr_0, 0xBCF0BCF0u);
    ctx.R13 = pop_addr_0 + 4u;
    // mov r8, r3
    ctx.R8 = ctx.R3;
    // pop {r4-r7}
    uint pop_addr_1 = ctx.R13;
    ctx.R4 = Memory.Read32(pop_addr_1, 0x47004700u);
    ctx.R5 = Memory.Read32(pop_addr_1 + 4u, 0x47004700u);
    ctx.R6 = Memory.Read32(pop_addr_1 + 8u, 0x47004700u);
    ctx.R7 = Memory.Read32(pop_addr_1 + 12u, 0x47004700u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
    ctx.R13 = pop_addr_1 + 16u;
    // pop {r0}
    uint pop_addr_2 = ctx.R13;
    ctx.R0 = Memory.Read32(pop_addr_2, 0xB334B334u);
    ctx.R13 = pop_addr_2 + 4u;
    // bx r0
    uint ret_target = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(ret_target, (ret_target & 1u) != 0u);
    // A target equal to the entry LR is a normal return. A different target inside this function's
    // 234 bytes (0x08031E76 up to 0x08031F60) raises JumpError; any other target is dispatched
    // through IndirectJump. The unsigned subtraction wraps lower addresses high, so one compare
    // checks both bounds.
    if ((ret_target & ~1u) != ctx_R14_u32)
    {
        if ((ret_target & ~1u) - 0x08031E76u < 234u)
            throw Recomp.JumpError("DrawSOSPasswordScreen", 0x08031F5Au, ret_target);
        Recomp.IndirectJump(ctx, ret_target);
    }
}

/// <summary>
/// Sets R6=7 and R5=21 for R7 ≤ 4 or 13–17, and R6=6 and R5=22 for 5–12, then returns true. Above
/// 17 it returns false and leaves R5 and R6 untouched.
/// </summary>
private static bool SelectSOSPasswordRowGroup1(RecompContext ctx)
{
    // cmp r7, 4
    { uint a = ctx.R7; uint b = 4u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
    // Z or N≠V is the signed ≤ test. Negative counters would also take the 7/21 branch.
    if (ctx.Z || ctx.N != ctx.V)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r7, 12
        { uint a = ctx.R7; uint b = 12u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
        // Signed greater-than: only 5–12 fall into the 6/22 assignment.
        if (!ctx.Z && ctx.N == ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r6, 6
            ctx.R6 = 0x00000006u;
            // movs r5, 22
            ctx.R5 = 0x00000016u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r7, 17
        { uint a = ctx.R7; uint b = 17u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
        // Past 17 the index belongs to a later row, so the caller tries group 2.
        if (!ctx.Z && ctx.N == ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            return false;
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // movs r6, 7
    ctx.R6 = 0x00000007u;
    // movs r5, 21
    ctx.R5 = 0x00000015u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    return true;
}

/// <summary>
/// Reached only when R7 &gt; 17. Sets 7/36 for R7 ≤ 22 or 31–35 and 6/37 for 23–30. Above 35 it
/// returns false with R5 and R6 unchanged.
/// </summary>
private static bool SelectSOSPasswordRowGroup2(RecompContext ctx)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // cmp r7, 22
    { uint a = ctx.R7; uint b = 22u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
    if (ctx.Z || ctx.N != ctx.V)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r7, 30
        { uint a = ctx.R7; uint b = 30u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
        if (!ctx.Z && ctx.N == ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r6, 6
            ctx.R6 = 0x00000006u;
            // movs r5, 37
            ctx.R5 = 0x00000025u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r7, 35
        { uint a = ctx.R7; uint b = 35u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
        if (!ctx.Z && ctx.N == ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            return false;
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // movs r6, 7
    ctx.R6 = 0x00000007u;
    // movs r5, 36
    ctx.R5 = 0x00000024u;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    return true;
}

/// <summary>
/// Reached only when R7 &gt; 35, and it always assigns. It sets 6/52 for 41–48 and 7/51 otherwise,
/// so indices 36–40 and 49–53 share one setting.
/// </summary>
private static void SelectSOSPasswordRowGroup3(RecompContext ctx)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // cmp r7, 40
    { uint a = ctx.R7; uint b = 40u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
    if (ctx.Z || ctx.N != ctx.V)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r7, 48
        { uint a = ctx.R7; uint b = 48u; uint r = a - b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.V = ((int)((a ^ b) & (a ^ r)) < 0); }
        if (!ctx.Z && ctx.N == ctx.V)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // movs r6, 6
            ctx.R6 = 0x00000006u;
            // movs r5, 52
            ctx.R5 = 0x00000034u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            return;
        }
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    // movs r6, 7
    ctx.R6 = 0x00000007u;
    // movs r5, 51
    ctx.R5 = 0x00000033u;
}

/// <summary>
/// R0 is an entry index. The function returns 1 in R0 and restores R4–R6.
/// </summary>
public static void CreateAdventureLogScreen(RecompContext ctx)
{
    uint ctx_R14_u32 = ctx.R14 & ~1u;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint tmp_addr_0 = ctx.R13 - 16u;
    Memory.Write32(tmp_addr_0, ctx.R4);
    Memory.Write32(tmp_addr_0 + 4u, ctx.R5);
    Memory.Write32(tmp_addr_0 + 8u, ctx.R6);
    Memory.Write32(tmp_addr_0 + 12u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 - 16u, 4);
    ctx.R13 = ctx.R13 - 16u;
    // adds r5, r0, 0
    { uint a = ctx.R0; uint b = 0u; uint r = a + b; ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R5 = r; }
    // R5 keeps the index across calls. R4 holds the address of the global word that will point at
    // the new block.
    ctx.R4 = 0x0203B338u;
    // movs r0, 160
    ctx.R0 = 0x000000A0u;
    // movs r1, 8
    ctx.R1 = 0x00000008u;
    { uint a = 8u; ctx.N = ((int)a < 0); ctx.Z = (a == 0u); ctx.R1 = a; }
    // MemoryAlloc(160, 8). Its result is stored at [0x0203B338], and each later step reaches the
    // block through that word.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031F6Fu;
    Funcs.MemoryAlloc(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031F6Eu)) return;
    // Block layout: [block+52] = index and [block+56] = block + 60 + index*24, where index*24 is
    // ((i<<1)+i)<<3. Index 1 points at block+84. block+60 is then passed to RestoreSavedWindows.
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 1, 0);
    // str r0, [r4]
    Memory.Write32(ctx.R4, ctx.R0);
    // str r5, [r0, 52]
    Memory.Write32(ctx.R0 + 52u, ctx.R5);
    // lsls r1, r5, 1
    ctx.R1 = ctx.R5 << 1;
    // adds r1, r5, r1
    ctx.R1 = ctx.R1 + ctx.R5;
    // lsls r1, 3
    ctx.R1 = ctx.R1 << 3;
    // adds r1, 60
    ctx.R1 = ctx.R1 + 60u;
    // adds r1, r0, r1
    ctx.R1 = ctx.R0 + ctx.R1;
    // str r1, [r0, 56]
    Memory.Write32(ctx.R0 + 56u, ctx.R1);
    // adds r0, 60
    { uint a = ctx.R0; uint b = 60u; uint r = a + b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R0 = r; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031F85u;
    Funcs.RestoreSavedWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031F84u)) return;
    // The entry address is recomputed from the stored index because the call may clobber R0–R3. It
    // yields the same address as [block+56].
    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 2, 4, 7, 2);
    // ldr r1, [r4]
    ctx.R1 = Loads.Word(ctx.R4, 0x00500050u);
    // ldr r2, [r1, 52]
    ctx.R2 = Loads.Word(ctx.R1 + 52u, 0x18801880u);
    // lsls r0, r2, 1
    ctx.R0 = ctx.R2 << 1;
    // adds r0, r2, r0
    ctx.R0 = ctx.R0 + ctx.R2;
    // lsls r0, 3
    ctx.R0 = ctx.R0 << 3;
    // adds r1, r1, r0
    ctx.R1 = ctx.R1 + ctx.R0;
    // adds r1, 60
    ctx.R1 = ctx.R1 + 60u;
    // Copies 24 bytes from ROM 0x080E2008 into the entry as two three-word ldmia/stmia pairs. R0
    // and R1 each advance 12 bytes per pair.
    ctx.R0 = 0x080E2008u;
    // ldmia r0!, {r2, r3, r6}
    uint tmp_addr_1 = ctx.R0;
    ctx.R2 = Memory.Read32(tmp_addr_1, 0xC84CC84Cu);
    ctx.R3 = Memory.Read32(tmp_addr_1 + 4u, 0xC84CC84Cu);
    ctx.R6 = Memory.Read32(tmp_addr_1 + 8u, 0xC84CC84Cu);
    // Each three-word transfer gets the sequential discount, like the pushes.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr_1, 3);
    ctx.R0 = tmp_addr_1 + 12u;
    // stmia r1!, {r2, r3, r6}
    uint tmp_addr_2 = ctx.R1;
    Memory.Write32(tmp_addr_2, ctx.R2);
    Memory.Write32(tmp_addr_2 + 4u, ctx.R3);
    Memory.Write32(tmp_addr_2 + 8u, ctx.R6);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr_2, 3);
    ctx.R1 = tmp_addr_2 + 12u;
    // ldmia r0!, {r2, r3, r6}
    uint tmp_addr_3 = ctx.R0;
    ctx.R2 = Memory.Read32(tmp_addr_3, 0x68206820u);
    ctx.R3 = Memory.Read32(tmp_addr_3 + 4u, 0x68206820u);
    ctx.R6 = Memory.Read32(tmp_addr_3 + 8u, 0x68206820u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr_3, 3);
    ctx.R0 = tmp_addr_3 + 12u;
    // stmia r1!, {r2, r3, r6}
    uint tmp_addr_4 = ctx.R1;
    Memory.Write32(tmp_addr_4, ctx.R2);
    Memory.Write32(tmp_addr_4 + 4u, ctx.R3);
    Memory.Write32(tmp_addr_4 + 8u, ctx.R6);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_addr_4, 3);
    ctx.R1 = tmp_addr_4 + 12u;
    // ldr r0, [r4]
    ctx.R0 = Loads.Word(ctx.R4, 0x309C309Cu);
    // ldr r1, [r0, 56]
    ctx.R1 = Loads.Word(ctx.R0 + 56u, 0x61486148u);
    // adds r0, 156
    { uint a = ctx.R0; uint b = 156u; uint r = a + b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R0 = r; }
    // str r0, [r1, 20]
    Memory.Write32(ctx.R1 + 20u, ctx.R0);
    // Before this call, the entry's word at offset 20 was overwritten with block+156; for index 1
    // that is block+104. The overwrite has to follow the copy, or the copy would replace it.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031FA9u;
    Funcs.ResetUnusedInputStruct(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031FA8u)) return;
    // ShowWindows receives block+60, 1, 1.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    // ldr r0, [r4]
    ctx.R0 = Loads.Word(ctx.R4, 0x21012101u);
    // adds r0, 60
    { uint a = ctx.R0; uint b = 60u; uint r = a + b; ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R0 = r; }
    // movs r1, 1
    ctx.R1 = 0x00000001u;
    // movs r2, 1
    { uint a = 1u; ctx.N = ((int)a < 0); ctx.Z = (a == 0u); ctx.R2 = a; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031FB5u;
    Funcs.ShowWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031FB4u)) return;
    // CreateMenuOnWindow receives the block, 32, 8 and the entry index.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    // ldr r0, [r4]
    ctx.R0 = Loads.Word(ctx.R4, 0x22082208u);
    // movs r1, 32
    ctx.R1 = 0x00000020u;
    // movs r2, 8
    ctx.R2 = 0x00000008u;
    // adds r3, r5, 0
    { uint a = ctx.R5; uint b = 0u; uint r = a + b; ctx.N = ((int)r < 0); ctx.Z = (r == 0u); ctx.C = (r < a); ctx.V = ((int)((a ^ r) & (b ^ r)) < 0); ctx.R3 = r; }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031FC1u;
    Funcs.CreateMenuOnWindow(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031FC0u)) return;
    // No arguments are set up for sub_8032084 or DisplayAdventureLog. They see whatever registers
    // the previous call left.
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031FC5u;
    Funcs.sub_8032084(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031FC4u)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08031FC9u;
    Funcs.DisplayAdventureLog(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031FC8u)) return;
    // movs sets N=0 and Z=0, and the result is 1.
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    // movs r0, 1
    uint tmp_const_2 = 1u;
    ctx.N = ((int)tmp_const_2 & 0x80000000) != 0; ctx.Z = tmp_const_2 == 0;
    ctx.R0 = tmp_const_2;
    // pop {r4-r6}
    uint pop_addr_0 = ctx.R13;
    ctx.R4 = Memory.Read32(pop_addr_0, 0x47084708u);
    ctx.R5 = Memory.Read32(pop_addr_0 + 4u, 0x47084708u);
    ctx.R6 = Memory.Read32(pop_addr_0 + 8u, 0x47084708u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_addr_0, 3);
    ctx.R13 = pop_addr_0 + 12u;
    // pop {r1}
    uint pop_addr_1 = ctx.R13;
    ctx.R1 = Memory.Read32(pop_addr_1, 0xB338B338u);
    ctx.R13 = pop_addr_1 + 4u;
    // bx r1
    uint ret_target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(ret_target, (ret_target & 1u) != 0u);
    // Same return check as above, here covering this function's 118 bytes from 0x08031F62 up to
    // 0x08031FD8.
    if ((ret_target & ~1u) != ctx_R14_u32)
    {
        if ((ret_target & ~1u) - 0x08031F62u < 118u)
            throw Recomp.JumpError("CreateAdventureLogScreen", 0x08031FCEu, ret_target);
        Recomp.IndirectJump(ctx, ret_target);
    }
}

    }
}
