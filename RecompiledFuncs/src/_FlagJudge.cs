/*
 * Tests R0 against R1 with one of eleven handlers chosen by R2, and returns 0 or 1 in R0. The
 * frame matches _FlagCalc: R4 and R14 are pushed, the operands move to R3 and R4, an R2 above 10
 * unsigned leads to FatalError, and otherwise a table word picked by R2 selects the handler. The
 * compare handlers leave R0 at 0 and set it to 1 only when their condition holds. All handlers
 * meet at label780, which restores R4 and returns.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void _FlagJudge(RecompContext ctx) {
            // t4 keeps the caller's return address with bit 0 cleared for the exit test; pending
            // events are handled only at this entry point.
            uint t4 = ctx.R14 & 4294967294U; Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            { uint t0 = (uint)ctx.R13; uint t2 = (uint)(t0 - 8U); Memory.Write32(t2 + 0, ctx.R4); Memory.Write32(t2 + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(t2, 2); ctx.R13 = t0 - 8U; } ctx.R3 = ctx.R0; ctx.R4 = ctx.R1;
            { uint src1 = ctx.R2; uint src2 = 10; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            // C set and Z clear after R2 − 10 means R2 exceeds 10 unsigned, so 11 or any negative
            // value goes to FatalError, while 10 still uses the table.
            if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
            // R0 becomes R2 × 4 plus the table base, and the base is also left in R1; Word then
            // reads the table entry at R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            { uint src1 = ctx.R2; int shift = 2; uint result = src1 << shift; ctx.R0 = result; }
            { uint src1 = ctx.R0; uint src2 = ctx.R1 = 134226356U; uint result = unchecked(src1 + src2); ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            ctx.R0 = Word(ctx.R0, (uint)565453236);
            uint t3 = ctx.R0; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is dropped from the entry before matching; an entry naming none of the eleven
            // handlers throws SwitchError.
            switch (t3 & 4294967294U) { default: throw Recomp.SwitchError("_FlagJudge", 0x080021AEU, unchecked(t3));
            case 0x80021e0: goto case0x80021e0;
            case 0x80021e4: goto case0x80021e4;
            case 0x80021e8: goto case0x80021e8;
            case 0x80021f2: goto case0x80021f2;
            case 0x80021fe: goto case0x80021fe;
            case 0x8002208: goto case0x8002208;
            case 0x8002212: goto case0x8002212;
            case 0x800221c: goto case0x800221c;
            case 0x8002226: goto case0x8002226;
            case 0x8002232: goto case0x8002232;
            case 0x800223e: goto case0x800223e;
            }
            // Constant handlers: this one returns 1 and the next returns 0, with N and Z set from
            // the value.
            case0x80021e0:
            { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            case0x80021e4:
            { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 0; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Returns 1 only when R3 equals R4, because any nonzero difference branches out with
            // R0 still 0.
            case0x80021e8:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Returns R3 != R4 without a branch: x = R3 ^ R4 is nonzero exactly when they differ,
            // and (0 − x) | x then has bit 31 set. With R3 = 5 and R4 = 7, x = 2 and 0xFFFFFFFE |
            // 2 >> 31 gives 1; equal inputs give 0. C takes bit 30, the last bit shifted out.
            case0x80021f2:
            { Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            uint t5 = ctx.R3;
            uint t6 = ctx.R4; ctx.R1 = t5 ^ t6;
            { uint src1 = 0; uint src2 = ctx.R1; uint result = unchecked(src1 - src2); ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; ctx.R0 = result; }
            { uint src1 = ctx.R0; uint src2 = ctx.R1; uint result = src1 | src2; ctx.R0 = result; }
            { uint src = ctx.R0; uint result = src >> 31; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = (src & 1073741824U) != 0U; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Signed greater-than: R0 stays 0 when Z is set or N differs from V, so 1 means R3 >
            // R4 as signed values.
            case0x80021fe:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            if (ctx.Z || ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Signed greater-or-equal: only N != V, meaning R3 < R4 signed, keeps R0 at 0.
            case0x8002208:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            if (ctx.N != ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Signed less-than: returns 1 when N differs from V. R3 = 0xFFFFFFFF and R4 = 1 give
            // 0xFFFFFFFE with N set and V clear, so −1 < 1 returns 1 even though R3 is larger
            // unsigned.
            case0x8002212:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            if (ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Signed less-or-equal: only R3 > R4 signed (Z clear with N equal to V) keeps R0 at 0.
            case0x800221c:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            if (!ctx.Z && ctx.N == ctx.V) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Returns 1 when R3 and R4 share any set bit; R3 = 6 and R4 = 1 give 6 & 1 = 0, so the
            // result is 0.
            case0x8002226:
            { Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            { uint src1 = ctx.R0; uint src2 = ctx.R4; uint result = src1 & src2; ctx.R0 = result; }
            { uint src1 = ctx.R0; uint src2 = 0; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Returns 1 when R3 ^ R4 is nonzero, the same answer as the branchless handler above,
            // reached here by a compare.
            case0x8002232:
            { Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            { uint src1 = ctx.R0; uint src2 = ctx.R4; uint result = src1 ^ src2; ctx.R0 = result; }
            { uint src1 = ctx.R0; uint src2 = 0; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src = ctx.R0 = 1; ctx.N = (int)src < 0; ctx.Z = src == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            // Returns bit R4 of R3 by an arithmetic right shift by the low 8 bits of R4, then AND
            // 1; R3 = 6 and R4 = 1 give 3 & 1 = 1.
            case0x800223e:
            { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            { uint src = ctx.R3; uint amount = ctx.R4 & 255; ctx.R3 = Shifter.ASR(src, amount); }
            ctx.R0 = 1;
            { uint src1 = ctx.R3; uint src2 = ctx.R0; uint result = src1 & src2; ctx.R3 = result; }
            { uint src1 = ctx.R3; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label780; }
            }
            // Reached only when R2 is above 10. Fixed values go to FatalError in R0 and R1, and
            // the method returns after the call without reaching label780.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R0 = (uint)134968144;
            ctx.R1 = 134968156;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134226513U; Funcs.FatalError(ctx); return;
        // Restores the caller's R4 and pops the return word into R1; R0 still holds the 0 or 1
        // result.
        label780:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t7 = (uint)ctx.R13; uint t9 = (uint)t7; ctx.R4 = Memory.Read32(t9 + 0, (uint)1191724808); ctx.R13 = t7 + 4;
            uint t10 = (uint)ctx.R13; uint t12 = (uint)t10; ctx.R1 = Memory.Read32(t12 + 0, (uint)0); ctx.R13 = t10 + 4;
            uint t13 = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(t13, (t13 & 1) != 0);
            // Returning to t4 ends the call. A target within the 192-byte window from 134226334,
            // which contains the handler addresses, throws JumpError, and any other target goes
            // through IndirectJump.
            if ((t13 & 4294967294U) != t4) { if ((t13 & 4294967294U) - 134226334U < 192) { throw Recomp.JumpError("_FlagJudge", 134226524U, unchecked(t13)); } Recomp.IndirectJump(ctx, t13); }
        }
    }
}
