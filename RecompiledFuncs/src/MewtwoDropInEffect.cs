/*
 * Runs a drop-in animation for the entity pointer passed in R0, on the emulated registers, memory
 * and cycle scheduler. It clears one byte in a block reached through a pointer at entity+0x70 and
 * plays sound effect 504. It then counts a word at block+372 down from 51200, with a per-frame
 * step that starts at 1024 and shrinks by 11 down to a floor of 30. Each frame writes the count
 * and calls DungeonRunFrameActions. When the count goes negative, it writes 0 and returns through
 * the saved link value.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static unsafe void MewtwoDropInEffect(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped link value against it to choose between a plain return and an indirect jump.
            uint r_ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp_0 = ctx.R13;
            // Pushes R4, R5, R6 and R14 as 16 bytes below the incoming stack pointer, lowest
            // register at the lowest address; the epilogue pops them in the same layout.
            uint sp_16 = sp_0 - 0x10u;
            Memory.Write32(sp_16, ctx.R4);
            Memory.Write32(sp_16 + 0x4u, ctx.R5);
            Memory.Write32(sp_16 + 0x8u, ctx.R6);
            Memory.Write32(sp_16 + 0xCu, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_16, 4);
            ctx.R13 = sp_0 - 0x10u;
            // R6 keeps the entity pointer across every call, because R0 is overwritten by
            // arguments and results.
            ctx.R6 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R6 + 0x70u, 0x520052u);
            // 0xAF << 1 = 350, so the byte cleared below sits at (word at entity+0x70) + 350.
            ctx.R2 = 0xAFu;
            ctx.R2 = ctx.R2 << 0x1;
            uint r_0 = ctx.R0;
            uint r_1 = ctx.R2;
            uint ret_u32_0 = r_0 + r_1;
            ctx.V = (int)((r_0 ^ ret_u32_0) & (r_1 ^ ret_u32_0)) < 0;
            ctx.R1 = ret_u32_0;
            ctx.R0 = 0u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // R5 is the counter (0xC800 = 51200) and R4 the step (0x80 << 3 = 1024); both are
            // callee-saved, so they survive the frame calls inside the loop.
            ctx.R5 = 0xC800u;
            ctx.R4 = 0x80u;
            ctx.R4 = ctx.R4 << 0x3;
            // 0xFC << 1 = 504 is the sound effect argument; C takes the bit shifted out of bit 31,
            // which is 0 here.
            ctx.R0 = 0xFCu;
            uint r_7 = ctx.R0 << 0x1;
            ctx.N = (int)r_7 < 0;
            ctx.Z = r_7 == 0u;
            ctx.C = (ctx.R0 & 0x80000000u) == 0x80000000u;
            ctx.R0 = r_7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set marks Thumb state; the matching even address is what
            // TryResumeAt receives after the call.
            ctx.R14 = 0x8089B85u;
            Funcs.PlaySoundEffect(ctx);
            // While unwinding, execution goes on here only if TryResumeAt accepts this resume
            // address; otherwise the method returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B84u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Enters at the update step, so one subtraction happens before the first write: 51200
            // - 1024 = 50176.
            goto L_8089B96;
        // Loop body, run once per frame while the counter is still non-negative.
        L_8089B86:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R0 = Loads.Word(ctx.R6 + 0x70u, 0x490049u);
            // 0xBA << 1 = 372, so the counter word is written at (word at entity+0x70) + 372.
            ctx.R1 = 0xBAu;
            ctx.R1 = ctx.R1 << 0x1;
            uint r_2 = ctx.R0;
            uint r_3 = ctx.R1;
            uint ret_u32_1 = r_2 + r_3;
            ctx.C = ret_u32_1 < r_2;
            ctx.V = (int)((r_2 ^ ret_u32_1) & (r_3 ^ ret_u32_1)) < 0;
            ctx.R0 = ret_u32_1;
            Memory.Write32(ctx.R0, ctx.R5);
            // Passes 70 in R0 to DungeonRunFrameActions.
            uint r_12 = 0x46u;
            ctx.N = (int)r_12 < 0;
            ctx.Z = r_12 == 0u;
            ctx.R0 = r_12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8089B97u;
            Funcs.DungeonRunFrameActions(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8089B96u)) {
                return;
            }
        L_8089B96:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Subtracts the current step before shrinking it, so the second value is 50176 - 1013
            // = 49163.
            ctx.R5 = ctx.R5 - ctx.R4;
            ctx.R4 = ctx.R4 - 0xBu;
            uint r_4 = ctx.R4;
            uint r_5 = 0x1Du;
            uint ret_u32_2 = r_4 - r_5;
            ctx.N = (int)ret_u32_2 < 0;
            ctx.Z = ret_u32_2 == 0u;
            ctx.V = (int)((r_4 ^ r_5) & (r_4 ^ ret_u32_2)) < 0;
            // Keeps the step only while it is signed-greater than 29; once it drops to 29 or less
            // it is reset to 30, for example 41 - 11 = 30 is kept but 30 - 11 = 19 becomes 30.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0x1Eu;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r_6 = ctx.R5;
            uint r_8 = 0u;
            uint ret_u32_3 = r_6 - r_8;
            ctx.N = (int)ret_u32_3 < 0;
            ctx.V = (int)((r_6 ^ r_8) & (r_6 ^ ret_u32_3)) < 0;
            // Signed comparison with 0: the loop repeats while R5 >= 0 and ends on the first
            // negative value, without writing that value.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_8089B86;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
            // After the loop, the same word at block+372 is set to 0.
            ctx.R0 = Loads.Word(ctx.R6 + 0x70u, 0x520052u);
            ctx.R2 = 0xBAu;
            ctx.R2 = ctx.R2 << 0x1;
            uint r_9 = ctx.R0;
            uint r_10 = ctx.R2;
            uint ret_u32_4 = r_9 + r_10;
            ctx.C = ret_u32_4 < r_9;
            ctx.V = (int)((r_9 ^ ret_u32_4) & (r_10 ^ ret_u32_4)) < 0;
            ctx.R0 = ret_u32_4;
            uint r_13 = 0u;
            ctx.N = (int)r_13 < 0;
            ctx.Z = r_13 == 0u;
            ctx.R1 = r_13;
            Memory.Write32(ctx.R0, ctx.R1);
            uint sp_1 = ctx.R13;
            uint sp_17 = sp_1;
            // Pops R4 to R6 from the pushed layout, then the saved link value into R0 as the
            // return target.
            ctx.R4 = Memory.Read32(sp_17, 0x47004700u);
            ctx.R5 = Memory.Read32(sp_17 + 0x4u, 0x47004700u);
            ctx.R6 = Memory.Read32(sp_17 + 0x8u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_17, 3);
            ctx.R13 = sp_1 + 0xCu;
            uint sp_2 = ctx.R13;
            uint sp_18 = sp_2;
            ctx.R0 = Memory.Read32(sp_18, 0u);
            ctx.R13 = sp_2 + 0x4u;
            uint r_14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(r_14, (r_14 & 1u) == 1u);
            // A plain return when the target matches the entry link value; a target inside this
            // method's own address range throws JumpError, and any other target is dispatched
            // through IndirectJump.
            if ((r_14 & ~1u) != r_ret) {
                if ((r_14 & ~1u) is >= 0x8089B66 and <= 0x8089BB5) {
                    throw Recomp.JumpError("MewtwoDropInEffect", 0x8089BB4u, r_14);
                }
                Recomp.IndirectJump(ctx, r_14);
                return;
            }
        }
    }
}
