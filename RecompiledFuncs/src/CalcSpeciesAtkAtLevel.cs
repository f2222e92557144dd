/*
 * Adds a per-level byte to a base value and returns the sum in R0. It takes GetBaseOffensiveStat's
 * result for the sign-extended first argument, then adds one byte for each level from 2 up to the
 * level in R1. Each byte is read from a 12-byte stack buffer that GetLvlUpEntry fills, at offset 6
 * plus R2. Under ARM conventions, arguments arrive in R0–R2, and R4–R8 and R14 are saved on the
 * guest stack on entry and restored before leaving. Cycle costs go to the shared scheduler, and
 * pending events are handled at entry and on every loop pass.
 */
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void CalcSpeciesAtkAtLevel(RecompContext ctx)
            {
                // The entry return address with the Thumb bit cleared. The exit code compares
                // against it to decide whether a plain C# return is enough.
                uint ret_1_address = ctx.R14 & 0xFFFFFFFE;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                // Pushes R4–R7 and R14 as five words ending just below the old stack pointer.
                // SequentialSaving then takes back the saving for the back-to-back stores.
                uint sceptre_writeback_address_0 = (uint)(ctx.R13);
                uint sceptre_push_address_0 = (uint)(sceptre_writeback_address_0 - 20);
                Write32((uint)sceptre_push_address_0, ctx.R4);
                Write32((uint)sceptre_push_address_0 + 4, ctx.R5);
                Write32((uint)sceptre_push_address_0 + 8, ctx.R6);
                Write32((uint)sceptre_push_address_0 + 12, ctx.R7);
                Write32((uint)sceptre_push_address_0 + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sceptre_push_address_0, 5);
                ctx.R13 = (uint)(sceptre_writeback_address_0 - 20);
                // R8 is copied through R7 and stored as its own word below the five, then 12 more
                // bytes are reserved. That 12-byte area at R13 is the buffer handed to
                // GetLvlUpEntry.
                ctx.R7 = ctx.R8;
                uint sceptre_writeback_address_1 = (uint)(ctx.R13);
                sceptre_writeback_address_1 = (uint)(sceptre_writeback_address_1 - 4);
                Write32((uint)sceptre_writeback_address_1, ctx.R7);
                ctx.R13 = (uint)(sceptre_writeback_address_1);
                ctx.R13 = ctx.R13 - 12;
                // Keeps the level limit in R7 and the offset in R8 across the calls, since R1 and
                // R2 are overwritten as arguments.
                ctx.R7 = ctx.R1;
                ctx.R8 = ctx.R2;
                // Sign-extends the low 16 bits of R0. For example, 0x0001FFFF becomes 0xFFFFFFFF
                // (-1) and 0x00000019 stays 25. R6 keeps this value for every later call.
                ctx.R0 = ctx.R0 << 16;
                ctx.R6 = (uint)((int)ctx.R0 >> 16);
                // Adding zero copies R6 to R0 while setting N and Z from it and clearing C and V.
                // All four flags are overwritten before any branch reads them.
                uint op1_2 = ctx.R6;
                uint op2_2 = 0;
                uint result_2 = op1_2 + op2_2;
                ctx.N = (int)result_2 < 0;
                ctx.Z = result_2 == 0;
                ctx.C = result_2 < op1_2;
                ctx.V = (int)(((op1_2 ^ result_2) & (op2_2 ^ result_2)) & 0x80000000) != 0;
                ctx.R0 = result_2;
                ctx.R1 = ctx.R8;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with the Thumb bit set. If the runtime is unwinding and cannot
                // resume just after the call, this method returns at once, without restoring
                // registers or the stack.
                ctx.R14 = 0x0806C4A1;
                Funcs.GetBaseOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806C4A0))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The running total starts at the base value, and R4 is the level counter starting
                // at 2.
                ctx.R5 = ctx.R0;
                ctx.R4 = 2;
                // Signed compare of 2 against the level. !Z && N == V means 2 > R7, so a level of
                // 1, 0 or negative skips the loop and returns the base value unchanged.
                uint op1_5 = ctx.R4;
                uint op2_5 = ctx.R7;
                uint result_5 = op1_5 - op2_5;
                ctx.N = (int)result_5 < 0;
                ctx.Z = result_5 == 0;
                ctx.V = (int)(((op1_5 ^ op2_5) & (op1_5 ^ result_5)) & 0x80000000) != 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R8 becomes stack pointer + 6 + incoming R2, the address of the byte summed
                    // after each call. R13 does not move inside the loop, so this address stays
                    // valid.
                    ctx.R0 = ctx.R13;
                    ctx.R0 = ctx.R0 + 6;
                    ctx.R8 = ctx.R8 + ctx.R0;
                    do
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Checked on every pass, so a long loop still lets scheduled events run.
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            LibRecomp.Recomp.HandleEvents(ctx);
                        // Arguments for GetLvlUpEntry: R0 is the 12-byte stack buffer, R1 the
                        // sign-extended first argument and R2 the current level. The flags are set
                        // only as a side effect.
                        ctx.R0 = ctx.R13;
                        ctx.R1 = ctx.R6;
                        uint op1_10 = ctx.R4;
                        uint op2_10 = 0;
                        uint result_10 = op1_10 + op2_10;
                        ctx.N = (int)result_10 < 0;
                        ctx.Z = result_10 == 0;
                        ctx.C = result_10 < op1_10;
                        ctx.V = (int)(((op1_10 ^ result_10) & (op2_10 ^ result_10)) & 0x80000000) != 0;
                        ctx.R2 = result_10;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806C4B9;
                        Funcs.GetLvlUpEntry(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806C4B8))
                            return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        // Adds the byte the call left in the buffer. The byte is zero-extended, so
                        // each pass adds 0 to 255.
                        ctx.R0 = Read8(ctx.R1, 872494081);
                        ctx.R5 = ctx.R5 + ctx.R0;
                        // The loop continues while R4 <= R7 (signed). With level 5 it calls for
                        // levels 2, 3, 4 and 5 and adds four bytes, then breaks when R4 reaches 6.
                        ctx.R4 = ctx.R4 + 1;
                        uint op1_14 = ctx.R4;
                        uint op2_14 = ctx.R7;
                        uint result_14 = op1_14 - op2_14;
                        ctx.N = (int)result_14 < 0;
                        ctx.Z = result_14 == 0;
                        ctx.V = (int)(((op1_14 ^ op2_14) & (op1_14 ^ result_14)) & 0x80000000) != 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } while (true);
                }
                // Copies the total into R0 as the return value. The flags set here are not used.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                uint op1_16 = ctx.R5;
                uint op2_16 = 0;
                uint result_16 = op1_16 + op2_16;
                ctx.N = (int)result_16 < 0;
                ctx.Z = result_16 == 0;
                ctx.C = result_16 < op1_16;
                ctx.V = (int)(((op1_16 ^ result_16) & (op2_16 ^ result_16)) & 0x80000000) != 0;
                ctx.R0 = result_16;
                // Drops the 12-byte buffer, pops the saved R8 through R3, then R4–R7, then the
                // saved R14 into R1 as the return target.
                ctx.R13 = (uint)(ctx.R13 + (sbyte)12);
                uint sceptre_read_address_5 = (uint)(ctx.R13);
                ctx.R3 = Read32(sceptre_read_address_5, 3169893616);
                ctx.R13 = (uint)(sceptre_read_address_5 + 4);
                ctx.R8 = ctx.R3;
                uint sceptre_read_address_7 = (uint)(ctx.R13);
                ctx.R4 = Read32(sceptre_read_address_7, 1191724808);
                ctx.R5 = Read32(sceptre_read_address_7 + 4, 1191724808);
                ctx.R6 = Read32(sceptre_read_address_7 + 8, 1191724808);
                ctx.R7 = Read32(sceptre_read_address_7 + 12, 1191724808);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sceptre_read_address_7, 4);
                ctx.R13 = (uint)(sceptre_read_address_7 + 16);
                uint sceptre_read_address_8 = (uint)(ctx.R13);
                ctx.R1 = Read32(sceptre_read_address_8, 0);
                ctx.R13 = (uint)(sceptre_read_address_8 + 4);
                uint ret_26_address = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ret_26_address, (ret_26_address & (uint)0x1) != 0);
                // If the target equals the entry return address, returning from this C# method is
                // enough. A target inside this routine's own address range throws JumpError, and
                // any other target goes through IndirectJump.
                if ((ret_26_address & 0xFFFFFFFE) != ret_1_address)
                {
                    if ((ret_26_address & 0xFFFFFFFE) >= 0x0806C48A && (ret_26_address & 0xFFFFFFFE) <= 0x0806C4D1)
                        throw LibRecomp.Recomp.JumpError("CalcSpeciesAtkAtLevel", 0x0806C4D0, (uint)ret_26_address);
                    LibRecomp.Recomp.IndirectJump(ctx, ret_26_address);
                }

            }
        }
    }
}
