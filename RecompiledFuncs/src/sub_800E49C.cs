using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs;

public static partial class Funcs
{
public static partial class Original
{
public static void sub_800E49C(RecompContext ctx)
{
uint _targetAddr;
// 800e49c: push {r4, r5, r6, r7, lr}
_targetAddr = ctx.R14 & ~1U;
Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent)
    Recomp.HandleEvents(ctx);
uint _v0_0 = ctx.R13 - 20;
Memory.Write32(_v0_0, ctx.R4);
Memory.Write32(_v0_0 + 4, ctx.R5);
Memory.Write32(_v0_0 + 8, ctx.R6);
Memory.Write32(_v0_0 + 12, ctx.R7);
Memory.Write32(_v0_0 + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_v0_0, 5);
ctx.R13 -= 20;
// 800e49e: mov r7, r8
ctx.R7 = ctx.R8;
// 800e4a0: push {r7}
Memory.Write32(ctx.R13 - 4, ctx.R7);
ctx.R13 -= 4;
// 800e4a2: sub sp, #0x50
ctx.R13 -= 80;
// 800e4a4: mov r7, r1
ctx.R7 = ctx.R1;
// 800e4a6: mov r8, r2
ctx.R8 = ctx.R2;
// 800e4a8: lsl r0, r0, #0x18
ctx.R0 = ctx.R0 << 24;
// 800e4aa: lsr r0, r0, #0x18
ctx.R0 = ctx.R0 >> 24;
// 800e4ac: lsl r3, r3, #0x18
ctx.R3 = ctx.R3 << 24;
// 800e4ae: lsr r6, r3, #0x18
ctx.R6 = ctx.R3 >> 24;
// 800e4b0: cmp r6, #0
// 800e4b2: beq 0x0800E4BA
uint _v2_0, _v3_0, _v4_0;
_v2_0 = ctx.R6;
_v3_0 = 0;
_v4_0 = _v2_0 - _v3_0;
ctx.N = (int)_v4_0 < 0;
ctx.Z = _v4_0 == 0;
ctx.C = _v2_0 >= _v3_0;
ctx.V = (int)((_v2_0 ^ _v3_0) & (_v2_0 ^ _v4_0)) < 0;
// R6 is the low byte of the incoming R3; zero selects sub_800ED0C, otherwise sub_800ECF8.
if (ctx.Z)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // 800e4ba: bl 0x0800ED0C
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134276287;
    Funcs.sub_800ED0C(ctx);
    // If unwinding cannot resume at this call site, the rest of the body must not run.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134276286))
        return;
}
else
{
    // 800e4b4: bl 0x0800ECF8
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 134276281;
    Funcs.sub_800ECF8(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134276280))
        return;
    // 800e4b8: b 0x0800E4BE
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
// 800e4be: lsl r0, r0, #0x10
Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
// Sign-extends the low half: 0x0000FFFF becomes 0xFFFFFFFF (-1).
ctx.R0 = ctx.R0 << 16;
// 800e4c0: asr r4, r0, #0x10
ctx.R4 = (uint)((int)ctx.R0 >> 16);
// 800e4c2: mov r0, r4
uint _v5_0, _v6_0, _v7_0;
_v5_0 = ctx.R4;
_v6_0 = 0;
_v7_0 = _v5_0 + _v6_0;
ctx.N = (int)_v7_0 < 0;
ctx.Z = _v7_0 == 0;
ctx.C = _v7_0 < _v5_0;
ctx.V = (int)((_v5_0 ^ _v7_0) & (_v6_0 ^ _v7_0)) < 0;
ctx.R0 = _v7_0;
// 800e4c4: bl 0x0800E700
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134276297;
Funcs.sub_800E700(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134276296))
    return;
