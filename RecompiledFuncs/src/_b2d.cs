/*
 * Two routines run on an emulated ARM register context: registers and N/Z/C/V flags live in ctx,
 * the stack lives in emulated memory reached through Write32, Read32 and Word, and every step adds
 * its cost to the shared Cycles counter. _b2d reads the top words of a counted word block and
 * packs them into a high word in R0 and a low word in R1, storing a bit count through R1. _d2b
 * goes the other way: it splits a high and a low word into a new block from _Balloc and writes two
 * counts through pointer arguments. Both methods push callee-saved registers on entry, check for
 * unwinding after each call, and return by comparing the popped return address with the R14 they
 * were entered with.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.Shifter;
using static AGBModern.Memory;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Expects R0 to point at a block whose word count is at offset 16 and whose 32-bit
            /// data words start at offset 20, and R1 to point at an int. It returns the packed high
            /// word in R0 and the low word in R1, and writes 32 - k to *R1, where k is what
            /// _hi0bits returns for the top word.
            /// </summary>
            public static void _b2d(RecompContext ctx)
            {
                // Return address with bit 0 (the Thumb state bit) cleared. The epilogue compares
                // the popped return address with it to choose between a plain return and an
                // indirect jump.
                uint ret = ctx.R14 & ~1U;
                // The entry cost is charged first, and pending scheduler events run here once,
                // before any register or memory change.
                Cycles += 2 + CPUTiming.ROMFetch(6, 3,6, 0, 2);
                if(Cycles >= NextEvent)
                    HandleEvents(ctx);
                // Pushes R4–R7 and R14 as one five-word block, lowest register at the lowest
                // address, in the same order the epilogue reads them back. SequentialSaving then
                // takes back the cycles saved by the consecutive stores.
                uint rsp = ctx.R13;
                rsp -= 20;
                Write32(rsp, ctx.R4);
                Write32(rsp + 4, ctx.R5);
                Write32(rsp + 8, ctx.R6);
                Write32(rsp + 12, ctx.R7);
                Write32(rsp + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving((uint)(rsp), 5);
                ctx.R13 = rsp;
                // R8 is copied through R7 and pushed on its own. The extra 4-byte slot reserved
                // after it holds the top word across the _hi0bits call.
                ctx.R7 = ctx.R8;
                rsp = ctx.R13;
                rsp -= 4;
                Write32(rsp, ctx.R7);
                ctx.R13 = rsp;
                ctx.R13 = ctx.R13 - 4U;
                // R4 keeps the int pointer, R8 the address of the first data word (R0 + 20) and R5
                // the address of the last. With a count of 3 at R0 + 16, R5 = R0 + 20 + 12 - 4 =
                // R0 + 28.
                ctx.R4 = ctx.R1;
                ctx.R1 = 20U;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R8 = ctx.R1;
                ctx.R0 = Word(ctx.R0 + 16, 403511309U);
                ctx.R0 = ctx.R0 << 2;
                ctx.R5 = ctx.R1 + ctx.R0;
                ctx.R5 = ctx.R5 - 4U;
                // R2 is the top word, y. It is saved at [sp] because the call may change R2, and
                // it is reloaded at 68.
                ctx.R2 = Word(ctx.R5, 2449510912U);
                var tmpFc451FC1 = ctx.R2;
                var tmp64C76C08 = 0U;
                var tmpB6C4B049 = tmpFc451FC1 + tmp64C76C08;
                ctx.N = (int)tmpB6C4B049 < 0;
                ctx.Z = tmpB6C4B049 == 0x00000000U;
                ctx.C = tmpB6C4B049 < tmpFc451FC1;
                ctx.V = (((int)((tmpFc451FC1 ^ tmpB6C4B049) & (tmp64C76C08 ^ tmpB6C4B049))) < 0);
                ctx.R0 = tmpB6C4B049;
                Write32(ctx.R13, ctx.R2);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the odd resume address. If an unwind is in progress and cannot resume
                // at the matching even address, the method returns at once without restoring its
                // stack.
                ctx.R14 = (uint)134963055;
                Funcs._hi0bits(ctx);
                if(IsUnwinding && !TryResumeAt(134963054)) return;
                Cycles += 1 + CPUTiming.ROMFetch(4, 1,1, 1, 0);
                // R3 = k from _hi0bits. The stored count is 32 - k, so k = 15 stores 17.
                ctx.R3 = ctx.R0;
                ctx.R0 = 32U;
                ctx.R0 = ctx.R0 - ctx.R3;
                Write32(ctx.R4, ctx.R0);
                ctx.R2 = Word(ctx.R13, 3692551191U);
                var tmpC76823B9 = ctx.R3;
                var tmp03E16D1F = 10U;
                var tmp3B03D716 = tmpC76823B9 - tmp03E16D1F;
                ctx.N = (int)tmp3B03D716 < 0;
                ctx.Z = tmp3B03D716 == 0x00000000U;
                ctx.V = ((((int)((tmpC76823B9 ^ tmp03E16D1F) & (tmpC76823B9 ^ tmp3B03D716))) < 0));
                // Signed k > 10 (Z clear and N == V) goes to the path that needs a second word for
                // the high half. For k ≤ 10, y alone supplies all 21 high bits.
                if(!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(7, 1,1, 1, 1);
                    ctx.R0 = 11U;
                    ctx.R0 = ctx.R0 - ctx.R3;
                    var tmpE916DA6C = ctx.R2;
                    var tmpD31BA1E4 = 0U;
                    var tmp4B8886B4 = tmpE916DA6C + tmpD31BA1E4;
                    ctx.C = tmp4B8886B4 < tmpE916DA6C;
                    ctx.R1 = tmp4B8886B4;
                    // High word: y >> (11 - k) moves y's top set bit (bit 31 - k) to bit 20.
                    // OR-ing in 1072693248 (0x3FF00000) sets bits 20–29, which is the high-word
                    // layout of an IEEE-754 double in [1, 2). For k = 8 the shift is 3.
                    ctx.R1 = LSR(ctx.R1, ctx.R0 & 0xffU);
                    ctx.R0 = 1072693248U;
                    ctx.R6 = ctx.R1;
                    ctx.R6 = ctx.R6 | ctx.R0;
                    var tmp88C81369 = ctx.R5;
                    var tmp8E766EAC = ctx.R8;
                    var tmp8C8764E7 = tmp88C81369 - tmp8E766EAC;
                    ctx.Z = tmp8C8764E7 == 0x00000000U;
                    ctx.C = (tmp88C81369 >= tmp8E766EAC);
                    // Unsigned R5 ≤ R8 means no lower word remains, so the next word is taken as
                    // 0. Otherwise R5 is stepped back 4 bytes and that word is loaded.
                    if(!ctx.C || ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0,1, 0, 1);
                        ctx.R5 = ctx.R5 - 4U;
                        ctx.R1 = Word(ctx.R5, 0U);
                        Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                        goto L0;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0,0, 0, 0);
                    ctx.R1 = 0U;
                    L0:
                    Cycles += 2 + CPUTiming.ROMFetch(5, 0,2, 0, 2);
                    ctx.R0 = ctx.R3;
                    var tmpBC93F45A = ctx.R0;
                    var tmp2386E7C6 = 21U;
                    var tmp31E66B34 = tmpBC93F45A + tmp2386E7C6;
                    ctx.C = tmp31E66B34 < tmpBC93F45A;
                    ctx.R0 = tmp31E66B34;
                    // Low word: y << (k + 21) keeps the 11 - k bits the high word dropped, and w
                    // >> (11 - k) fills the rest. For k = 8 this is y << 29 | w >> 3.
                    ctx.R2 = LSL(ctx.R2, ctx.R0 & 0xffU);
                    ctx.R0 = 11U;
                    var tmp39C38497 = ctx.R0;
                    var tmp25368F0C = ctx.R3;
                    var tmpC5BAC4EB = tmp39C38497 - tmp25368F0C;
                    ctx.C = (tmp39C38497 >= tmp25368F0C);
                    ctx.R0 = tmpC5BAC4EB;
                    ctx.R1 = LSR(ctx.R1, ctx.R0 & 0xffU);
                    ctx.R7 = ctx.R2;
                    ctx.R7 = ctx.R7 | ctx.R1;
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    goto L3;
                }
                // k > 10: the next lower word, z, is fetched (or 0 if none remains) before k is
                // reduced by 11.
                Cycles += CPUTiming.ROMFetch(2, 0,0, 0, 0);
                var tmpA7299DE0 = ctx.R5;
                var tmpA32E099D = ctx.R8;
                var tmp1ED2FF9E = tmpA7299DE0 - tmpA32E099D;
                ctx.Z = tmp1ED2FF9E == 0x00000000U;
                ctx.C = (tmpA7299DE0 >= tmpA32E099D);
                if(!ctx.C || ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0,1, 0, 1);
                    ctx.R5 = ctx.R5 - 4U;
                    ctx.R4 = Word(ctx.R5, 603988992U);
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    goto L1;
                }
                Cycles += CPUTiming.ROMFetch(1, 0,0, 0, 0);
                ctx.R4 = 0U;
                L1:
                Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);
                // k - 11 is the left shift y still needs. When it is 0 (k = 11), y already has its
                // top set bit at bit 20 and both words are used unshifted.
                ctx.R3 = ctx.R3 - 11U;
                var tmp97F096B8 = ctx.R3;
                var tmpDD1DEBE4 = 0U;
                var tmp07B708DE = tmp97F096B8 - tmpDD1DEBE4;
                ctx.Z = tmp07B708DE == 0x00000000U;
                ctx.C = (tmp97F096B8 >= tmpDD1DEBE4);
                if(ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                }
                else
                {
                    // High word = 0x3FF00000 | y << k | z >> (32 - k). With an original k of 15,
                    // the shift is 4, giving y << 4 | z >> 28.
                    Cycles += 3 + CPUTiming.ROMFetch(7, 1,2, 1, 2);
                    ctx.R2 = LSL(ctx.R2, ctx.R3 & 0xffU);
                    ctx.R0 = 32U;
                    ctx.R0 = ctx.R0 - ctx.R3;
                    var tmp6E65E6D9 = ctx.R4;
                    var tmp3D8ADD6E = 0U;
                    var tmpDB802B5A = tmp6E65E6D9 + tmp3D8ADD6E;
                    ctx.C = tmpDB802B5A < tmp6E65E6D9;
                    ctx.R1 = tmpDB802B5A;
                    ctx.R1 = LSR(ctx.R1, ctx.R0 & 0xffU);
                    ctx.R0 = 1072693248U;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    ctx.R6 = ctx.R2;
                    ctx.R6 = ctx.R6 | ctx.R1;
                    var tmpCC0BFC40 = ctx.R5;
                    var tmpAD935953 = ctx.R8;
                    var tmp68C3A60B = tmpCC0BFC40 - tmpAD935953;
                    ctx.Z = tmp68C3A60B == 0x00000000U;
                    ctx.C = (tmpCC0BFC40 >= tmpAD935953);
                    // Same bounds test for a third word; with none left, that word is 0.
                    if(!ctx.C || ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 0,1, 0, 1);
                        var tmpCDDEF705 = ctx.R5;
                        var tmp65D477F8 = 4U;
                        var tmpE97FBC95 = tmpCDDEF705 - tmp65D477F8;
                        ctx.C = tmpCDDEF705 >= tmp65D477F8;
                        ctx.R5 = tmpE97FBC95;
                        ctx.R2 = Word(ctx.R5, 0U);
                        Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                        goto L2;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0,0, 0, 0);
                    ctx.R2 = 0U;
                    L2:
                    Cycles += 2 + CPUTiming.ROMFetch(3, 0,2, 0, 2);
                    // Low word = z << k | next >> (32 - k). It carries z's bits that did not fit
                    // in the high word.
                    ctx.R4 = LSL(ctx.R4, ctx.R3 & 0xffU);
                    ctx.R0 = 32U;
                    var tmp35491F25 = ctx.R0;
                    var tmp3F3E0A5B = ctx.R3;
                    var tmp3058ECA7 = tmp35491F25 - tmp3F3E0A5B;
                    ctx.C = (tmp35491F25 >= tmp3F3E0A5B);
                    ctx.R0 = tmp3058ECA7;
                    ctx.R2 = LSR(ctx.R2, ctx.R0 & 0xffU);
                    ctx.R7 = ctx.R4;
                    ctx.R7 = ctx.R7 | ctx.R2;
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    goto L3;
                }
                // k = 11: the high word is y | 0x3FF00000 and the low word is z exactly as loaded.
                Cycles += 1 + CPUTiming.ROMFetch(3, 1,1, 0, 1);
                ctx.R0 = 1072693248U;
                ctx.R6 = ctx.R2;
                ctx.R6 = ctx.R6 | ctx.R0;
                ctx.R7 = ctx.R4;
                L3:
                Cycles += 2 + CPUTiming.ROMFetch(4, 0,1, 0, 1);
                // The result leaves in R0 (high word, from R6) and R1 (low word, from R7). The
                // flags follow the high word.
                ctx.R1 = ctx.R7;
                var tmp6B1EB51E = ctx.R6;
                var tmp3779DD9D = 0U;
                var tmp753E3138 = tmp6B1EB51E + tmp3779DD9D;
                ctx.N = (int)tmp753E3138 < 0;
                ctx.Z = tmp753E3138 == 0x00000000U;
                ctx.C = tmp753E3138 < tmp6B1EB51E;
                ctx.V = (((int)((tmp6B1EB51E ^ tmp753E3138) & (tmp3779DD9D ^ tmp753E3138))) < 0);
                ctx.R0 = tmp753E3138;
                // Drops the 4-byte scratch slot and restores R8 through R3. Then R4–R7 and the
                // saved return address are read back in push order.
                ctx.R13 = ctx.R13 + 4U;
                var tmp1895BAB4 = ctx.R13;
                var tmp2A956A11 = tmp1895BAB4;
                ctx.R3 = Read32(tmp2A956A11, 3186671088U);
                ctx.R13 = tmp1895BAB4 + 4U;
                ctx.R8 = ctx.R3;
                var tmp0AE5E067 = ctx.R13;
                var tmp58162F7C = tmp0AE5E067;
                ctx.R4 = Read32(tmp58162F7C, 1072709616U);
                ctx.R5 = Read32(tmp58162F7C + 4, 1072709616U);
                ctx.R6 = Read32(tmp58162F7C + 8, 1072709616U);
                ctx.R7 = Read32(tmp58162F7C + 12, 1072709616U);
                var tmp8D024E13 = Read32(tmp58162F7C + 16, 1072709616U);
                Cycles -= CPUTiming.SequentialSaving((uint)(tmp58162F7C), 5);
                ctx.R13 = tmp0AE5E067 + 20;
                Cycles += CPUTiming.JumpCycles(tmp8D024E13, true);
                // A popped address that differs from the entry R14 is followed with IndirectJump.
                // A target inside the 186 bytes from 134963022, which holds this method's
                // call-site addresses, raises JumpError instead.
                if ((tmp8D024E13 & ~1U) != ret)
                {
                    if ((tmp8D024E13 & ~1U) - 134963022U < 186)
                        throw JumpError("_b2d", 134963202, tmp8D024E13);
                    IndirectJump(ctx, tmp8D024E13);
                    return;
                }
                return;
            }
            /// <summary>
            /// Takes the high word in R1, the low word in R2, an int pointer in R3 and a second
            /// pointer as the first stack argument. R0 is passed unchanged to _Balloc with R1 = 1.
            /// Returns the new block in R0, with its data words filled from offset 20 and its word
            /// count set at offset 16.
            /// </summary>
            public static void _d2b(RecompContext ctx)
            {
                uint ret = ctx.R14 & ~1U;
                Cycles += 1 + CPUTiming.ROMFetch(8, 2,3, 0, 1);
                if(Cycles >= NextEvent)
                    HandleEvents(ctx);
                uint rsp = ctx.R13;
                rsp -= 20;
                Write32(rsp, ctx.R4);
                Write32(rsp + 4, ctx.R5);
                Write32(rsp + 8, ctx.R6);
                Write32(rsp + 12, ctx.R7);
                Write32(rsp + 16, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving((uint)(rsp), 5);
                ctx.R13 = rsp;
                // R8–R10 are pushed through R5–R7 because they are reused below: R8 for the
                // data-word address, R9 for the R3 pointer and R10 for the stack-argument pointer.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                rsp = ctx.R13;
                rsp -= 12;
                Write32(rsp, ctx.R5);
                Write32(rsp + 4, ctx.R6);
                Write32(rsp + 8, ctx.R7);
                Cycles -= CPUTiming.SequentialSaving((uint)(rsp), 3);
                ctx.R13 = rsp;
                // Two scratch words: [sp] holds the low word and [sp+4] the high fraction, and
                // both are passed by address to _lo0bits. After 20 + 12 + 8 bytes of pushes,
                // [sp+40] is the first stack argument at entry.
                ctx.R13 = ctx.R13 - 8U;
                ctx.R9 = ctx.R3;
                ctx.R3 = Word(ctx.R13 + 40, 471145493U);
                ctx.R10 = ctx.R3;
                ctx.R5 = ctx.R2;
                var tmpBABE1A74 = ctx.R1;
                var tmp8B59552E = 0U;
                var tmpD150CBD7 = tmpBABE1A74 + tmp8B59552E;
                ctx.C = tmpD150CBD7 < tmpBABE1A74;
                ctx.V = (((int)((tmpBABE1A74 ^ tmpD150CBD7) & (tmp8B59552E ^ tmpD150CBD7))) < 0);
                ctx.R4 = tmpD150CBD7;
                // Flags reflect the move of 1 into R1, the argument to _Balloc.
                ctx.N = ((int)1U) < 0;
                ctx.Z = 1U == 0U;
                ctx.R1 = 1U;
                Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                ctx.R14 = (uint)134963237;
                Funcs._Balloc(ctx);
                if(IsUnwinding && !TryResumeAt(134963236)) return;
                Cycles += 2 + CPUTiming.ROMFetch(10, 3,2, 1, 1);
                // R6 is the returned block and R8 its data words at R6 + 20.
                ctx.R6 = ctx.R0;
                ctx.R0 = 20U;
                ctx.R0 = ctx.R0 + ctx.R6;
                ctx.R8 = ctx.R0;
                // Bits 0–19 of the high word (mask 1048575 = 0xFFFFF) go to [sp+4]. Clearing bit
                // 31 and shifting right by 20 leaves the 11-bit field in R7; a high word of
                // 0x3FF00000 gives R7 = 1023.
                ctx.R2 = 1048575U;
                ctx.R1 = ctx.R4;
                ctx.R2 = ctx.R2 & ctx.R1;
                Write32(ctx.R13 + 4, ctx.R2);
                ctx.R0 = 2147483647U;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R7 = ctx.R4 >> 20;
                var tmp0A14825A = ctx.R7;
                ctx.Z = tmp0A14825A == 0x00000000U;
                // A nonzero field adds bit 20 (128 << 13 = 0x100000) to the stored fraction. A
                // zero field leaves the fraction as is.
                if(ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(3, 1,0, 0, 0);
                    ctx.R0 = 128U;
                    ctx.R0 = ctx.R0 << 13;
                    ctx.R0 = ctx.R0 | ctx.R2;
                    Write32(ctx.R13 + 4, ctx.R0);
                }
                Cycles += CPUTiming.ROMFetch(1, 1,1, 0, 0);
                Write32(ctx.R13, ctx.R5);
                var tmp8895060E = ctx.R5;
                var tmp937F450B = 0U;
                var tmpC8F2B2C5 = tmp8895060E - tmp937F450B;
                ctx.N = (int)tmpC8F2B2C5 < 0;
                ctx.Z = tmpC8F2B2C5 == 0x00000000U;
                ctx.C = (tmp8895060E >= tmp937F450B);
                ctx.V = (((int)((tmp8895060E ^ tmp937F450B) & (tmp8895060E ^ tmpC8F2B2C5))) < 0);
                // A zero low word takes the one-word path at 406. Otherwise _lo0bits is called on
                // [sp] and its result is kept as k in R2.
                if(ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    ctx.R14 = (uint)134963283;
                    Funcs._lo0bits(ctx);
                    if(IsUnwinding && !TryResumeAt(134963282)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);
                    ctx.R2 = ctx.R0;
                    var tmpC1D5EA6D = ctx.R2;
                    ctx.Z = tmpC1D5EA6D == 0x00000000U;
                    if(ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    }
                    else
                    {
                        // k ≠ 0: word 0 is the low word, reread after the call, OR the fraction <<
                        // (32 - k), and the fraction is then shifted right by k. With k = 4, the
                        // fraction's low 4 bits become bits 28–31 of word 0.
                        Cycles += 5 + CPUTiming.ROMFetch(2, 1,2, 5, 1);
                        ctx.R0 = 32U;
                        var tmpEB4713E8 = ctx.R0;
                        var tmpB6141C85 = ctx.R2;
                        var tmpADB5FA72 = tmpEB4713E8 - tmpB6141C85;
                        ctx.C = (tmpEB4713E8 >= tmpB6141C85);
                        ctx.R0 = tmpADB5FA72;
                        ctx.R1 = Word(ctx.R13 + 4U, 2550175744U);
                        var tmp4F1C2A9E = LSL(ctx.R1, ctx.R0 & 0xffU);
                        ctx.C = LSLCarry(ctx.R1, ctx.R0 & 0xffU, ctx.C);
                        ctx.R1 = tmp4F1C2A9E;
                        ctx.R0 = Word(ctx.R13 + 0U, 1634754928U);
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Write32(ctx.R6 + 20, ctx.R0);
                        ctx.R0 = Word(ctx.R13 + 4U, 2416021505U);
                        ctx.R0 = LSR(ctx.R0, ctx.R2 & 0xffU);
                        Write32(ctx.R13 + 4, ctx.R0);
                        Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                        goto L0;
                    }
                    // k = 0: word 0 is the reread low word unchanged.
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0,0, 1, 1);
                    ctx.R0 = Word(ctx.R13 + 0U, 2550241281U);
                    Write32(ctx.R6 + 20, ctx.R0);
                    L0:
                    Cycles += 1 + CPUTiming.ROMFetch(2, 1,2, 0, 1);
                    // Word 1 is the remaining fraction. The count at R6 + 16 is 2 if that word is
                    // nonzero and 1 otherwise, and R4 keeps the count for the tail.
                    ctx.R0 = Word(ctx.R13 + 4U, 1615355976U);
                    ctx.R1 = ctx.R8;
                    Write32(ctx.R1 + 4, ctx.R0);
                    ctx.R1 = 1U;
                    var tmp1ACC750E = ctx.R0;
                    ctx.Z = tmp1ACC750E == 0x00000000U;
                    if(ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0,0, 0, 0);
                        ctx.R1 = 2U;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1,1, 0, 0);
                    Write32(ctx.R6 + 16, ctx.R1);
                    ctx.R4 = ctx.R1;
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    goto L1;
                }
                // Zero low word: _lo0bits runs on the fraction at [sp+4], which becomes the only
                // data word. The count is 1, and k grows by 32 to cover the empty low word.
                Cycles += CPUTiming.ROMFetch(3, 0,0, 0, 0);
                ctx.R0 = ctx.R13 + 4U;
                Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                ctx.R14 = (uint)134963351;
                Funcs._lo0bits(ctx);
                if(IsUnwinding && !TryResumeAt(134963350)) return;
                Cycles += 1 + CPUTiming.ROMFetch(2, 1,2, 1, 1);
                ctx.R2 = ctx.R0;
                ctx.R0 = Word(ctx.R13 + 4U, 536944641U);
                Write32(ctx.R6 + 20, ctx.R0);
                ctx.R0 = 1U;
                Write32(ctx.R6 + 16, ctx.R0);
                ctx.R4 = 1U;
                ctx.R2 = ctx.R2 + 32U;
                L1:
                Cycles += CPUTiming.ROMFetch(2, 0,0, 0, 0);
                var tmp214A152E = ctx.R7;
                ctx.Z = tmp214A152E == 0x00000000U;
                if(ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(5, 3,3, 0, 1);
                    ctx.R3 = 4294966221U;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    ctx.R0 = ctx.R7 + ctx.R0;
                    ctx.R1 = ctx.R9;
                    Write32(ctx.R1, ctx.R0);
                    ctx.R0 = 53U;
                    ctx.R0 = ctx.R0 - ctx.R2;
                    ctx.R3 = ctx.R10;
                    Write32(ctx.R3, ctx.R0);
                    Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                    goto L2;
                }
                // Zero field: *R3 = k - 1074 (4294966222 is -1074). *R10 = 32 × count minus what
                // _hi0bits returns for the top data word, which is read from R8 + count × 4 - 4.
                Cycles += 2 + CPUTiming.ROMFetch(4, 2,4, 0, 2);
                ctx.R1 = 4294966222U;
                ctx.R0 = ctx.R2 + ctx.R1;
                ctx.R3 = ctx.R9;
                Write32(ctx.R3, ctx.R0);
                ctx.R0 = ctx.R4 << 2;
                ctx.R0 = ctx.R0 + ctx.R8;
                var tmp15ED720D = ctx.R0;
                var tmpA23C564B = 4U;
                var tmpAB7A765B = tmp15ED720D - tmpA23C564B;
                ctx.N = (int)tmpAB7A765B < 0;
                ctx.Z = tmpAB7A765B == 0x00000000U;
                ctx.C = (tmp15ED720D >= tmpA23C564B);
                ctx.V = (((int)((tmp15ED720D ^ tmpA23C564B) & (tmp15ED720D ^ tmpAB7A765B))) < 0);
                ctx.R0 = tmpAB7A765B;
                ctx.R0 = Word(ctx.R0, 4239719604U);
                Cycles += CPUTiming.ROMFetch(1, 1,0, 0, 0);
                ctx.R14 = (uint)134963413;
                Funcs._hi0bits(ctx);
                if(IsUnwinding && !TryResumeAt(134963412)) return;
                Cycles += CPUTiming.ROMFetch(3, 1,0, 0, 0);
                ctx.R1 = ctx.R4 << 5;
                ctx.R1 = ctx.R1 - ctx.R0;
                ctx.R0 = ctx.R10;
                Write32(ctx.R0, ctx.R1);
                L2:
                Cycles += 2 + CPUTiming.ROMFetch(5, 0,1, 0, 1);
                var tmpE29A36BA = ctx.R6;
                var tmp5B23189A = 0U;
                var tmp484FA149 = tmpE29A36BA + tmp5B23189A;
                ctx.N = (int)tmp484FA149 < 0;
                ctx.Z = tmp484FA149 == 0x00000000U;
                ctx.C = tmp484FA149 < tmpE29A36BA;
                ctx.V = (((int)((tmpE29A36BA ^ tmp484FA149) & (tmp5B23189A ^ tmp484FA149))) < 0);
                ctx.R0 = tmp484FA149;
                ctx.R13 = ctx.R13 + 8U;
                var tmp580616E2 = ctx.R13;
                var tmp796C00BE = tmp580616E2;
                ctx.R3 = Read32(tmp796C00BE, 1184974497U);
                ctx.R4 = Read32(tmp796C00BE + 4, 1184974497U);
                ctx.R5 = Read32(tmp796C00BE + 8, 1184974497U);
                Cycles -= CPUTiming.SequentialSaving((uint)(tmp796C00BE), 3);
                ctx.R13 = tmp580616E2 + 12U;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                var tmp6F6DB969 = ctx.R13;
                var tmp996E21D0 = tmp6F6DB969;
                ctx.R4 = Read32(tmp996E21D0, 4224646094U);
                ctx.R5 = Read32(tmp996E21D0 + 4, 4224646094U);
                ctx.R6 = Read32(tmp996E21D0 + 8, 4224646094U);
                ctx.R7 = Read32(tmp996E21D0 + 12, 4224646094U);
                var tmp5E8A38FC = Read32(tmp996E21D0 + 16, 4224646094U);
                Cycles -= CPUTiming.SequentialSaving((uint)(tmp996E21D0), 5);
                ctx.R13 = tmp6F6DB969 + 20;
                Cycles += CPUTiming.JumpCycles(tmp5E8A38FC, true);
                // Same return check as _b2d, with a 230-byte window from 134963210 that covers
                // this method's four call-site addresses.
                if ((tmp5E8A38FC & ~1U) != ret)
                {
                    if ((tmp5E8A38FC & ~1U) - 134963210U < 230)
                        throw JumpError("_d2b", 134963432, tmp5E8A38FC);
                    IndirectJump(ctx, tmp5E8A38FC);
                    return;
                }
                return;
            }
        }
    }
}
