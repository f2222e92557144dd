/*
 * Runs three game routines as C# over the shared ARM register context ctx. Each one keeps its
 * stack in Memory through R13 and copies the instructions named in the trailing comments as
 * register and flag updates. Fetch and memory costs are added to Scheduler.Cycles, and
 * Recomp.HandleEvents runs once the total reaches Scheduler.NextEvent. Before calling another
 * Funcs routine, a routine passes arguments in R0 to R2 and sets R14 to the return point. If the
 * callee leaves Recomp unwinding, the caller stops unless TryResumeAt accepts that point. Each
 * routine ends by popping its saved return address into R0 and comparing it with the R14 it
 * entered with.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_8079E34 with R0 and R1 passed through unchanged and R2 set to 0, saving only
        /// the link register around the call. On return, R0 holds the popped return address, not
        /// any value the callee left there.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void HandleWonderTile(RecompContext ctx)
        {
            uint lr;
            // Bit 0 is cleared so that this value can be compared with the popped address after
            // the same masking. For example, R14 = 0x80807BD becomes 0x80807BC.
            lr = (uint) ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events run before the body once the entry cost brings Cycles to
            // NextEvent or beyond.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes the link register by writing four bytes below R13 and moving R13 down, so
                // the read at the end finds it at the new R13.
                uint sp = ctx.R13;
                uint addr = sp - 4;
                Memory.Write32(addr, (uint) ctx.R14);
                ctx.R13 = sp - 4;
            }
            ctx.R2 = 0x0;
            // Only N and Z change, as with a flag-setting move of an immediate; C and V keep their
            // earlier values.
            ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return point is stored with bit 0 set; TryResumeAt below is given the same
            // address with that bit cleared.
            ctx.R14 = 0x80807BD; // Next instruction address
            // If the callee left the runtime unwinding, this routine returns at once unless
            // TryResumeAt accepts 0x80807BC, in which case execution goes on to the pop.
            Funcs.sub_8079E34(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80807BC)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 0, 1) + 1;
            {
                uint addr = ctx.R13;
                // Pops the word pushed at entry into R0 and undoes the earlier four-byte move of
                // R13.
                ctx.R0 = Memory.Read32(addr, 3052451312u);
                ctx.R13 = ctx.R13 + 4;
            }
            // Adds JumpCycles for the target. When the masked target equals the masked entry R14,
            // the C# method simply returns. Any other target from 0x80807B6 up to but not
            // including 0x80807C0 raises Recomp.JumpError, and targets outside that span go to
            // Recomp.IndirectJump.
            uint HandleWonderTile_PopReturnNext_tmp1 = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(HandleWonderTile_PopReturnNext_tmp1, (HandleWonderTile_PopReturnNext_tmp1 & 1) != 0); if ((HandleWonderTile_PopReturnNext_tmp1 & 0xFFFFFFFE) != lr) { if ((HandleWonderTile_PopReturnNext_tmp1 & 0xFFFFFFFE) >= 0x80807B6 && (HandleWonderTile_PopReturnNext_tmp1 & 0xFFFFFFFE) < 0x80807C0) throw Recomp.JumpError("HandleWonderTile", 0x80807BE, HandleWonderTile_PopReturnNext_tmp1); Recomp.IndirectJump(ctx, HandleWonderTile_PopReturnNext_tmp1); }
        }

        /// <summary>
        /// Takes two arguments in R0 and R1 and keeps them in R8 and R7. It does work only when R7
        /// is non-zero and SafeguardIsActive returns zero in its low byte. It then scans four
        /// 8-byte records reached through the word at R7+0x70 and picks one qualifying record at
        /// random. It marks that record, names it through BufferMoveName and shows one of two
        /// messages depending on whether a record was picked.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void HandleSealTrap(RecompContext ctx)
        {
            uint lr;
            lr = (uint) ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Saves R4-R7 and the link register in one 20-byte block, lowest register at the
                // lowest address, and takes SequentialSaving cycles back for the five consecutive
                // stores.
                uint sp = ctx.R13;
                uint addr = sp - 20;
                Memory.Write32(addr, (uint) ctx.R4);
                Memory.Write32(addr + 4, (uint) ctx.R5);
                Memory.Write32(addr + 8, (uint) ctx.R6);
                Memory.Write32(addr + 12, (uint) ctx.R7);
                Memory.Write32(addr + 16, (uint) ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = sp - 20;
            }
            // Thumb push takes only R0-R7 and LR, so R8 and R9 are copied to R6 and R7 and pushed
            // from there; the epilogue reverses this through R3 and R4.
            ctx.R7 = ctx.R9; // mov r7, r9
            ctx.R6 = ctx.R8; // mov r6, r8
            {
                uint sp = ctx.R13;
                uint addr = sp - 8;
                Memory.Write32(addr, (uint) ctx.R6);
                Memory.Write32(addr + 4, (uint) ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = sp - 8;
            }
            // Reserves 16 bytes of stack as an array of up to four record pointers, filled by the
            // scan loop and indexed by the DungeonRandInt result.
            ctx.R13 = ctx.R13 - 16; // sub sp, #16
            ctx.R8 = ctx.R0; // mov r8, r0
            ctx.R7 = ctx.R1; // mov r7, r1
            ctx.R0 = 0x0;
            // R9 is the outcome flag: it stays 0 until a record is picked and then becomes 1, and
            // it decides which message is shown at the end.
            ctx.R9 = ctx.R0; // mov r9, r0
            uint HandleSealTrap_Arith_2_tmp1 = (uint) ctx.R7;
            uint HandleSealTrap_Arith_2_tmp2 = 0x0;
            uint HandleSealTrap_Arith_2_result_tmp3 = HandleSealTrap_Arith_2_tmp1 - HandleSealTrap_Arith_2_tmp2;
            ctx.N = ((int)HandleSealTrap_Arith_2_result_tmp3) < 0; ctx.Z = HandleSealTrap_Arith_2_result_tmp3 == 0; ctx.C = HandleSealTrap_Arith_2_tmp1 >= HandleSealTrap_Arith_2_tmp2; ctx.V = ((int) ((HandleSealTrap_Arith_2_tmp1 ^ HandleSealTrap_Arith_2_tmp2) & (HandleSealTrap_Arith_2_tmp1 ^ HandleSealTrap_Arith_2_result_tmp3))) < 0;
            // A zero second argument skips all work and goes straight to the epilogue, so no
            // message is shown.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R8; // mov r0, r8
                // SafeguardIsActive receives R0 = first argument, R1 = second argument (unchanged
                // since entry) and R2 = 1.
                ctx.R2 = 0x1; // movs r2, #1
                ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80807DF; // Next instruction address
                Funcs.SafeguardIsActive(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80807DE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts, because shifting left by 24 drops the
                // rest. A return of 0x100 becomes 0 and lets the scan run, while 0x01 becomes
                // 0x01000000 and sends control to the epilogue without a message.
                ctx.R0 = (uint) ctx.R0 << 24;
                uint HandleSealTrap_Cmp_1_tmp1 = (uint) ctx.R0; uint HandleSealTrap_Cmp_1_tmp2 = 0x0; uint HandleSealTrap_Cmp_1_result_tmp3 = HandleSealTrap_Cmp_1_tmp1 - HandleSealTrap_Cmp_1_tmp2; ctx.N = ((int)(HandleSealTrap_Cmp_1_result_tmp3)) < 0; ctx.Z = HandleSealTrap_Cmp_1_result_tmp3 == 0; ctx.C = HandleSealTrap_Cmp_1_tmp1 >= HandleSealTrap_Cmp_1_tmp2; ctx.V = ((int) ((HandleSealTrap_Cmp_1_tmp1 ^ HandleSealTrap_Cmp_1_tmp2) & (HandleSealTrap_Cmp_1_tmp1 ^ HandleSealTrap_Cmp_1_result_tmp3))) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 1, 0, 1) + 1;
                    // Reads the base pointer held at offset 0x70 of the data R7 points to.
                    ctx.R0 = Loads.Word(ctx.R7 + 112, 637609473u); // ldr r0, [r7, #0x70]
                    ctx.R5 = 0x0; // movs r5, #0
                    ctx.R6 = 0x1; // movs r6, #1
                    ctx.R1 = 0x8C; // movs r1, #0x8C
                    // 0x8C << 1 = 0x118, so the first record sits at R0 + 0x118 and the others at
                    // +0x120, +0x128 and +0x130.
                    ctx.R1 = (uint) ctx.R1 << 1;
                    ctx.R2 = ctx.R0 + ctx.R1; // add r2, r0, r1
                    // R2 is the read cursor and R3 the pointer value stored for a record. Both
                    // advance by 8 each pass, so they stay equal.
                    ctx.R3 = ctx.R2; // mov r3, r2
                    // R12 is the write cursor into the stack array, R5 counts qualifying records,
                    // R6 is the bit-0 mask and R4 counts passes.
                    ctx.R12 = ctx.R13; // mov r12, sp
                    ctx.R4 = 0x3; // movs r4, #3
                    // Visits four records: R4 is 3, 2, 1 and 0 before each decrement, and the loop
                    // leaves when it becomes -1. A record qualifies when bit 0 of its byte 0 is
                    // set and bit 0 of its byte 1 is clear.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1) + 1;
                        // Events are checked on every pass as well as at entry.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u); // ldrb r1, [r2]
                        ctx.R0 = ctx.R6; // mov r0, r6
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint HandleSealTrap_Logic_0_result_tmp3 = (uint) ctx.R0;
                        ctx.Z = HandleSealTrap_Logic_0_result_tmp3 == 0;
                        // If bit 0 of byte 0 is clear, the record is skipped without reading byte
                        // 1.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 1, 0, 1) + 1;
                            ctx.R1 = Memory.Read8(ctx.R2 + 1, 1074282504u); // ldrb r1, [r2, #1]
                            ctx.R0 = ctx.R6; // mov r0, r6
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint HandleSealTrap_Logic_1_result_tmp3 = (uint) ctx.R0;
                            ctx.Z = HandleSealTrap_Logic_1_result_tmp3 == 0;
                            // If bit 0 of byte 1 is set, the record is also skipped.
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                                // Stores R3 at the R12 cursor, moves R12 on by 4 and increments
                                // the count. After two hits the array holds the first record at sp
                                // and the second at sp+4.
                                ctx.R0 = ctx.R12; // mov r0, r12
                                ctx.R0 = ctx.R0 + 4; // adds r0, r0, #4
                                ctx.R12 = (uint) ctx.R0;
                                ctx.R0 = ctx.R0 - 4;
                                {
                                    uint addr = ctx.R0;
                                    Memory.Write32(addr, (uint) ctx.R3);
                                    ctx.R0 = ctx.R0 + 4;
                                }
                                ctx.R5 = ctx.R5 + 1;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 8; // adds r2, r2, #8
                        ctx.R3 = ctx.R3 + 8; // adds r3, r3, #8
                        ctx.R4 = ctx.R4 - 1; // subs r4, r4, #1
                        // This compares R4 with zero. V is always false here because subtracting 0
                        // cannot overflow, so N != V means R4 went negative.
                        uint HandleSealTrap_Cmp_0_tmp1 = (uint) ctx.R4; uint HandleSealTrap_Cmp_0_tmp2 = 0x0; uint HandleSealTrap_Cmp_0_result_tmp3 = HandleSealTrap_Cmp_0_tmp1 - HandleSealTrap_Cmp_0_tmp2; ctx.N = ((int)(HandleSealTrap_Cmp_0_result_tmp3)) < 0; ctx.V = ((int) ((HandleSealTrap_Cmp_0_tmp1 ^ HandleSealTrap_Cmp_0_tmp2) & (HandleSealTrap_Cmp_0_tmp1 ^ HandleSealTrap_Cmp_0_result_tmp3))) < 0;
                        if (ctx.N != ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint HandleSealTrap_Logic_3_result_tmp3 = (uint) ctx.R5;
                    ctx.Z = HandleSealTrap_Logic_3_result_tmp3 == 0;
                    // With no qualifying record, R9 stays 0 and control goes to the message
                    // choice.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        uint HandleSealTrap_Arith_5_tmp1 = (uint) ctx.R5;
                        uint HandleSealTrap_Arith_5_tmp2 = 0x0;
                        // adds r0, r5, #0 copies the count into R0 with flags set; it is the
                        // argument passed to DungeonRandInt.
                        uint HandleSealTrap_Arith_5_result_tmp3 = HandleSealTrap_Arith_5_tmp1 + HandleSealTrap_Arith_5_tmp2; ctx.N = ((int)HandleSealTrap_Arith_5_result_tmp3) < 0; ctx.Z = HandleSealTrap_Arith_5_result_tmp3 == 0; ctx.C = HandleSealTrap_Arith_5_result_tmp3 < HandleSealTrap_Arith_5_tmp1; ctx.V = ((int) ((HandleSealTrap_Arith_5_tmp1 ^ HandleSealTrap_Arith_5_result_tmp3) & (HandleSealTrap_Arith_5_tmp2 ^ HandleSealTrap_Arith_5_result_tmp3))) < 0; ctx.R0 = HandleSealTrap_Arith_5_result_tmp3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808082B; // Next instruction address
                        Funcs.DungeonRandInt(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808082A)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 3, 1) + 4;
                        // The returned value indexes the stack array: it is shifted left by 2 and
                        // added to sp. With a count of 2 and a return of 1, R3 = sp + 4, which
                        // holds the second stored pointer.
                        ctx.R0 = (uint) ctx.R0 << 2;
                        ctx.R1 = ctx.R13; // mov r1, sp
                        {
                            uint HandleSealTrap_Arith_6_tmp1 = (uint) ctx.R1;
                            uint HandleSealTrap_Arith_6_tmp2 = (uint) ctx.R0;
                            uint HandleSealTrap_Arith_6_result_tmp3 = HandleSealTrap_Arith_6_tmp1 + HandleSealTrap_Arith_6_tmp2; ctx.C = HandleSealTrap_Arith_6_result_tmp3 < HandleSealTrap_Arith_6_tmp1; ctx.V = ((int) ((HandleSealTrap_Arith_6_tmp1 ^ HandleSealTrap_Arith_6_result_tmp3) & (HandleSealTrap_Arith_6_tmp2 ^ HandleSealTrap_Arith_6_result_tmp3))) < 0;
                            ctx.R3 = HandleSealTrap_Arith_6_result_tmp3;
                        }
                        ctx.R2 = Loads.Word(ctx.R3, 536944641u); // ldr r2, [r3]
                        // Sets bit 0 of the chosen record's byte 1, the bit the scan required to
                        // be clear, so that record no longer qualifies on a later scan.
                        ctx.R1 = Memory.Read8(ctx.R2 + 1, 1124614920u); // ldrb r1, [r2, #1]
                        ctx.R0 = 0x1; // movs r0, #1
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Memory.Write8(ctx.R2 + 1, (byte) ctx.R0);
                        // BufferMoveName receives R0 = 0x202DE58, R1 = the chosen record pointer
                        // and R2 = 0. The pointer is reloaded from R3 because the byte read above
                        // overwrote R1.
                        ctx.R0 = 0x202DE58;
                        ctx.R1 = Loads.Word(ctx.R3, 4027772946u); // ldr r1, [r3]
                        ctx.R2 = 0x0; // movs r2, #0
                        ctx.N = ((int)ctx.R2) < 0; ctx.Z = ctx.R2 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080845; // Next instruction address
                        Funcs.BufferMoveName(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080844)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x1; // movs r0, #1
                        // Records that a record was picked, which selects the message from
                        // 0x80FDB04 below.
                        ctx.R9 = ctx.R0; // mov r9, r0
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R1 copies R9 only so it can be tested; both branches then load new values
                    // into R1.
                    ctx.R1 = (uint) ctx.R9;
                    uint HandleSealTrap_Cmp_3_result_tmp3 = (uint) ctx.R1; ctx.Z = HandleSealTrap_Cmp_3_result_tmp3 == 0;
                    // If R9 is 0, the message word comes from 0x80FDB2C. In both branches
                    // TryDisplayDungeonLoggableMessage3_Async receives R0 = first argument, R1 =
                    // second argument and R2 = that word.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 1) + 2;
                        ctx.R0 = 0x80FDB2C;
                        ctx.R2 = Loads.Word(ctx.R0, 473504825u); // ldr r2, [r0]
                        ctx.R0 = ctx.R8; // mov r0, r8
                        {
                            uint HandleSealTrap_Arith_8_tmp1 = (uint) ctx.R7;
                            uint HandleSealTrap_Arith_8_tmp2 = 0x0;
                            uint HandleSealTrap_Arith_8_result_tmp3 = HandleSealTrap_Arith_8_tmp1 + HandleSealTrap_Arith_8_tmp2; ctx.N = ((int)HandleSealTrap_Arith_8_result_tmp3) < 0; ctx.Z = HandleSealTrap_Arith_8_result_tmp3 == 0; ctx.C = HandleSealTrap_Arith_8_result_tmp3 < HandleSealTrap_Arith_8_tmp1; ctx.V = ((int) ((HandleSealTrap_Arith_8_tmp1 ^ HandleSealTrap_Arith_8_result_tmp3) & (HandleSealTrap_Arith_8_tmp2 ^ HandleSealTrap_Arith_8_result_tmp3))) < 0; ctx.R1 = HandleSealTrap_Arith_8_result_tmp3;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8080871; // Next instruction address
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080870)) return;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 1, 1) + 2;
                        // If R9 is 1, the message word comes from 0x80FDB04 instead.
                        ctx.R0 = 0x80FDB04;
                        ctx.R2 = Loads.Word(ctx.R0, 473504825u); // ldr r2, [r0]
                        ctx.R0 = ctx.R8; // mov r0, r8
                        {
                            uint HandleSealTrap_Arith_7_tmp1 = (uint) ctx.R7;
                            uint HandleSealTrap_Arith_7_tmp2 = 0x0;
                            uint HandleSealTrap_Arith_7_result_tmp3 = HandleSealTrap_Arith_7_tmp1 + HandleSealTrap_Arith_7_tmp2; ctx.N = ((int)HandleSealTrap_Arith_7_result_tmp3) < 0; ctx.Z = HandleSealTrap_Arith_7_result_tmp3 == 0; ctx.C = HandleSealTrap_Arith_7_result_tmp3 < HandleSealTrap_Arith_7_tmp1; ctx.V = ((int) ((HandleSealTrap_Arith_7_tmp1 ^ HandleSealTrap_Arith_7_result_tmp3) & (HandleSealTrap_Arith_7_tmp2 ^ HandleSealTrap_Arith_7_result_tmp3))) < 0; ctx.R1 = HandleSealTrap_Arith_7_result_tmp3;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808085B; // Next instruction address
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808085A)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Every path ends here: the 16-byte array is freed, and the pops run in reverse order
            // of the pushes.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 2, 1, 2) + 3;
            ctx.R13 = ctx.R13 + 16; // add sp, #16
            {
                uint HandleSealTrap_PopGeneral_2_sp = ctx.R13;
                uint HandleSealTrap_PopGeneral_2_addr = HandleSealTrap_PopGeneral_2_sp;
                ctx.R3 = Memory.Read32(HandleSealTrap_PopGeneral_2_addr, 1184974497u);
                ctx.R4 = Memory.Read32(HandleSealTrap_PopGeneral_2_addr + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(HandleSealTrap_PopGeneral_2_addr, 2);
                ctx.R13 = HandleSealTrap_PopGeneral_2_sp + 8;
            }
            // Restores R8 and R9 from the values popped into R3 and R4.
            ctx.R8 = ctx.R3; // mov r8, r3
            ctx.R9 = ctx.R4; // mov r9, r4
            {
                uint HandleSealTrap_PopGeneral_0_sp = ctx.R13;
                uint HandleSealTrap_PopGeneral_0_addr = HandleSealTrap_PopGeneral_0_sp;
                // Reloads R4-R7 from the 20-byte block; its fifth word, the saved link register,
                // is read next into R0.
                ctx.R4 = Memory.Read32(HandleSealTrap_PopGeneral_0_addr, 1191200512u);
                ctx.R5 = Memory.Read32(HandleSealTrap_PopGeneral_0_addr + 4, 1191200512u);
                ctx.R6 = Memory.Read32(HandleSealTrap_PopGeneral_0_addr + 8, 1191200512u);
                ctx.R7 = Memory.Read32(HandleSealTrap_PopGeneral_0_addr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(HandleSealTrap_PopGeneral_0_addr, 4);
                ctx.R13 = HandleSealTrap_PopGeneral_0_sp + 16;
            }
            {
                uint HandleSealTrap_PopReturn_2_sp = ctx.R13;
                uint HandleSealTrap_PopReturn_2_addr = HandleSealTrap_PopReturn_2_sp;
                ctx.R0 = Memory.Read32(HandleSealTrap_PopReturn_2_addr + 0, 0u);
                ctx.R13 = HandleSealTrap_PopReturn_2_sp + 4;
            }
            // Follows the same return rule as HandleWonderTile, with 0x80807C2 up to 0x8080884 as
            // the span that raises JumpError.
            uint HandleSealTrap_PopReturn_2_tmp1 = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(HandleSealTrap_PopReturn_2_tmp1, (HandleSealTrap_PopReturn_2_tmp1 & 1) != 0); if ((HandleSealTrap_PopReturn_2_tmp1 & 0xFFFFFFFE) != lr) { if ((HandleSealTrap_PopReturn_2_tmp1 & 0xFFFFFFFE) >= 0x80807C2 && (HandleSealTrap_PopReturn_2_tmp1 & 0xFFFFFFFE) < 0x8080884) throw Recomp.JumpError("HandleSealTrap", 0x808087C, HandleSealTrap_PopReturn_2_tmp1); Recomp.IndirectJump(ctx, HandleSealTrap_PopReturn_2_tmp1); }
        }

        /// <summary>
        /// Calls BlowAwayTarget with R0 = first argument, R1 = second argument and R2 = the result
        /// of DungeonRandInt called with 8, but only when the second argument is non-zero.
        /// Otherwise it returns without making any call.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveOptimization)]
        public static void HandleWhirlwindTrap(RecompContext ctx)
        {
            uint lr;
            lr = (uint) ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Saves R4, R5 and the link register. The two arguments are then kept in R5 and R4
                // so they survive the DungeonRandInt call.
                uint sp = ctx.R13;
                uint addr = sp - 12;
                Memory.Write32(addr, (uint) ctx.R4);
                Memory.Write32(addr + 4, (uint) ctx.R5);
                Memory.Write32(addr + 8, (uint) ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = sp - 12;
            }
            ctx.R5 = ctx.R0; // mov r5, r0
            ctx.R4 = ctx.R1; // mov r4, r1
            uint HandleWhirlwindTrap_Cmp_0_tmp1 = (uint) ctx.R4; uint HandleWhirlwindTrap_Cmp_0_tmp2 = 0x0; uint HandleWhirlwindTrap_Cmp_0_result_tmp3 = HandleWhirlwindTrap_Cmp_0_tmp1 - HandleWhirlwindTrap_Cmp_0_tmp2; ctx.N = ((int)(HandleWhirlwindTrap_Cmp_0_result_tmp3)) < 0; ctx.Z = HandleWhirlwindTrap_Cmp_0_result_tmp3 == 0; ctx.C = HandleWhirlwindTrap_Cmp_0_tmp1 >= HandleWhirlwindTrap_Cmp_0_tmp2; ctx.V = ((int) ((HandleWhirlwindTrap_Cmp_0_tmp1 ^ HandleWhirlwindTrap_Cmp_0_tmp2) & (HandleWhirlwindTrap_Cmp_0_tmp1 ^ HandleWhirlwindTrap_Cmp_0_result_tmp3))) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 8 is passed in R0 to DungeonRandInt, and its result in R0 becomes
                // BlowAwayTarget's third argument in R2.
                ctx.R0 = 0x8; // movs r0, #8
                ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8080895; // Next instruction address
                Funcs.DungeonRandInt(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8080894)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R2 = (uint) ctx.R0;
                ctx.R0 = ctx.R5; // mov r0, r5
                uint HandleWhirlwindTrap_Arith_0_tmp1 = (uint) ctx.R4;
                uint HandleWhirlwindTrap_Arith_0_tmp2 = 0x0;
                // adds r1, r4, #0 restores the second argument into R1 and sets flags from it.
                uint HandleWhirlwindTrap_Arith_0_result_tmp3 = HandleWhirlwindTrap_Arith_0_tmp1 + HandleWhirlwindTrap_Arith_0_tmp2; ctx.N = ((int)HandleWhirlwindTrap_Arith_0_result_tmp3) < 0; ctx.Z = HandleWhirlwindTrap_Arith_0_result_tmp3 == 0; ctx.C = HandleWhirlwindTrap_Arith_0_result_tmp3 < HandleWhirlwindTrap_Arith_0_tmp1; ctx.V = ((int) ((HandleWhirlwindTrap_Arith_0_tmp1 ^ HandleWhirlwindTrap_Arith_0_result_tmp3) & (HandleWhirlwindTrap_Arith_0_tmp2 ^ HandleWhirlwindTrap_Arith_0_result_tmp3))) < 0; ctx.R1 = HandleWhirlwindTrap_Arith_0_result_tmp3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x808089F; // Next instruction address
                Funcs.BlowAwayTarget(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808089E)) return;
            }
            // Restores R4 and R5, then pops the link value into R0 and returns by the same rule as
            // the other routines, with 0x8080886 up to 0x80808A4 as the JumpError span.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 0, 1, 1, 1) + 2;
            {
                uint HandleWhirlwindTrap_PopGeneral_0_sp = ctx.R13;
                uint HandleWhirlwindTrap_PopGeneral_0_addr = HandleWhirlwindTrap_PopGeneral_0_sp;
                ctx.R4 = Memory.Read32(HandleWhirlwindTrap_PopGeneral_0_addr, 1191200512u);
                ctx.R5 = Memory.Read32(HandleWhirlwindTrap_PopGeneral_0_addr + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(HandleWhirlwindTrap_PopGeneral_0_addr, 2);
                ctx.R13 = HandleWhirlwindTrap_PopGeneral_0_sp + 8;
            }
            {
                uint HandleWhirlwindTrap_PopReturn_2_sp = ctx.R13;
                uint HandleWhirlwindTrap_PopReturn_2_addr = HandleWhirlwindTrap_PopReturn_2_sp;
                ctx.R0 = Memory.Read32(HandleWhirlwindTrap_PopReturn_2_addr + 0, 3052451312u);
                ctx.R13 = HandleWhirlwindTrap_PopReturn_2_sp + 4;
            }
            uint HandleWhirlwindTrap_PopReturn_2_tmp1 = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(HandleWhirlwindTrap_PopReturn_2_tmp1, (HandleWhirlwindTrap_PopReturn_2_tmp1 & 1) != 0); if ((HandleWhirlwindTrap_PopReturn_2_tmp1 & 0xFFFFFFFE) != lr) { if ((HandleWhirlwindTrap_PopReturn_2_tmp1 & 0xFFFFFFFE) >= 0x8080886 && (HandleWhirlwindTrap_PopReturn_2_tmp1 & 0xFFFFFFFE) < 0x80808A4) throw Recomp.JumpError("HandleWhirlwindTrap", 0x80808A2, HandleWhirlwindTrap_PopReturn_2_tmp1); Recomp.IndirectJump(ctx, HandleWhirlwindTrap_PopReturn_2_tmp1); }
        }

    }
}
