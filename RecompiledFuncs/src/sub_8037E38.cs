/*
 * Adds a 32-bit amount to a 16-bit entry of a table reached through the pointer word at fixed
 * address 33797216. Two pointers arrive in R0 and R1 and are kept in R6 and R5. Two calls to
 * sub_800D588 each use the low byte of their result to pick one pointer, into R4 and then into R3.
 * The first byte at the pointer in R3 is the table index, and the word four bytes past it is the
 * amount. Both branches of the byte comparison produce that same index value.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8037E38(RecompContext ctx) {
            uint retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            /* PUSH {R4-R6, R14} */
            uint tmpVA0;
            tmpVA0 = ctx.R13;
            uint tmpVA1;
            tmpVA1 = tmpVA0 - 16u;
            Memory.Write32(tmpVA1, ctx.R4);
            Memory.Write32(tmpVA1 + 4u, ctx.R5);
            Memory.Write32(tmpVA1 + 8u, ctx.R6);
            Memory.Write32(tmpVA1 + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpVA1, 4);
            ctx.R13 = tmpVA0 - 16u;
            // The pointers are kept in R6 (first) and R5 (second), which the push saved.
            // sub_800D588 is called with R0 and R1 still holding them.
            ctx.R6 = ctx.R0;
            uint tmpVB0;
            tmpVB0 = ctx.R1;
            uint tmpVB1;
            tmpVB1 = 0u;
            uint tmpVB2;
            tmpVB2 = tmpVB0 + tmpVB1;
            ctx.N = (int)tmpVB2 < 0;
            ctx.Z = tmpVB2 == 0u;
            ctx.C = tmpVB2 < tmpVB0;
            ctx.V = (int)((tmpVB0 ^ tmpVB2) & (tmpVB1 ^ tmpVB2)) < 0;
            ctx.R5 = tmpVB2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037E43u | 1;
            Funcs.sub_800D588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037E42)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // A nonzero low byte in sub_800D588's result leaves R4 on the first pointer. A zero
            // byte moves R4 to the second.
            ctx.R0 = ctx.R0 << 24;
            ctx.R4 = ctx.R6;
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
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint tmpV10;
                tmpV10 = ctx.R5;
                uint tmpV11;
                tmpV11 = 0u;
                uint tmpV12;
                tmpV12 = tmpV10 + tmpV11;
                ctx.N = (int)tmpV12 < 0;
                ctx.Z = tmpV12 == 0u;
                ctx.C = tmpV12 < tmpV10;
                ctx.V = (int)((tmpV10 ^ tmpV12) & (tmpV11 ^ tmpV12)) < 0;
                ctx.R4 = tmpV12;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037E51u | 1;
            Funcs.sub_800D588(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037E50)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The second decision uses the opposite mapping: nonzero keeps R3 on the second
            // pointer, zero moves it to the first. If both calls give the same answer, R4 and R3
            // end up on different pointers.
            ctx.R0 = ctx.R0 << 24;
            ctx.R3 = ctx.R5;
            uint tmpV20;
            tmpV20 = ctx.R0;
            ctx.Z = tmpV20 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = ctx.R6;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Compares the leading bytes of the two picked records. Both branches load the table
            // base from the same fixed address and take the index byte from R4 when the bytes
            // match and from R3 otherwise, so the index value is the same either way.
            ctx.R0 = Memory.Read8(ctx.R4, 1116226184u);
            ctx.R1 = Memory.Read8(ctx.R3, 3506884870u);
            uint tmpV30;
            tmpV30 = ctx.R0 - ctx.R1;
            ctx.Z = tmpV30 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                ctx.R0 = 33797216u;
                ctx.R1 = Loads.Word(ctx.R0, 3758481413u);
                ctx.R0 = Memory.Read8(ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_AddEntry;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 0, 2, 1);
            ctx.R0 = 33797216u;
            ctx.R1 = Loads.Word(ctx.R0, 4194368u);
            ctx.R0 = Memory.Read8(ctx.R3, 827339088u);
            L_AddEntry:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 3, 1);
            // The entry address is base + 80 + 2×index; for example, index byte 3 gives base + 86.
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + 80u;
            ctx.R1 = ctx.R1 + ctx.R0;
            // Reads the halfword there, adds the word at R3+4, and writes back only the low 16
            // bits, so 65530 plus 10 is stored as 4.
            ctx.R2 = Loads.Halfword(ctx.R1, 403838994u);
            ctx.R0 = Loads.Word(ctx.R3 + 4u, 2148171786u);
            uint tmpV60;
            tmpV60 = ctx.R2;
            uint tmpV61;
            tmpV61 = ctx.R0;
            uint tmpV62;
            tmpV62 = tmpV60 + tmpV61;
            ctx.N = (int)tmpV62 < 0;
            ctx.Z = tmpV62 == 0u;
            ctx.C = tmpV62 < tmpV60;
            ctx.V = (int)((tmpV60 ^ tmpV62) & (tmpV61 ^ tmpV62)) < 0;
            ctx.R2 = tmpV62;
            Memory.Write16(ctx.R1, (ushort)ctx.R2);
            uint tmpV70;
            tmpV70 = ctx.R13;
            uint tmpV71;
            tmpV71 = tmpV70;
            // The epilogue pops R4–R6 and then the return target into R0. On exit R0 therefore
            // holds that target rather than a computed result.
            ctx.R4 = Memory.Read32(tmpV71, 1191200512u);
            ctx.R5 = Memory.Read32(tmpV71 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(tmpV71 + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpV71, 3);
            ctx.R13 = tmpV70 + 12u;
            uint tmpV80;
            tmpV80 = ctx.R13;
            uint tmpV81;
            tmpV81 = tmpV80;
            ctx.R0 = Memory.Read32(tmpV81, 0u);
            ctx.R13 = tmpV80 + 4u;
            uint tmpV90;
            tmpV90 = ctx.R0;
            // Return dispatch: a match with retAddr returns normally, a target from 0x8037E3A
            // below 0x8037E90 throws JumpError, and any other target goes to IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmpV90, (tmpV90 & 1u) != 0u);
            if ((tmpV90 & ~1u) == retAddr) { return; }
            if (((tmpV90 & ~1u) - 0x8037E3Au) < 0x56u) {
                throw Recomp.JumpError("sub_8037E38", 0x8037E88u, tmpV90);
            }
            Recomp.IndirectJump(ctx, tmpV90);
        }
    }
}
