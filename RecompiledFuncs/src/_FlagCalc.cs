/*
 * Runs one of twelve handlers on the operands R0 and R1, chosen by R2, and returns the handler's
 * result in R0. The entry code pushes R4 and R14, copies the operands to R3 and R4, and checks R2
 * as an unsigned index no larger than 11; larger values go to FatalError. In range, R2 picks a
 * word from a table in memory, and the switch jumps to the handler whose address matches that
 * word. Each handler leaves its result in R0 and joins label434, which restores R4 and returns
 * through the popped word.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void _FlagCalc(RecompContext ctx) {
            // t4 holds the caller's return address with bit 0 cleared, for the exit test at
            // label434. Events are serviced only here on entry, once Cycles reaches NextEvent.
            uint t4 = ctx.R14 & 4294967294U; Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            { uint t0 = (uint)ctx.R13; uint t2 = (uint)(t0 - 8U); Memory.Write32(t2 + 0, ctx.R4); Memory.Write32(t2 + 4, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(t2, 2); ctx.R13 = t0 - 8U; } ctx.R3 = ctx.R0; ctx.R4 = ctx.R1;
            { uint src1 = ctx.R2; uint src2 = 11; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; }
            // C set and Z clear after R2 − 11 means R2 is above 11 as an unsigned number. So R2 =
            // 12, or a negative value such as 0xFFFFFFFF, skips the table and falls to the
            // FatalError path, while R2 = 11 sets Z and stays in range.
            if (ctx.C && !ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); } else {
            // R0 becomes R2 × 4 plus the table base, and the base is also left in R1; with R2 = 3
            // the entry sits 12 bytes past the base.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            { uint src1 = ctx.R2; int shift = 2; uint result = src1 << shift; ctx.R0 = result; }
            { uint src1 = ctx.R0; uint src2 = ctx.R1 = 134226176U; uint result = unchecked(src1 + src2); ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            // Word reads the 32-bit table entry at R0; that entry, not R2 itself, decides which
            // handler runs.
            ctx.R0 = Word(ctx.R0, (uint)553656576);
            uint t3 = ctx.R0; Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 of the entry is dropped before matching, so an entry with bit 0 set still
            // matches its handler's even address. An entry that matches none of the twelve throws
            // SwitchError.
            switch (t3 & 4294967294U) { default: throw Recomp.SwitchError("_FlagCalc", 0x080020FAU, unchecked(t3));
            case 0x08002130: goto case0x8002130;
            case 0x08002134: goto case0x8002134;
            case 0x08002138: goto case0x8002138;
            case 0x0800213c: goto case0x800213c;
            case 0x08002142: goto case0x8002142;
            case 0x0800214c: goto case0x800214c;
            case 0x08002156: goto case0x8002156;
            case 0x0800215c: goto case0x800215c;
            case 0x08002162: goto case0x8002162;
            case 0x08002168: goto case0x8002168;
            case 0x08002170: goto case0x8002170;
            case 0x0800217a: goto case0x800217a;
            }
            // Returns the second operand, R4, in R0, with N, Z, C and V set from it.
            case0x8002130:
            { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src1 = ctx.R4; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // R3 − R4 with wraparound; with R3 = 2 and R4 = 5 the result is 0xFFFFFFFD and N is
            // set.
            case0x8002134:
            { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = unchecked(src1 - src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = src1 >= src2; ctx.V = (int)((src1 ^ src2) & (src1 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            case0x8002138:
            { Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // R0 takes R3, so it is both the operand passed to CPUTiming.Multiply for the cost and
            // a factor of the product, of which only the low 32 bits stay.
            case0x800213c:
            { Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            { uint src1 = ctx.R3; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            { uint input = ctx.R0; Scheduler.Cycles += CPUTiming.Multiply(input); }
            { uint src1 = ctx.R4; uint src2 = ctx.R0; uint result = unchecked(src1 * src2); ctx.R0 = result; ctx.N = (int)result < 0; ctx.Z = result == 0; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // Passes R3 in R0 and R4 in R1 to __divsi3 and returns whatever it leaves in R0.
            case0x8002142:
            { Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            { uint src1 = ctx.R4; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R1 = result; }
            // If the call ends in unwinding and TryResumeAt cannot resume here, the method returns
            // at once and skips label434.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134226251U; Funcs.__divsi3(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226250U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // Same shape as the division handler, but calls __modsi3.
            case0x800214c:
            { Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R3;
            { uint src1 = ctx.R4; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R1 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134226261U; Funcs.__modsi3(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226260U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // The AND, OR and XOR handlers write the result to R3 first, then copy it to R0 while
            // setting N and Z.
            case0x8002156:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = src1 & src2; ctx.R3 = result; }
            { uint src1 = ctx.R3; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            case0x800215c:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = src1 | src2; ctx.R3 = result; }
            { uint src1 = ctx.R3; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            case0x8002162:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint src1 = ctx.R3; uint src2 = ctx.R4; uint result = src1 ^ src2; ctx.R3 = result; }
            { uint src1 = ctx.R3; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // Sets bit R4 of R3: R0 = 1 shifted left by the low 8 bits of R4, ORed with R3. For
            // example, R4 = 3 and R3 = 1 give 9, and R4 = 259 also shifts by 3.
            case0x8002168:
            { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            { uint src = ctx.R0 = 1; uint amount = ctx.R4 & 255; uint result = Shifter.LSL(src, amount); ctx.C = Shifter.LSLCarry(src, amount, ctx.C); ctx.R0 = result; }
            { uint src1 = ctx.R0; uint src2 = ctx.R3; uint result = src1 | src2; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // Clears bit R4 of R3 with the same shift: R3 = 15 and R4 = 2 give 1 << 2 = 4, and 15
            // & ~4 = 11.
            case0x8002170:
            { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            { uint src = ctx.R0 = 1; uint amount = ctx.R4 & 255; ctx.R0 = Shifter.LSL(src, amount); }
            { uint src1 = ctx.R3; uint src2 = ~ctx.R0; uint result = src1 & src2; ctx.R3 = result; }
            { uint src1 = ctx.R3; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            // Passes only R4, in R0, to OtherRandInt; R3 is not used, and the call's R0 result is
            // returned.
            case0x800217a:
            { Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint src1 = ctx.R4; uint src2 = 0; uint result = unchecked(src1 + src2); ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < src1; ctx.V = (int)((src1 ^ result) & (src2 ^ result)) < 0; ctx.R0 = result; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134226305U; Funcs.OtherRandInt(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134226304U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto label434; }
            }
            // Reached only when R2 is above 11. R0 and R1 get fixed values as FatalError's
            // arguments, and the method returns right after the call without passing through
            // label434.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R0 = (uint)134968088;
            ctx.R1 = 134968100;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134226315U; Funcs.FatalError(ctx); return;
        // Pops the saved R4 back into R4 and the saved return word into R1, so R1 no longer holds
        // a handler value; R0 carries the result out.
        label434:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t6 = (uint)ctx.R13; uint t8 = (uint)t6; ctx.R4 = Memory.Read32(t8 + 0, (uint)1191724808); ctx.R13 = t6 + 4;
            uint t9 = (uint)ctx.R13; uint t11 = (uint)t9; ctx.R1 = Memory.Read32(t11 + 0, (uint)0); ctx.R13 = t9 + 4;
            uint t12 = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(t12, (t12 & 1) != 0);
            // A popped target equal to t4 returns to the caller. A target inside the 176-byte
            // window from 134226154, which holds the handler addresses, throws JumpError, and any
            // other target goes through IndirectJump.
            if ((t12 & 4294967294U) != t4) { if ((t12 & 4294967294U) - 134226154U < 176) { throw Recomp.JumpError("_FlagCalc", 134226328U, unchecked(t12)); } Recomp.IndirectJump(ctx, t12); }
        }
    }
}
