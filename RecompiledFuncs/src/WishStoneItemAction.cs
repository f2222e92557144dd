/*
 * Two guest routines run on a shared context of registers, N/Z/C/V flags, a stack pointer in R13
 * and a global cycle counter. Each one charges fetch cycles and lets pending scheduler events run
 * once the counter reaches the next event. It then pushes its saved registers onto the guest stack
 * and calls helpers, passing arguments in R0 and R1 and a return address in R14. After each call,
 * an unwinding state ends the routine unless it can resume at the matching address. At the end it
 * pops its saved values and compares the popped target, with bit 0 cleared, against the return
 * address captured on entry.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void WishStoneItemAction(LibRecomp.RecompContext ctx)
            {
                // Bit 0 is cleared, so a popped target that differs only in that bit still counts
                // as a plain return.
                uint ra = ctx.R14 & 4294967294u;
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // The link register is stored one word below the stack pointer before R13 moves,
                // giving a descending stack whose top is the last word written.
                AGBModern.Memory.Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                ctx.R1 = 135267404u;
                ctx.R1 = Loads.Word(ctx.R1, 4191812057u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // This return address is odd, and the resume check below uses the same value with
                // bit 0 cleared.
                ctx.R14 = 134516471u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                // If the callee left an unwinding state in force, this routine returns at once
                // unless execution can resume at its own return point.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134516470u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint _sp4 = ctx.R13;
                uint ea43 = _sp4;
                ctx.R0 = AGBModern.Memory.Read32(ea43, 0u);
                ctx.R13 = _sp4 + 4u;
                uint o_pc = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(o_pc, (o_pc & 1u) != 0u);
                if ((o_pc & 4294967294u) != ra)
                {
                    // Unsigned subtraction makes this one range test. Targets from the routine's
                    // start through 17 bytes past it give 0 to 17 and throw. Lower targets wrap to
                    // huge values and fall through to the indirect jump.
                    if ((o_pc & 4294967294u) - 134516462u < 18u)
                    {
                        throw LibRecomp.Recomp.JumpError("WishStoneItemAction", 134516472u, o_pc);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, o_pc);
                    return;
                }
            }

            public static void MusicBoxItemAction(LibRecomp.RecompContext ctx)
            {
                uint ra = ctx.R14 & 4294967294u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // R4 goes in the lower slot and R14 above it, so the pops at the end restore R4
                // first and read the return target second.
                uint sp_4 = sp - 8u;
                AGBModern.Memory.Write32(sp_4, ctx.R4);
                AGBModern.Memory.Write32(sp_4 + 4u, ctx.R14);
                // The counter is reduced by the amount SequentialSaving reports for the two-word
                // store.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_4, 2);
                ctx.R13 = sp - 8u;
                uint t128 = ctx.R0;
                uint imm_124 = 0u;
                // Adding zero copies R0 into R4 while computing C and V as an add would. Both come
                // out false, because t131 equals t128 and their XOR is 0.
                uint t131 = t128 + imm_124;
                ctx.C = t131 < t128;
                ctx.V = ((Unsafe.As<uint, int>(ref t128) ^ Unsafe.As<uint, int>(ref t131)) & (Unsafe.As<uint, int>(ref imm_124) ^ Unsafe.As<uint, int>(ref t131))) < 0;
                ctx.R4 = t131;
                uint t134 = 214u;
                // N and Z come from the constant 214, so both are false.
                ctx.N = Unsafe.As<uint, int>(ref t134) < 0;
                ctx.Z = t134 == 0u;
                ctx.R1 = t134;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134516491u;
                Funcs.sub_80421C0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134516490u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 135267476u;
                ctx.R1 = Loads.Word(ctx.R0, 4027183113u);
                uint t137 = ctx.R4;
                uint imm_144 = 0u;
                // R4 has kept the original R0 across the first call and is copied back into R0
                // with full flags, again leaving C and V false.
                uint t140 = t137 + imm_144;
                ctx.N = Unsafe.As<uint, int>(ref t140) < 0;
                ctx.Z = t140 == 0u;
                ctx.C = t140 < t137;
                ctx.V = ((Unsafe.As<uint, int>(ref t137) ^ Unsafe.As<uint, int>(ref t140)) & (Unsafe.As<uint, int>(ref imm_144) ^ Unsafe.As<uint, int>(ref t140))) < 0;
                ctx.R0 = t140;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134516501u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134516500u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 60u;
                uint t154 = 70u;
                ctx.N = Unsafe.As<uint, int>(ref t154) < 0;
                ctx.Z = t154 == 0u;
                ctx.R1 = t154;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134516509u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134516508u))
                {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint _sp12 = ctx.R13;
                uint ea155 = _sp12;
                // Restores the caller's R4 from the lower pushed slot before the return target is
                // popped.
                ctx.R4 = AGBModern.Memory.Read32(ea155, 1191200512u);
                ctx.R13 = _sp12 + 4u;
                uint _sp13 = ctx.R13;
                uint ea158 = _sp13;
                ctx.R0 = AGBModern.Memory.Read32(ea158, 0u);
                ctx.R13 = _sp13 + 4u;
                uint o_pc1 = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(o_pc1, (o_pc1 & 1u) != 0u);
                if ((o_pc1 & 4294967294u) != ra)
                {
                    // The span of 38 covers targets from this routine's start through 37 bytes
                    // past it.
                    if ((o_pc1 & 4294967294u) - 134516482u < 38u)
                    {
                        throw LibRecomp.Recomp.JumpError("MusicBoxItemAction", 134516512u, o_pc1);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, o_pc1);
                    return;
                }
            }
        }
    }
}
