using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Writes halfword codes into the array at R0 and returns their count in R0. Codes 0 and 1 come
/// from flags, 2 from PosHasItem, and 4 to 7 from entity slots 0 to 3. At most seven entries (14
/// bytes) are written, so the array must hold that many.
/// </summary>
public static void sub_8060D64(RecompContext ctx) {
    uint returnAddress = ctx.R14 & 0xFFFFFFFEU;
    Cycles += 4 + CPUTiming.ROMFetch(11, 4, 4, 2, 2);
    if (Cycles >= NextEvent) HandleEvents(ctx);
    {uint addr = ctx.R13 - 20; Write32(addr, ctx.R4); Write32(addr + 4, ctx.R5); Write32(addr + 8, ctx.R6); Write32(addr + 12, ctx.R7); Write32(addr + 16, ctx.R14); Cycles -= CPUTiming.SequentialSaving(addr, 5);}
    ctx.R13 -= 20;
    // R8 is saved through R7 and restored through R3 before the return, so the caller's R8 is
    // kept.
    ctx.R7 = ctx.R8;
    {uint addr = ctx.R13; Write32(addr - 4, ctx.R7); ctx.R13 = addr - 4;}
    // R4 keeps the array base. R1, R2 and R3 are then cut to their low byte, and only zero versus
    // nonzero is tested later.
    ctx.R4 = ctx.R0;
    // lsls r1, r1, #24
    ctx.R1 = ctx.R1 << 24;
    // lsrs r6, r1, #24
    ctx.R6 = ctx.R1 >> 24;
    // lsls r2, r2, #24
    ctx.R2 = ctx.R2 << 24;
    // lsrs r2, r2, #24
    ctx.R2 = ctx.R2 >> 24;
    // lsls r3, r3, #24
    ctx.R3 = ctx.R3 << 24;
    // lsrs r3, r3, #24
    ctx.R3 = ctx.R3 >> 24;
    // R3 is parked in R8 because the flag block below overwrites R3 with 1.
    ctx.R8 = ctx.R3;
    // movs r7, #0
    ctx.R7 = 0;
    ctx.R0 = 0x0203B418;
    // ldr r0, [r0]
    ctx.R0 = Loads.Word(ctx.R0, 0x18401840);
    ctx.R1 = 0x65b;
    // adds r0, r0, r1
    ctx.R0 = ctx.R0 + ctx.R1;
    // ldrb r0, [r0]
    ctx.R0 = Read8(ctx.R0, 0xD016D016);
    // The flag codes are added only when the byte at +0x65B of the structure at *0x0203B418 is
    // nonzero and the masked R1 is zero.
    ctx.Z = ctx.R0 == 0U;
    if (ctx.Z) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.Z = ctx.R6 == 0U;
        if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += 3 + CPUTiming.ROMFetch(5, 1, 1, 2, 1);
            ctx.R5 = 0x0203B460;
            // ldr r0, [r5]
            ctx.R0 = Loads.Word(ctx.R5, 0x23012301);
            ctx.R1 = Read8(ctx.R0, 0x1C181C18);
            // movs r3, #0x1
            ctx.R3 = 0x1;
            // adds r0, r3, #0
            ctx.R0 = ctx.R3;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0U;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // strh r7, [r4]
                Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                // R7 is still 0 here, so this writes code 0 to the first slot and sets the count
                // to 1.
                Write16(ctx.R4, (ushort)ctx.R7);
                // movs r7, #0x1
                ctx.R7 = 0x1;
            }
            // ldr r0, [r5]
            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R5, 0x78017801);
            // adds r0, #0x28
            ctx.R0 = ctx.R0 + 40;
            ctx.R1 = Read8(ctx.R0, 0x40084008);
            // adds r0, r3, #0
            ctx.R0 = ctx.R3;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0U;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // lsls r0, r7, #1
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // The next free slot is R4 + 2*count; with count 1, code 1 goes to R4+2.
                ctx.R0 = ctx.R7 << 1;
                ctx.R0 = ctx.R0 + ctx.R4;
                // strh r3, [r0]
                Write16(ctx.R0, (ushort)ctx.R3);
                // adds r7, r7, #0x1
                ctx.R7 = ctx.R7 + 1;
            }
        }
    }
    // cmp r2, #0x0
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = ctx.R2 == 0U;
    if (ctx.Z) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        // ldr r0, [sp, #0x18]
        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        // SP+0x18 lies just above the 24 bytes saved on entry, so it is the caller's first
        // stack-passed argument. That word plus 4 goes to PosHasItem.
        ctx.R0 = Loads.Word(ctx.R13 + 24, 0xF7E9F7E9);
        {uint value = ctx.R0; uint addend = 4U; uint result = value + addend; ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (addend ^ result)) < 0; ctx.R0 = result;}
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x08060DC5;
        Funcs.PosHasItem(ctx);
        if (IsUnwinding && !TryResumeAt(0x08060DC4)) return;
        // lsls r0, r0, #24
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // Only the low byte of the returned value is tested.
        ctx.R0 = ctx.R0 << 24;
        ctx.Z = ctx.R0 == 0U;
        if (ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            // lsls r0, r7, #1
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            ctx.R0 = ctx.R7 << 1;
            ctx.R0 = ctx.R0 + ctx.R4;
            // movs r1, #0x2
            ctx.R1 = 0x2;
            // strh r1, [r0]
            Write16(ctx.R0, (ushort)ctx.R1);
            // adds r7, r7, #0x1
            ctx.R7 = ctx.R7 + 1;
        }
    }
    // cmp r6, #0x0
    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = ctx.R6 == 0U;
    if (!ctx.Z) {
        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        // The entity scan runs only when both the masked R1 and R3 are zero.
        Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // mov r2, r8
        ctx.R2 = ctx.R8;
        ctx.Z = ctx.R2 == 0U;
        if (!ctx.Z) {
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // From here R6 is the write pointer at the next free slot, and R4 is overwritten by
            // each entity pointer. The array base is no longer needed.
            ctx.R5 = 0x0;
            // lsls r0, r7, #1
            ctx.R0 = ctx.R7 << 1;
            // adds r6, r4, r0
            ctx.R6 = ctx.R0 + ctx.R4;
            while (true) {
                Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = 0x0203B418;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 0x4A124A12);
                // lsls r1, r5, #2
                ctx.R1 = ctx.R5 << 2;
                // Slot i is the word at *0x0203B418 + 0x1357C + 4*i; slot 2 reads offset 0x13584.
                ctx.R2 = 0x1357C;
                // adds r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // adds r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ldr r4, [r0]
                ctx.R4 = Loads.Word(ctx.R0, 0xF7E4F7E4);
                {uint value = ctx.R4; uint addend = 0U; uint result = value + addend; ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (addend ^ result)) < 0; ctx.R0 = result;}
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08060DF9;
                Funcs.EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(0x08060DF8)) return;
                // lsls r0, r0, #24
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0U;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // ldr r0, [r4, #0x70]
                    Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R4 + 112, 0x78017801);
                    // adds r0, #0x60
                    ctx.R0 = ctx.R0 + 96;
                    ctx.R1 = Read8(ctx.R0, 0x40084008);
                    // movs r0, #0x1
                    ctx.R0 = 0x1;
                    // ands r0, r1
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // adds r0, r5, #0x4
                        Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // The stored code is the slot index plus 4, so slots 0 to 3 give codes 4
                        // to 7.
                        ctx.R0 = ctx.R5 + 4;
                        // strh r0, [r6]
                        Write16(ctx.R6, (ushort)ctx.R0);
                        // adds r6, #0x2
                        ctx.R6 = ctx.R6 + 2;
                        // adds r7, r7, #0x1
                        ctx.R7 = ctx.R7 + 1;
                    }
                }
                // adds r5, #0x1
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                // cmp r5, #0x3
                {uint value = ctx.R5; uint operand = 3U; uint result = value - operand; ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.V = (int)((value ^ operand) & (value ^ result)) < 0;}
                // The loop exits once R5 exceeds 3 (signed), after four passes covering slots 0
                // through 3.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
    // R0 returns the number of halfwords written, 0 when no condition held.
    Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
    {uint value = ctx.R7; uint addend = 0U; uint result = value + addend; ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (addend ^ result)) < 0; ctx.R0 = result;}
    {uint addr = ctx.R13; ctx.R3 = Read32(addr, 0xBCF0BCF0); ctx.R13 = addr + 4;}
    ctx.R8 = ctx.R3;
    // pop {r4, r5, r6, r7}
    {uint addr = ctx.R13; ctx.R4 = Read32(addr, 0x47084708); ctx.R5 = Read32(addr + 4, 0x47084708); ctx.R6 = Read32(addr + 8, 0x47084708); ctx.R7 = Read32(addr + 12, 0x47084708); Cycles -= CPUTiming.SequentialSaving(addr, 4); ctx.R13 = addr + 16;}
    // pop {r1}
    {uint addr = ctx.R13; ctx.R1 = Read32(addr, 0U); ctx.R13 = addr + 4;}
    // bx r1
    uint target = ctx.R1;
    Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
    if ((target & 0xFFFFFFFEU) != returnAddress) {
        // A return within 210 bytes of 0x08060D66, other than the caller's address, raises
        // JumpError.
        if ((target & 0xFFFFFFFEU) - 0x08060D66U < 210U) throw JumpError("sub_8060D64", 0x08060E24U, target);
        IndirectJump(ctx, target);
    }
}
}
}
}