// 800e4c8: mov r5, r0
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 4, 4, 7, 1);
ctx.R5 = ctx.R0;
// 800e4ca: str r4, [sp, #0x28]
Memory.Write32(ctx.R13 + 40, ctx.R4);
// 800e4cc: mov r1, #0
ctx.R1 = 0;
// 800e4ce: str r1, [sp, #0x2c]
Memory.Write32(ctx.R13 + 44, ctx.R1);
// 800e4d0: mov r4, #1
ctx.R4 = 1;
// 800e4d2: neg r4, r4
uint _v7_1, _v8_0, _v9_0;
// Negating 1 gives 0xFFFFFFFF, which is stored at sp+48 and sp+60.
_v7_1 = ctx.R4;
_v8_0 = 0;
_v9_0 = _v8_0 - _v7_1;
ctx.C = _v8_0 >= _v7_1;
ctx.V = (int)((_v8_0 ^ _v7_1) & (_v8_0 ^ _v9_0)) < 0;
ctx.R4 = _v9_0;
// 800e4d4: str r4, [sp, #0x30]
Memory.Write32(ctx.R13 + 48, ctx.R4);
// 800e4d6: ldr r0, [r7]
ctx.R0 = Loads.Word(ctx.R7, 2433650958u);
// 800e4d8: str r0, [sp, #0x34]
Memory.Write32(ctx.R13 + 52, ctx.R0);
// 800e4da: str r1, [sp, #0x38]
Memory.Write32(ctx.R13 + 56, ctx.R1);
// 800e4dc: str r4, [sp, #0x3c]
Memory.Write32(ctx.R13 + 60, ctx.R4);
// 800e4de: str r1, [sp, #0x40]
Memory.Write32(ctx.R13 + 64, ctx.R1);
// 800e4e0: add r1, sp, #0x44
ctx.R1 = ctx.R13 + 68;
// 800e4e2: ldr r0, [pc, #0x198] (0x0800E67C)
ctx.R0 = 134978656;
// 800e4e4: ldm r0!, {r2, r3, r7}
uint _v10_0 = ctx.R0;
// Appends 12 fixed bytes at sp+68..sp+79, the tail of the 40-byte source block.
ctx.R2 = Memory.Read32(_v10_0, 2836048138u);
ctx.R3 = Memory.Read32(_v10_0 + 4, 2836048138u);
ctx.R7 = Memory.Read32(_v10_0 + 8, 2836048138u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_v10_0, 3);
ctx.R0 = _v10_0 + 12;
// 800e4e6: stm r1!, {r2, r3, r7}
uint _v11_0 = ctx.R1;
Memory.Write32(_v11_0, ctx.R2);
Memory.Write32(_v11_0 + 4, ctx.R3);
Memory.Write32(_v11_0 + 8, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_v11_0, 3);
ctx.R1 = _v11_0 + 12;
// 800e4e8: add r1, sp, #0x28
ctx.R1 = ctx.R13 + 40;
// 800e4ea: mov r0, sp
ctx.R0 = ctx.R13;
// 800e4ec: mov r2, #0x28
uint _v12_0 = 40;
ctx.N = (int)_v12_0 < 0;
ctx.Z = _v12_0 == 0;
ctx.R2 = _v12_0;
// 800e4ee: bl 0x0800F098
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134276339;
// Copies the 40 bytes at sp+40..sp+79 to sp+0..sp+39, so every slot written above must be in place
// before this call.
Funcs.memcpy(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134276338))
    return;
