/*
 * Emulates five short routines on a shared RecompContext register set. Each one charges
 * Scheduler.Cycles for its work and services pending events on entry. ReadWonderMailBits and
 * WriteWonderMailBits keep the entry R0 and R1 in R4 and R5. They then make ten ReadBits or
 * WriteBits calls, each with the same R0, an R1 offset from the saved R1 and a per-call value in
 * R2, and end with one call on R1 plus 4. sub_80972F4 calls ClearScriptVarArray for 43, 44 and 45,
 * sub_8097318 reduces a 16-bit value to a 0 or 1 result through GetScriptVarArrayValue, and
 * nullsub_128 only returns. Each routine ends by comparing its jump target with the entry R14,
 * then either returns normally or goes through IndirectJump.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using AGBModern;
using static LibRecomp.Recomp;
using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Makes ten ReadBits calls and then one ReadDungeonLocationBits call, all with the entry
        /// R0 unchanged and R1 stepped through offsets from its entry value. R4, R5 and R14 are
        /// pushed for the duration and restored on exit, and R13 ends where it started (minus 12,
        /// then plus 8 and plus 4). On exit R0 holds the popped link word, not a value from the
        /// calls.
        /// </summary>
        public static void ReadWonderMailBits(RecompContext ctx)
        {
            // Bit 0 is cleared so the final comparison ignores the low bit of the link value,
            // while JumpCycles still receives that bit from the target itself.
            uint returnAddress = ctx.R14 & ~1u;
            // Cycles are charged before the event check, so an event that falls due on entry is
            // handled before any register or memory is changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Pushes R4, R5 and R14 as three consecutive words at R13-12, R13-8 and R13-4. The
            // epilogue reads them back from the same slots, so these offsets and its +8 and +4
            // adjustments must stay in step.
            uint stackTmp = ctx.R13;
            uint stackPtr = stackTmp - 12;
            Memory.Write32(stackPtr, ctx.R4);
            Memory.Write32(stackPtr + 4, ctx.R5);
            Memory.Write32(stackPtr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPtr, (3));
            ctx.R13 = stackTmp - 12;
            // The entry R0 and R1 are parked in R4 and R5. Before each call the code reloads R0
            // from R4, rebuilds R1 from R5 and sets R2 afresh, and it never relies on them
            // surviving a call.
            ctx.R4 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R5 = ctx.R1;
            ctx.N = false;
            ctx.Z = false;
            // R2 takes the values 4, 3, 4, 9, 9, 8, 4, 8, 6 and 24 across the ten ReadBits calls,
            // which sum to 79.
            ctx.R2 = 4;
            // R14 is set to an odd value, and the resume point passed to TryResumeAt is one less,
            // the same value with bit 0 cleared; the same pairing repeats after every call below.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836729; Funcs.ReadBits(ctx);
            // If an unwind is in progress and cannot resume here, the method returns at once. R13
            // is left lowered by 12 and R4 and R5 are not restored.
            if (IsUnwinding && !TryResumeAt(134836728u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // The first call used the entry R1 itself. The following ones use +1, +2, +12, +14,
            // +16, +17, +18, +19 and finally +8, so the offsets are not in ascending order and the
            // +8 call comes last.
            ctx.R1 = ctx.R5 + 1;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836739; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836738u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5 + 2;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836749; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836748u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Offsets of 8 and above are built in two steps, a copy of R5 followed by an add.
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 12;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836761; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836760u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 14;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836773; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836772u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 16;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836785; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836784u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 17;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836797; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836796u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 18;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836809; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836808u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 19;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836821; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836820u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 8;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            // The last ReadBits call passes 24 in R2 with R1 at the entry value plus 8, the widest
            // value in the sequence.
            ctx.R2 = 24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836833; Funcs.ReadBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836832u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // ReadDungeonLocationBits receives the same R0 and R1 at the entry value plus 4. N and
            // Z are set from R4 beforehand, and C and V are cleared.
            ctx.R1 = ctx.R5 + 4;
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836841; Funcs.ReadDungeonLocationBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836840u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint stackTmp1 = ctx.R13;
            uint stackPtr1 = stackTmp1;
            // Restores R4 and R5 from the two lowest saved words and raises R13 by 8, which leaves
            // R13 pointing at the saved R14 word.
            ctx.R4 = Memory.Read32(stackPtr1, 1191200512u);
            ctx.R5 = Memory.Read32(stackPtr1 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPtr1, (2));
            ctx.R13 = stackTmp1 + 8;
            uint stackTmp2 = ctx.R13;
            uint stackPtr2 = stackTmp2;
            // The saved R14 is popped into R0, overwriting whatever the last call left in R0.
            ctx.R0 = Memory.Read32(stackPtr2, 0u);
            ctx.R13 = stackTmp2 + 4;
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            // When the popped value matches the entry R14, the method simply returns, so the C#
            // call stack stays in step with the emulated one.
            if ((jumpAddress & ~1u) != returnAddress)
            {
                // A different target within 128 of 134836718 raises JumpError. For example, target
                // 134836730 gives 12 and throws. The subtraction is unsigned, so a target such as
                // 134836700 wraps to a huge value and goes to IndirectJump instead.
                if ((jumpAddress & ~1u) - 134836718 < 128) throw JumpError("ReadWonderMailBits", 134836844, jumpAddress);
                IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Mirrors ReadWonderMailBits call for call: the same R1 offsets, the same R2 values and
        /// the same order. WriteBits takes the place of ReadBits, and WriteDungeonLocationBits is
        /// called last on R1 plus 4.
        /// </summary>
        public static void WriteWonderMailBits(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            // Same three-word push of R4, R5 and R14 at R13-12 as in ReadWonderMailBits, read back
            // by the epilogue in the same layout.
            uint stackTmp = ctx.R13;
            uint stackPtr = stackTmp - 12;
            Memory.Write32(stackPtr, ctx.R4);
            Memory.Write32(stackPtr + 4, ctx.R5);
            Memory.Write32(stackPtr + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPtr, (3));
            ctx.R13 = stackTmp - 12;
            // R4 and R5 keep the entry R0 and R1 so every WriteBits call can reload R0 and rebuild
            // R1 from them.
            ctx.R4 = ctx.R0;
            ctx.C = false;
            ctx.V = false;
            ctx.R5 = ctx.R1;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 4;
            // As in the read path, the resume point is the odd R14 value minus one, and an unwind
            // that cannot resume returns with the stack still lowered by 12.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836861; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836860u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5 + 1;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836871; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836870u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R1 = ctx.R5 + 2;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836881; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836880u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 12;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836893; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836892u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 14;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836905; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836904u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 16;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836917; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836916u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 17;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836929; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836928u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 18;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836941; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836940u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 19;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836953; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836952u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 8;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = false;
            // The final WriteBits call uses R2 = 24 at the entry R1 plus 8, matching the last
            // ReadBits call.
            ctx.R2 = 24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836965; Funcs.WriteBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836964u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // WriteDungeonLocationBits gets the unchanged R0 and R1 at the entry value plus 4, the
            // same arguments ReadDungeonLocationBits receives.
            ctx.R1 = ctx.R5 + 4;
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836973; Funcs.WriteDungeonLocationBits(ctx);
            if (IsUnwinding && !TryResumeAt(134836972u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint stackTmp1 = ctx.R13;
            uint stackPtr1 = stackTmp1;
            // R4 and R5 come back from the two lowest slots. The saved R14 is then popped into R0,
            // and R13 returns to its entry value.
            ctx.R4 = Memory.Read32(stackPtr1, 1191200512u);
            ctx.R5 = Memory.Read32(stackPtr1 + 4, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackPtr1, (2));
            ctx.R13 = stackTmp1 + 8;
            uint stackTmp2 = ctx.R13;
            uint stackPtr2 = stackTmp2;
            ctx.R0 = Memory.Read32(stackPtr2, 0u);
            ctx.R13 = stackTmp2 + 4;
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                // The JumpError window here is 128 starting at 134836850. Targets below it wrap
                // under unsigned subtraction and reach IndirectJump.
                if ((jumpAddress & ~1u) - 134836850 < 128) throw JumpError("WriteWonderMailBits", 134836976, jumpAddress);
                IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Calls ClearScriptVarArray three times with R0 = 0 and R1 set to 43, 44 and 45 in turn.
        /// Only R14 is pushed because no value has to survive across the calls.
        /// </summary>
        public static void sub_80972F4(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint stackTmp = ctx.R13;
            Memory.Write32(stackTmp - 4, ctx.R14);
            ctx.R13 = stackTmp - 4;
            // R0 is set to 0 again before each call rather than being kept from the previous one.
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836991; Funcs.ClearScriptVarArray(ctx);
            if (IsUnwinding && !TryResumeAt(134836990u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 44;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134836999; Funcs.ClearScriptVarArray(ctx);
            if (IsUnwinding && !TryResumeAt(134836998u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 45;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134837007; Funcs.ClearScriptVarArray(ctx);
            if (IsUnwinding && !TryResumeAt(134837006u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved R14 into R0, and R13 returns to its entry value after the +4.
            uint stackTmp1 = ctx.R13;
            uint stackPtr1 = stackTmp1;
            ctx.R0 = Memory.Read32(stackPtr1, 0u);
            ctx.R13 = stackTmp1 + 4;
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                // The JumpError window is 28 starting at 134836982. Any other mismatched target
                // goes to IndirectJump.
                if ((jumpAddress & ~1u) - 134836982 < 28) throw JumpError("sub_80972F4", 134837008, jumpAddress);
                IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Charges one fetch, services pending events and returns through R14 without touching the
        /// stack or any other register.
        /// </summary>
        public static void nullsub_128(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint jumpAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                IndirectJump(ctx, jumpAddress);
            }
        }
        /// <summary>
        /// Leaves 0 in R0 when the sign-extended low half of R0 equals 13 or when
        /// GetScriptVarArrayValue returns 0, and leaves 1 otherwise.
        /// </summary>
        public static void sub_8097318(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint stackTmp = ctx.R13;
            Memory.Write32(stackTmp - 4, ctx.R14);
            ctx.R13 = stackTmp - 4;
            // Sign-extends the low 16 bits, so upper bits are ignored. For example, 0x0001000D
            // becomes 13 and takes the early exit, while 0x0000FFF3 becomes 0xFFFFFFF3, which is
            // -13 and does not.
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            uint compareValue = ctx.R0;
            // Flags are set as for a subtract-compare against 13, but only Z decides the branch.
            uint difference = compareValue - 13;
            ctx.Z = difference == 0;
            ctx.C = compareValue >= 13;
            ctx.V = (int)((compareValue ^ 13u) & (compareValue ^ difference)) < 0;
            // On a match, R0 is set to 0 and control jumps straight to L0, skipping the lookup.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // R2 gets the low 16 bits zero-extended. A sign-extended -2 (0xFFFFFFFE) becomes
            // 0xFFFE0000 after the left shift and 65534 after the right shift.
            ctx.R2 = ctx.R0 << 16;
            uint shifted = ctx.R2 >> 16;
            ctx.C = (ctx.R2 & 0x8000) != 0;
            ctx.R2 = shifted;
            ctx.R0 = 0;
            ctx.N = false;
            ctx.Z = false;
            // 43 is also the first value sub_80972F4 passes to ClearScriptVarArray.
            ctx.R1 = 43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134837043; Funcs.GetScriptVarArrayValue(ctx);
            if (IsUnwinding && !TryResumeAt(134837042u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Any nonzero result, including a negative one, is collapsed to 1, and a zero result
            // is left as 0.
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1;
            }

            // Both paths arrive here with R0 already at 0 or 1.
            L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint stackTmp1 = ctx.R13;
            uint stackPtr1 = stackTmp1;
            // The saved link word is popped into R1 rather than R0, so the 0 or 1 result in R0
            // survives the return.
            ctx.R1 = Memory.Read32(stackPtr1, 3044062576u);
            ctx.R13 = stackTmp1 + 4;
            uint jumpAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & ~1u) != returnAddress)
            {
                // The JumpError window is 34 starting at 134837018, and targets outside it go to
                // IndirectJump.
                if ((jumpAddress & ~1u) - 134837018 < 34) throw JumpError("sub_8097318", 134837050, jumpAddress);
                IndirectJump(ctx, jumpAddress);
            }
        }
    }
}
