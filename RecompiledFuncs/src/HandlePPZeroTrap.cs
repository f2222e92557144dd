/*
 * Recompiled guest routine that runs only when R1 is nonzero, since a zero R1 goes straight to the
 * epilogue with no message. It scans four 8-byte slots starting 280 bytes into the block whose
 * address is the word at R1+112. It collects each slot whose first byte has bit 0 set and whose
 * byte at offset 4 is nonzero, then uses DungeonRandInt to pick one. The chosen slot's byte at
 * offset 4 is cleared and BufferMoveName and sub_806A9B4 are called for it. Then one of two
 * message pointers, chosen by whether any slot qualified, goes to
 * TryDisplayDungeonLoggableMessage3_Async. Guest registers, flags and stack live in the shared
 * RecompContext, and cycle costs accumulate in Cycles so that events run whenever it reaches
 * NextEvent.
 */
namespace RecompiledFuncs;

using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using LibRecomp;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Follows the guest calling convention: arguments arrive in R0 and R1, R4-R8 are restored
        /// before leaving, and control leaves through the popped link value.
        /// </summary>
        public static void HandlePPZeroTrap(RecompContext ctx) {
            // The caller's link address with the Thumb bit cleared; the final return compares the
            // popped address against it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            // A popped return address inside [BRANCH_ADDRESS, BRANCH_ADDRESS + 178) lands inside
            // this routine's own code and is rejected with JumpError; the unsigned subtraction
            // makes addresses below BRANCH_ADDRESS wrap to large values and fail the test.
            const uint BRANCH_ADDRESS = 134743810u;
            const uint BRANCH_ADDRESS_RANGE = 178u;
            // The block's cycle cost is charged first, so the event check right after it can run
            // scheduled work before the routine touches memory.
            Cycles += ROMFetch(6,2,2,0,0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Emulates PUSH {R4-R7, LR}: five words stored upward from SP-20, so R4 sits lowest
            // and the epilogue pops them in the same order.
            uint r13v = ctx.R13;
            uint tmp = r13v-20;
            Write32(tmp+0,ctx.R4);
            Write32(tmp+4,ctx.R5);
            Write32(tmp+8,ctx.R6);
            Write32(tmp+12,ctx.R7);
            Write32(tmp+16,ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(tmp,5);
            ctx.R13 = r13v-20;
            // R8 is a high register, so it is pushed through R7; this copy sits just below the
            // first push and comes back into R8 via R3 at the end.
            ctx.R7 = ctx.R8;
            uint r13v_0 = ctx.R13;
            Write32(r13v_0-4,ctx.R7);
            ctx.R13 = r13v_0-4;
            // Reserves 32 bytes of locals: SP+0..15 hold up to four slot addresses and SP+16..31
            // the matching slot numbers, filled in parallel by the scan loop.
            ctx.R13 -= 32;
            // R8 keeps the first argument for the final message call and R5 the second; R12 is the
            // success flag, cleared here and set to 1 only after a slot has been chosen and
            // processed.
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R0 = 0u;
            ctx.R12 = ctx.R0;
            // Compares R1 with zero; a zero pointer skips the scan and the message entirely and
            // goes straight to the epilogue.
            uint r5 = ctx.R5;
            uint tmp_0 = 0u;
            uint diff = r5-tmp_0;
            ctx.N = ((int)(diff)) < 0;
            ctx.Z = diff == 0;
            ctx.C = r5 >= tmp_0;
            ctx.V = ((int)(((r5^tmp_0) & (r5^diff)))) < 0;
            unchecked {
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                } else {
                    Cycles += 1 + ROMFetch(2,0,1,0,1);
                    // Every slot address below is computed from this base word read at offset 112
                    // of the object in R5.
                    ctx.R7 = LibRecomp.Loads.Word(ctx.R5+112,587211520u);
                    // R4 counts candidates, R3 is the slot number 0..3, and R6 is the write cursor
                    // into the address array at SP.
                    ctx.R4 = 0u;
                    ctx.R3 = 0u;
                    ctx.R6 = ctx.R13;
                    while (true) {
                        Cycles += 1 + ROMFetch(8,0,1,0,1);
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Slot address = R7 + R3*8 + 280 (140 shifted left once); for example slot
                        // 2 is at R7+296.
                        ctx.R0 = ctx.R3 << 3;
                        ctx.R1 = 140u;
                        ctx.R1 = ctx.R1 << 1;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R2 = ctx.R7+ctx.R0;
                        // Only slots whose first byte has bit 0 set are examined further.
                        ctx.R1 = Read8(ctx.R2+0,1074282504u);
                        ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        uint r0_3 = ctx.R0;
                        ctx.Z = r0_3 == 0;
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        } else {
                            Cycles += 1 + ROMFetch(1,0,1,0,1);
                            // The byte at offset 4 must also be nonzero; this is the byte later
                            // cleared for the chosen slot.
                            ctx.R0 = Read8(ctx.R2+4,3490041861u);
                            uint r0_4 = ctx.R0;
                            ctx.Z = r0_4 == 0;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(2,2,2,0,0);
                                // Records the candidate: its address goes to SP+4*n through the
                                // post-incremented cursor in R6 and its slot number to SP+16+4*n,
                                // where n is R4 before the increment, so both arrays stay
                                // index-aligned.
                                ctx.R1 = ctx.R4 << 2;
                                uint r6 = ctx.R6;
                                Write32(r6,ctx.R2);
                                ctx.R6 = r6+4;
                                ctx.R0 = ctx.R13+16;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                Write32(ctx.R0,ctx.R3);
                                ctx.R4 = ctx.R4 + 1;
                            }
                        }
                        Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        // R3 is incremented and then compared with 3; the loop exits on signed
                        // greater-than (Z clear and N equal to V), so slots 0, 1, 2 and 3 are each
                        // visited once.
                        ctx.R3 = ctx.R3 + 1;
                        uint r3 = ctx.R3;
                        uint tmp_9 = 3u;
                        uint diff_0 = r3-tmp_9;
                        ctx.N = ((int)(diff_0)) < 0;
                        ctx.Z = diff_0 == 0;
                        ctx.V = ((int)(((r3^tmp_9) & (r3^diff_0)))) < 0;
                        if (!ctx.Z && (ctx.N == ctx.V)) {
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                    Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                    // With no candidate, R12 stays zero and the other message is chosen.
                    uint r4 = ctx.R4;
                    ctx.Z = r4 == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                        // ADDS R0, R4, #0 passes the candidate count to DungeonRandInt, e.g. 3
                        // when three slots qualified.
                        uint r4_1 = ctx.R4;
                        uint tmp_10 = 0u;
                        uint sum = r4_1+tmp_10;
                        ctx.N = ((int)(sum)) < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < r4_1;
                        ctx.V = ((int)(((r4_1^sum) & (tmp_10^sum)))) < 0;
                        ctx.R0 = sum;
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        // R14 gets the guest return address with the Thumb bit set; if the callee
                        // is unwinding and the runtime cannot resume at that address, this routine
                        // returns at once without its epilogue.
                        ctx.R14 = 134743891;
                        DungeonRandInt(ctx);
                        if (IsUnwinding && !TryResumeAt(134743890)) {
                            return;
                        }
                        Cycles += 3 + ROMFetch(7,2,2,2,1);
                        // The result in R0 times 4 is a byte offset: R2 = SP + offset addresses
                        // the chosen entry of the address array, and R4 keeps the same offset for
                        // the slot-number array.
                        ctx.R4 = ctx.R0;
                        ctx.R4 = ctx.R4 << 2;
                        ctx.R0 = ctx.R13;
                        uint r0_7 = ctx.R0;
                        uint r4_0 = ctx.R4;
                        uint sum_0 = r0_7+r4_0;
                        ctx.C = sum_0 < r0_7;
                        ctx.V = ((int)(((r0_7^sum_0) & (r4_0^sum_0)))) < 0;
                        ctx.R2 = sum_0;
                        // Clears the chosen slot's byte at offset 4, so a later scan no longer
                        // counts that slot.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R2,1896378632u);
                        ctx.R0 = 0u;
                        Write8(ctx.R1+4,(byte)(ctx.R0));
                        // BufferMoveName receives 0x202DE58 in R0, the chosen slot address in R1
                        // and zero in R2.
                        ctx.R0 = 0x202DE58u;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R2,4027772946u);
                        uint r2 = 0u;
                        ctx.N = ((int)(r2)) < 0;
                        ctx.Z = r2 == 0;
                        ctx.R2 = r2;
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 134743915;
                        BufferMoveName(ctx);
                        if (IsUnwinding && !TryResumeAt(134743914)) {
                            return;
                        }
                        Cycles += 1 + ROMFetch(4,0,1,0,1);
                        // sub_806A9B4 receives R5 (the original R1) in R0 and the chosen slot
                        // number from SP+16+offset in R1.
                        ctx.R0 = ctx.R13+16;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0,4159371242u);
                        uint r5_0 = ctx.R5;
                        uint tmp_12 = 0u;
                        uint sum_1 = r5_0+tmp_12;
                        ctx.N = ((int)(sum_1)) < 0;
                        ctx.Z = sum_1 == 0;
                        ctx.C = sum_1 < r5_0;
                        ctx.V = ((int)(((r5_0^sum_1) & (tmp_12^sum_1)))) < 0;
                        ctx.R0 = sum_1;
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 134743927;
                        sub_806A9B4(ctx);
                        if (IsUnwinding && !TryResumeAt(134743926)) {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
                        // Success is marked only after both calls have completed.
                        ctx.R1 = 1u;
                        ctx.R12 = ctx.R1;
                    }
                    Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
                    // R12 picks the message pointer: 0x80FDAA0 when nothing qualified, 0x80FDA80
                    // after success; both paths pass the saved R8 in R0 and R5 in R1.
                    ctx.R0 = ctx.R12;
                    uint r0_11 = ctx.R0;
                    ctx.Z = r0_11 == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        Cycles += 2 + ROMFetch(4,1,1,1,1);
                        ctx.R0 = 0x80FDAA0u;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0,472456233u);
                        ctx.R0 = ctx.R8;
                        uint r5_2 = ctx.R5;
                        uint tmp_14 = 0u;
                        uint sum_3 = r5_2+tmp_14;
                        ctx.N = ((int)(sum_3)) < 0;
                        ctx.Z = sum_3 == 0;
                        ctx.C = sum_3 < r5_2;
                        ctx.V = ((int)(((r5_2^sum_3) & (tmp_14^sum_3)))) < 0;
                        ctx.R1 = sum_3;
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 134743973;
                        TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(134743972)) {
                            return;
                        }
                    } else {
                        Cycles += 2 + ROMFetch(4,1,1,1,1);
                        ctx.R0 = 0x80FDA80u;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R0,472456233u);
                        ctx.R0 = ctx.R8;
                        uint r5_1 = ctx.R5;
                        uint tmp_13 = 0u;
                        uint sum_2 = r5_1+tmp_13;
                        ctx.N = ((int)(sum_2)) < 0;
                        ctx.Z = sum_2 == 0;
                        ctx.C = sum_2 < r5_1;
                        ctx.V = ((int)(((r5_1^sum_2) & (tmp_13^sum_2)))) < 0;
                        ctx.R1 = sum_2;
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                        ctx.R14 = 134743949;
                        TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(134743948)) {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                        Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                    }
                }

                // The epilogue undoes the prologue in reverse: it releases the 32 bytes of locals,
                // pops the saved R8 through R3, and then pops R4-R7.
                Cycles += 3 + ROMFetch(1,0,2,1,2);
                ctx.R13 = ctx.R13 + 32;
                uint r13 = ctx.R13;
                uint sp = r13;
                ctx.R3 = Read32(sp,3169893616u);
                ctx.R13 = r13+4;
                ctx.R8 = ctx.R3;
                uint r13_0 = ctx.R13;
                uint sp_0 = r13_0;
                ctx.R4 = Read32(sp_0,1191200512u);
                ctx.R5 = Read32(sp_0+4,1191200512u);
                ctx.R6 = Read32(sp_0+8,1191200512u);
                ctx.R7 = Read32(sp_0+12,1191200512u);
                Cycles -= CPUTiming.SequentialSaving(sp_0,4);
                ctx.R13 = r13_0+16;
                uint r13_1 = ctx.R13;
                uint sp_1 = r13_1;
                // The word pushed from R14 is popped into R0 and charged as a jump, with bit 0
                // passed as the instruction-state flag.
                ctx.R0 = Read32(sp_1,3667974816u);
                ctx.R13 = r13_1+4;
                uint r0_16 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(r0_16,(r0_16 & 1u) != 0);
                // A popped address equal to the caller's R14 returns normally; one inside this
                // routine's range throws JumpError; any other target goes to IndirectJump, after
                // which this method returns.
                if ((r0_16 & ~1u) != returnAddress) {
                    if ((r0_16 & ~1u) - BRANCH_ADDRESS < BRANCH_ADDRESS_RANGE) {
                        throw LibRecomp.Recomp.JumpError("HandlePPZeroTrap", 134743982, r0_16);
                    } else {
                        Recomp.IndirectJump(ctx, r0_16);
                        return;
                    }
                }
                return;
            }
        }
    }
}
