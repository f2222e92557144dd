/*
 * Fills two words of an 8-byte stack buffer through sub_800D670 and returns one of them in R0, or
 * else 0 or 14. If both words are zero it returns 0 at once. Otherwise the low byte of
 * sub_800D588's result picks the first word when nonzero and the second when zero, and a picked
 * value of zero is replaced by 14. R4 holds the result throughout; it is copied to R0 and then
 * restored from the stack in the epilogue.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8037DF0(RecompContext ctx) {
            // Caller's return address without the Thumb bit. The epilogue uses it to tell a normal
            // return from an indirect jump.
            uint retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* PUSH {R4, R14} */
            uint tmpVA0;
            // Pushes R4 and the link value, then SP drops another 8 bytes to reserve the buffer
            // words at SP+0 and SP+4 that the helper calls fill.
            tmpVA0 = ctx.R13;
            uint tmpVA1;
            tmpVA1 = tmpVA0 - 8u;
            Memory.Write32(tmpVA1, ctx.R4);
            Memory.Write32(tmpVA1 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpVA1, 2);
            ctx.R13 = tmpVA0 - 8u;
            ctx.R13 = ctx.R13 - 8u;
            // R4=0 is the result if both buffer words turn out to be zero.
            ctx.R4 = 0u;
            // First helper call passes 0, the address of the word at SP, and 4.
            ctx.R0 = 0u;
            ctx.R1 = ctx.R13;
            uint tmpVB0;
            tmpVB0 = 4u;
            ctx.N = (int)tmpVB0 < 0;
            ctx.Z = tmpVB0 == 0u;
            ctx.R2 = tmpVB0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037E01u | 1;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037E00)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Second helper call passes 1, the address of SP+4, and 4 again.
            ctx.R1 = ctx.R13 + 4u;
            ctx.R0 = 1u;
            uint tmpVC0;
            tmpVC0 = 4u;
            ctx.N = (int)tmpVC0 < 0;
            ctx.Z = tmpVC0 == 0u;
            ctx.R2 = tmpVC0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037E0Bu | 1;
            Funcs.sub_800D670(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037E0A)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A nonzero first word goes straight to the sub_800D588 choice. Only a zero first word
            // leads to checking the second, and if both are zero the method skips to the epilogue
            // with R4 still 0.
            ctx.R0 = Loads.Word(ctx.R13, 3506622722u);
            uint tmpV00;
            tmpV00 = ctx.R0;
            uint tmpV01;
            tmpV01 = 0u;
            uint tmpV02;
            tmpV02 = tmpV00 - tmpV01;
            ctx.N = (int)tmpV02 < 0;
            ctx.Z = tmpV02 == 0u;
            ctx.C = tmpV00 >= tmpV01;
            ctx.V = (int)((tmpV00 ^ tmpV01) & (tmpV00 ^ tmpV02)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 4u, 3490369546u);
                uint tmpV10;
                tmpV10 = ctx.R0;
                uint tmpV11;
                tmpV11 = 0u;
                uint tmpV12;
                tmpV12 = tmpV10 - tmpV11;
                ctx.N = (int)tmpV12 < 0;
                ctx.Z = tmpV12 == 0u;
                ctx.C = tmpV10 >= tmpV11;
                ctx.V = (int)((tmpV10 ^ tmpV11) & (tmpV10 ^ tmpV12)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Epilogue;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037E1Bu | 1;
            Funcs.sub_800D588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037E1A)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of sub_800D588's result counts: zero picks the word at SP+4,
            // nonzero the word at SP.
            ctx.R0 = ctx.R0 << 24;
            uint tmpV20;
            tmpV20 = ctx.R0;
            ctx.Z = tmpV20 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                ctx.R4 = Loads.Word(ctx.R13 + 4u, 2617285632u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckZero;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R4 = Loads.Word(ctx.R13, 3506491648u);
            L_CheckZero:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmpV30;
            tmpV30 = ctx.R4;
            // A picked value of zero becomes 14. For example, first word 0, second word 7 and a
            // nonzero byte from sub_800D588 pick the first word and return 14.
            ctx.Z = tmpV30 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 14u;
            }
            L_Epilogue:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            uint tmpV40;
            tmpV40 = ctx.R4;
            uint tmpV41;
            tmpV41 = 0u;
            uint tmpV42;
            tmpV42 = tmpV40 + tmpV41;
            ctx.N = (int)tmpV42 < 0;
            ctx.Z = tmpV42 == 0u;
            ctx.C = tmpV42 < tmpV40;
            ctx.V = (int)((tmpV40 ^ tmpV42) & (tmpV41 ^ tmpV42)) < 0;
            ctx.R0 = tmpV42;
            // Releases the 8-byte buffer before popping R4 and then the return target into R1.
            ctx.R13 = ctx.R13 + 8u;
            uint tmpV50;
            tmpV50 = ctx.R13;
            uint tmpV51;
            tmpV51 = tmpV50;
            ctx.R4 = Memory.Read32(tmpV51, 1191724808u);
            ctx.R13 = tmpV50 + 4u;
            uint tmpV60;
            tmpV60 = ctx.R13;
            uint tmpV61;
            tmpV61 = tmpV60;
            ctx.R1 = Memory.Read32(tmpV61, 0u);
            ctx.R13 = tmpV60 + 4u;
            uint tmpV70;
            tmpV70 = ctx.R1;
            // Same return dispatch as elsewhere: a match with retAddr returns, a target from
            // 0x8037DF2 below 0x8037E36 throws JumpError, and any other target goes to
            // IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpV70, (tmpV70 & 1u) != 0u);
            if ((tmpV70 & ~1u) == retAddr) { return; }
            if (((tmpV70 & ~1u) - 0x8037DF2u) < 0x44u) {
                throw Recomp.JumpError("sub_8037DF0", 0x8037E34u, tmpV70);
            }
            Recomp.IndirectJump(ctx, tmpV70);
        }
    }
}
