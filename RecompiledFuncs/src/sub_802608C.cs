/*
 * Runs one routine against a modelled CPU state held in ctx: it saves registers on the stack in
 * memory, reads a mode value through a two-level pointer read from a fixed base address, and uses
 * that value to choose how to fill tables reached through that base with 24-byte blocks copied
 * from fixed source addresses. A value below 1, or any value above 2 other than 20, takes a
 * default path that writes one 24-byte block four times. The values 1 and 2 run their own
 * four-pass copy, then copy more blocks and call PartyListMenu_CreateMenu1 and sub_8012CAC. The
 * value 20 calls PartyListMenu_CreateMenu2 and then sub_8012CAC. Every path then calls
 * ResetUnusedInputStruct and ShowWindows, restores the saved registers and leaves through the
 * saved return address. Throughout, cycles build up in AGBModern.Scheduler.Cycles, events run when
 * the count reaches NextEvent, and each call is followed by an unwinding check that can end the
 * routine early.
 */
namespace RecompiledFuncs;

#pragma warning disable IDE0025
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On entry, ctx.R14 holds the return address and R13 the stack pointer. On a normal exit,
        /// R4 to R10 and R13 have their entry values again, because 32 bytes are pushed and 32 are
        /// popped. R0 to R3, R12, R14 and the flags come back changed.
        /// </summary>
        public static void sub_802608C(LibRecomp.RecompContext ctx) {
            // Keeps the return address with bit 0 cleared, so the epilogue can tell a normal
            // return from a changed stack slot whatever that bit holds.
            var var_r14 = ctx.R14 & ~1u;
            // Charges the entry block's cycles before any work. If the counter has reached
            // NextEvent, HandleEvents runs the due events at this block boundary, so timing-driven
            // state is current before memory is touched.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 3, 2, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint var_r13 = ctx.R13;
            // Pushes R4 to R7 and then R14 as five words, with the lowest address first, which
            // moves the stack down by 20 bytes. The epilogue pops the same layout in reverse.
            uint var_r13_2 = var_r13 - 20u;
            AGBModern.Memory.Write32(var_r13_2, ctx.R4);
            AGBModern.Memory.Write32(var_r13_2 + 4u, ctx.R5);
            AGBModern.Memory.Write32(var_r13_2 + 8u, ctx.R6);
            AGBModern.Memory.Write32(var_r13_2 + 12u, ctx.R7);
            AGBModern.Memory.Write32(var_r13_2 + 16u, ctx.R14);
            // Subtracts the cycle amount that SequentialSaving gives for five words at consecutive
            // addresses, on top of the block charges added elsewhere.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r13_2, 5);
            ctx.R13 = var_r13 - 20u;
            // R8 to R10 are copied into R5 to R7, whose entry values are already on the stack, and
            // saved as a second 12-byte frame. The epilogue pops this frame through R3 to R5 back
            // into R8 to R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint var_r13_3 = ctx.R13;
            uint var_r13_4 = var_r13_3 - 12u;
            AGBModern.Memory.Write32(var_r13_4, ctx.R5);
            AGBModern.Memory.Write32(var_r13_4 + 4u, ctx.R6);
            AGBModern.Memory.Write32(var_r13_4 + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r13_4, 3);
            ctx.R13 = var_r13_3 - 12u;
            // R4 holds this base address and is read again after the RestoreSavedWindows call, so
            // the code below depends on R4 keeping it across that call.
            ctx.R4 = 33796792u;
            // The argument for RestoreSavedWindows is the word at the base plus 136 << 2 = 544.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 11337901u);
            ctx.R5 = 136u;
            ctx.R5 = ctx.R5 << 2;
            var var_r0 = ctx.R0;
            uint var_r5_4 = ctx.R5;
            uint var_r0_2 = ctx.R0 + ctx.R5;
            // Flags follow an add. N is the sign bit and Z marks a zero result. C is the unsigned
            // carry, found by the sum being smaller than the first operand, and V is signed
            // overflow, set when both operands differ in sign from the result.
            ctx.N = (int)(var_r0_2) < 0;
            ctx.Z = (var_r0_2) == 0u;
            ctx.C = var_r0_2 < var_r0;
            ctx.V = (int)((var_r0 ^ var_r0_2) & (var_r5_4 ^ var_r0_2)) < 0;
            ctx.R0 = var_r0_2;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume address plus one, i.e. with bit 0 set. If the callee starts
            // unwinding, TryResumeAt is tried with the even address, and if it fails the routine
            // returns at once and the rest of this body is skipped.
            ctx.R14 = 134373541u;
            Funcs.RestoreSavedWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373540u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Two reads in a row: the word at the base is a pointer, and the word it points to is
            // the mode value that picks the path below.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 671164417u);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3680885605u);
            var var_r0_8 = ctx.R0;
            uint var_r1_4 = 1u;
            // Compares the mode value with 1. N != V is the signed less-than test, so 0 and every
            // value with the top bit set take the default copy. For example, R0 = 0 gives 0 - 1 =
            // 0xFFFFFFFF, so N = 1 and V = 0.
            uint var_r0_10 = ctx.R0 - 1u;
            ctx.N = (int)(var_r0_10) < 0;
            ctx.V = (int)((var_r0_8 ^ var_r1_4) & (var_r0_8 ^ var_r0_10)) < 0;
            bool var_default_copy = false;
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                var_default_copy = true;
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var var_cmp_last_r0 = ctx.R0;
                uint var_r1_5 = 2u;
                // Compares with 2. Z or N != V is signed less-or-equal, and since the value is
                // already at least 1 here, only 1 and 2 enter this branch.
                uint var_r0_11 = ctx.R0 - 2u;
                ctx.N = (int)(var_r0_11) < 0;
                ctx.Z = (var_r0_11) == 0u;
                ctx.V = (int)((var_cmp_last_r0 ^ var_r1_5) & (var_cmp_last_r0 ^ var_r0_11)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 2, 2, 0, 2);
                    // R12 and R8 keep two source addresses for after the loop, because R0 and R1
                    // are reused inside it. R9 and R10 copy the base in R4 and the current R5,
                    // because the loop overwrites R5 on every pass.
                    ctx.R0 = 135123800u;
                    ctx.R12 = ctx.R0;
                    ctx.R1 = 135123824u;
                    ctx.R8 = ctx.R1;
                    ctx.R9 = ctx.R4;
                    ctx.R10 = ctx.R5;
                    // R3 is the byte offset added to each destination and R2 is the down-counter.
                    ctx.R3 = 0u;
                    ctx.R2 = 3u;
                    // The counter goes 3, 2, 1, 0, -1, and the loop exits only once R2 has gone
                    // negative, so it makes four passes. R3 takes the values 0, 24, 48 and 72, and
                    // the destinations together span 96 bytes.
                    while (true) {
                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 1, 2, 4, 2);
                        // Pending events are checked on every pass, not just on entry.
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        // The destination is the word at R9 plus R3 plus R10. For example, on the
                        // third pass R3 is 48, so with R10 = 544 the block lands at that word +
                        // 592.
                        ctx.R5 = ctx.R9;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1146176593u);
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R1 = ctx.R1 + ctx.R10;
                        // The source is reset to the same address on every pass, so all four
                        // destinations get identical 24 bytes.
                        ctx.R0 = 135123728u;
                        var var_r0_15 = ctx.R0;
                        uint var_r0_16 = var_r0_15;
                        // Each 24-byte block moves as two bursts of three words through R5 to R7,
                        // with the source and destination pointers advancing 12 bytes per burst.
                        ctx.R5 = AGBModern.Memory.Read32(var_r0_16, 3370174688u);
                        ctx.R6 = AGBModern.Memory.Read32(var_r0_16 + 4u, 3370174688u);
                        ctx.R7 = AGBModern.Memory.Read32(var_r0_16 + 8u, 3370174688u);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_16, 3);
                        ctx.R0 = var_r0_15 + 12u;
                        var var_r1_13 = ctx.R1;
                        uint var_r1_14 = var_r1_13;
                        AGBModern.Memory.Write32(var_r1_14, ctx.R5);
                        AGBModern.Memory.Write32(var_r1_14 + 4u, ctx.R6);
                        AGBModern.Memory.Write32(var_r1_14 + 8u, ctx.R7);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_14, 3);
                        ctx.R1 = var_r1_13 + 12u;
                        var var_r0_17 = ctx.R0;
                        uint var_r0_18 = var_r0_17;
                        ctx.R5 = AGBModern.Memory.Read32(var_r0_18, 857223960u);
                        ctx.R6 = AGBModern.Memory.Read32(var_r0_18 + 4u, 857223960u);
                        ctx.R7 = AGBModern.Memory.Read32(var_r0_18 + 8u, 857223960u);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_18, 3);
                        ctx.R0 = var_r0_17 + 12u;
                        var var_r1_15 = ctx.R1;
                        uint var_r1_16 = var_r1_15;
                        AGBModern.Memory.Write32(var_r1_16, ctx.R5);
                        AGBModern.Memory.Write32(var_r1_16 + 4u, ctx.R6);
                        AGBModern.Memory.Write32(var_r1_16 + 8u, ctx.R7);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_16, 3);
                        ctx.R1 = var_r1_15 + 12u;
                        // Steps the offset by one block and counts down, then tests the counter
                        // against 0 with a signed compare.
                        ctx.R3 = ctx.R3 + 24u;
                        ctx.R2 = ctx.R2 - 1u;
                        var var_cmp_last_r2 = ctx.R2;
                        uint var_r1_17 = 0u;
                        uint var_r0_19 = ctx.R2 - var_r1_17;
                        ctx.N = (int)(var_r0_19) < 0;
                        ctx.V = (int)((var_cmp_last_r2 ^ var_r1_17) & (var_cmp_last_r2 ^ var_r0_19)) < 0;
                        if (ctx.N != ctx.V) {
                            break;
                        }
                        // The branch-back cost is charged only when the loop goes round again, not
                        // on the exit pass.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(6, 0, 4, 7, 3);
                    // This destination is the word at the base plus R6 = 544. The source is the
                    // address kept in R12 before the loop.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 11927734u);
                    ctx.R6 = 136u;
                    ctx.R6 = ctx.R6 << 2;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R0 = ctx.R12;
                    var var_r0_20 = ctx.R0;
                    uint var_r0_21 = var_r0_20;
                    ctx.R2 = AGBModern.Memory.Read32(var_r0_21, 3370174688u);
                    ctx.R3 = AGBModern.Memory.Read32(var_r0_21 + 4u, 3370174688u);
                    ctx.R7 = AGBModern.Memory.Read32(var_r0_21 + 8u, 3370174688u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_21, 3);
                    ctx.R0 = var_r0_20 + 12u;
                    var var_r1_18 = ctx.R1;
                    uint var_r1_19 = var_r1_18;
                    AGBModern.Memory.Write32(var_r1_19, ctx.R2);
                    AGBModern.Memory.Write32(var_r1_19 + 4u, ctx.R3);
                    AGBModern.Memory.Write32(var_r1_19 + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_19, 3);
                    ctx.R1 = var_r1_18 + 12u;
                    var var_r0_22 = ctx.R0;
                    uint var_r0_23 = var_r0_22;
                    ctx.R5 = AGBModern.Memory.Read32(var_r0_23, 1747019809u);
                    ctx.R6 = AGBModern.Memory.Read32(var_r0_23 + 4u, 1747019809u);
                    ctx.R7 = AGBModern.Memory.Read32(var_r0_23 + 8u, 1747019809u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_23, 3);
                    ctx.R0 = var_r0_22 + 12u;
                    var var_r1_20 = ctx.R1;
                    uint var_r1_21 = var_r1_20;
                    AGBModern.Memory.Write32(var_r1_21, ctx.R5);
                    AGBModern.Memory.Write32(var_r1_21 + 4u, ctx.R6);
                    AGBModern.Memory.Write32(var_r1_21 + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_21, 3);
                    ctx.R1 = var_r1_20 + 12u;
                    // The next destination is the word at the base plus 154 << 2 = 616, and the
                    // source is the address kept in R8.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 8388736u);
                    ctx.R0 = 154u;
                    ctx.R0 = ctx.R0 << 2;
                    var var_r1_22 = ctx.R1;
                    uint var_r0_24 = ctx.R0;
                    uint var_r1_23 = ctx.R1 + ctx.R0;
                    ctx.N = (int)(var_r1_23) < 0;
                    ctx.Z = (var_r1_23) == 0u;
                    ctx.C = var_r1_23 < var_r1_22;
                    ctx.V = (int)((var_r1_22 ^ var_r1_23) & (var_r0_24 ^ var_r1_23)) < 0;
                    ctx.R1 = var_r1_23;
                    // R0 is loaded from R8 as the second source. After both bursts, R0 and R1
                    // point 24 bytes past the source and destination blocks.
                    ctx.R0 = ctx.R8;
                    var var_r0_25 = ctx.R0;
                    uint var_r0_26 = var_r0_25;
                    ctx.R2 = AGBModern.Memory.Read32(var_r0_26, 3368339652u);
                    ctx.R3 = AGBModern.Memory.Read32(var_r0_26 + 4u, 3368339652u);
                    ctx.R5 = AGBModern.Memory.Read32(var_r0_26 + 8u, 3368339652u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_26, 3);
                    ctx.R0 = var_r0_25 + 12u;
                    var var_r1_24 = ctx.R1;
                    uint var_r1_25 = var_r1_24;
                    AGBModern.Memory.Write32(var_r1_25, ctx.R2);
                    AGBModern.Memory.Write32(var_r1_25 + 4u, ctx.R3);
                    AGBModern.Memory.Write32(var_r1_25 + 8u, ctx.R5);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_25, 3);
                    ctx.R1 = var_r1_24 + 12u;
                    var var_r0_27 = ctx.R0;
                    uint var_r0_28 = var_r0_27;
                    ctx.R2 = AGBModern.Memory.Read32(var_r0_28, 4026593280u);
                    ctx.R6 = AGBModern.Memory.Read32(var_r0_28 + 4u, 4026593280u);
                    ctx.R7 = AGBModern.Memory.Read32(var_r0_28 + 8u, 4026593280u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_28, 3);
                    ctx.R0 = var_r0_27 + 12u;
                    var var_r1_26 = ctx.R1;
                    uint var_r1_27 = var_r1_26;
                    AGBModern.Memory.Write32(var_r1_27, ctx.R2);
                    AGBModern.Memory.Write32(var_r1_27 + 4u, ctx.R6);
                    AGBModern.Memory.Write32(var_r1_27 + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_27, 3);
                    ctx.R1 = var_r1_26 + 12u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // At this call, R0 and R1 still point just past the last copied source and
                    // destination blocks, and R2, R3 and R5 to R7 hold words from the last copy.
                    ctx.R14 = 134373647u;
                    Funcs.PartyListMenu_CreateMenu1(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373646u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(8, 1, 2, 5, 2);
                    // The destination is the word at the base plus 148 << 2 = 592. R0 keeps 592
                    // here, because the copy below advances only R1 and R2.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 8388736u);
                    ctx.R0 = 148u;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R1 = 135123752u;
                    var var_r1_29 = ctx.R1;
                    uint var_r1_30 = var_r1_29;
                    ctx.R3 = AGBModern.Memory.Read32(var_r1_30, 3383282088u);
                    ctx.R5 = AGBModern.Memory.Read32(var_r1_30 + 4u, 3383282088u);
                    ctx.R6 = AGBModern.Memory.Read32(var_r1_30 + 8u, 3383282088u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_30, 3);
                    ctx.R1 = var_r1_29 + 12u;
                    var var_r2 = ctx.R2;
                    uint var_r2_2 = var_r2;
                    AGBModern.Memory.Write32(var_r2_2, ctx.R3);
                    AGBModern.Memory.Write32(var_r2_2 + 4u, ctx.R5);
                    AGBModern.Memory.Write32(var_r2_2 + 8u, ctx.R6);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r2_2, 3);
                    ctx.R2 = var_r2 + 12u;
                    var var_r1_31 = ctx.R1;
                    uint var_r1_32 = var_r1_31;
                    ctx.R3 = AGBModern.Memory.Read32(var_r1_32, 1747019809u);
                    ctx.R5 = AGBModern.Memory.Read32(var_r1_32 + 4u, 1747019809u);
                    ctx.R7 = AGBModern.Memory.Read32(var_r1_32 + 8u, 1747019809u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_32, 3);
                    ctx.R1 = var_r1_31 + 12u;
                    var var_r2_3 = ctx.R2;
                    uint var_r2_4 = var_r2_3;
                    AGBModern.Memory.Write32(var_r2_4, ctx.R3);
                    AGBModern.Memory.Write32(var_r2_4 + 4u, ctx.R5);
                    AGBModern.Memory.Write32(var_r2_4 + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r2_4, 3);
                    ctx.R2 = var_r2_3 + 12u;
                    // R0 becomes the word at the base plus the 592 still in R0, and R1 becomes
                    // that word plus 182 << 1 = 364. R2 is left 24 bytes past the block just
                    // written, so sub_8012CAC receives all three.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 649471670u);
                    ctx.R0 = ctx.R1 + ctx.R0;
                    ctx.R6 = 182u;
                    ctx.R6 = ctx.R6 << 1;
                    var var_r1_34 = ctx.R1;
                    uint var_r0_30 = ctx.R6;
                    uint var_r1_35 = ctx.R1 + ctx.R6;
                    ctx.N = (int)(var_r1_35) < 0;
                    ctx.Z = (var_r1_35) == 0u;
                    ctx.C = var_r1_35 < var_r1_34;
                    ctx.V = (int)((var_r1_34 ^ var_r1_35) & (var_r0_30 ^ var_r1_35)) < 0;
                    ctx.R1 = var_r1_35;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134373679u;
                    Funcs.sub_8012CAC(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373678u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                    // On this path only, the halfword at the word at the base plus 151 << 2 = 604
                    // is set to 9. Write16 stores only the low 16 bits of R1.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 12517567u);
                    ctx.R7 = 151u;
                    ctx.R7 = ctx.R7 << 2;
                    var var_r0_32 = ctx.R0;
                    uint var_r7_6 = ctx.R7;
                    uint var_r0_33 = ctx.R0 + ctx.R7;
                    ctx.C = var_r0_33 < var_r0_32;
                    ctx.V = (int)((var_r0_32 ^ var_r0_33) & (var_r7_6 ^ var_r0_33)) < 0;
                    ctx.R0 = var_r0_33;
                    uint var_r1_38 = 9u;
                    ctx.N = (int)(var_r1_38) < 0;
                    ctx.Z = (var_r1_38) == 0u;
                    ctx.R1 = var_r1_38;
                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Compares with 20, and only equality is acted on. A value above 2 that is not
                    // 20 falls to the default copy.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var var_cmp_last_r01 = ctx.R0;
                    uint var_r1_9 = 20u;
                    uint var_r0_12 = ctx.R0 - 20u;
                    ctx.N = (int)(var_r0_12) < 0;
                    ctx.Z = (var_r0_12) == 0u;
                    ctx.C = var_cmp_last_r01 >= var_r1_9;
                    ctx.V = (int)((var_cmp_last_r01 ^ var_r1_9) & (var_cmp_last_r01 ^ var_r0_12)) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134373713u;
                        // PartyListMenu_CreateMenu2 is called with R0 still holding the mode value
                        // 20, because the compare does not change R0.
                        Funcs.PartyListMenu_CreateMenu2(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373712u)) {
                            return;
                        }
                        // Same tail as the 1 and 2 path, but the first 24-byte block comes from
                        // the address loaded into R1 below. There is no halfword store of 9
                        // afterwards.
                        AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(8, 1, 2, 5, 2);
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 8388736u);
                        ctx.R0 = 148u;
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R1 = 135123776u;
                        var var_r1_39 = ctx.R1;
                        uint var_r1_40 = var_r1_39;
                        ctx.R3 = AGBModern.Memory.Read32(var_r1_40, 3383282088u);
                        ctx.R5 = AGBModern.Memory.Read32(var_r1_40 + 4u, 3383282088u);
                        ctx.R6 = AGBModern.Memory.Read32(var_r1_40 + 8u, 3383282088u);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_40, 3);
                        ctx.R1 = var_r1_39 + 12u;
                        var var_r2_5 = ctx.R2;
                        uint var_r2_6 = var_r2_5;
                        AGBModern.Memory.Write32(var_r2_6, ctx.R3);
                        AGBModern.Memory.Write32(var_r2_6 + 4u, ctx.R5);
                        AGBModern.Memory.Write32(var_r2_6 + 8u, ctx.R6);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r2_6, 3);
                        ctx.R2 = var_r2_5 + 12u;
                        var var_r1_41 = ctx.R1;
                        uint var_r1_42 = var_r1_41;
                        ctx.R3 = AGBModern.Memory.Read32(var_r1_42, 1747019809u);
                        ctx.R5 = AGBModern.Memory.Read32(var_r1_42 + 4u, 1747019809u);
                        ctx.R7 = AGBModern.Memory.Read32(var_r1_42 + 8u, 1747019809u);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_42, 3);
                        ctx.R1 = var_r1_41 + 12u;
                        var var_r2_7 = ctx.R2;
                        uint var_r2_8 = var_r2_7;
                        AGBModern.Memory.Write32(var_r2_8, ctx.R3);
                        AGBModern.Memory.Write32(var_r2_8 + 4u, ctx.R5);
                        AGBModern.Memory.Write32(var_r2_8 + 8u, ctx.R7);
                        AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r2_8, 3);
                        ctx.R2 = var_r2_7 + 12u;
                        // As before, R0 becomes the word at the base + 592 and R1 that word + 364
                        // for sub_8012CAC.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R4, 649471670u);
                        ctx.R0 = ctx.R1 + ctx.R0;
                        ctx.R6 = 182u;
                        ctx.R6 = ctx.R6 << 1;
                        var var_r1_44 = ctx.R1;
                        uint var_r0_35 = ctx.R6;
                        uint var_r1_45 = ctx.R1 + ctx.R6;
                        ctx.N = (int)(var_r1_45) < 0;
                        ctx.Z = (var_r1_45) == 0u;
                        ctx.C = var_r1_45 < var_r1_44;
                        ctx.V = (int)((var_r1_44 ^ var_r1_45) & (var_r0_35 ^ var_r1_45)) < 0;
                        ctx.R1 = var_r1_45;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134373745u;
                        Funcs.sub_8012CAC(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373744u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // The fall-through cost for a mode value other than 1, 2 or 20 is charged
                        // here, and that value then uses the default copy below.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        var_default_copy = true;
                    }
                }
            }
            // Reached for a mode value below 1 and for any value above 2 other than 20.
            if (var_default_copy) {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 2, 2, 0, 2);
                // The base moves into R8 and 544 into R9, and R4 is then reused for the source
                // address. Because of this, the code after these paths loads the base constant
                // again instead of reading R4.
                ctx.R7 = 33796792u;
                ctx.R8 = ctx.R7;
                ctx.R0 = 136u;
                ctx.R0 = ctx.R0 << 2;
                ctx.R9 = ctx.R0;
                ctx.R4 = 135123728u;
                ctx.R3 = 0u;
                ctx.R2 = 3u;
                // Same shape as the earlier loop: four passes with R2 going 3 down to -1, and R3
                // at 0, 24, 48 and 72.
                while (true) {
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R5 = ctx.R8;
                    // The destination is the word at R8 plus R3 plus 544, so the passes write at
                    // that word + 544, + 568, + 592 and + 616.
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1145652297u);
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R1 = ctx.R1 + ctx.R9;
                    // The source comes from R4, which stays fixed, so every pass copies the same
                    // 24 bytes.
                    ctx.R0 = ctx.R4;
                    var var_r0_37 = ctx.R0;
                    uint var_r0_38 = var_r0_37;
                    ctx.R5 = AGBModern.Memory.Read32(var_r0_38, 3370174688u);
                    ctx.R6 = AGBModern.Memory.Read32(var_r0_38 + 4u, 3370174688u);
                    ctx.R7 = AGBModern.Memory.Read32(var_r0_38 + 8u, 3370174688u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_38, 3);
                    ctx.R0 = var_r0_37 + 12u;
                    var var_r1_47 = ctx.R1;
                    uint var_r1_48 = var_r1_47;
                    AGBModern.Memory.Write32(var_r1_48, ctx.R5);
                    AGBModern.Memory.Write32(var_r1_48 + 4u, ctx.R6);
                    AGBModern.Memory.Write32(var_r1_48 + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_48, 3);
                    ctx.R1 = var_r1_47 + 12u;
                    var var_r0_39 = ctx.R0;
                    uint var_r0_40 = var_r0_39;
                    ctx.R5 = AGBModern.Memory.Read32(var_r0_40, 857223960u);
                    ctx.R6 = AGBModern.Memory.Read32(var_r0_40 + 4u, 857223960u);
                    ctx.R7 = AGBModern.Memory.Read32(var_r0_40 + 8u, 857223960u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r0_40, 3);
                    ctx.R0 = var_r0_39 + 12u;
                    var var_r1_49 = ctx.R1;
                    uint var_r1_50 = var_r1_49;
                    AGBModern.Memory.Write32(var_r1_50, ctx.R5);
                    AGBModern.Memory.Write32(var_r1_50 + 4u, ctx.R6);
                    AGBModern.Memory.Write32(var_r1_50 + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r1_50, 3);
                    ctx.R1 = var_r1_49 + 12u;
                    // The exit test is the same as in the other loop: it leaves once R2 - 0 is
                    // negative in the signed sense.
                    ctx.R3 = ctx.R3 + 24u;
                    ctx.R2 = ctx.R2 - 1u;
                    var var_cmp_last_r23 = ctx.R2;
                    uint var_r1_51 = 0u;
                    uint var_r0_41 = ctx.R2 - var_r1_51;
                    ctx.N = (int)(var_r0_41) < 0;
                    ctx.Z = (var_r0_41) == 0u;
                    ctx.C = var_cmp_last_r23 >= var_r1_51;
                    ctx.V = (int)((var_cmp_last_r23 ^ var_r1_51) & (var_cmp_last_r23 ^ var_r0_41)) < 0;
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // All three paths meet here, whichever copies or menu calls ran.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134373799u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373798u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            // The base is taken as a constant again because the default path replaced R4. R0
            // becomes the word at the base plus 544.
            ctx.R0 = 33796792u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 11927734u);
            ctx.R6 = 136u;
            ctx.R6 = ctx.R6 << 2;
            var var_r0_43 = ctx.R0;
            uint var_r6_5 = ctx.R6;
            uint var_r0_44 = ctx.R0 + ctx.R6;
            ctx.C = var_r0_44 < var_r0_43;
            ctx.V = (int)((var_r0_43 ^ var_r0_44) & (var_r6_5 ^ var_r0_44)) < 0;
            ctx.R0 = var_r0_44;
            // ShowWindows is called with R0 at that word + 544 and with R1 and R2 both 1.
            ctx.R1 = 1u;
            uint var_r1_52 = 1u;
            ctx.N = (int)(var_r1_52) < 0;
            ctx.Z = (var_r1_52) == 0u;
            ctx.R2 = var_r1_52;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134373817u;
            Funcs.ShowWindows(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134373816u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Pops the second frame, i.e. the three saved words in R3 to R5, and moves them back
            // into R8 to R10, in reverse order to the prologue.
            uint var_r13_7 = ctx.R13;
            uint var_r13_8 = var_r13_7;
            ctx.R3 = AGBModern.Memory.Read32(var_r13_8, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(var_r13_8 + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(var_r13_8 + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r13_8, 3);
            ctx.R13 = var_r13_7 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint var_r13_9 = ctx.R13;
            uint var_r13_10 = var_r13_9;
            // Restores R4 to R7 from the first frame, so R4 gets back its entry value and no
            // longer holds the base set above.
            ctx.R4 = AGBModern.Memory.Read32(var_r13_10, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(var_r13_10 + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(var_r13_10 + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(var_r13_10 + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(var_r13_10, 4);
            ctx.R13 = var_r13_9 + 16u;
            uint var_r13_11 = ctx.R13;
            uint var_r13_12 = var_r13_11;
            // Pops the saved R14 into R0, which brings R13 back to its entry value, 32 bytes above
            // its lowest point.
            ctx.R0 = AGBModern.Memory.Read32(var_r13_12, 0u);
            ctx.R13 = var_r13_11 + 4u;
            uint var_r0_46 = ctx.R0;
            // JumpCycles charges the return by its target, with bit 0 of the address passed as a
            // separate mode flag.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(var_r0_46, (var_r0_46 & 1u) != 0u);
            // If the popped address matches the entry return address apart from bit 0, the method
            // simply returns to its C# caller. Otherwise the stack slot has been changed: a target
            // inside this routine's own address range throws JumpError, and any other target
            // continues through IndirectJump.
            if ((var_r0_46 & ~1u) != var_r14) {
                if ((var_r0_46 & ~1u) >= 134373518u && (var_r0_46 & ~1u) <= 134373839u) {
                    throw LibRecomp.Recomp.JumpError("sub_802608C", 134373828u, var_r0_46);
                }
                LibRecomp.Recomp.IndirectJump(ctx, var_r0_46);
            }
        }
    }
}
