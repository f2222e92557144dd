/*
 * Three guest Thumb routines run against a RecompContext register file and share the word at
 * 0x0203B234, which holds a pointer to a block of state. sub_801B72C passes a nonzero pointer to
 * MemoryFree and then clears the word. sub_801B748 stores its R0 argument at offset 4 of that
 * block and then calls sub_801B760 and sub_801B874 in that order, so sub_801B760 reads the new
 * value. sub_801B760 turns that value into an index into a 15-entry jump table at 0x0801B784 and
 * runs one of several window set-up paths on the block. Each routine charges cycles to Scheduler
 * as it runs, saves registers on the guest stack, and returns by popping the saved link register
 * and comparing it with the caller's return address.
 */
using LibRecomp;
using CPU = LibRecomp.Recomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Clears the pointer word at 0x0203B234 after handing a nonzero value to MemoryFree; when
        /// the word is zero it only builds and tears down its stack frame. On exit R0 holds the
        /// popped return address rather than a result, and R4 is back to the caller's value.
        /// </summary>
        public static void sub_801B72C(RecompContext ctx)
        {
            // Preserve caller's return target before any bl in this function may clobber LR
            var return_address = ctx.R14 & ~1u;
            // The entry cost is charged first, and the pending-event check that follows lets
            // HandleEvents run before any guest memory is touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2/* 2I + S + NS + N */, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var temp_r13 = ctx.R13;
            // This mimics STMDB: R4 lands 8 bytes below the old stack pointer and LR lands 4 below
            // it, the same order in which the epilogue pops them back.
            Memory.Write32(temp_r13 - 8, (uint)(ctx.R4));
            Memory.Write32(temp_r13 - 4, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13 - 8, 2); /* STMDB sp!, r4, r14 */
            // The stack pointer moves only after both writes, so both stores use the old value
            // captured in temp_r13.
            ctx.R13 = temp_r13 - 8;
            // R4 keeps this address across the MemoryFree call, and the later store of zero
            // expects the callee to leave it unchanged.
            ctx.R4 = (uint)(0x0203B234);
            ctx.R0 = Loads.Word(ctx.R4, 0xD003D003);
            var temp_r0 = ctx.R0;
            // In a compare with zero, C is always true because every uint is >= 0, and V is always
            // false because temp_r0 ^ temp_cmp is 0. Only Z decides the branch below.
            var temp_cmp = unchecked(temp_r0 - 0u);
            ctx.N = unchecked((int)temp_cmp) < 0; /* CMP r0, #0 */
            ctx.Z = temp_cmp == 0u; /* CMP r0, #0 */
            ctx.C = temp_r0 >= 0u; /* CMP r0, #0 */
            ctx.V = unchecked((int)((temp_r0 ^ 0u) & (temp_r0 ^ temp_cmp))) < 0; /* CMP r0, #0 */
            // A zero word means there is nothing to pass on, so this path only charges its fetch
            // cost and goes straight to the epilogue.
            if (ctx.Z) // BEQ
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // LR gets the address after the call with bit 0 set to mark Thumb state. The
                // resume check below uses the same address with that bit cleared, so 0x0801B73B
                // becomes 0x0801B73A.
                ctx.R14 = (uint)(0x0801B73B); /* MemoryFree */
                Funcs.MemoryFree(ctx);
                // If an unwind is under way and cannot resume at this call's return point, the
                // method returns at once and skips everything after it, including the epilogue's
                // stack pops.
                if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B73A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // MOVS sets N false and Z true here; C and V keep the values from the earlier
                // compare.
                ctx.R0 = 0; /* MOVS r0, #0 */
                ctx.N = (unchecked((int)0) < 0); /* MOVS r0 */
                ctx.Z = (0 == 0); /* MOVS r0 */
                // Storing zero through R4 clears the pointer word, so a later call to this routine
                // finds zero and skips MemoryFree.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            // The epilogue pops R4 first and then the saved LR into R0, advancing the stack
            // pointer by 4 each time, which undoes the 8-byte push.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1/* 2I + LNS */);
            var temp_r135 = ctx.R13;
            ctx.R4 = Memory.Read32(temp_r135, 0x47004700);
            ctx.R13 = temp_r135 + 4;
            var temp_r136 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_r136, 0xB234B234);
            ctx.R13 = temp_r136 + 4;
            uint temp_r140 = ctx.R0;
            // JumpCycles receives the target and a flag for whether bit 0 is set, the Thumb marker
            // of a BX target.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r140, (ctx.R0 & 1) != 0);
            // If the popped address matches the caller's return address (ignoring bit 0), a plain
            // C# return is enough; otherwise the target is checked and dispatched below.
            if ((ctx.R0 & ~1u) != return_address)
            {
                // The unsigned subtraction wraps addresses below 0x0801B72E to large values, so
                // one compare covers the range 0x0801B72E up to but not including 0x0801B748
                // (0x0801B72E + 0x1A). A target inside this routine's own body raises JumpError,
                // and any other target goes through IndirectJump.
                if ((ctx.R0 & ~1u) - 0x0801B72E < 0x1A) throw Recomp.JumpError("sub_801B72C", 0x0801B742, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            };
        }
        /// <summary>
        /// Stores the incoming R0 at offset 4 of the block that 0x0203B234 points to, then calls
        /// sub_801B760, which reads that same offset to pick its jump-table entry, and then calls
        /// sub_801B874. Only LR is pushed, so the frame is 4 bytes.
        /// </summary>
        public static void sub_801B748(RecompContext ctx)
        {
            // Preserve caller's return target before any bl in this function may clobber LR
            var return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3/* I + 2NS + N */, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, (uint)(ctx.R14)); /* push lr */
            ctx.R13 -= 4;
            ctx.R1 = (uint)(0x0203B234);
            // R1 is replaced by the pointer loaded from the word, so the store below targets
            // pointer + 4 rather than 0x0203B238.
            ctx.R1 = Loads.Word(ctx.R1, 0xF000F000);
            // The stored value is the caller's R0 unchanged; sub_801B760 subtracts 1 from it and
            // dispatches only when the result is 0 to 14, that is, for stored values 1 to 15.
            Memory.Write32((uint)(ctx.R1 + 4), (uint)(ctx.R0));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(0x0801B755); /* sub_801B760 */
            Funcs.sub_801B760(ctx);
            // Each call has its own resume check at its even return address, so an unwind that
            // cannot resume at 0x0801B754 stops before sub_801B874 runs.
            if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B754)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = (uint)(0x0801B759); /* sub_801B874 */
            Funcs.sub_801B874(ctx);
            if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B758)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1/* LS */);
            var temp_r137 = ctx.R13;
            // The single pop reads the saved LR into R0 and restores the stack pointer to its
            // value on entry.
            ctx.R0 = Memory.Read32(temp_r137, 0xB234B234);
            ctx.R13 = temp_r137 + 4;
            uint temp_r142 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r142, (ctx.R0 & 1) != 0);
            // A matching return address ends with a plain C# return; any other target is checked
            // against this routine's body first.
            if ((ctx.R0 & ~1u) != return_address)
            {
                // The guarded range runs from 0x0801B74A up to but not including 0x0801B760
                // (0x0801B74A + 0x16); a target inside it raises JumpError, and any other target
                // goes through IndirectJump.
                if ((ctx.R0 & ~1u) - 0x0801B74A < 0x16) throw Recomp.JumpError("sub_801B748", 0x0801B75A, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            };
        }
        /// <summary>
        /// Reads the value at offset 4 of the pointed-to block and subtracts 1. When the result is
        /// 0 to 14 it dispatches through the jump table; any other value, including a stored 0 that
        /// wraps to 0xFFFFFFFF, goes straight to the epilogue. The table paths call
        /// RestoreSavedWindows, copy fixed 24-byte blocks into the state, call
        /// ResetUnusedInputStruct and then ShowWindows, reaching the block through the pointer
        /// re-read from 0x0203B234.
        /// </summary>
        public static void sub_801B760(RecompContext ctx)
        {
            // Preserve caller's return target before any bl in this function may clobber LR
            var return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 3/* 3I + 2S + NS + N */, 0u);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            var temp_r13 = ctx.R13;
            // This saves R4-R7 and LR in 20 bytes, with R4 at the lowest address, matching the
            // four-register pop and the single pop at the end.
            Memory.Write32(temp_r13 - 20, (uint)(ctx.R4));
            Memory.Write32(temp_r13 - 16, (uint)(ctx.R5));
            Memory.Write32(temp_r13 - 12, (uint)(ctx.R6));
            Memory.Write32(temp_r13 - 8, (uint)(ctx.R7));
            Memory.Write32(temp_r13 - 4, (uint)(ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13 - 20, 5); /* STMDB sp!, r4-r7, r14 */
            ctx.R13 = temp_r13 - 20;
            ctx.R0 = (uint)(0x0203B234);
            ctx.R1 = Loads.Word(ctx.R0, 0x39013901);
            ctx.R1 = Loads.Word((uint)(ctx.R1 + 4), 0x1C041C04);
            // For example, a stored value of 3 becomes index 2. A stored 0 becomes 0xFFFFFFFF,
            // which the unsigned test below rejects.
            ctx.R1 = unchecked(ctx.R1 - 1u); /* SUBS r1, #1 */
            // R4 keeps 0x0203B234 for the table cases, two of which read the pointer through R4
            // without reloading the address.
            ctx.R4 = (uint)(ctx.R0);
            var temp_r1 = ctx.R1;
            var temp_cmp = unchecked(temp_r1 - 14u);
            ctx.N = unchecked((int)temp_cmp) < 0; /* CMP r1, #14 */
            ctx.Z = temp_cmp == 0u; /* CMP r1, #14 */
            ctx.C = temp_r1 >= 14u; /* CMP r1, #14 */
            ctx.V = unchecked((int)((temp_r1 ^ 14u) & (temp_r1 ^ temp_cmp))) < 0; /* CMP r1, #14 */
            // BLS is unsigned lower-or-same, meaning C is clear or Z is set, so indexes 0 to 14
            // take the table and every larger unsigned value falls through.
            if (!ctx.C || ctx.Z) // BLS
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                #region jump table
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2/* I + 2S + N */);
                // Each table entry is 4 bytes, so index 2 reads the word at 0x0801B784 + 8 =
                // 0x0801B78C.
                ctx.R0 = ctx.R1 << (int)(2);
                ctx.R1 = (uint)(0x0801B784);
                var temp_table_offset = ctx.R0;
                var temp_table_base = ctx.R1;
                var temp_table_entry = unchecked(temp_table_offset + temp_table_base);
                ctx.N = unchecked((int)temp_table_entry) < 0; /* ADDS r0, r0, r1 */
                ctx.Z = temp_table_entry == 0u;
                ctx.C = temp_table_entry < temp_table_offset;
                ctx.V = unchecked((int)((temp_table_offset ^ temp_table_entry) & (temp_table_base ^ temp_table_entry))) < 0;
                ctx.R0 = temp_table_entry;
                ctx.R0 = Loads.Word(ctx.R0, 0xB234B234);
                // The entry's value, not the index, picks the switch case, so several indexes can
                // share one case.
                var jump_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // show_windows marks the first two cases, which share one trailing ShowWindows
                // call; the third case makes its own call and leaves the flag false.
                var show_windows = false;
                // Bit 0 is masked off so that entries marked with the Thumb bit still match the
                // even case labels.
                switch (jump_target & ~1u)
                {
                    // Restores windows from pointer + 244, fills four 24-byte slots starting at
                    // that offset from one fixed source, resets input, and then reaches the shared
                    // ShowWindows call with the reloaded pointer.
                    case 0x0801B7C0:
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        // This case reloads R4 itself instead of relying on the value set before
                        // the dispatch.
                        ctx.R4 = (uint)(0x0203B234);
                        ctx.R0 = Loads.Word(ctx.R4, 0xF7EAF7EA);
                        var temp_r0_first = ctx.R0;
                        // R0 = pointer + 0xF4 (244) is the argument to RestoreSavedWindows; the
                        // same offset is later passed to ShowWindows.
                        var temp_sum_first = unchecked(temp_r0_first + 244u);
                        ctx.N = unchecked((int)temp_sum_first) < 0; /* ADDS r0, #0xF4 */
                        ctx.Z = temp_sum_first == 0u;
                        ctx.C = temp_sum_first < temp_r0_first;
                        ctx.V = unchecked((int)((temp_r0_first ^ temp_sum_first) & (244u ^ temp_sum_first))) < 0;
                        ctx.R0 = temp_sum_first;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B7CB); /* RestoreSavedWindows */
                        Funcs.RestoreSavedWindows(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B7CA)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1/* LNS */);
                        // R12 keeps the word's address so that R4 can hold the source address
                        // 0x080DBA58 during the loop. R3 is the byte offset into the destination
                        // and R2 is the down-counter.
                        ctx.R12 = (uint)(ctx.R4);
                        ctx.R4 = 0x080DBA58;
                        ctx.R3 = 0;
                        ctx.R2 = 3;
                        // R2 starts at 3 and the loop repeats while the decremented R2 is still >=
                        // 0, so it makes four passes, with R2 becoming 2, 1, 0 and -1 and R3
                        // taking 0, 24, 48 and 72. R0 is reset from R4 at the top of each pass, so
                        // every pass copies the same 24 bytes from 0x080DBA58 to pointer + 244 +
                        // R3, for 96 bytes in all.
                        while (true) // Loop 4
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2/* 3(L + NS) */);
                            // The event check sits inside the loop, so pending events can run
                            // between passes.
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            ctx.R0 = (uint)(ctx.R12);
                            // The pointer is reloaded from the word through R12 on each pass, and
                            // the destination moves only through R3.
                            ctx.R1 = Loads.Word(ctx.R0, 0x31F431F4);
                            ctx.R1 = ctx.R1 + ctx.R3;
                            ctx.R1 = ctx.R1 + 244;
                            ctx.R0 = (uint)(ctx.R4);
                            var temp_r149 = ctx.R0;
                            ctx.R5 = Memory.Read32(temp_r149, 0xC8E0C8E0);
                            ctx.R6 = Memory.Read32(temp_r149 + 4, 0xC8E0C8E0);
                            ctx.R7 = Memory.Read32(temp_r149 + 8, 0xC8E0C8E0);
                            // Two LDMIA/STMIA pairs of three words move 24 bytes per pass; each
                            // LDMIA advances R0 by 12 and each STMIA advances R1 by 12.
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r149, 3); /* LDMIA r0!, r5-r7; L + (n - 1) S + N */
                            ctx.R0 = temp_r149 + 12;
                            var temp_r1151 = ctx.R1;
                            Memory.Write32(temp_r1151, ctx.R5);
                            Memory.Write32(temp_r1151 + 4, ctx.R6);
                            Memory.Write32(temp_r1151 + 8, ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r1151, 3); /* STMIA r1!, r5-r7; 2S + NS */
                            ctx.R1 = temp_r1151 + 12;
                            var temp_r152 = ctx.R0;
                            ctx.R5 = Memory.Read32(temp_r152, 0x33183318);
                            ctx.R6 = Memory.Read32(temp_r152 + 4, 0x33183318);
                            ctx.R7 = Memory.Read32(temp_r152 + 8, 0x33183318);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r152, 3); /* LDMIA r0!, r5-r7; L + (n - 1) S + N */
                            ctx.R0 = temp_r152 + 12;
                            var temp_r153 = ctx.R1;
                            Memory.Write32(temp_r153, ctx.R5);
                            Memory.Write32(temp_r153 + 4, ctx.R6);
                            Memory.Write32(temp_r153 + 8, ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r153, 3); /* STMIA r1!, r5-r7; 2S + NS */
                            ctx.R1 = temp_r153 + 12;
                            ctx.R3 = unchecked(ctx.R3 + 24u); /* ADDS r3, #0x18 */
                            ctx.R2 = unchecked(ctx.R2 - 1u); /* SUBS r2, #1 */
                            var temp_r2 = ctx.R2;
                            var temp_cmp_r2 = unchecked(temp_r2 - 0u);
                            ctx.N = unchecked((int)temp_cmp_r2) < 0; /* CMP r2, #0 */
                            ctx.Z = temp_cmp_r2 == 0u; /* CMP r2, #0 */
                            ctx.C = temp_r2 >= 0u; /* CMP r2, #0 */
                            ctx.V = unchecked((int)((temp_r2 ^ 0u) & (temp_r2 ^ temp_cmp_r2))) < 0; /* CMP r2, #0 */
                            // V from a compare with zero is always false, so this exit is taken
                            // exactly when N is set. When R2 = 0, N is false and the loop runs
                            // again; when R2 = 0xFFFFFFFF, N is true and the loop ends.
                            if (ctx.N != ctx.V) // BGE
                            {
                                break; // EXIT
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B7F1); /* ResetUnusedInputStruct */
                        // ResetUnusedInputStruct runs only after all four copies are done.
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B7F0)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1/* N + 2LS */);
                        ctx.R0 = (uint)(0x0203B234);
                        // R0 reloads the pointer, and the shared tail adds 244 to it before
                        // calling ShowWindows.
                        ctx.R0 = Loads.Word(ctx.R0, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        show_windows = true;
                        break;
                    }
                    // Restores windows at pointer + 244 and calls sub_801BB5C. It then copies 24
                    // bytes from 0x080DBA70 to pointer + 292, calls sub_8012CAC with R0 = pointer
                    // + 292 and R1 = pointer + 204, resets input, and joins the shared ShowWindows
                    // call.
                    case 0x0801B800:
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1/* L NS */);
                        // R4 still holds 0x0203B234 from before the dispatch. The later reads
                        // through R4 in this case also expect the calls in between to leave it
                        // unchanged.
                        ctx.R0 = Loads.Word(ctx.R4, 0xF7EAF7EA);
                        var temp_r0_second = ctx.R0;
                        var temp_sum_second = unchecked(temp_r0_second + 244u);
                        ctx.N = unchecked((int)temp_sum_second) < 0; /* ADDS r0, #0xF4 */
                        ctx.Z = temp_sum_second == 0u;
                        ctx.C = temp_sum_second < temp_r0_second;
                        ctx.V = unchecked((int)((temp_r0_second ^ temp_sum_second) & (244u ^ temp_sum_second))) < 0;
                        ctx.R0 = temp_sum_second;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B809); /* RestoreSavedWindows */
                        Funcs.RestoreSavedWindows(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B808)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B80D); /* sub_801BB5C */
                        Funcs.sub_801BB5C(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B80C)) { return; }
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2/* 4S + I + 2N */);
                        ctx.R2 = Loads.Word(ctx.R4, 0x00400040);
                        // 146 << 1 = 292. R0 keeps this offset through the copy, which touches
                        // only R1-R3 and R5-R7, so the later add gives pointer + 292 again.
                        ctx.R0 = 146 << 1;
                        ctx.R2 = unchecked(ctx.R2 + ctx.R0);
                        ctx.R1 = (uint)(0x080DBA70);
                        var temp_r156 = ctx.R1;
                        ctx.R3 = Memory.Read32(temp_r156, 0xC9A8C9A8);
                        ctx.R5 = Memory.Read32(temp_r156 + 4, 0xC9A8C9A8);
                        ctx.R6 = Memory.Read32(temp_r156 + 8, 0xC9A8C9A8);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r156, 3); /* LDMIA r1!, r3 r5 r6; L + (n - 1) S + N */
                        ctx.R1 = temp_r156 + 12;
                        var temp_r157 = ctx.R2;
                        Memory.Write32(temp_r157, ctx.R3);
                        Memory.Write32(temp_r157 + 4, ctx.R5);
                        Memory.Write32(temp_r157 + 8, ctx.R6);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r157, 3); /* STMIA r2!, r3 r5 r6; 2S + NS */
                        ctx.R2 = temp_r157 + 12;
                        var temp_r158 = ctx.R1;
                        ctx.R3 = Memory.Read32(temp_r158, 0x68216821);
                        ctx.R5 = Memory.Read32(temp_r158 + 4, 0x68216821);
                        ctx.R7 = Memory.Read32(temp_r158 + 8, 0x68216821);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r158, 3); /* LDMIA r1!, r3 r5 r7; L + (n - 1) S + N */
                        ctx.R1 = temp_r158 + 12;
                        var temp_r159 = ctx.R2;
                        Memory.Write32(temp_r159, ctx.R3);
                        Memory.Write32(temp_r159 + 4, ctx.R5);
                        Memory.Write32(temp_r159 + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r159, 3); /* STMIA r2!, r3 r5 r7; 2S + NS */
                        ctx.R2 = temp_r159 + 12;
                        ctx.R1 = Loads.Word(ctx.R4, 0x31CC31CC);
                        // R0 becomes pointer + 292, the copy's destination, and R1 then becomes
                        // pointer + 204 (0xCC); these are the two arguments to sub_8012CAC.
                        ctx.R0 = unchecked(ctx.R1 + ctx.R0);
                        var temp_r1_second = ctx.R1;
                        var temp_sum_r1 = unchecked(temp_r1_second + 204u);
                        ctx.N = unchecked((int)temp_sum_r1) < 0; /* ADDS r1, #0xCC */
                        ctx.Z = temp_sum_r1 == 0u;
                        ctx.C = temp_sum_r1 < temp_r1_second;
                        ctx.V = unchecked((int)((temp_r1_second ^ temp_sum_r1) & (204u ^ temp_sum_r1))) < 0;
                        ctx.R1 = temp_sum_r1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B829); /* sub_8012CAC */
                        Funcs.sub_8012CAC(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B828)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B82D); /* ResetUnusedInputStruct */
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B82C)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1/* N */);
                        // The reloaded pointer becomes pointer + 244 in the shared tail.
                        ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
                        show_windows = true;
                        break;
                    }
                    // Restores windows at pointer + 244, copies 24 bytes from 0x080DBA88 to
                    // pointer + 268 (134 << 1), and resets input. It then calls ShowWindows itself
                    // with pointer + 244, 1 and 1, and because show_windows stays false the shared
                    // call is not repeated.
                    case 0x0801B840:
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1/* L NS */);
                        ctx.R0 = Loads.Word(ctx.R4, 0xF7EAF7EA);
                        var temp_r0_third = ctx.R0;
                        var temp_sum_third = unchecked(temp_r0_third + 244u);
                        ctx.N = unchecked((int)temp_sum_third) < 0; /* ADDS r0, #0xF4 */
                        ctx.Z = temp_sum_third == 0u;
                        ctx.C = temp_sum_third < temp_r0_third;
                        ctx.V = unchecked((int)((temp_r0_third ^ temp_sum_third) & (244u ^ temp_sum_third))) < 0;
                        ctx.R0 = temp_sum_third;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B849); /* RestoreSavedWindows */
                        Funcs.RestoreSavedWindows(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B848)) { return; }
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 4, 2);
                        ctx.R1 = Loads.Word(ctx.R4, 0x00760076);
                        ctx.R6 = 134 << 1;
                        var temp_r1_third = ctx.R1;
                        var temp_r6_third = ctx.R6;
                        var temp_sum_r1_third = unchecked(temp_r1_third + temp_r6_third);
                        ctx.N = unchecked((int)temp_sum_r1_third) < 0; /* ADDS r1, r1, r6 */
                        ctx.Z = temp_sum_r1_third == 0u;
                        ctx.C = temp_sum_r1_third < temp_r1_third;
                        ctx.V = unchecked((int)((temp_r1_third ^ temp_sum_r1_third) & (temp_r6_third ^ temp_sum_r1_third))) < 0;
                        ctx.R1 = temp_sum_r1_third;
                        ctx.R0 = (uint)(0x080DBA88);
                        var temp_r170 = ctx.R0;
                        ctx.R2 = Memory.Read32(temp_r170, 0xC8E0C8E0);
                        ctx.R3 = Memory.Read32(temp_r170 + 4, 0xC8E0C8E0);
                        ctx.R7 = Memory.Read32(temp_r170 + 8, 0xC8E0C8E0);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r170, 3); /* LDMIA r0!, r2 r3 r7; L + (n - 1) S + N */
                        ctx.R0 = temp_r170 + 12;
                        var temp_r171 = ctx.R1;
                        Memory.Write32(temp_r171, ctx.R2);
                        Memory.Write32(temp_r171 + 4, ctx.R3);
                        Memory.Write32(temp_r171 + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r171, 3); /* STMIA r1!, r2 r3 r7; 2S + NS */
                        ctx.R1 = temp_r171 + 12;
                        var temp_r172 = ctx.R0;
                        ctx.R5 = Memory.Read32(temp_r172, 0xF7E9F7E9);
                        ctx.R6 = Memory.Read32(temp_r172 + 4, 0xF7E9F7E9);
                        ctx.R7 = Memory.Read32(temp_r172 + 8, 0xF7E9F7E9);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r172, 3); /* LDMIA r0!, r5-r7; L + (n - 1) S + N */
                        ctx.R0 = temp_r172 + 12;
                        var temp_r173 = ctx.R1;
                        Memory.Write32(temp_r173, ctx.R5);
                        Memory.Write32(temp_r173 + 4, ctx.R6);
                        Memory.Write32(temp_r173 + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r173, 3); /* STMIA r1!, r5-r7; 2S + NS */
                        ctx.R1 = temp_r173 + 12;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B85F); /* ResetUnusedInputStruct */
                        Funcs.ResetUnusedInputStruct(ctx);
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B85E)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x21012101);
                        var temp_r0_show_third = ctx.R0;
                        var temp_sum_show_third = unchecked(temp_r0_show_third + 244u);
                        // Only C and V come from the ADDS here. N and Z are then set by the move
                        // of 1, which makes both false.
                        ctx.C = temp_sum_show_third < temp_r0_show_third; /* ADDS r0, #0xF4 */
                        ctx.V = unchecked((int)((temp_r0_show_third ^ temp_sum_show_third) & (244u ^ temp_sum_show_third))) < 0; /* ADDS r0, #0xF4 */
                        ctx.R0 = temp_sum_show_third;
                        ctx.R1 = 1;
                        ctx.N = (unchecked((int)1) < 0); /* MOVS r2 */
                        ctx.Z = (1 == 0); /* MOVS r2 */
                        ctx.R2 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = (uint)(0x0801B86B); /* ShowWindows */
                        Funcs.ShowWindows(ctx);
                        // The return address 0x0801B86A equals the fourth case label, so after
                        // this call control reaches the epilogue just as that case does.
                        if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B86A)) { return; }
                        break;
                    }
                    // An entry pointing at 0x0801B86A runs no code and goes directly to the
                    // epilogue.
                    case 0x0801B86A:
                        break;
                    default:
                        // Any other entry value raises SwitchError, naming this routine and the
                        // dispatch address.
                        throw Recomp.SwitchError("sub_801B760", 0x0801B77A, jump_target);
                }
                // This is the shared tail of the first two cases. R0 holds the pointer loaded by
                // the case and becomes pointer + 244, and R1 and R2 are set to 1 as the other
                // ShowWindows arguments.
                if (show_windows)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    var temp_r0_show = ctx.R0;
                    var temp_sum_show = unchecked(temp_r0_show + 244u);
                    ctx.C = temp_sum_show < temp_r0_show; /* ADDS r0, #0xF4 */
                    ctx.V = unchecked((int)((temp_r0_show ^ temp_sum_show) & (244u ^ temp_sum_show))) < 0; /* ADDS r0, #0xF4 */
                    ctx.R0 = temp_sum_show;
                    ctx.R1 = 1;
                    ctx.N = (unchecked((int)1) < 0); /* MOVS r2 */
                    ctx.Z = (1 == 0); /* MOVS r2 */
                    ctx.R2 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)(0x0801B839); /* ShowWindows */
                    Funcs.ShowWindows(ctx);
                    if (CPU.IsUnwinding && !CPU.TryResumeAt(0x0801B838)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                #endregion
            }
            else
            {
                // An index above 14 only charges the fetch cycles of the untaken branch and
                // reaches the epilogue with the block untouched.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            #region epilogue
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1/* 2I + LNS */);
            var temp_r160 = ctx.R13;
            // The epilogue restores the caller's R4-R7 from 16 bytes and then pops the saved LR
            // into R0, undoing the 20-byte push.
            ctx.R4 = Memory.Read32(temp_r160, 0x47004700);
            ctx.R5 = Memory.Read32(temp_r160 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(temp_r160 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(temp_r160 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r160, 4); /* LDMIA sp!, r4-r7; L + (n - 1) S + N */
            ctx.R13 = temp_r160 + 16;
            var temp_r161 = ctx.R13;
            ctx.R0 = Memory.Read32(temp_r161, 0xBA88BA88);
            ctx.R13 = temp_r161 + 4;
            uint temp_r165 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r165, (ctx.R0 & 1) != 0);
            // A matching return address ends with a plain C# return; any other target is checked
            // against this routine's body first.
            if ((ctx.R0 & ~1u) != return_address)
            {
                // The guarded range runs from 0x0801B762 up to but not including 0x0801B874
                // (0x0801B762 + 0x112); a target inside it raises JumpError, and any other target
                // goes through IndirectJump.
                if ((ctx.R0 & ~1u) - 0x0801B762 < 0x112) throw Recomp.JumpError("sub_801B760", 0x0801B86E, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            };
            #endregion
        }
    }
}
