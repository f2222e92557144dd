/*
 * Carries out arithmetic on 64-bit values held as two 32-bit words, high word first: a divide, an
 * add and a subtract, each taking a result pointer in R0 and operand pointers in R1 and R2. Each
 * method works directly on RecompContext registers and emulated memory, charges Scheduler.Cycles
 * for each fetch, and services events once Cycles reaches NextEvent. The divide saves and restores
 * R4–R10 on the emulated stack and calls F48_16_IsZero and u32_pair_less_than. If a call is
 * unwinding, the divide resumes through Recomp.TryResumeAt. All three methods return by popping a
 * saved link value and comparing it with the R14 captured on entry.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            #region F48_16_UDiv
            /// <summary>
            /// F48_16_UDiv
            /// </summary>
            /// <param name="ctx">The recompiler context</param>
            public static void F48_16_UDiv(RecompContext ctx) {
                // Entry link value with bit 0 cleared; the exit sequence compares the popped
                // return address with it to decide whether a plain C# return is enough.
                uint a = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    // Pushes R4–R7 and R14 as one 20-byte block, lowest register at the lowest address;
    // SequentialSaving then takes back the cycles saved by the sequential stores.
    uint tmp0 = ctx.R13;
    uint tmp1 = tmp0 - 20U;
    Write32(tmp1, ctx.R4);
    Write32(tmp1 + 4U, ctx.R5);
    Write32(tmp1 + 8U, ctx.R6);
    Write32(tmp1 + 12U, ctx.R7);
    Write32(tmp1 + 16U, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 5);
    ctx.R13 = tmp0 - 20U;
    // High registers R8–R10 are copied into R5–R7 so they can be pushed; at the end they come back
    // through R3–R5.
    ctx.R7 = ctx.R10;
    ctx.R6 = ctx.R9;
    ctx.R5 = ctx.R8;
{
    uint tmp2 = ctx.R13;
    uint tmp3 = tmp2 - 12U;
    Write32(tmp3, ctx.R5);
    Write32(tmp3 + 4U, ctx.R6);
    Write32(tmp3 + 8U, ctx.R7);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp3, 3);
    ctx.R13 = tmp2 - 12U;
}
    // Reserves a 20-byte frame: [sp] holds the result pointer, [sp+4]/[sp+8] the divisor high/low
    // words, [sp+12] the quotient high word and [sp+16] the loop counter.
    ctx.R13 = ctx.R13 - 20U;
    Write32(ctx.R13, ctx.R0);
    {uint tmp4 = ctx.R1; uint tmp5 = 0U; uint tmp6 = tmp4 + tmp5; ctx.N = (int)tmp6 < 0; ctx.Z = tmp6 == 0U; ctx.C = tmp6 < tmp4; ctx.V = (int)((tmp4 ^ tmp6) & (tmp5 ^ tmp6)) < 0; ctx.R5 = tmp6;}
    // R8 keeps the divisor pointer across the call, because R0 serves as both argument and return
    // register.
    ctx.R8 = ctx.R2;
    ctx.R0 = ctx.R8;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // R14 gets the return address with bit 0 set. If the callee unwinds, execution continues here
    // only when TryResumeAt accepts that address without bit 0; otherwise this method returns at
    // once.
    ctx.R14 = 0x0800A5BDU;
    F48_16_IsZero(ctx);
    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A5BCU)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
    // Shifting left then right by 24 keeps only the low byte of the returned value, so upper bits
    // left by the callee are ignored; R4 keeps that byte.
    ctx.R0 = ctx.R0 << 24;
    ctx.R4 = ctx.R0 >> 24;
    ctx.Z = ctx.R4 == 0U;
// A zero byte for the divisor leads on to the dividend check. Any other byte takes the else
// branch, which stores 0x7FFFFFFF as the high word and 0xFFFFFFFF as the low word.
if(ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    {uint tmp6 = ctx.R5; uint tmp7 = 0U; uint tmp8 = tmp6 + tmp7; ctx.N = (int)tmp8 < 0; ctx.Z = tmp8 == 0U; ctx.C = tmp8 < tmp6; ctx.V = (int)((tmp6 ^ tmp8) & (tmp7 ^ tmp8)) < 0; ctx.R0 = tmp8;}
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x0800A5DFU;
    F48_16_IsZero(ctx);
    if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A5DEU)) { return; }
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.R0 = ctx.R0 << 24;
    {uint tmp9 = ctx.R0; uint tmp10 = 0U; uint tmp11 = tmp9 - tmp10; ctx.N = (int)tmp11 < 0; ctx.Z = tmp11 == 0U; ctx.C = tmp9 >= tmp10; ctx.V = (int)((tmp9 ^ tmp10) & (tmp9 ^ tmp11)) < 0;}
    // A zero byte for the dividend as well leads into restoring shift-and-subtract division. The
    // else branch writes R4, which is zero on this path, to both result words.
    if(ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += 4;
        Scheduler.Cycles += CPUTiming.ROMFetch(14, 2, 5, 2, 4);
        // Builds the working dividend R7:R6 as the operand shifted left by 16: R7 = hi<<16 |
        // lo>>16 and R6 = lo<<16, so the top 16 bits of the high word are lost. Example: hi 0, lo
        // 0x10000 gives R7 = 1, R6 = 0.
        ctx.R0 = Loads.Word(ctx.R5, 1751738473U);
        ctx.R7 = ctx.R0 << 16;
        ctx.R1 = Loads.Word(ctx.R5 + 4U, 1124549383U);
        ctx.R0 = ctx.R1 >> 16;
        ctx.R7 = ctx.R7 | ctx.R0;
        ctx.R6 = ctx.R1 << 16;
        // Sets bit 15 (0x8000) in R6, which the shift left clear. With that example and divisor lo
        // 0x20000, the dividend 0x1_00008000 divides to quotient 0x8000.
        ctx.R0 = 128U;
        ctx.R0 = ctx.R0 << 8;
        ctx.R6 = ctx.R6 | ctx.R0;
        // The divisor words are copied into the frame because R8 is reused as the constant 1
        // below.
        ctx.R0 = ctx.R8;
        ctx.R0 = Loads.Word(ctx.R0, 1178682945U);
        Write32(ctx.R13 + 4U, ctx.R0);
        ctx.R1 = ctx.R8;
        ctx.R1 = Loads.Word(ctx.R1 + 4U, 570434048U);
        Write32(ctx.R13 + 8U, ctx.R1);
        // Clears the quotient (high word at [sp+12], low word in R9) and the remainder R5:R4
        // (high:low). R10 holds the top-bit mask 0x80000000 and R8 the constant 1.
        ctx.R2 = 0U;
        Write32(ctx.R13 + 12U, ctx.R2);
        ctx.R9 = ctx.R2;
        ctx.R5 = 0U;
        ctx.R4 = 0U;
        ctx.R0 = 128U;
        ctx.R0 = ctx.R0 << 24;
        ctx.R10 = ctx.R0;
        ctx.R1 = 1U;
        ctx.R8 = ctx.R1;
        // The counter starts at 63, is decremented after each pass, and the loop ends once it goes
        // negative, so the body runs 64 times, one pass per quotient bit.
        ctx.R2 = 63U;
        Write32(ctx.R13 + 16U, ctx.R2);
        while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Shifts the 128-bit value R5:R4:R7:R6 left by one, carrying each word's top bit into
            // bit 0 of the next higher word, so one dividend bit enters the remainder on each
            // pass.
            ctx.R5 = ctx.R5 << 1;
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R10;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0U;
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = ctx.R8;
                ctx.R5 = ctx.R5 | ctx.R2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            // R1 = 0xFFFFFFFE, the mask applied to R6 after its shift.
            ctx.R1 = 2U;
            ctx.R1 = 0U - ctx.R1;
            ctx.R4 = ctx.R4 << 1;
            ctx.R0 = ctx.R7;
            ctx.R2 = ctx.R10;
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.Z = ctx.R0 == 0U;
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R4 = ctx.R4 | ctx.R0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R7 = ctx.R7 << 1;
            ctx.R0 = ctx.R6;
            ctx.R2 = ctx.R10;
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.Z = ctx.R0 == 0U;
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R7 = ctx.R7 | ctx.R0;
            }
            Scheduler.Cycles += 2;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 2, 1, 1);
            ctx.R6 = ctx.R6 << 1;
            ctx.R6 = ctx.R6 & ctx.R1;
            // Compares the remainder R0:R1 (high:low) with the divisor R2:R3. A non-zero low byte
            // from u32_pair_less_than means no subtraction and a quotient bit of 0 in R1.
            ctx.R0 = ctx.R5;
            {uint tmp30 = ctx.R4; uint tmp31 = 0U; uint tmp32 = tmp30 + tmp31; ctx.N = (int)tmp32 < 0; ctx.Z = tmp32 == 0U; ctx.C = tmp32 < tmp30; ctx.V = (int)((tmp30 ^ tmp32) & (tmp31 ^ tmp32)) < 0; ctx.R1 = tmp32;}
            ctx.R2 = Loads.Word(ctx.R13 + 4U, 4160747519U);
            ctx.R3 = Loads.Word(ctx.R13 + 8U, 4220779411U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800A667U;
            u32_pair_less_than(ctx);
            if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800A666U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0U;
            if(!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0U;
            }
            else {
                // Otherwise the divisor is subtracted from the remainder as a 64-bit value and the
                // quotient bit R1 becomes 1.
                Scheduler.Cycles += 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                ctx.R0 = ctx.R4;
                ctx.R1 = 1U;
                ctx.R2 = Loads.Word(ctx.R13 + 8U, 2583796225U);
                ctx.R4 = ctx.R4 - ctx.R2;
                ctx.R2 = Loads.Word(ctx.R13 + 4U, 1117799072U);
                ctx.R5 = ctx.R5 - ctx.R2;
                // Detects a borrow from the low word: the new low word exceeds the old one only
                // when the divisor's low word was larger (for example, 0x10 - 0x20 wraps to
                // 0xFFFFFFF0), so one more is taken from the high word.
                ctx.C = ctx.R0 >= ctx.R4;
                if(!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 - 1U;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            // Shifts the 64-bit quotient [sp+12]:R9 left: R9's top bit moves into the high word
            // before R9 itself shifts, then the new bit from R1 is ORed into R9.
            ctx.R0 = Loads.Word(ctx.R13 + 12U, 2416152579U);
            ctx.R0 = ctx.R0 << 1;
            Write32(ctx.R13 + 12U, ctx.R0);
            ctx.R0 = ctx.R9;
            ctx.R2 = ctx.R10;
            ctx.R0 = ctx.R0 & ctx.R2;
            ctx.Z = ctx.R0 == 0U;
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 12U, 1125139216U);
                ctx.R2 = ctx.R8;
                ctx.R0 = ctx.R0 | ctx.R2;
                Write32(ctx.R13 + 12U, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            ctx.R0 = ctx.R0 << 1;
            ctx.R9 = ctx.R0;
            ctx.Z = ctx.R1 == 0U;
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R8;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R9 = ctx.R0;
            }
            Scheduler.Cycles += 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Decrements the frame counter. N != V is a signed less-than-zero test, so the loop
            // exits after the pass that takes the counter from 0 to -1.
            ctx.R2 = Loads.Word(ctx.R13 + 16U, 2449773060U);
            ctx.R2 = ctx.R2 - 1U;
            Write32(ctx.R13 + 16U, ctx.R2);
            {uint tmp56 = ctx.R2; uint tmp57 = 0U; uint tmp58 = tmp56 - tmp57; ctx.N = (int)tmp58 < 0; ctx.Z = tmp58 == 0U; ctx.C = tmp56 >= tmp57; ctx.V = (int)((tmp56 ^ tmp57) & (tmp56 ^ tmp58)) < 0;}
            if(ctx.N != ctx.V) {
                break;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
        Scheduler.Cycles += 2;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 2, 1);
        // Stores the quotient, high word then low word, through the result pointer saved at [sp].
        ctx.R0 = Loads.Word(ctx.R13 + 12U, 1611161608U);
        ctx.R1 = Loads.Word(ctx.R13, 1179272778U);
        Write32(ctx.R1, ctx.R0);
        ctx.R2 = ctx.R9;
        Write32(ctx.R1 + 4U, ctx.R2);
    }
    else {
        Scheduler.Cycles += 1;
        Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 2, 1);
        ctx.R2 = Loads.Word(ctx.R13, 1616142420U);
        Write32(ctx.R2, ctx.R4);
        Write32(ctx.R2 + 4U, ctx.R4);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
}
else {
    Scheduler.Cycles += 2;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 2, 1);
    // 0x7FFFFFFF:0xFFFFFFFF is the largest positive signed 64-bit value; the low word is formed as
    // 0 - 1 with flags set.
    ctx.R0 = 0x7FFFFFFFU;
    ctx.R1 = Loads.Word(ctx.R13, 536944641U);
    Write32(ctx.R1, ctx.R0);
    ctx.R0 = 1U;
    {uint tmp12 = ctx.R0; uint tmp13 = 0U; uint tmp14 = tmp13 - tmp12; ctx.N = (int)tmp14 < 0; ctx.Z = tmp14 == 0U; ctx.C = tmp13 >= tmp12; ctx.V = (int)((tmp13 ^ tmp12) & (tmp13 ^ tmp14)) < 0; ctx.R0 = tmp14;}
    Write32(ctx.R1 + 4U, ctx.R0);
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
    Scheduler.Cycles += 3;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 2, 1, 2);
    // Drops the 20-byte frame, then pops the saved R8–R10 copies through R3–R5, then R4–R7,
    // reversing the order of the pushes.
    ctx.R13 = ctx.R13 + 20U;
{
    uint tmp15 = ctx.R13;
    ctx.R3 = Read32(tmp15, 1184974497U);
    ctx.R4 = Read32(tmp15 + 4U, 1184974497U);
    ctx.R5 = Read32(tmp15 + 8U, 1184974497U);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp15, 3);
    ctx.R13 = tmp15 + 12U;
}
    ctx.R8 = ctx.R3;
    ctx.R9 = ctx.R4;
    ctx.R10 = ctx.R5;
{
    uint tmp16 = ctx.R13;
    ctx.R4 = Read32(tmp16, 1191200512U);
    ctx.R5 = Read32(tmp16 + 4U, 1191200512U);
    ctx.R6 = Read32(tmp16 + 8U, 1191200512U);
    ctx.R7 = Read32(tmp16 + 12U, 1191200512U);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp16, 4);
    ctx.R13 = tmp16 + 16U;
}
{
    uint tmp17 = ctx.R13;
    // Pops the saved R14 into R0 as the return target.
    ctx.R0 = Read32(tmp17, 0U);
    ctx.R13 = tmp17 + 4U;
}
{
    uint tmp59 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(tmp59, (tmp59 & 1U) != 0U);
    // A return to the entry link value simply ends this method. A target inside this routine's own
    // 296-byte range throws JumpError, and any other target goes through IndirectJump.
    if ((tmp59 & ~1U) != a) {
        if(((tmp59 & ~1U) - 0x0800A5A6U) < 296U) {
        throw Recomp.JumpError("F48_16_UDiv", 0x0800A6CCU, tmp59);
        }
        Recomp.IndirectJump(ctx, tmp59);
    }
}
            }
            #endregion

            #region FP48_16_Add
            /// <summary>
            /// FP48_16_Add
            /// </summary>
            /// <param name="ctx">The recompiler context</param>
            public static void FP48_16_Add(RecompContext ctx) {
                uint a = ctx.R14 & ~1U;
    Scheduler.Cycles += 4;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 3, 2, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    // Pushes R4 and R14, then keeps the result pointer from R0 in R4, because R0 is reused for the
    // low-word sum.
    uint tmp0 = ctx.R13;
    uint tmp1 = tmp0 - 8U;
    Write32(tmp1, ctx.R4);
    Write32(tmp1 + 4U, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 2);
    ctx.R13 = tmp0 - 8U;
    ctx.R4 = ctx.R0;
    // Adds the high words (first word of each operand) and the low words (second word) separately;
    // the operands are at R1 and R2.
    ctx.R3 = Loads.Word(ctx.R1, 404428827U);
    ctx.R0 = Loads.Word(ctx.R2, 1749641289U);
    ctx.R3 = ctx.R3 + ctx.R0;
    ctx.R1 = Loads.Word(ctx.R1 + 4U, 403183624U);
    ctx.R0 = Loads.Word(ctx.R2 + 4U, 1116226184U);
    ctx.R0 = ctx.R1 + ctx.R0;
    {uint tmp2 = ctx.R0; uint tmp3 = ctx.R1; uint tmp4 = tmp2 - tmp3; ctx.N = (int)tmp4 < 0; ctx.Z = tmp4 == 0U; ctx.C = tmp2 >= tmp3; ctx.V = (int)((tmp2 ^ tmp3) & (tmp2 ^ tmp4)) < 0;}
if(ctx.C) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    {uint tmp8 = ctx.R3; uint tmp9 = 1U; uint tmp10 = tmp8 + tmp9; ctx.N = (int)tmp10 < 0; ctx.Z = tmp10 == 0U; ctx.C = tmp10 < tmp8; ctx.V = (int)((tmp8 ^ tmp10) & (tmp9 ^ tmp10)) < 0; ctx.R3 = tmp10;}
}
    Scheduler.Cycles += 2;
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 3, 0);
    // Writes the high word then the low word to the result pointer; R4 and the return address are
    // popped afterwards.
    Write32(ctx.R4, ctx.R3);
    Write32(ctx.R4 + 4U, ctx.R0);
{
    uint tmp5 = ctx.R13;
    ctx.R4 = Read32(tmp5, 1191200512U);
    ctx.R13 = tmp5 + 4U;
}
{
    uint tmp6 = ctx.R13;
    ctx.R0 = Read32(tmp6, 3037771024U);
    ctx.R13 = tmp6 + 4U;
}
{
    uint tmp11 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(tmp11, (tmp11 & 1U) != 0U);
    // Uses the same exit check as the divide, with a 30-byte range for this routine.
    if ((tmp11 & ~1U) != a) {
        if(((tmp11 & ~1U) - 0x0800A6D2U) < 30U) {
        throw Recomp.JumpError("FP48_16_Add", 0x0800A6EEU, tmp11);
        }
        Recomp.IndirectJump(ctx, tmp11);
    }
}
            }
            #endregion

            #region FP48_16_Subtract
            /// <summary>
            /// FP48_16_Subtract
            /// </summary>
            /// <param name="ctx">The recompiler context</param>
            public static void FP48_16_Subtract(RecompContext ctx) {
                uint a = ctx.R14 & ~1U;
    Scheduler.Cycles += 4;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 3, 2, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    uint tmp0 = ctx.R13;
    uint tmp1 = tmp0 - 8U;
    Write32(tmp1, ctx.R4);
    Write32(tmp1 + 4U, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1, 2);
    ctx.R13 = tmp0 - 8U;
    // Keeps the result pointer in R4, since R0 is reused for the low-word difference.
    ctx.R4 = ctx.R0;
    ctx.R3 = Loads.Word(ctx.R1, 437983771U);
    ctx.R0 = Loads.Word(ctx.R2, 1749641289U);
    ctx.R3 = ctx.R3 - ctx.R0;
    ctx.R1 = Loads.Word(ctx.R1 + 4U, 436738568U);
    ctx.R0 = Loads.Word(ctx.R2 + 4U, 1116226184U);
    ctx.R0 = ctx.R1 - ctx.R0;
    {uint tmp2 = ctx.R0; uint tmp3 = ctx.R1; uint tmp4 = tmp2 - tmp3; ctx.N = (int)tmp4 < 0; ctx.Z = tmp4 == 0U; ctx.C = tmp2 >= tmp3; ctx.V = (int)((tmp2 ^ tmp3) & (tmp2 ^ tmp4)) < 0;}
if(ctx.C && !ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    {uint tmp8 = ctx.R3; uint tmp9 = 1U; uint tmp10 = tmp8 - tmp9; ctx.N = (int)tmp10 < 0; ctx.Z = tmp10 == 0U; ctx.C = tmp8 >= tmp9; ctx.V = (int)((tmp8 ^ tmp9) & (tmp8 ^ tmp10)) < 0; ctx.R3 = tmp10;}
}
else {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
    Scheduler.Cycles += 2;
    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 3, 0);
    // Stores the high word then the low word through the result pointer kept in R4.
    Write32(ctx.R4, ctx.R3);
    Write32(ctx.R4 + 4U, ctx.R0);
{
    uint tmp5 = ctx.R13;
    ctx.R4 = Read32(tmp5, 1191200512U);
    ctx.R13 = tmp5 + 4U;
}
{
    uint tmp6 = ctx.R13;
    ctx.R0 = Read32(tmp6, 3052451312U);
    ctx.R13 = tmp6 + 4U;
}
{
    uint tmp11 = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(tmp11, (tmp11 & 1U) != 0U);
    // Uses the same exit check as the add: the entry link value returns normally, this routine's
    // 30-byte range throws JumpError, and any other target goes through IndirectJump.
    if ((tmp11 & ~1U) != a) {
        if(((tmp11 & ~1U) - 0x0800A6F2U) < 30U) {
        throw Recomp.JumpError("FP48_16_Subtract", 0x0800A70EU, tmp11);
        }
        Recomp.IndirectJump(ctx, tmp11);
    }
}
            }
            #endregion
        }
    }
}
