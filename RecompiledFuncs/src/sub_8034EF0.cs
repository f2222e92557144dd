/*
 * Emulates five short routines on an ARM-style register context (R0–R14 plus N, Z, C and V flags),
 * charging each step's cost to the shared Scheduler cycle counter. Each routine pushes R14 onto
 * the emulated stack, reserves one 4-byte stack slot and passes that slot's address in R0 to
 * sub_80144A4. Only when R0 comes back as zero does a routine do more: it writes or prepares the
 * save pak, or it reads the slot and picks a number to pass to SetFriendRescueMenuState. Every
 * routine ends by releasing the slot and popping the saved R14 into R0, then jumping to that
 * value, so R0 is overwritten on exit. If a nested call starts an unwind that cannot resume at the
 * matching point, the routine returns at once and skips the rest of its body and its stack pops.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // recomp
        public static void sub_8034EF0(RecompContext ctx)
        {
            // Entry R14 is kept with its low bit cleared so the final jump can tell a plain return
            // from any other target. In this routine a zero from sub_80144A4 leads to
            // WriteSavePak, and then, if that result's low byte is zero, to FinishWriteSavePak and
            // SetFriendRescueMenuState with 2.
            uint lr = ctx.R14 & ~(uint)1;
            // Entry fetch cost is added first, so the event check below sees the time after these
            // instructions, and any event due by then runs before the body.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                // HandleEvents receives the whole context, so registers should be treated as
                // possibly changed by the time the push below runs.
                Recomp.HandleEvents(ctx);
            }
            {
                // R14 is stored at R13 - 4 and R13 is lowered only after the write, giving a
                // full-descending stack: with R13 = 0x1000 the word lands at 0x0FFC and R13
                // becomes 0x0FFC.
                var d = ctx.R13;
                Memory.Write32(d - 4, ctx.R14);
                ctx.R13 = d - 4;
            }
            // A second 4-byte slot is reserved below the saved R14, and its address is the only
            // argument sub_80144A4 gets in R0; the epilogue's R13 += 4 must release it before the
            // saved R14 can be popped.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            // R14 is set to the return value the callee sees; the address given to TryResumeAt
            // right after is the same value with its low bit clear.
            ctx.R14 = 0x8034efb;
            sub_80144A4(ctx);
            // While an unwind is in progress and cannot resume here, the routine returns
            // immediately, skipping the remaining calls, the stack pops and the final jump.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034efa))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
            // Compare R0 with zero: with a zero operand C always ends true and V always false, so
            // only Z (R0 == 0) decides the branch, and N just mirrors bit 31.
            ctx.R0 = ((uint)ctx.R0);
            ushort R1_0 = (ushort)(0);
            uint Rm_8 = (uint)ctx.R0;
            uint imm8_6 = (ushort)R1_0;
            var result_10 = Rm_8 - imm8_6;
            ctx.N = ((int)result_10) < 0;
            ctx.Z = (result_10) == 0;
            ctx.C = Rm_8 >= imm8_6;
            ctx.V = ((int)((Rm_8 ^ imm8_6) & (Rm_8 ^ result_10))) < 0;
            // Each side of the branch charges its own fetch cost, so the cycle total follows the
            // path actually run; a nonzero result goes straight to the epilogue.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                ctx.R14 = 0x8034f03;
                WriteSavePak(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f02))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                // Shifting left by 24 leaves only the low 8 bits of WriteSavePak's result, so the
                // zero test looks at that byte alone: 0x100 becomes 0 and takes the zero path,
                // while 0x01 becomes 0x01000000 and skips it.
                ctx.R0 = (uint)(((ctx.R0) << 24));
                ushort R1_19 = (ushort)(0);
                uint Rm_27 = (uint)ctx.R0;
                uint imm8_25 = (ushort)R1_19;
                var result_29 = Rm_27 - imm8_25;
                ctx.N = ((int)result_29) < 0;
                ctx.Z = (result_29) == 0;
                ctx.C = Rm_27 >= imm8_25;
                ctx.V = ((int)((Rm_27 ^ imm8_25) & (Rm_27 ^ result_29))) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                    ctx.R14 = 0x8034f0d;
                    FinishWriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f0c))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                    // 2 is the R0 argument for SetFriendRescueMenuState; SetNZFlags also updates
                    // the flags from it.
                    ctx.SetNZFlags(ctx.R0 = (uint)2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                    ctx.R14 = 0x8034f13;
                    SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f12))
                    {
                        return;
                    }
                }
            }
            // Epilogue reached by every path that did not unwind.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the local slot, so R13 points at the saved R14 again.
            ctx.R13 += 4;
            uint R13_85 = ctx.R13;
            {
                var d = R13_85;
                // The saved R14 is popped into R0, not back into R14, so whatever R0 held from the
                // last call is lost here.
                ctx.R0 = Memory.Read32(d, 3036722432U);
                ctx.R13 = R13_85 + 4;
            }
            uint jtgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jtgt, (jtgt & 1) != 0);
            // A target equal to the entry R14 (low bits ignored) is a normal return and nothing
            // more is done; the host method simply returns.
            if ((jtgt & ~(uint)1) != lr)
            {
                // The subtraction makes this an unsigned range test: a target below the start
                // wraps to a huge value, so only targets from the start through start + 0x25
                // throw, and every other target goes through IndirectJump.
                if ((jtgt & ~(uint)1) - 0x8034ef2 < 0x26)
                {
                    throw Recomp.JumpError(nameof(sub_8034EF0), 0x8034f16, jtgt);
                }
                Recomp.IndirectJump(ctx, jtgt);
            }
        }
        
        // recomp
        public static void sub_8034F18(RecompContext ctx)
        {
            // Same frame and return handling as sub_8034EF0; here a zero from sub_80144A4 leads to
            // SetFriendRescueMenuState with 101 and then PrepareSavePakWrite with 0.
            uint lr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                var d = ctx.R13;
                Memory.Write32(d - 4, ctx.R14);
                ctx.R13 = d - 4;
            }
            // Local slot reserved below the saved R14; its address is passed in R0 and the slot is
            // only released afterwards.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x8034f23;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f22))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
            // Zero compare: C is always set and V always clear, so only Z picks the path.
            ctx.R0 = ((uint)ctx.R0);
            ushort R1_0 = (ushort)(0);
            uint Rm_8 = (uint)ctx.R0;
            uint imm8_6 = (ushort)R1_0;
            var result_10 = Rm_8 - imm8_6;
            ctx.N = ((int)result_10) < 0;
            ctx.Z = (result_10) == 0;
            ctx.C = Rm_8 >= imm8_6;
            ctx.V = ((int)((Rm_8 ^ imm8_6) & (Rm_8 ^ result_10))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                // 101 is the argument SetFriendRescueMenuState receives in R0.
                ushort R0_25 = (ushort)(101);
                ctx.SetNZFlags(ctx.R0 = (uint)((int)R0_25));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                ctx.R14 = 0x8034f2d;
                SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f2c))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                // PrepareSavePakWrite is called with R0 = 0; the flags are set from that value as
                // well.
                ctx.SetNZFlags(ctx.R0 = (uint)0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                ctx.R14 = 0x8034f33;
                PrepareSavePakWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f32))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the local slot before the saved R14 is popped.
            ctx.R13 += 4;
            uint R13_65 = ctx.R13;
            {
                var d = R13_65;
                // Saved R14 is popped into R0, which becomes the jump target below.
                ctx.R0 = Memory.Read32(d, 3036722432U);
                ctx.R13 = R13_65 + 4;
            }
            uint jtgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jtgt, (jtgt & 1) != 0);
            if ((jtgt & ~(uint)1) != lr)
            {
                // Targets from the start through start + 0x1d throw; any other target that is not
                // the entry return value goes through IndirectJump.
                if ((jtgt & ~(uint)1) - 0x8034f1a < 0x1e)
                {
                    throw Recomp.JumpError(nameof(sub_8034F18), 0x8034f36, jtgt);
                }
                Recomp.IndirectJump(ctx, jtgt);
            }
        }
        
        // recomp
        public static void sub_8034F38(RecompContext ctx)
        {
            // Same shape as sub_8034F18, but the value passed to SetFriendRescueMenuState on the
            // zero path is 113; PrepareSavePakWrite still gets 0.
            uint lr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                var d = ctx.R13;
                Memory.Write32(d - 4, ctx.R14);
                ctx.R13 = d - 4;
            }
            // Local slot whose address alone is passed to sub_80144A4 in R0.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x8034f43;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f42))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
            // Zero compare: only Z matters, since C is always true and V always false against 0.
            ctx.R0 = ((uint)ctx.R0);
            ushort R1_0 = (ushort)(0);
            uint Rm_8 = (uint)ctx.R0;
            uint imm8_6 = (ushort)R1_0;
            var result_10 = Rm_8 - imm8_6;
            ctx.N = ((int)result_10) < 0;
            ctx.Z = (result_10) == 0;
            ctx.C = Rm_8 >= imm8_6;
            ctx.V = ((int)((Rm_8 ^ imm8_6) & (Rm_8 ^ result_10))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                // 113 is the argument SetFriendRescueMenuState receives in R0.
                ushort R0_25 = (ushort)(113);
                ctx.SetNZFlags(ctx.R0 = (uint)((int)R0_25));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                ctx.R14 = 0x8034f4d;
                SetFriendRescueMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f4c))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                // PrepareSavePakWrite is called with R0 = 0.
                ctx.SetNZFlags(ctx.R0 = (uint)0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                ctx.R14 = 0x8034f53;
                PrepareSavePakWrite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f52))
                {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the local slot, leaving R13 on the saved R14.
            ctx.R13 += 4;
            uint R13_65 = ctx.R13;
            {
                var d = R13_65;
                ctx.R0 = Memory.Read32(d, 3036722432U);
                ctx.R13 = R13_65 + 4;
            }
            uint jtgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jtgt, (jtgt & 1) != 0);
            if ((jtgt & ~(uint)1) != lr)
            {
                // Targets from the start through start + 0x1d throw; other non-return targets go
                // through IndirectJump.
                if ((jtgt & ~(uint)1) - 0x8034f3a < 0x1e)
                {
                    throw Recomp.JumpError(nameof(sub_8034F38), 0x8034f56, jtgt);
                }
                Recomp.IndirectJump(ctx, jtgt);
            }
        }
        
        // recomp
        public static void sub_8034F58(RecompContext ctx)
        {
            // On a zero from sub_80144A4 the word in the local slot is examined: 6 gives
            // SetFriendRescueMenuState(98), 8 gives SetFriendRescueMenuState(1), and any other
            // value makes no call.
            uint lr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                var d = ctx.R13;
                Memory.Write32(d - 4, ctx.R14);
                ctx.R13 = d - 4;
            }
            // The slot reserved here is the one read back after the call.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x8034f63;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f62))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
            // Zero compare: only Z decides, since C is always true and V always false.
            ctx.R0 = ((uint)ctx.R0);
            ushort R1_0 = (ushort)(0);
            uint Rm_8 = (uint)ctx.R0;
            uint imm8_6 = (ushort)R1_0;
            var result_10 = Rm_8 - imm8_6;
            ctx.N = ((int)result_10) < 0;
            ctx.Z = (result_10) == 0;
            ctx.C = Rm_8 >= imm8_6;
            ctx.V = ((int)((Rm_8 ^ imm8_6) & (Rm_8 ^ result_10))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the word in the local slot at R13, the same address that was passed to
                // sub_80144A4 in R0.
                ctx.R0 = (Loads.Word(ctx.R13, 3489845250U));
                ushort R1_33 = (ushort)(6);
                uint Rm_41 = (uint)ctx.R0;
                uint imm8_39 = (ushort)R1_33;
                var result_43 = Rm_41 - imm8_39;
                bool borrowFrom_47 = Rm_41 < imm8_39;
                uint overflowFrom_53 = (uint)((Rm_41 ^ imm8_39) & (Rm_41 ^ result_43));
                ctx.Z = (result_43) == 0;
                ctx.C = !borrowFrom_47;
                ctx.V = ((int)overflowFrom_53) < 0;
                // Only Z is consulted, so this is a plain equality test against 6.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                    // Slot value 6 leads to SetFriendRescueMenuState with 98.
                    ushort R0_93 = (ushort)(98);
                    ctx.SetNZFlags(ctx.R0 = (uint)((int)R0_93));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                    ctx.R14 = 0x8034f79;
                    SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f78))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                }
                else
                {
                    // The value was not 6, so the same register is now tested against 8.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                    ushort R1_55 = (ushort)(8);
                    uint Rm_63 = (uint)ctx.R0;
                    uint imm8_61 = (ushort)R1_55;
                    var result_65 = Rm_63 - imm8_61;
                    bool borrowFrom_69 = Rm_63 < imm8_61;
                    uint overflowFrom_75 = (uint)((Rm_63 ^ imm8_61) & (Rm_63 ^ result_65));
                    ctx.N = ((int)result_65) < 0;
                    ctx.Z = (result_65) == 0;
                    ctx.C = !borrowFrom_69;
                    ctx.V = ((int)overflowFrom_75) < 0;
                    // A slot value of 8 gives SetFriendRescueMenuState(1); 7 or 9 match neither
                    // test and fall through to the epilogue with no call.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                        ushort R0_116 = (ushort)(1);
                        ctx.SetNZFlags(ctx.R0 = (uint)((int)R0_116));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                        ctx.R14 = 0x8034f81;
                        SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f80))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // No match: only the branch cost is charged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the local slot before the saved R14 is popped into R0.
            ctx.R13 += 4;
            uint R13_125 = ctx.R13;
            {
                var d = R13_125;
                ctx.R0 = Memory.Read32(d, 0U);
                ctx.R13 = R13_125 + 4;
            }
            uint jtgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jtgt, (jtgt & 1) != 0);
            if ((jtgt & ~(uint)1) != lr)
            {
                // Targets from the start through start + 0x2b throw; other non-return targets go
                // through IndirectJump.
                if ((jtgt & ~(uint)1) - 0x8034f5a < 0x2c)
                {
                    throw Recomp.JumpError(nameof(sub_8034F58), 0x8034f84, jtgt);
                }
                Recomp.IndirectJump(ctx, jtgt);
            }
        }
        
        // recomp
        public static void sub_8034F88(RecompContext ctx)
        {
            // On a zero from sub_80144A4 the local slot decides the work: 7 calls
            // SetFriendRescueMenuState(87); 8 calls it with 1; 6 updates mail data, decrements a
            // 16-bit counter and calls it with 117; other values make no call. R4 and R5 are saved
            // because the 6 path overwrites them.
            uint lr = ctx.R14 & ~(uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Three-word push: R4 at the lowest address, then R5, then R14. With R13 = 0x1000, R4
            // lands at 0x0FF4, R5 at 0x0FF8 and R14 at 0x0FFC.
            uint sp = ctx.R13;
            ctx.R13 = sp - 12;
            {
                var d = ctx.R13;
                Memory.Write32(d, ctx.R4);
                Memory.Write32(d + 4, ctx.R5);
                Memory.Write32(d + 8, ctx.R14);
                // The three stores hit consecutive words, so SequentialSaving for a count of 3 is
                // taken off the cycle total once for the group.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)d, 3);
            }
            // Local slot below the saved registers; its address goes to sub_80144A4 in R0.
            ctx.R13 -= 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            ctx.R14 = 0x8034f93;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034f92))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0);
            // Zero compare: only Z decides, since C is always true and V always false.
            ctx.R0 = ((uint)ctx.R0);
            ushort R1_0 = (ushort)(0);
            uint Rm_8 = (uint)ctx.R0;
            uint imm8_6 = (ushort)R1_0;
            var result_10 = Rm_8 - imm8_6;
            ctx.N = ((int)result_10) < 0;
            ctx.Z = (result_10) == 0;
            ctx.C = Rm_8 >= imm8_6;
            ctx.V = ((int)((Rm_8 ^ imm8_6) & (Rm_8 ^ result_10))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the word in the local slot that was passed to sub_80144A4.
                ctx.R0 = (Loads.Word(ctx.R13, 3492925489U));
                ushort R1_33 = (ushort)(7);
                uint Rm_41 = (uint)ctx.R0;
                uint imm8_39 = (ushort)R1_33;
                var result_43 = Rm_41 - imm8_39;
                bool borrowFrom_47 = Rm_41 < imm8_39;
                uint overflowFrom_53 = (uint)((Rm_41 ^ imm8_39) & (Rm_41 ^ result_43));
                ctx.Z = (result_43) == 0;
                ctx.C = !borrowFrom_47;
                ctx.V = ((int)overflowFrom_53) < 0;
                // Slot value 7 leads to SetFriendRescueMenuState with 87.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                    ushort R0_350 = (ushort)(87);
                    ctx.SetNZFlags(ctx.R0 = (uint)((int)R0_350));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                    ctx.R14 = 0x8035007;
                    SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035006))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                }
                else
                {
                    // A second compare against 7 sets N, Z and V, which is all the signed
                    // greater-than test below needs.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                    ushort R1_55 = (ushort)(7);
                    uint Rm_63 = (uint)ctx.R0;
                    uint imm8_61 = (ushort)R1_55;
                    var result_65 = Rm_63 - imm8_61;
                    uint overflowFrom_75 = (uint)((Rm_63 ^ imm8_61) & (Rm_63 ^ result_65));
                    ctx.N = ((int)result_65) < 0;
                    ctx.Z = (result_65) == 0;
                    ctx.V = ((int)overflowFrom_75) < 0;
                    // !Z && N == V means signed greater than 7. With 8 the result is 1, so Z, N
                    // and V are all false and the branch is taken. With 0xFFFFFFFF (−1) the result
                    // is −8, N is true and V false, so negative values go on to the test against
                    // 6.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                        ushort R1_134 = (ushort)(8);
                        uint Rm_142 = (uint)ctx.R0;
                        uint imm8_140 = (ushort)R1_134;
                        var result_144 = Rm_142 - imm8_140;
                        bool borrowFrom_148 = Rm_142 < imm8_140;
                        uint overflowFrom_154 = (uint)((Rm_142 ^ imm8_140) & (Rm_142 ^ result_144));
                        ctx.N = ((int)result_144) < 0;
                        ctx.Z = (result_144) == 0;
                        ctx.C = !borrowFrom_148;
                        ctx.V = ((int)overflowFrom_154) < 0;
                        // Only 8 calls SetFriendRescueMenuState(1); values such as 9 or 100 make
                        // no call.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0);
                            ushort R0_363 = (ushort)(1);
                            ctx.SetNZFlags(ctx.R0 = (uint)((int)R0_363));
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                            ctx.R14 = 0x803500f;
                            SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803500e))
                            {
                                return;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                        }
                    }
                    else
                    {
                        // Values signed below 7 are tested against 6.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0);
                        ushort R1_96 = (ushort)(6);
                        uint Rm_104 = (uint)ctx.R0;
                        uint imm8_102 = (ushort)R1_96;
                        var result_106 = Rm_104 - imm8_102;
                        bool borrowFrom_110 = Rm_104 < imm8_102;
                        uint overflowFrom_116 = (uint)((Rm_104 ^ imm8_102) & (Rm_104 ^ result_106));
                        ctx.N = ((int)result_106) < 0;
                        ctx.Z = (result_106) == 0;
                        ctx.C = !borrowFrom_110;
                        ctx.V = ((int)overflowFrom_116) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                            // Start of the 6 path. R4 holds a fixed address whose stored word is
                            // read three times below, which is why R4 was saved at entry.
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 1, 2);
                            ctx.R4 = (33796924U);
                            ctx.R0 = (Loads.Word(ctx.R4, 8978569U));
                            // 134 shifted left by 2 gives 536, the byte offset added to the loaded
                            // pointer; the byte read there is the index passed to GetMailatIndex.
                            ctx.R1 = (134U);
                            uint Rd_181 = (uint)ctx.R1;
                            uint shift_amount_179 = (int)2;
                            uint result_185 = (uint)(Rd_181 << (int)shift_amount_179);
                            ctx.SetNZFlags(ctx.R1 = result_185);
                            uint Rm_189 = (uint)ctx.R0;
                            uint Rn_191 = (uint)ctx.R1;
                            uint result_195 = Rm_189 + Rn_191;
                            ctx.N = ((int)result_195) < 0;
                            ctx.Z = (result_195) == 0;
                            ctx.C = Rm_189 > (0xffffffff - Rn_191);
                            ctx.V = ((int)((Rm_189 ^ result_195) & (Rn_191 ^ result_195))) < 0;
                            ctx.R0 = (result_195);
                            ctx.R0 = (Memory.Read8(ctx.R0, 4181129526U));
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                            ctx.R14 = 0x8034fbd;
                            GetMailatIndex(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034fbc))
                            {
                                return;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            // GetMailatIndex's result is kept in R2 as the base for the later
                            // store at R2 + 32.
                            ctx.R2 = ctx.R0;
                            // The pointer at R4 is read again into R1. R3 = 1054 stays live and is
                            // reused as an offset further down.
                            ctx.R1 = (Loads.Word(ctx.R4, 415766728U));
                            ctx.R3 = (1054U);
                            // Signed offset, add
                            {
                                int offset32_217 = (int)((int)ctx.R3);
                                ctx.R0 = (uint)((int)((int)(ctx.R1)) + offset32_217);
                            }
                            // Byte at pointer + 1054; when it is zero the copy below is skipped.
                            ctx.R0 = (Memory.Read8(ctx.R0, 3489910787U));
                            ushort Z_flag_227 = (ushort)(((int)ctx.R0) == 0 ? 1 : 0);
                            ctx.Z = (Z_flag_227) != 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 2);
                                // Nonzero flag: the word at pointer + 1052 is copied into offset
                                // 32 of GetMailatIndex's result. R5 is overwritten here, which is
                                // why it is restored in the epilogue.
                                ctx.R5 = (1052U);
                                // Signed offset, add
                                {
                                    int offset32_236 = (int)((int)ctx.R5);
                                    ctx.R0 = (uint)((int)((int)(ctx.R1)) + offset32_236);
                                }
                                ctx.R0 = (Loads.Word(ctx.R0, 1208633354U));
                                Memory.Write32(ctx.R2 + 32, ctx.R0);
                            }
                            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 4, 2, 3);
                            // A second fixed address; R1 receives the word stored there.
                            ctx.R0 = (33797216U);
                            ctx.R1 = (Loads.Word(ctx.R0, 415242432U));
                            // Adding R3 (still 1054) to the pointer from R4 reads the same byte as
                            // the flag test above, provided the word at R4 has not changed.
                            ctx.R0 = (Loads.Word(ctx.R4, 2013296640U));
                            uint Rm_269 = (uint)ctx.R3;
                            uint Rn_271 = (uint)ctx.R0;
                            uint result_275 = Rm_269 + Rn_271;
                            ctx.N = ((int)result_275) < 0;
                            ctx.Z = (result_275) == 0;
                            ctx.C = Rm_269 > (0xffffffff - Rn_271);
                            ctx.V = ((int)((Rm_269 ^ result_275) & (Rn_271 ^ result_275))) < 0;
                            ctx.R0 = (result_275);
                            ctx.R0 = (Memory.Read8(ctx.R0, 827339088U));
                            // The byte is doubled to index 16-bit entries. For example, a byte of
                            // 3 gives an offset of 80 + 6 = 86 from the second pointer.
                            ctx.SetNZFlags(ctx.R0 = (uint)((ctx.R0) << 1));
                            uint Rm_292 = (uint)ctx.R1;
                            uint Rn_294 = (uint)80;
                            uint result_298 = Rm_292 + Rn_294;
                            ctx.N = ((int)result_298) < 0;
                            ctx.Z = (result_298) == 0;
                            ctx.C = Rm_292 > (0xffffffff - Rn_294);
                            ctx.V = ((int)((Rm_292 ^ result_298) & (Rn_294 ^ result_298))) < 0;
                            ctx.SetNZFlags(ctx.R1 = (result_298));
                            uint Rm_310 = (uint)ctx.R1;
                            uint Rn_312 = (uint)ctx.R0;
                            uint result_316 = Rm_310 + Rn_312;
                            ctx.N = ((int)result_316) < 0;
                            ctx.Z = (result_316) == 0;
                            ctx.C = Rm_310 > (0xffffffff - Rn_312);
                            ctx.V = ((int)((Rm_310 ^ result_316) & (Rn_312 ^ result_316))) < 0;
                            ctx.R1 = (result_316);
                            // The halfword there is decremented and written back. A stored 0
                            // becomes 0xFFFFFFFF in R0 and the ushort cast writes 0xFFFF.
                            ctx.R0 = (Loads.Halfword(ctx.R1, 2148040712U));
                            ushort R1_326 = (ushort)(1);
                            uint Rm_334 = (uint)ctx.R0;
                            uint imm8_332 = (ushort)R1_326;
                            var result_336 = Rm_334 - imm8_332;
                            bool borrowFrom_340 = Rm_334 < imm8_332;
                            uint overflowFrom_346 = (uint)((Rm_334 ^ imm8_332) & (Rm_334 ^ result_336));
                            ctx.C = !borrowFrom_340;
                            ctx.V = ((int)overflowFrom_346) < 0;
                            ctx.R0 = (result_336);
                            Memory.Write16(ctx.R1, (ushort)ctx.R0);
                            // After the decrement, SetFriendRescueMenuState is called with 117.
                            ctx.SetNZFlags(ctx.R0 = (uint)117);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                            ctx.R14 = 0x8034fef;
                            SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8034fee))
                            {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0);
                        }
                    }
                }
            }
            // Epilogue: releases the local slot, restores R4 and R5, then pops the saved R14 into
            // R0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            uint R13_372 = ctx.R13;
            {
                var d = R13_372;
                ctx.R4 = Memory.Read32(d + 0, 1191200512U);
                ctx.R5 = Memory.Read32(d + 4, 1191200512U);
                // The two restores read consecutive words, so SequentialSaving for a count of 2 is
                // taken off the cycle total.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)d, 2);
                ctx.R13 = R13_372 + 8;
            }
            uint R13_391 = ctx.R13;
            {
                var d = R13_391;
                // The saved R14 is popped into R0, which becomes the jump target.
                ctx.R0 = Memory.Read32(d, 0U);
                ctx.R13 = R13_391 + 4;
            }
            uint jtgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jtgt, (jtgt & 1) != 0);
            if ((jtgt & ~(uint)1) != lr)
            {
                // Targets from the start through start + 0x8b throw; other non-return targets go
                // through IndirectJump.
                if ((jtgt & ~(uint)1) - 0x8034f8a < 0x8c)
                {
                    throw Recomp.JumpError(nameof(sub_8034F88), 0x8035014, jtgt);
                }
                Recomp.IndirectJump(ctx, jtgt);
            }
        }
    }
}