// 800e4f2: ldr r0, [sp, #0x68]
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
// sp+104 lies just above the 84 pushed bytes and 20 reserved bytes, so this reads a word from the
// caller's frame into the copied block at sp+24.
ctx.R0 = Loads.Word(ctx.R13 + 104, 771763712u);
Memory.Write32(ctx.R13 + 24, ctx.R0);
uint _v14_0, _v15_0, _v16_0, _v17_0, _v18_0, _v19_0, _v21_0;
_v14_0 = ctx.R6;
_v15_0 = 0;
_v16_0 = _v14_0 - _v15_0;
ctx.Z = _v16_0 == 0;
ctx.C = _v14_0 >= _v15_0;
ctx.V = (int)((_v14_0 ^ _v15_0) & (_v14_0 ^ _v16_0)) < 0;
// A zero flag byte writes index 3 and the entry at R8+12, matching what the table path would store
// for R5 = 3.
if (ctx.Z)
{
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
    ctx.R0 = 3;
    Memory.Write32(ctx.R13 + 20, ctx.R0);
    ctx.R1 = ctx.R8;
    ctx.R0 = Loads.Word(ctx.R1 + 12, 537141252u);
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
    Memory.Write32(ctx.R13 + 16, ctx.R0);
}
else
{
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    _v17_0 = ctx.R5;
    _v18_0 = ctx.R4;
    _v19_0 = _v17_0 - _v18_0;
    ctx.Z = _v19_0 == 0;
    ctx.C = _v17_0 >= _v18_0;
    ctx.V = (int)((_v17_0 ^ _v18_0) & (_v17_0 ^ _v19_0)) < 0;
    // R4 still holds -1, so a -1 result from sub_800E700 leaves sp+16 and sp+20 as copied.
    if (ctx.Z)
    {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
        Memory.Write32(ctx.R13 + 20, ctx.R5);
        // R5 indexes a word table at R8; for example, R5 = 2 reads R8+8.
        _v21_0 = ctx.R5 << 2;
        ctx.C = (ctx.R5 & 0x40000000U) != 0;
        ctx.R0 = _v21_0;
        ctx.R0 = ctx.R0 + ctx.R8;
        ctx.R0 = Loads.Word(ctx.R0, 2623577184u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
        Memory.Write32(ctx.R13 + 16, ctx.R0);
    }
}
Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
uint _v25_0 = 4;
ctx.N = (int)_v25_0 < 0;
ctx.Z = _v25_0 == 0;
ctx.R0 = _v25_0;
ctx.R1 = ctx.R13;
// 800e51a: bl 0x0800E208
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134276383;
Funcs.sub_800E208(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134276382))
    return;
// 800e51e: add sp, #0x50
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
ctx.R13 += 80;
// 800e520: pop {r3}
uint _v28_0;
// Pops run in reverse push order: R8's saved copy first, then R4-R7, then the return address.
_v28_0 = ctx.R13;
ctx.R3 = Memory.Read32(_v28_0, 3169893616u);
ctx.R13 = _v28_0 + 4;
// 800e522: mov r8, r3
ctx.R8 = ctx.R3;
// 800e524: pop {r4, r5, r6, r7}
uint _v29_0;
_v29_0 = ctx.R13;
ctx.R4 = Memory.Read32(_v29_0, 1191724808u);
ctx.R5 = Memory.Read32(_v29_0 + 4, 1191724808u);
ctx.R6 = Memory.Read32(_v29_0 + 8, 1191724808u);
ctx.R7 = Memory.Read32(_v29_0 + 12, 1191724808u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_v29_0, 4);
ctx.R13 = _v29_0 + 16;
// 800e526: pop {r1}
uint _v30_0;
_v30_0 = ctx.R13;
ctx.R1 = Memory.Read32(_v30_0, 0u);
ctx.R13 = _v30_0 + 4;
// 800e528: bx r1
Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1U) != 0);
// Only an address other than the one saved at entry needs dispatch; a normal return falls through.
if ((ctx.R1 & ~1U) != _targetAddr)
{
    // A return address in the range 134276254 up to 134276394 (exclusive) is raised as a jump
    // error instead of being dispatched indirectly.
    if ((ctx.R1 & ~1U) - 134276254u < 140u)
        throw Recomp.JumpError("sub_800E49C", 134276392, ctx.R1);
    Recomp.IndirectJump(ctx, ctx.R1);
}
}
}
}
