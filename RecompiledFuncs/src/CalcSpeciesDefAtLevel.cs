/*
 * Returns in R0 the base value from GetBaseDefensiveStat for the sign-extended first argument,
 * plus one byte per level from 2 up to the level in R1. Each byte is read at offset 8 plus R2 in a
 * 12-byte stack buffer that GetLvlUpEntry refills on every pass. R4–R8 and R14 are saved on the
 * guest stack at entry and restored at exit, so the caller sees only R0–R3 and the flags changed.
 * Cycle costs are charged to the scheduler, and events are handled at entry and on each loop pass.
 */
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void CalcSpeciesDefAtLevel(RecompContext ctx)
            {
                // The incoming return address with bit 0 cleared. The exit compares the popped
                // target against it.
                uint ret_1_address = ctx.R14 & 0xFFFFFFFE;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    LibRecomp.Recomp.HandleEvents(ctx);
                // Saves R4–R7 and R14 in five consecutive words below the stack pointer.
                // SequentialSaving removes the cost difference for sequential stores.
                uint sceptre_writeback_address_0 = (uint)(ctx.R13);
                uint sceptre_push_address_0 = (uint)(sceptre_writeback_address_0 - 20);
                Write32((uint)sceptre_push_address_0, ctx.R4);
                Write32((uint)sceptre_push_address_0 + 4, ctx.R5);
                Write32((uint)sceptre_push_address_0 + 8, ctx.R6);
                Write32((uint)sceptre_push_address_0 + 12, ctx.R7);
                Write32((uint)sceptre_push_address_0 + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sceptre_push_address_0, 5);
                ctx.R13 = (uint)(sceptre_writeback_address_0 - 20);
                // R8 is staged through R7 into its own slot, then 12 bytes are reserved as
                // GetLvlUpEntry's output buffer at R13.
                ctx.R7 = ctx.R8;
                uint sceptre_writeback_address_1 = (uint)(ctx.R13);
                sceptre_writeback_address_1 = (uint)(sceptre_writeback_address_1 - 4);
                Write32((uint)sceptre_writeback_address_1, ctx.R7);
                ctx.R13 = (uint)(sceptre_writeback_address_1);
                ctx.R13 = ctx.R13 - 12;
                // The level limit moves to R7 and the byte offset to R8 so both survive the calls.
                ctx.R7 = ctx.R1;
                ctx.R8 = ctx.R2;
                // The shift pair keeps the low 16 bits as a signed value. For example, 0x0000FFFE
                // becomes -2 and 0x00000040 stays 64.
                ctx.R0 = ctx.R0 << 16;
                ctx.R6 = (uint)((int)ctx.R0 >> 16);
                // Moves R6 into R0 as the first argument. The flags this sets are replaced before
                // any are read.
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
                // Sets the return address with the Thumb bit set. On unwinding without a resume
                // point just after the call, this method exits immediately, without its epilogue.
                ctx.R14 = 0x0806C4ED;
                Funcs.GetBaseDefensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806C4EC))
                    return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R5 accumulates from the base value, and R4 counts levels from 2.
                ctx.R5 = ctx.R0;
                ctx.R4 = 2;
                // The branch is taken when 2 > R7 signed. For a level of 1 or less, nothing is
                // added and R0 ends up equal to the base value.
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
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R8 now holds R13 + 8 + incoming R2, the byte read after each call. It is
                    // valid because R13 stays fixed throughout the loop.
                    ctx.R0 = ctx.R13 + 8;
                    ctx.R8 = ctx.R8 + ctx.R0;
                    do
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Lets pending events run between iterations.
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                            LibRecomp.Recomp.HandleEvents(ctx);
                        // Passes the buffer, the sign-extended first argument and the current
                        // level as R0, R1 and R2.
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
                        ctx.R14 = 0x0806C503;
                        Funcs.GetLvlUpEntry(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806C502))
                            return;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R1 = ctx.R8;
                        // Reads one unsigned byte (0–255) from the refilled buffer and adds it to
                        // the total.
                        ctx.R0 = Read8(ctx.R1, 872494081);
                        ctx.R5 = ctx.R5 + ctx.R0;
                        // Increments the level and repeats until it exceeds R7. For example, level
                        // 3 runs for levels 2 and 3, adding two bytes.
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
                // Puts the sum in R0 for the caller. These flags go unused.
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                uint op1_16 = ctx.R5;
                uint op2_16 = 0;
                uint result_16 = op1_16 + op2_16;
                ctx.N = (int)result_16 < 0;
                ctx.Z = result_16 == 0;
                ctx.C = result_16 < op1_16;
                ctx.V = (int)(((op1_16 ^ result_16) & (op2_16 ^ result_16)) & 0x80000000) != 0;
                ctx.R0 = result_16;
                // Releases the buffer, restores R8 through R3, restores R4–R7, and loads the saved
                // return address into R1.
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
                ctx.R1 = Read32(sceptre_read_address_8, 3052451312);
                ctx.R13 = (uint)(sceptre_read_address_8 + 4);
                uint ret_26_address = ctx.R1;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ret_26_address, (ret_26_address & (uint)0x1) != 0);
                // A target equal to the entry return address needs only the C# return. A target
                // inside this routine's range raises JumpError, and any other target is dispatched
                // by IndirectJump.
                if ((ret_26_address & 0xFFFFFFFE) != ret_1_address)
                {
                    if ((ret_26_address & 0xFFFFFFFE) >= 0x0806C4D6 && (ret_26_address & 0xFFFFFFFE) <= 0x0806C51B)
                        throw LibRecomp.Recomp.JumpError("CalcSpeciesDefAtLevel", 0x0806C51A, (uint)ret_26_address);
                    LibRecomp.Recomp.IndirectJump(ctx, ret_26_address);
                }

            }
        }
    }
}
