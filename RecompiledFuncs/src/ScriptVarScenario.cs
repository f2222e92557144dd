/*
 * Three predicates each read two values through GetScriptVarArrayValue, compare them with
 * caller-supplied limits, and leave 1 or 0 in R0. They model guest CPU registers, condition flags,
 * stack memory and cycle counts on a RecompContext. Each method pushes R4–R7 and R14 onto the
 * guest stack and keeps its inputs in R4, R6 and R7: the sign-extended low half of R0, then R1 and
 * R2. It calls GetScriptVarArrayValue twice with R0 = 0, R1 = R4 and R2 = 0, then 1, keeping the
 * first result in R5 and the second in R0. A chain of subtract-and-test steps, each charging ROM
 * fetch cycles to Scheduler.Cycles, decides result; the epilogue restores registers, then returns
 * to the C# caller or passes control to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Yields 1 when the first value is not 58 and is unsigned-below R1, or when it equals R1,
        /// R2 is non-negative, and the second value is signed-below R2; otherwise 0. Example: R1 =
        /// 3, R2 = 5 with values 3 and 2 gives 1, while values 3 and 5 give 0 because 5 is not
        /// below 5.
        /// </summary>
        public static void ScriptVarScenarioBefore(RecompContext ctx)
        {
            // The low bit is cleared so the exit check compares only the address, whatever
            // instruction-set bit the caller set.
            uint saved_return_addr = ctx.R14 & ~1u;

            // Entry cost is charged first; if the running count has reached Scheduler.NextEvent,
            // pending events are handled before any register or memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Five words go to SP-20 through SP-4, lowest address first: R4, R5, R6, R7, then R14.
            // The epilogue reads them back from the same slots in the same order, so this layout
            // and the restore must change together.
            uint dest_addr = ctx.R13;
            uint src_addr = dest_addr - 20u;
            Memory.Write32(src_addr, ctx.R4);
            Memory.Write32(src_addr + 4, ctx.R5);
            Memory.Write32(src_addr + 8, ctx.R6);
            Memory.Write32(src_addr + 12, ctx.R7);
            Memory.Write32(src_addr + 16, ctx.R14);
            // CPUTiming.SequentialSaving returns a cycle amount for five consecutive word
            // accesses, and it is taken off the running total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_addr, 5);

            // SP must drop by exactly 20 to match the 16 + 4 bytes the epilogue pops.
            ctx.R13 = dest_addr - 20u;

            // The inputs move into R4, R6 and R7 because R0–R2 are reused as call arguments and
            // results. The comparisons after both calls read R4, R6 and R7, so they rely on
            // GetScriptVarArrayValue keeping those registers intact.
            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;

            // Sign-extend the low half of R4.
            ctx.R4 = ctx.R4 << 16;
            // Example: R0 = 0x0001FFFF becomes 0xFFFF0000 after the left shift and 0xFFFFFFFF (-1)
            // after the arithmetic right shift; R0 = 0x00008000 gives 0xFFFF8000.
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = 0u;

            // R1 = R4 + 0, so R1 receives R4 unchanged. Adding zero cannot carry or overflow, so C
            // and V both come out false.
            uint r4_8114398 = ctx.R4;
            uint r5s_8114399 = 0u;
            uint r1_SBB_811439A = r4_8114398 + r5s_8114399;
            ctx.C = r1_SBB_811439A < r4_8114398;
            ctx.V = (int)((r4_8114398 ^ r1_SBB_811439A) & (r5s_8114399 ^ r1_SBB_811439A)) < 0;
            ctx.R1 = r1_SBB_811439A;

            // R2 = 0 selects the first read; the second call passes 1 here instead.
            uint r4_811439C = 0u;
            ctx.N = (int)r4_811439C < 0;
            ctx.Z = r4_811439C == 0;
            ctx.R2 = r4_811439C;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is stored with its low bit set, and TryResumeAt receives the same
            // address with that bit cleared.
            ctx.R14 = 0x08001CDBu;
            GetScriptVarArrayValue(ctx);
            // While an unwind is in progress, the method returns at once unless execution can
            // resume at this point. That early return skips the register restore and the exit
            // jump.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001CDAu)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The first value is parked in R5 because R0 is overwritten by the next call's
            // argument and result.
            ctx.R5 = ctx.R0;
            ctx.R0 = 0u;

            uint r4_81143A4 = ctx.R4;
            uint r5s_81143A6 = 0u;
            uint r1_SBB_81143A6 = r4_81143A4 + r5s_81143A6;
            ctx.C = r1_SBB_81143A6 < r4_81143A4;
            ctx.V = (int)((r4_81143A4 ^ r1_SBB_81143A6) & (r5s_81143A6 ^ r1_SBB_81143A6)) < 0;
            ctx.R1 = r1_SBB_81143A6;

            uint r4_81143A8 = 1u;
            ctx.N = (int)r4_81143A8 < 0;
            ctx.Z = r4_81143A8 == 0;
            ctx.R2 = r4_81143A8;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001CE7u;
            GetScriptVarArrayValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001CE6u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r5x_81143AE = ctx.R5;
            // Matching 58 makes the first branch give 0 at once, before R1 or R2 are looked at.
            uint r5x20_81143AC = 58u;
            uint r0_SBB_81143AC = r5x_81143AE - r5x20_81143AC;
            ctx.Z = r0_SBB_81143AC == 0;
            ctx.C = r5x_81143AE >= r5x20_81143AC;
            ctx.V = (int)((r5x_81143AE ^ r5x20_81143AC) & (r5x_81143AE ^ r0_SBB_81143AC)) < 0;

            bool result;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                result = false;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r5x_811439A = ctx.R5;
                uint r6x6_811439A = ctx.R6;
                uint r0_SBB_811439A = r5x_811439A - r6x6_811439A;
                ctx.C = r5x_811439A >= r6x6_811439A;
                ctx.V = (int)((r5x_811439A ^ r6x6_811439A) & (r5x_811439A ^ r0_SBB_811439A)) < 0;
                // C clear after R5 - R6 means R5 < R6 as unsigned numbers. Example: R5 = 2, R6 = 3
                // wraps to 0xFFFFFFFF with C false, so result is true.
                if (!ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    result = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r5x_811439C = ctx.R7;
                    uint r6x0_811439C = 0u;
                    uint r0_SBB_811439C = r5x_811439C - r6x0_811439C;
                    ctx.N = (int)r0_SBB_811439C < 0; ctx.C = r5x_811439C >= r6x0_811439C; ctx.V = (int)((r5x_811439C ^ r6x0_811439C) & (r5x_811439C ^ r0_SBB_811439C)) < 0;
                    // Subtracting zero can never overflow, so V is false and N != V holds exactly
                    // when R7 has its top bit set, that is, R2 was negative.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        result = false;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint r5x_81143B8 = ctx.R5;
                        uint r6x6_81143B8 = ctx.R6;
                        uint r0_SBB_81143B8 = r5x_81143B8 - r6x6_81143B8;
                        ctx.Z = r0_SBB_81143B8 == 0;
                        ctx.C = r5x_81143B8 >= r6x6_81143B8;
                        ctx.V = (int)((r5x_81143B8 ^ r6x6_81143B8) & (r5x_81143B8 ^ r0_SBB_81143B8)) < 0;
                        // Reaching this test means R5 >= R6 unsigned; only the equal case goes on
                        // to the second value.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            result = false;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint r5x_81143BA = ctx.R0;
                            uint r6x9_81143BA = ctx.R7;
                            uint r0_SBB_81143BA = r5x_81143BA - r6x9_81143BA;
                            ctx.N = (int)r0_SBB_81143BA < 0;
                            ctx.C = r5x_81143BA >= r6x9_81143BA;
                            ctx.V = (int)((r5x_81143BA ^ r6x9_81143BA) & (r5x_81143BA ^ r0_SBB_81143BA)) < 0;
                            // N == V after R0 - R7 means R0 >= R7 as signed numbers. Example: R0 =
                            // 2, R7 = 5 gives 0xFFFFFFFD, N true and V false, so the value is
                            // below the limit and result is true.
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                    }
                }
            }

            // R0 = 1 when the comparison holds, else 0.
            if (result)
            {
                // The true path charges two fetch amounts and the false path one, mirroring the
                // differing branch costs.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_81143BC = 1u;
                ctx.N = (int)r0_81143BC < 0;
                ctx.Z = r0_81143BC == 0;
                ctx.R0 = r0_81143BC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint r0_81143B0 = 0u;
                ctx.N = (int)r0_81143B0 < 0;
                ctx.Z = r0_81143B0 == 0;
                ctx.R0 = r0_81143B0;
            }

            // The epilogue charges its cost and reloads R4–R7 from the slots the prologue wrote,
            // then raises SP by 16.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint link110 = ctx.R13;
            uint link1100 = link110;
            ctx.R4 = Memory.Read32(link1100, 0x47084708u);
            ctx.R5 = Memory.Read32(link1100 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(link1100 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(link1100 + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(link1100, 4);
            ctx.R13 = link110 + 16;
            uint link1101 = ctx.R13;
            uint blxtgt__ = link1101;
            // The saved R14 is popped into R1, so R1 is overwritten on exit while R0 keeps the 0/1
            // result.
            ctx.R1 = Memory.Read32(blxtgt__, 0u); ctx.R13 = link1101 + 4u;
            uint blx_pc__ = ctx.R1;
            // A popped address equal to the entry return address simply ends the C# method.
            // Otherwise, a target inside the 0x40-byte window from 0x08001CC6, which covers this
            // method's resume addresses, raises Recomp.JumpError. Any other target is handed to
            // Recomp.IndirectJump. The unsigned subtraction wraps addresses below the window to
            // large values that fail the < test.
            Scheduler.Cycles += CPUTiming.JumpCycles(blx_pc__, (blx_pc__ & 1) != 0); if ((blx_pc__ & ~1u) != saved_return_addr) { if ((blx_pc__ & ~1u) - 0x08001CC6u < 0x40) throw Recomp.JumpError(nameof(ScriptVarScenarioBefore), 0x08001D04u, blx_pc__); Recomp.IndirectJump(ctx, blx_pc__); return; }
        }
        /// <summary>
        /// Yields 1 when the first value equals R1 and R2 is negative as a signed number, or when
        /// it equals R1 and the second value equals R2; otherwise 0. There is no test against 58
        /// here. Example: R1 = 7, R2 = -1 gives 1 whenever the first value is 7, whatever the
        /// second.
        /// </summary>
        public static void ScriptVarScenarioEqual(RecompContext ctx)
        {
            uint saved_return_addr = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint dest_addr = ctx.R13;
            uint src_addr = dest_addr - 20u;
            Memory.Write32(src_addr, ctx.R4);
            Memory.Write32(src_addr + 4, ctx.R5);
            Memory.Write32(src_addr + 8, ctx.R6);
            Memory.Write32(src_addr + 12, ctx.R7);
            Memory.Write32(src_addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_addr, 5);

            ctx.R13 = dest_addr - 20u;

            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;

            // Sign-extend the low half of R4.
            ctx.R4 = ctx.R4 << 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = 0u;

            uint r4_81143EA = ctx.R4;
            uint r5s_81143EB = 0u;
            uint r1_SBB_81143EC = r4_81143EA + r5s_81143EB;
            ctx.C = r1_SBB_81143EC < r4_81143EA;
            ctx.V = (int)((r4_81143EA ^ r1_SBB_81143EC) & (r5s_81143EB ^ r1_SBB_81143EC)) < 0;
            ctx.R1 = r1_SBB_81143EC;

            uint r4_81143EE = 0u;
            ctx.N = (int)r4_81143EE < 0;
            ctx.Z = r4_81143EE == 0;
            ctx.R2 = r4_81143EE;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Same return-address and resume pairing as the first method, with this method's own
            // addresses.
            ctx.R14 = 0x08001D1Fu;
            GetScriptVarArrayValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001D1Eu)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R5 = ctx.R0;
            ctx.R0 = 0u;

            uint r4_81143F6 = ctx.R4;
            uint r5s_81143F8 = 0u;
            uint r1_SBB_81143F8 = r4_81143F6 + r5s_81143F8;
            ctx.C = r1_SBB_81143F8 < r4_81143F6;
            ctx.V = (int)((r4_81143F6 ^ r1_SBB_81143F8) & (r5s_81143F8 ^ r1_SBB_81143F8)) < 0;
            ctx.R1 = r1_SBB_81143F8;

            uint r4_81143FA = 1u;
            ctx.N = (int)r4_81143FA < 0;
            ctx.Z = r4_81143FA == 0;
            ctx.R2 = r4_81143FA;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001D2Bu;
            GetScriptVarArrayValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001D2Au)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r5x_811438E = ctx.R5;
            uint r6x3_811438E = ctx.R6;
            uint r0_SBB_811438E = r5x_811438E - r6x3_811438E;
            ctx.Z = r0_SBB_811438E == 0;
            ctx.C = r5x_811438E >= r6x3_811438E;
            ctx.V = (int)((r5x_811438E ^ r6x3_811438E) & (r5x_811438E ^ r0_SBB_811438E)) < 0;

            bool result;
            // Any mismatch between the first value and R1 ends the chain with 0.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                result = false;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r5x_8114394 = ctx.R7;
                uint r6x0_8114394 = 0u;
                uint r0_SBB_8114394 = r5x_8114394 - r6x0_8114394;
                ctx.N = (int)r0_SBB_8114394 < 0; ctx.C = r5x_8114394 >= r6x0_8114394; ctx.V = (int)((r5x_8114394 ^ r6x0_8114394) & (r5x_8114394 ^ r0_SBB_8114394)) < 0;
                // Here a negative R2 gives true, while the other two methods give false at the
                // same test.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    result = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r5x_8114398 = ctx.R0;
                    uint r6x3_8114398 = ctx.R7;
                    uint r0_SBB_8114398 = r5x_8114398 - r6x3_8114398;
                    ctx.Z = r0_SBB_8114398 == 0;
                    ctx.C = r5x_8114398 >= r6x3_8114398;
                    ctx.V = (int)((r5x_8114398 ^ r6x3_8114398) & (r5x_8114398 ^ r0_SBB_8114398)) < 0;
                    // Z after R0 - R7 means the second value equals R2 exactly. Example: R0 = 4,
                    // R7 = 4 gives 0 and result true.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }

            // R0 = 1 when the comparison holds, else 0.
            if (result)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_8114404 = 1u;
                ctx.N = (int)r0_8114404 < 0;
                ctx.Z = r0_8114404 == 0;
                ctx.R0 = r0_8114404;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint r0_8114400 = 0u;
                ctx.N = (int)r0_8114400 < 0;
                ctx.Z = r0_8114400 == 0;
                ctx.R0 = r0_8114400;
            }

            // The epilogue works exactly as in the first method; only the local names differ.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint link110__ = ctx.R13;
            uint link1100__ = link110__;
            ctx.R4 = Memory.Read32(link1100__, 0x47084708u);
            ctx.R5 = Memory.Read32(link1100__ + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(link1100__ + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(link1100__ + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(link1100__, 4);
            ctx.R13 = link110__ + 16;
            uint link1101__ = ctx.R13;
            uint blxtgt__1 = link1101__;
            ctx.R1 = Memory.Read32(blxtgt__1, 0u); ctx.R13 = link1101__ + 4u;
            uint blx_pc__1 = ctx.R1;
            // The guarded window here is 0x38 bytes from 0x08001D0A. It holds this method's resume
            // addresses, and a jump into it raises Recomp.JumpError.
            Scheduler.Cycles += CPUTiming.JumpCycles(blx_pc__1, (blx_pc__1 & 1) != 0); if ((blx_pc__1 & ~1u) != saved_return_addr) { if ((blx_pc__1 & ~1u) - 0x08001D0Au < 0x38) throw Recomp.JumpError(nameof(ScriptVarScenarioEqual), 0x08001D40u, blx_pc__1); Recomp.IndirectJump(ctx, blx_pc__1); return; }
        }
        /// <summary>
        /// Yields 1 when the first value is not 58 and is unsigned-above R1, or when it equals R1,
        /// R2 is non-negative, and the second value is signed-above R2; otherwise 0. Example: R1 =
        /// 3, R2 = 5 with values 3 and 6 gives 1, while values 3 and 5 give 0.
        /// </summary>
        public static void ScriptVarScenarioAfter(RecompContext ctx)
        {
            uint saved_return_addr = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(9, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint dest_addr = ctx.R13;
            uint src_addr = dest_addr - 20u;
            Memory.Write32(src_addr, ctx.R4);
            Memory.Write32(src_addr + 4, ctx.R5);
            Memory.Write32(src_addr + 8, ctx.R6);
            Memory.Write32(src_addr + 12, ctx.R7);
            Memory.Write32(src_addr + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(src_addr, 5);

            ctx.R13 = dest_addr - 20u;

            ctx.R4 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;

            // Sign-extend the low half of R4.
            ctx.R4 = ctx.R4 << 16;
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = 0u;

            uint r4_81143F2 = ctx.R4;
            uint r5s_81143F3 = 0u;
            uint r1_SBB_81143F4 = r4_81143F2 + r5s_81143F3;
            ctx.C = r1_SBB_81143F4 < r4_81143F2;
            ctx.V = (int)((r4_81143F2 ^ r1_SBB_81143F4) & (r5s_81143F3 ^ r1_SBB_81143F4)) < 0;
            ctx.R1 = r1_SBB_81143F4;

            uint r4_81143F6 = 0u;
            ctx.N = (int)r4_81143F6 < 0;
            ctx.Z = r4_81143F6 == 0;
            ctx.R2 = r4_81143F6;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Same return-address and resume pairing as the other methods, with this method's own
            // addresses.
            ctx.R14 = 0x08001D5Bu;
            GetScriptVarArrayValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001D5Au)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R5 = ctx.R0;
            ctx.R0 = 0u;

            uint r4_81143FE = ctx.R4;
            uint r5s_8114400 = 0u;
            uint r1_SBB_8114400 = r4_81143FE + r5s_8114400;
            ctx.C = r1_SBB_8114400 < r4_81143FE;
            ctx.V = (int)((r4_81143FE ^ r1_SBB_8114400) & (r5s_8114400 ^ r1_SBB_8114400)) < 0;
            ctx.R1 = r1_SBB_8114400;

            uint r4_8114402 = 1u;
            ctx.N = (int)r4_8114402 < 0;
            ctx.Z = r4_8114402 == 0;
            ctx.R2 = r4_8114402;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001D67u;
            GetScriptVarArrayValue(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001D66u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r5x_8114394 = ctx.R5;
            uint r5x58_8114394 = 58u;
            uint r0_SBB_8114394 = r5x_8114394 - r5x58_8114394;
            ctx.Z = r0_SBB_8114394 == 0;
            ctx.C = r5x_8114394 >= r5x58_8114394;
            ctx.V = (int)((r5x_8114394 ^ r5x58_8114394) & (r5x_8114394 ^ r0_SBB_8114394)) < 0;

            bool result;
            // As in the first method, a first value of 58 gives 0 straight away.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                result = false;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r5x_8114396 = ctx.R5;
                uint r6x5_8114396 = ctx.R6;
                uint r0_SBB_8114396 = r5x_8114396 - r6x5_8114396;
                ctx.Z = r0_SBB_8114396 == 0;
                ctx.C = r5x_8114396 >= r6x5_8114396;
                ctx.V = (int)((r5x_8114396 ^ r6x5_8114396) & (r5x_8114396 ^ r0_SBB_8114396)) < 0;
                // C set with Z clear means R5 > R6 as unsigned numbers. Example: R5 = 4, R6 = 3
                // gives 1 with C true and Z false, so result is true.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    result = true;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r5x_8114398__ = ctx.R7;
                    uint r6x0_8114398__ = 0u;
                    uint r0_SBB_8114398__ = r5x_8114398__ - r6x0_8114398__;
                    ctx.N = (int)r0_SBB_8114398__ < 0; ctx.C = r5x_8114398__ >= r6x0_8114398__; ctx.V = (int)((r5x_8114398__ ^ r6x0_8114398__) & (r5x_8114398__ ^ r0_SBB_8114398__)) < 0;
                    // As in the first method, subtracting zero leaves V false, so this test is
                    // true only for a negative R2.
                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        result = false;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint r5x_811439A__ = ctx.R5;
                        uint r6x6__ = ctx.R6;
                        uint r0_SBB_811439A__ = r5x_811439A__ - r6x6__;
                        ctx.Z = r0_SBB_811439A__ == 0;
                        ctx.C = r5x_811439A__ >= r6x6__;
                        ctx.V = (int)((r5x_811439A__ ^ r6x6__) & (r5x_811439A__ ^ r0_SBB_811439A__)) < 0;
                        // Only R5 == R6 reaches the second-value test; R5 < R6 ends here with 0.
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            result = false;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint r5x_811439A2 = ctx.R0;
                            uint r6xs_811439A2 = ctx.R7;
                            uint r0_SBB_811439A2 = r5x_811439A2 - r6xs_811439A2;
                            ctx.N = (int)r0_SBB_811439A2 < 0;
                            ctx.Z = r0_SBB_811439A2 == 0;
                            ctx.C = r5x_811439A2 >= r6xs_811439A2;
                            ctx.V = (int)((r5x_811439A2 ^ r6xs_811439A2) & (r5x_811439A2 ^ r0_SBB_811439A2)) < 0;
                            // Z or N != V after R0 - R7 means R0 <= R7 as signed numbers, so only
                            // a second value strictly above R2 gives true. Example: R0 = 5, R7 = 5
                            // sets Z, and the result is false.
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                    }
                }
            }

            // R0 = 1 when the comparison holds, else 0.
            if (result)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_811441E = 1u;
                ctx.N = (int)r0_811441E < 0;
                ctx.Z = r0_811441E == 0;
                ctx.R0 = r0_811441E;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint r0_811441C = 0u;
                ctx.N = (int)r0_811441C < 0;
                ctx.Z = r0_811441C == 0;
                ctx.R0 = r0_811441C;
            }

            // The epilogue works exactly as in the first method: it restores R4–R7, raises SP by
            // 16, then pops the return address into R1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint link110__2 = ctx.R13;
            uint link1100__2 = link110__2;
            ctx.R4 = Memory.Read32(link1100__2, 0x47084708u);
            ctx.R5 = Memory.Read32(link1100__2 + 4, 0x47084708u);
            ctx.R6 = Memory.Read32(link1100__2 + 8, 0x47084708u);
            ctx.R7 = Memory.Read32(link1100__2 + 12, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(link1100__2, 4);
            ctx.R13 = link110__2 + 16;
            uint link1101__2 = ctx.R13;
            uint blxtgt__2 = link1101__2;
            ctx.R1 = Memory.Read32(blxtgt__2, 0u); ctx.R13 = link1101__2 + 4u;
            uint blx_pc__2 = ctx.R1;
            // The guarded window here is 0x40 bytes from 0x08001D46. It holds this method's resume
            // addresses, and a jump into it raises Recomp.JumpError; other mismatched targets go
            // to Recomp.IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(blx_pc__2, (blx_pc__2 & 1) != 0); if ((blx_pc__2 & ~1u) != saved_return_addr) { if ((blx_pc__2 & ~1u) - 0x08001D46u < 0x40) throw Recomp.JumpError(nameof(ScriptVarScenarioAfter), 0x08001D84u, blx_pc__2); Recomp.IndirectJump(ctx, blx_pc__2); return; }
        }
    }
}
