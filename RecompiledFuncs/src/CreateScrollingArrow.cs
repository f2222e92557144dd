/*
 * Fills a four-halfword block at 33747712 and passes it to AddSprite, unless bit 3 of the word at
 * 33746380 is set, in which case only the register save and restore run. The low byte of R0
 * decides whether bit 13 of the second halfword is set, and R1 is added into the field at offset
 * 6. Two signed halfwords read from 33715056 supply the value shifted into offset 6 and the low
 * nine bits of offset 2. R4–R7 and R14 are pushed on entry and popped on exit, and control leaves
 * through the saved R14 value.
 */
using System.Diagnostics.CodeAnalysis;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void CreateScrollingArrow(RecompContext ctx)
        {
            // The return address with the Thumb bit cleared; at exit it is compared with the
            // popped target to choose between a plain return and an indirect jump.
            var __return__ = ctx.R14 & 0xFFFFFFFE;
            // Charges the entry's cycle cost and runs any due scheduler events before memory is
            // touched.
            Cycles += 3 + ROMFetch(7, 3, 2, 2, 1);
            if (Cycles >= NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 in ascending order into 20 bytes below the old stack pointer;
            // the exit pops read the same slots back, so both sides must stay in step.
            var __spBeforePush = ctx.R13;
            var __spAfterPush = __spBeforePush - (uint)20;
            Write32(__spAfterPush + (uint)0, (uint)ctx.R4);
            Write32(__spAfterPush + (uint)4, (uint)ctx.R5);
            Write32(__spAfterPush + (uint)8, (uint)ctx.R6);
            Write32(__spAfterPush + (uint)12, (uint)ctx.R7);
            Write32(__spAfterPush + (uint)16, (uint)ctx.R14);
            // The five stores are charged as one sequential burst, hence the subtraction.
            Cycles -= SequentialSaving(__spAfterPush, 5);
            ctx.R13 = __spBeforePush - (uint)20;
            // R1 is parked in R12 because R1 is reused as a scratch mask below; R12 is later added
            // into the offset-6 field.
            ctx.R12 = ctx.R1;
            // Shifting left and then logically right by 24 keeps only the low byte, so 0x1FF
            // becomes 0xFF.
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.R2 = (uint)ctx.R0 >> 24;
            ctx.R7 = (uint)33715056;
            ctx.R0 = (uint)33746380;
            ctx.R0 = Word(ctx.R0, 1074282504);
            ctx.R1 = (uint)8;
            // Only bit 3 survives, and the flags are then set as for a compare with zero.
            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
            uint statusBits = ctx.R0;
            uint statusZero = (uint)0;
            uint statusDiff = statusBits - statusZero;
            ctx.N = (int)statusDiff < 0;
            ctx.Z = statusDiff == 0;
            ctx.C = statusBits >= statusZero;
            ctx.V = (int)((statusBits ^ statusZero) & (statusBits ^ statusDiff)) < 0;
            // A set bit skips every store and the AddSprite call and falls straight through to the
            // exit.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 16 + ROMFetch(35, 14, 15, 5, 12);
                ctx.R0 = (uint)33747712;
                ctx.R1 = Halfword(ctx.R0, 1074479115);
                // The five masks 0xFEFF, 0xFDFF, 0xF3FF, 0xEFFF and 0xDFFF together clear bits 8
                // to 13 of the first halfword.
                ctx.R3 = (uint)65279;
                ctx.R3 = (uint)(ctx.R3 & ctx.R1);
                ctx.R1 = (uint)65023;
                ctx.R3 = (uint)(ctx.R3 & ctx.R1);
                ctx.R1 = (uint)62463;
                ctx.R3 = (uint)(ctx.R3 & ctx.R1);
                ctx.R1 = (uint)61439;
                ctx.R3 = (uint)(ctx.R3 & ctx.R1);
                ctx.R1 = (uint)57343;
                ctx.R3 = (uint)(ctx.R3 & ctx.R1);
                // For a byte in R2, 0 - R2 is negative whenever R2 is nonzero, so the OR and the
                // arithmetic shift by 31 give all ones for a nonzero byte and 0 for zero; masking
                // 128 << 6 = 0x2000 with that result leaves bit 13 only for a nonzero byte.
                ctx.R1 = (uint)(0 - ctx.R2);
                ctx.R1 = (uint)(ctx.R1 | ctx.R2);
                ctx.R1 = (uint)((int)ctx.R1 >> 31);
                ctx.R2 = (uint)128;
                ctx.R2 = (uint)(ctx.R2 << 6);
                ctx.R2 = (uint)(ctx.R2 & ctx.R1);
                ctx.R1 = Halfword(ctx.R0 + (uint)2, 1074544652);
                // 0xC1FF clears bits 9 to 13 of the second halfword before the bit-13 value is
                // ORed in.
                ctx.R4 = (uint)49663;
                ctx.R4 = (uint)(ctx.R4 & ctx.R1);
                ctx.R4 = (uint)(ctx.R4 | ctx.R2);
                ctx.R5 = (uint)15;
                ctx.R2 = (uint)4095;
                ctx.R6 = (uint)2;
                // Offset 6 becomes ((halfword at 33715058 * 8 + R12) & 0xFFF) << 4 above its kept
                // low four bits; for example, 3 with R12 = 5 gives 29 << 4 = 0x1D0.
                ctx.R1 = SignedHalfword(ctx.R7 + ctx.R6, 1147225185);
                ctx.R1 = (uint)(ctx.R1 << 3);
                ctx.R1 = (uint)(ctx.R1 + ctx.R12);
                ctx.R1 = (uint)(ctx.R1 & ctx.R2);
                ctx.R1 = (uint)(ctx.R1 << 4);
                ctx.R2 = Halfword(ctx.R0 + (uint)6, 1124942605);
                ctx.R5 = (uint)(ctx.R5 & ctx.R2);
                ctx.R5 = (uint)(ctx.R5 | ctx.R1);
                Write16(ctx.R0 + (uint)6, (ushort)ctx.R5);
                ctx.R2 = (uint)0;
                // The halfword at 33715056, times 8 plus 64 and cut to nine bits: 10 gives 144,
                // and -10 gives -16 & 511 = 496.
                ctx.R1 = SignedHalfword(ctx.R7 + ctx.R2, 826290496);
                ctx.R1 = (uint)(ctx.R1 << 3);
                uint xBase = ctx.R1;
                uint xOffset = (uint)64;
                uint xPos = (uint)(xBase + xOffset);
                ctx.V = (int)((xBase ^ xPos) & (xOffset ^ xPos)) < 0;
                ctx.R1 = xPos;
                ctx.R2 = (uint)511;
                ctx.R1 = (uint)(ctx.R1 & ctx.R2);
                // 254 << 8 = 0xFE00 keeps bits 9 to 15 of the second halfword, so the nine-bit
                // value replaces bits 0 to 8.
                ctx.R2 = (uint)254;
                ctx.R2 = (uint)(ctx.R2 << 8);
                ctx.R4 = (uint)(ctx.R4 & ctx.R2);
                ctx.R4 = (uint)(ctx.R4 | ctx.R1);
                ctx.R2 = (uint)128;
                // 128 << 7 = 0x4000; C takes the bit shifted out, which is zero here.
                uint shapeBits = (uint)(ctx.R2 << 7);
                ctx.C = (ctx.R2 & 33554432) != 0;
                ctx.R2 = shapeBits;
                // With 0x3FFF, the first halfword ends with its top two bits set to 01 and the
                // second halfword with its top two bits cleared.
                ctx.R1 = (uint)16383;
                ctx.R3 = (uint)(ctx.R3 & ctx.R1);
                ctx.R3 = (uint)(ctx.R3 | ctx.R2);
                Write16(ctx.R0, (ushort)ctx.R3);
                ctx.R4 = (uint)(ctx.R4 & ctx.R1);
                Write16(ctx.R0 + (uint)2, (ushort)ctx.R4);
                // Offset 4 is overwritten as a whole with the fixed value 0xF3F0.
                ctx.R1 = (uint)62448;
                Write16(ctx.R0 + (uint)4, (ushort)ctx.R1);
                ctx.R1 = (uint)127;
                {
                    // AddSprite receives the block address in R0, 127 in R1 and zeros in R2 and
                    // R3.
                    ctx.R2 = (uint)0;
                    uint spriteArg = (uint)0;
                    ctx.N = (int)spriteArg < 0;
                    ctx.Z = spriteArg == 0;
                    ctx.R3 = spriteArg;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // The link value is the resume address 0x80664C0 plus one, with the low bit
                    // marking Thumb state.
                    ctx.R14 = (uint)134636737;
                    Funcs.AddSprite(ctx);
                    // If the call left an unwind in progress, this function returns at once unless
                    // TryResumeAt accepts the address after the call, in which case execution
                    // continues here.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80664C0)) {
                        return;
                    }
                }
            }
            // Pops R4–R7 and then the saved R14 value into R0, so R0 carries no result out.
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint popStart = ctx.R13;
            uint popAddr = popStart;
            ctx.R4 = Read32(popAddr, 1191200512);
            ctx.R5 = Read32(popAddr + 4, 1191200512);
            ctx.R6 = Read32(popAddr + 8, 1191200512);
            ctx.R7 = Read32(popAddr + 12, 1191200512);
            Cycles -= SequentialSaving(popAddr, 4);
            ctx.R13 = popStart + 16;
            uint pcSlot = ctx.R13;
            uint pcAddr = pcSlot;
            ctx.R0 = Read32(pcAddr, 0);
            ctx.R13 = pcSlot + 4;
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // A target inside 0x8066436–0x80664FC, the span holding this function's resume
            // addresses, raises JumpError; any other target goes through IndirectJump.
            if ((target & (~(uint)1)) != __return__)
                {
                    if ((target & (~(uint)1)) >= 0x8066436 && (target & (~(uint)1)) < 0x80664FC)
                        throw Recomp.JumpError("CreateScrollingArrow", 0x80664C4, target);
                    else
                        Recomp.IndirectJump(ctx, target);
                }
            else
                return;
        }
    }
}
