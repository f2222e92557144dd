/*
 * Builds one 15-bit color and passes it, with the second argument, to SetBGPaletteBufferColor. The
 * first argument picks a 20-byte entry whose halfword at offset 2 is an amount and whose word at
 * offset 4 gives three factor bytes. The second argument picks a 4-byte source color. An amount
 * above 255 packs the source color unchanged. Otherwise each factor byte is raised toward 255 by
 * the amount over 256, multiplied into the matching source byte, divided by 255 through __divsi3,
 * and packed. Cycle costs go to Scheduler.Cycles throughout, and registers are saved on entry and
 * restored before returning through the saved R14.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using System.Numerics;
using System.Runtime.Intrinsics;

namespace RecompiledFuncs;

public static partial class Funcs {
public static partial class Original {
    /// <summary>
    /// Takes R0 (entry index) and R1 (color index). It changes R0–R3 and flags, and restores R4–R9
    /// and R13 before returning.
    /// </summary>
    public static void DesaturateSingle(RecompContext ctx) {
        // Saved with the Thumb bit cleared so that it can be compared with the popped return
        // target at the end.
        uint __returnAddress = ctx.R14 & ~1u;
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(14, 4, 6, 1, 4);    /* 080091F4 B570       */ 
        // Pending scheduler events run before any register or memory work once the cycle count
        // reaches NextEvent.
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            HandleEvents(ctx);    /* 080091F6 B083       */ 
        }    /* 080091F8 B083       */ 
        uint spBeforePush = ctx.R13;
        // R4–R7 and R14 go in a 20-byte block, lowest register at the lowest address, which
        // matches the order the epilogue reads them back.
        uint stackWritePos5 = spBeforePush - 20;
        Write32(stackWritePos5, ctx.R4);
        Write32(stackWritePos5 + 4, ctx.R5);
        Write32(stackWritePos5 + 8, ctx.R6);
        Write32(stackWritePos5 + 12, ctx.R7);
        Write32(stackWritePos5 + 16, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(stackWritePos5, 5);
        ctx.R13 = spBeforePush - 20;
        // R8 and R9 can only be stored through low registers, so they are copied into R6/R7 after
        // the originals are already saved.
        ctx.R7 = ctx.R9;    /* 080091FA 464F       */ 
        ctx.R6 = ctx.R8;    /* 080091FC 4646       */ 
        uint spBeforeHighPush = ctx.R13;    /* 080091FE 9802       */ 
        uint stackWritePos6 = spBeforeHighPush - 8;
        Write32(stackWritePos6, ctx.R6);
        Write32(stackWritePos6 + 4, ctx.R7);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(stackWritePos6, 2);
        ctx.R13 = spBeforeHighPush - 8;
        // Reserves 8 bytes of locals: [sp] holds the entry's word, and [sp+4] receives the packed
        // color.
        ctx.R13 = ctx.R13 - 8;
        // The shift pairs zero-extend both arguments to 16 bits, so an input such as 0x12340005 is
        // treated as 5.
        ctx.R0 = ctx.R0 << 0x10;    /* 08009202 B082       */ 
        ctx.R0 = ctx.R0 >> 0x10;    /* 08009204 0400       */ 
        ctx.R1 = ctx.R1 << 0x10;    /* 08009206 0400       */ 
        ctx.R1 = ctx.R1 >> 0x10;    /* 08009208 0400       */ 
        // R9 keeps the color index for the SetBGPaletteBufferColor call after the two restored
        // registers are reused.
        ctx.R9 = ctx.R1;
        // Entry address is base + index*20, built as ((i<<2)+i)<<2. For index 3 this gives 60
        // bytes past the base.
        ctx.R1 = ctx.R0 << 2;    /* 0800920A 4649       */ 
        ctx.R1 = ctx.R1 + ctx.R0;    /* 0800920C 1809       */ 
        ctx.R1 = ctx.R1 << 2;    /* 0800920E 0089       */ 
        ctx.R0 = 50334720;    /* 08009210 1809       */ 
        ctx.R1 = ctx.R1 + ctx.R0;    /* 08009212 4908       */ 
        // The amount is kept in R2 and copied to R4. The third channel multiplies by R4 after R2
        // has served the first two.
        ctx.R2 = Halfword(ctx.R1 + 2, 1749575752u);    /* 08009214 1809       */ 
        ctx.R4 = ctx.R2;    /* 08009216 4688       */ 
        ctx.R0 = Word(ctx.R1 + 4, 1179141704u);    /* 08009218 2200       */ 
        Write32(ctx.R13, ctx.R0);    /* 0800921A 0209       */ 
        ctx.R0 = ctx.R9;    /* 0800921C 5088       */ 
        // Source color address is the second base plus index*4, and its bytes 0, 1 and 2 are read
        // later.
        ctx.R1 = ctx.R0 << 2;    /* 0800921E 4908       */ 
        ctx.R0 = 50332672;    /* 08009220 1809       */ 
        ctx.R6 = ctx.R1 + ctx.R0;    /* 08009222 4688       */ 
        uint cmpLhs1 = ctx.R2;    /* 08009224 23FF       */ 
        uint cmpRhs1 = 255;    /* 08009226 1A59       */ 
        uint origAdd1_mcs9 = cmpLhs1 - cmpRhs1;
        ctx.Z = origAdd1_mcs9 == 0;
        ctx.C = cmpLhs1 >= cmpRhs1;
        // Unsigned lower-or-same test. Amounts 0..255 take the blending path, and 256 or more take
        // the plain copy below.
        if (!ctx.C || ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 0800922A D11B       */ 
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);    /* 08009254 1A12       */ 
            ctx.R0 = ctx.R13;    /* 08009256 1A08       */ 
            // Factor byte 0 of the stored word is blended as c + (255 - c) * amount / 256, keeping
            // at most 16 bits.
            ctx.R1 = Read8(ctx.R0, 441981528u);    /* 08009258 0C29       */ 
            ctx.R3 = 255;    /* 0800925A 1A08       */ 
            ctx.R0 = ctx.R3 - ctx.R1;    /* 0800925C 181D       */ 
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);    /* 0800925E 4344       */ 
            uint product1 = ctx.R2 * ctx.R0;
            ctx.R0 = product1;
            uint cmpLhs2 = ctx.R0;    /* 08009260 08C0       */ 
            uint cmpRhs2 = 0;    /* 08009262 1840       */ 
            uint origSub4_mcs3 = cmpLhs2 - cmpRhs2;
            ctx.N = (int)origSub4_mcs3 < 0;
            ctx.V = (int)((cmpLhs2 ^ cmpRhs2) & (cmpLhs2 ^ origSub4_mcs3)) < 0;
            // Adding 255 to a negative product before the arithmetic shift makes the shift round
            // toward zero, like a signed division by 256.
            if (ctx.N == ctx.V) {    /* 08009264 17C0       */ 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 08009266 2800       */ 
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);    /* 08009268 D00C       */ 
                ctx.R0 = ctx.R0 + 255;    /* 0800926A 18C9       */ 
            }    /* 0800926C 23FF       */ 
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 2, 0, 2);    /* 0800926E 331F       */ 
            // Example: amount 128 and byte 64 give 191*128 = 24448, and 24448>>8 = 95, so the
            // result is 64+95 = 159, kept in R8.
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = ctx.R1 + ctx.R0;    /* 08009270 4043       */ 
            ctx.R0 = ctx.R0 << 0x10;    /* 08009272 1808       */ 
            ctx.R0 = ctx.R0 >> 0x10;    /* 08009274 0400       */ 
            ctx.R8 = ctx.R0;    /* 08009276 0400       */ 
            ctx.R0 = ctx.R13;    /* 08009278 4680       */ 
            // Same blend for factor byte 1, and the result goes to R7.
            ctx.R1 = Read8(ctx.R0 + 1, 1129333584u);    /* 0800927A 1A08       */ 
            ctx.R0 = ctx.R3 - ctx.R1;    /* 0800927C 306C       */ 
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);    /* 0800927E 2306       */ 
            uint product2 = ctx.R2 * ctx.R0;
            ctx.R0 = product2;
            uint cmpLhs3 = ctx.R0;    /* 08009280 1819       */ 
            uint cmpRhs3 = 0;    /* 08009282 1840       */ 
            uint origSub4_mcs8 = cmpLhs3 - cmpRhs3;
            ctx.N = (int)origSub4_mcs8 < 0;
            ctx.V = (int)((cmpLhs3 ^ cmpRhs3) & (cmpLhs3 ^ origSub4_mcs8)) < 0;
            if (ctx.N == ctx.V) {    /* 08009284 0400       */ 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 08009286 0400       */ 
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);    /* 08009288 0400       */ 
                ctx.R0 = ctx.R0 + 255;    /* 0800928A 0400       */ 
            }    /* 0800928C 2512       */ 
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);    /* 0800928E 1A28       */ 
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = ctx.R1 + ctx.R0;    /* 08009290 0C00       */ 
            ctx.R0 = ctx.R0 << 0x10;    /* 08009292 0400       */ 
            ctx.R7 = ctx.R0 >> 0x10;    /* 08009294 0400       */ 
            ctx.R0 = ctx.R13;    /* 08009296 0400       */ 
            // Same blend for factor byte 2, using R4 as the amount. The result stays in R0 for the
            // first division.
            ctx.R1 = Read8(ctx.R0 + 2, 1130382176u);    /* 08009298 3B26       */ 
            ctx.R0 = ctx.R3 - ctx.R1;    /* 0800929A 4373       */ 
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);    /* 0800929C 431C       */ 
            uint product3 = ctx.R4 * ctx.R0;
            ctx.R0 = product3;
            uint cmpLhs4 = ctx.R0;    /* 0800929E 1819       */ 
            uint cmpRhs4 = 0;    /* 080092A0 1840       */ 
            uint origSub4_mcs13 = cmpLhs4 - cmpRhs4;
            ctx.N = (int)origSub4_mcs13 < 0;
            ctx.V = (int)((cmpLhs4 ^ cmpRhs4) & (cmpLhs4 ^ origSub4_mcs13)) < 0;
            if (ctx.N == ctx.V) {    /* 080092A2 0400       */ 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 080092A4 0400       */ 
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);    /* 080092A6 0400       */ 
                ctx.R0 = ctx.R0 + 255;    /* 080092A8 0400       */ 
            }    /* 080092AA 2306       */ 
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 1, 1);    /* 080092AC 1A28       */ 
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            uint addLhs1 = ctx.R1;    /* 080092AE 0400       */ 
            uint addRhs1 = ctx.R0;    /* 080092B0 0400       */ 
            uint addResult1 = addLhs1 + addRhs1;
            ctx.V = (int)((addLhs1 ^ addResult1) & (addRhs1 ^ addResult1)) < 0;
            ctx.R0 = addResult1;    /* 080092B2 0400       */ 
            ctx.R0 = ctx.R0 << 0x10;    /* 080092B4 0400       */ 
            uint shiftResult1 = ctx.R0 >> 0x10;
            ctx.C = (ctx.R0 & 0x00008000u) != 0; /* lsl imm */    /* 080092B6 0400       */ 
            ctx.R0 = shiftResult1;    /* 080092B8 0400       */ 
            // Source byte 2 times its blended factor, divided by 255 below. Example: 200*159 =
            // 31800, which gives 124.
            ctx.R1 = Read8(ctx.R6 + 2, 570368511u);    /* 080092BA 0400       */ 
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);    /* 080092BC 0400       */ 
            uint product4 = ctx.R1 * ctx.R0;
            ctx.R0 = product4;
            uint immValue1 = 255;    /* 080092BE 1C17       */ 
            ctx.N = (int)immValue1 < 0;
            ctx.Z = immValue1 == 0;
            ctx.R1 = immValue1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 080092C0 0400       */ 
            // R14 holds the resume address plus one, keeping the Thumb bit set for the return from
            // __divsi3. R0 is the dividend and R1 is 255.
            ctx.R14 = 134234653;    /* 080092C2 0400       */ 
            __divsi3(ctx);
            // If the callee left IsUnwinding set and TryResumeAt rejects this resume point, the
            // method returns immediately and skips the rest of its work.
            if (IsUnwinding && !TryResumeAt(134234652))
                return;    /* 080092C4 F00034AC       */ 
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 1, 1);    /* Returning from __divsi3 080039D4 4770       */ 
            uint addLhs2 = ctx.R0;
            uint addRhs2 = 0;
            uint addResult2 = addLhs2 + addRhs2;
            ctx.V = (int)((addLhs2 ^ addResult2) & (addRhs2 ^ addResult2)) < 0;
            ctx.R4 = addResult2;
            // Masking with 248 keeps the top five bits, and <<7 puts them in bits 10–14. Example:
            // 124&248 = 120, which gives 0x3C00.
            ctx.R5 = 248;    /* 080092C8 21F8       */ 
            ctx.R4 = ctx.R4 & ctx.R5;    /* 080092CA 402C       */ 
            uint shiftResult2 = ctx.R4 << 7;    /* 080092CC 01E4       */ 
            ctx.C = (ctx.R4 & 0x02000000u) != 0; /* lsl imm */
            ctx.R4 = shiftResult2;    /* 080092D0 0400       */ 
            ctx.R0 = Read8(ctx.R6 + 1, 570368511u);    /* 080092D2 0400       */ 
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);    /* 080092D4 0400       */ 
            uint product5 = ctx.R7 * ctx.R0;
            ctx.R0 = product5;
            uint immValue2 = 255;    /* 080092D6 1A10       */ 
            ctx.N = (int)immValue2 < 0;
            ctx.Z = immValue2 == 0;
            ctx.R1 = immValue2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 080092D8 1409       */ 
            ctx.R14 = 134234671;    /* 080092DA 09C9       */ 
            __divsi3(ctx);
            if (IsUnwinding && !TryResumeAt(134234670))
                return;    /* 080092DC F00034A4       */ 
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);    /* Returning from __divsi3 080039D4 4770       */ 
            // Channel from source byte 1 lands in bits 5–9 via <<2 and is merged into R4.
            ctx.R0 = ctx.R0 & ctx.R5;    /* 080092E0 23F8       */ 
            ctx.R0 = ctx.R0 << 2;    /* 080092E2 0080       */ 
            ctx.R4 = ctx.R4 | ctx.R0;    /* 080092E4 4304       */ 
            // Source byte 0 times the blended factor kept in R8, divided by 255 in the next call.
            ctx.R0 = Read8(ctx.R6, 1128350529u);    /* 080092E6 7830       */ 
            ctx.R1 = ctx.R8;    /* 080092E8 1C08       */ 
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);    /* 080092EA 434F       */ 
            uint product6 = ctx.R0 * ctx.R1;
            ctx.R1 = product6;
            uint addLhs3 = ctx.R1;    /* 080092EC 0400       */ 
            uint addRhs3 = 0;    /* 080092EE 0400       */ 
            uint newVal2_mcs5 = addLhs3 + addRhs3;
            ctx.C = newVal2_mcs5 < addLhs3;
            ctx.V = (int)((addLhs3 ^ newVal2_mcs5) & (addRhs3 ^ newVal2_mcs5)) < 0;
            ctx.R0 = newVal2_mcs5;
            uint immValue3 = 255;    /* 080092F0 0400       */ 
            ctx.N = (int)immValue3 < 0;
            ctx.Z = immValue3 == 0;
            ctx.R1 = immValue3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 080092F2 1409       */ 
            ctx.R14 = 134234691;    /* 080092F4 09C9       */ 
            __divsi3(ctx);
            if (IsUnwinding && !TryResumeAt(134234690))
                return;    /* 080092F6 F00034CA       */ 
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);    /* Returning from __divsi3 080039D4 4770       */ 
            // The last channel goes to bits 0–4 via >>3. The finished halfword is written at
            // [sp+4].
            ctx.R0 = ctx.R0 & ctx.R5;    /* 080092FA 2000       */ 
            ctx.R0 = ctx.R0 >> 3;    /* 080092FC 08C0       */ 
            ctx.R4 = ctx.R4 | ctx.R0;    /* 080092FE 4304       */ 
            ctx.R0 = ctx.R13 + 4;    /* 08009300 9801       */ 
            Write16(ctx.R0, (ushort)ctx.R4);    /* 08009302 18C4       */ 
        } else {
            // Plain path: the three source bytes are packed with the same masks and shifts and no
            // blending or division, so the halfword equals the source color truncated to five bits
            // per channel.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 1, 4, 0, 3);    /* 0800922C 3209       */ 
            ctx.R0 = Read8(ctx.R6 + 2, 470424586u);    /* 0800922E 181D       */ 
            ctx.R1 = 248;    /* 08009230 7813       */ 
            ctx.R2 = ctx.R1;    /* 08009232 1C02       */ 
            ctx.R2 = ctx.R2 & ctx.R0;    /* 08009234 4002       */ 
            ctx.R2 = ctx.R2 << 7;    /* 08009236 01D2       */ 
            ctx.R3 = Read8(ctx.R6 + 1, 1075331096u);    /* 08009238 1C5B       */ 
            ctx.R0 = ctx.R1;    /* 0800923A 1C08       */ 
            ctx.R0 = ctx.R0 & ctx.R3;    /* 0800923C 4018       */ 
            ctx.R0 = ctx.R0 << 2;    /* 0800923E 0080       */ 
            ctx.R2 = ctx.R2 | ctx.R0;    /* 08009240 4302       */ 
            ctx.R0 = Read8(ctx.R6, 147392713u);    /* 08009242 7830       */ 
            ctx.R1 = ctx.R1 & ctx.R0;    /* 08009244 4001       */ 
            ctx.R1 = ctx.R1 >> 3;    /* 08009246 08C9       */ 
            ctx.R1 = ctx.R1 | ctx.R2;    /* 08009248 430A       */ 
            // Both paths leave R0 pointing at the stored halfword, which the shared tail below
            // relies on.
            ctx.R0 = ctx.R13 + 4;    /* 0800924A 9801       */ 
            Write16(ctx.R0, (ushort)ctx.R1);    /* 0800924C 1C02       */ 
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 0800924E 0011       */ 
        }    /* 08009250 0008       */ 
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);    /* 0800925C 181D       */ 
        uint loadVal23_add3_mcs3 = ctx.R0;
        uint origAdd3_mcs4 = loadVal23_add3_mcs3 + 0;
        ctx.N = (int)origAdd3_mcs4 < 0;
        ctx.Z = origAdd3_mcs4 == 0;
        ctx.C = origAdd3_mcs4 < loadVal23_add3_mcs3;
        ctx.V = (int)((loadVal23_add3_mcs3 ^ origAdd3_mcs4) & (0 ^ origAdd3_mcs4)) < 0;
        // The flag-setting add with zero only copies the color pointer from R0 into R1 for the
        // call.
        ctx.R1 = origAdd3_mcs4;
        // SetBGPaletteBufferColor receives the color index in R0 and the pointer to the packed
        // color in R1.
        ctx.R0 = ctx.R9;    /* 0800925E 4648       */ 
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);    /* 08009260 1420       */ 
        ctx.R14 = 134234709;    /* 08009262 3020       */ 
        SetBGPaletteBufferColor(ctx);
        if (IsUnwinding && !TryResumeAt(134234708))
            return;    /* 08009264 E6BCE000       */ 
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);    /* 08009266 0005       */ 
        // Drops the 8-byte local area first, so the pops read the R8/R9 block and then the R4–R7
        // block.
        ctx.R13 = ctx.R13 + 8;    /* 08009268 2800       */ 
        uint spBeforeHighPop = ctx.R13;    /* 0800926A D001       */ 
        uint readPos2 = spBeforeHighPop;
        ctx.R3 = Read32(readPos2, 1184974497u);
        ctx.R4 = Read32(readPos2 + 4, 1184974497u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(readPos2, 2);
        ctx.R13 = spBeforeHighPop + 8;
        // The first popped word was pushed from R6 (old R8) and the second from R7 (old R9), so
        // they are assigned in that order.
        ctx.R8 = ctx.R3;    /* 0800926C E01A       */ 
        ctx.R9 = ctx.R4;    /* 0800926E 4647       */ 
        uint spBeforeLowPop = ctx.R13;    /* 0800926E 4647       */ 
        uint readPos3 = spBeforeLowPop;
        // Restores R4–R7 from the first pushed block, and R13 then points at the saved R14.
        ctx.R4 = Read32(readPos3, 1191200512u);
        ctx.R5 = Read32(readPos3 + 4, 1191200512u);
        ctx.R6 = Read32(readPos3 + 8, 1191200512u);
        ctx.R7 = Read32(readPos3 + 12, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(readPos3, 4);
        ctx.R13 = spBeforeLowPop + 16;
        uint spBeforeReturnPop = ctx.R13;    /* 08009270 4688       */ 
        uint readPos4 = spBeforeReturnPop;
        // The saved R14 is popped into R0 and used as the jump target, so R0 does not carry a
        // result back.
        ctx.R0 = Read32(readPos4, 0u);
        ctx.R13 = spBeforeReturnPop + 4;
        uint jumpTarget = ctx.R0;    /* 08009272 BC01       */ 
        Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
        // A target equal to the entry R14 simply returns. A target in the 240 bytes from the
        // constant base raises JumpError, and any other target goes through IndirectJump.
        if ((jumpTarget & ~1u) != __returnAddress) {
            if ((jumpTarget & ~1u) - 134234482 < 240) {
                throw LibRecomp.Recomp.JumpError(nameof(DesaturateSingle), 134234720, jumpTarget);
            } else {
                LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }    /* 08009274 4770       */ 
}
}
