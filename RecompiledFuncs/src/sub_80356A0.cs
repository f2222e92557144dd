/*
 * Runs four recompiled ARM Thumb routines that share the register context ctx and emulated memory.
 * Each one charges Scheduler.Cycles for its fetches, pushes R4 (and R5) with the return address
 * onto the emulated stack at R13, and works through Loads and Memory. Each leaves through a pop
 * that returns natively only when the popped address equals the link register it entered with.
 * sub_80356A0 reads a state word and an index from the block whose pointer is stored at 0x203B344,
 * branches through a jump table, may rewrite the state, then consults GetScriptVarValue and
 * returns 0, 2 or 3 in R0. sub_8035758 and DeleteMainMenu free the block behind 0x203B344 and
 * 0x203B348 respectively and zero that pointer, while InitMainMenu allocates and zero-fills the
 * 0x203B348 block only when its pointer is zero, then resets fixed fields in it.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Picks a branch from the state word at offset 0 of the block pointed to by 0x203B344,
        /// compares a halfword table entry against the halfword at 0x20255F0, may set a new state
        /// of 1, 2, 3 or 4, and returns 0, 2 or 3 in R0.
        /// </summary>
        public static void sub_80356A0(RecompContext ctx) {
            // Bit 0 is cleared because Thumb return addresses carry it set, and the popped address
            // is masked the same way before the comparison at the end.
            uint saved_lr = (ctx.R14 & ~1u);
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(5, 4, 2, 7, 1); // sub_80356A0 has instruction(s) at 0x80356A0-0x8035752
            // Pending scheduler events run before the body whenever the cycle count has reached
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); // budget: 8 cycles (sub_80356A0 function header)
            // R4 goes to SP-8 and the return address to SP-4, then SP drops by 8; the pop at the
            // end reads them back in that same order.
            uint push_base = ctx.R13;
            Memory.Write32(push_base - 8, ctx.R4);
            Memory.Write32(push_base - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base - 8, 2);
            ctx.R13 = push_base - 8;
            ctx.R0 = 0x20255F0; // 0x80356A2
            // R4 is callee-saved, so this halfword survives the later call and serves as the mask
            // in every comparison below.
            ctx.R4 = Loads.Halfword(ctx.R0, 1242057224u); // 0x80356A4
            ctx.R3 = 0x80E5990; // 0x80356A6
            ctx.R2 = 0x203B344; // 0x80356A8
            // R2 keeps the address of the pointer so the block can be reloaded later, because R1
            // is overwritten before the block is used again.
            ctx.R1 = Loads.Word(ctx.R2, 4194368u); // 0x80356AA
            // The word at offset 4 is the index, doubled into a byte offset for the halfword table
            // at 0x80E5990; index 3 reads the halfword at 0x80E5996.
            ctx.R0 = Loads.Word(ctx.R1 + 4, 415242432u); // 0x80356AC
            ctx.R0 = ctx.R0 << 1; // 0x80356AE
            ctx.R0 = ctx.R0 + ctx.R3; // 0x80356B0
            ctx.R3 = Loads.Halfword(ctx.R0, 671361028u); // 0x80356B2
            // R0 now holds the state word at offset 0 of the block, which selects the jump-table
            // entry.
            ctx.R0 = Loads.Word(ctx.R1, 3627866172u); // 0x80356B4
            {   // 0x80356B6
                // cmp r0, #0x4
                var diff = ctx.R0 - 4; // 0x80356B6
                ctx.Z = diff == 0; // 0x80356B6
                ctx.C = ctx.R0 >= 4; // 0x80356B6
                ctx.V = (((ctx.R0 ^ 4) & (ctx.R0 ^ diff)) >> 31) != 0; // 0x80356B6
            }
            // C set with Z clear means an unsigned R0 greater than 4. State 5 gives diff 1, C
            // true, Z false, so it skips the table and goes straight to the GetScriptVarValue
            // check; state 4 sets Z and uses the table.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each jump-table entry is 4 bytes starting at 0x80356D4, so state 2 loads the
                // target word at 0x80356DC.
                ctx.R0 = ctx.R0 << 2; // 0x80356BA
                ctx.R1 = 0x80356D4; // 0x80356BC
                {   // 0x80356BE
                    // add r0, r1
                    var lhs = ctx.R0;
                    var rhs = ctx.R1;
                    var sum = lhs + rhs;
                    ctx.C = sum < lhs; // 0x80356BE
                    ctx.V = (((lhs ^ sum) & (rhs ^ sum)) >> 31) != 0; // 0x80356BE
                    ctx.R0 = sum; // 0x80356BE
                }
                ctx.R0 = Loads.Word(ctx.R0, 1441814000u); // 0x80356C0
                {   // 0x80356C2
                    // mov pc, r0
                    var target = ctx.R0 & ~1u; // 0x80356C2
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    switch (target) { // 0x80356C2
                        // In this branch the table halfword in R3 is compared with the mask in R4.
                        case 0x80356E8: // 0x80356E8
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {   // 0x80356E8
                                var lhs = ctx.R3;
                                var rhs = 0u;
                                var diff = lhs - rhs;
                                ctx.Z = diff == 0; // 0x80356E8
                                ctx.C = ctx.R3 >= 0; // 0x80356E8
                                ctx.V = (((ctx.R3 ^ 0) & (ctx.R3 ^ diff)) >> 31) != 0; // 0x80356E8
                            }
                            // A zero table entry sets state 4 and skips every other test.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                                // R1 has to be reloaded from the pointer because it was
                                // overwritten with the table base at 0x80356BC.
                                ctx.R1 = Loads.Word(ctx.R2, 1611161608u); // 0x80356EC
                                ctx.R0 = 4; // 0x80356EE
                                Memory.Write32(ctx.R1, ctx.R0); // 0x80356F0
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto _Label_8035734; // 0x80356F2
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {   // 0x80356F4
                                var lhs = ctx.R4;
                                var rhs = ctx.R3;
                                var diff = lhs - rhs;
                                ctx.Z = diff == 0; // 0x80356F4
                                ctx.C = ctx.R4 >= ctx.R3; // 0x80356F4
                                ctx.V = (((ctx.R4 ^ ctx.R3) & (ctx.R4 ^ diff)) >> 31) != 0; // 0x80356F4
                            }
                            // A table entry exactly equal to the mask sets state 2.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                                ctx.R1 = Loads.Word(ctx.R2, 1611161608u); // 0x80356F8
                                ctx.R0 = 2; // 0x80356FA
                                Memory.Write32(ctx.R1, ctx.R0); // 0x80356FC
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto _Label_8035734; // 0x80356FE
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // R3 & R4 equals R4 only when every bit of the mask is also set in the
                            // table entry. For example, mask 0x5 with entry 0x7 gives 0x5 and
                            // passes, while entry 0x6 gives 0x4 and goes to the state-3 tail.
                            ctx.R3 = ctx.R3 & ctx.R4; // 0x8035700
                            {   // 0x8035702
                                // cmp r3, r4
                                var diff = ctx.R3 - ctx.R4; // 0x8035702
                                ctx.Z = diff == 0; // 0x8035702
                                ctx.C = ctx.R3 >= ctx.R4; // 0x8035702
                                ctx.V = (((ctx.R3 ^ ctx.R4) & (ctx.R3 ^ diff)) >> 31) != 0; // 0x8035702
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto _Label_8035728; // 0x8035704
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // With all mask bits present, the index word at offset 4 decides the
                            // outcome. A nonzero index leaves the state unchanged; a zero index
                            // writes state 3 through _Label_803572A, whose R1 is already the block
                            // pointer loaded here.
                            ctx.R1 = Loads.Word(ctx.R2, 671098880u); // 0x8035706
                            ctx.R0 = Loads.Word(ctx.R1 + 4, 3507671314u); // 0x8035708
                            {   // 0x803570A
                                // cmp r0, #0
                                var diff = ctx.R0 - 0; // 0x803570A
                                ctx.Z = diff == 0; // 0x803570A
                                ctx.C = ctx.R0 >= 0; // 0x803570A
                                ctx.V = (((ctx.R0 ^ 0) & (ctx.R0 ^ diff)) >> 31) != 0; // 0x803570A
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto _Label_8035734; // 0x803570C
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto _Label_803572A; // 0x803570E
                        // In this branch a zero mask advances the index instead of testing the
                        // table entry.
                        case 0x8035710: // 0x8035710
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Only Z is updated here, straight from R4 being zero.
                            ctx.Z = ctx.R4 == 0; // 0x8035710
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 3, 1, 1);
                                // This sets state 1 and increments the index at offset 4, so the
                                // next call reads the following table entry: index 3 becomes 4 and
                                // the read moves to 0x80E5998.
                                ctx.R1 = Loads.Word(ctx.R2, 1611161608u); // 0x8035714
                                ctx.R0 = 1; // 0x8035716
                                Memory.Write32(ctx.R1, ctx.R0); // 0x8035718
                                ctx.R0 = Loads.Word(ctx.R1 + 4, 1615355976u); // 0x803571A
                                {   // 0x803571C
                                    // add r0, #0x1
                                    var lhs = ctx.R0;
                                    var rhs = 1u;
                                    var sum = lhs + rhs;
                                    ctx.C = sum < lhs; // 0x803571C
                                    ctx.V = (((lhs ^ sum) & (rhs ^ sum)) >> 31) != 0; // 0x803571C
                                    ctx.R0 = sum; // 0x803571C
                                }
                                // str r0, [r1, #0x4]
                                Memory.Write32(ctx.R1 + 4, ctx.R0); // 0x803571E
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto _Label_8035734; // 0x8035720
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // The same all-mask-bits test as above. When it passes, the state
                            // stays unchanged; when it fails, break leaves the switch and falls
                            // into _Label_8035728, which writes state 3.
                            ctx.R3 = ctx.R3 & ctx.R4; // 0x8035722
                            {   // 0x8035724
                                // cmp r3, r4
                                var diff = ctx.R3 - ctx.R4; // 0x8035724
                                ctx.Z = diff == 0; // 0x8035724
                                ctx.C = ctx.R3 >= ctx.R4; // 0x8035724
                                ctx.V = (((ctx.R3 ^ ctx.R4) & (ctx.R3 ^ diff)) >> 31) != 0; // 0x8035724
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto _Label_8035734; // 0x8035726
                            }
                            break;
                        // These targets lie outside both inline branches and are reached by
                        // jumping to the shared labels.
                        case 0x8035728:
                            goto _Label_8035728;
                        case 0x8035730:
                            goto _Label_8035730;
                        case 0x803574C:
                            goto _Label_803574C;
                        default:
                            throw Recomp.SwitchError("sub_80356A0", 0x80356C2, ctx.R0);
                    }
                    // This tail reloads the block pointer into R1 before writing state 3. Entering
                    // at _Label_803572A skips the reload, so that entry needs R1 already loaded.
                    _Label_8035728: // @0x8035728
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R2, 1611161608u); // 0x8035728
                    _Label_803572A: // @0x803572A
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 3; // 0x803572A
                    Memory.Write32(ctx.R1, ctx.R0); // 0x803572C
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _Label_8035734; // 0x803572E
                    // This table target returns 3 directly through the pop and skips the
                    // GetScriptVarValue check.
                    _Label_8035730: // @0x8035730
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // mov r0, #0x3
                        var valueR0 = 3u; // 0x8035730
                        {   // 0x8035730
                            ctx.N = ((int)valueR0) < 0; // 0x8035730
                            ctx.Z = valueR0 == 0; // 0x8035730
                        }
                        ctx.R0 = valueR0; // 0x8035730
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _LRetTrampoline_803574E; // 0x8035732
                    }
                }
            }
            // This point is reached when the state is above 4 and by every switch path except the
            // two table targets that return directly.
            _Label_8035734: // @0x8035734
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The call receives R0 = 0 and R1 = 0x39 (57).
            ctx.R0 = 0; // 0x8035734
            {
                // mov r1, #0x39
                var valueR1 = 57u; // 0x8035736
                {   // 0x8035736
                    ctx.N = ((int)valueR1) < 0; // 0x8035736
                    ctx.Z = valueR1 == 0; // 0x8035736
                }
                ctx.R1 = valueR1; // 0x8035736
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address 0x803573C gets bit 0 set, so the callee's own masked comparison
            // matches it and it returns here natively.
            uint hydra_lr17_11 = 0x803573D;
            ctx.R14 = hydra_lr17_11 | 1u;
            Funcs.GetScriptVarValue(ctx); // 0x8035738
            // If the runtime is unwinding and cannot resume at 0x803573C, the rest of this
            // function is abandoned.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803573C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {   // 0x803573C
                var lhs = ctx.R0;
                var rhs = 0u;
                var diff = lhs - rhs;
                ctx.Z = diff == 0; // 0x803573C
                ctx.C = ctx.R0 >= 0; // 0x803573C
                ctx.V = (((ctx.R0 ^ 0) & (ctx.R0 ^ diff)) >> 31) != 0; // 0x803573C
            }
            // A zero result returns 0 and does not write the state.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0, #0
                var valueR0 = 0u; // 0x8035740
                {   // 0x8035740
                    ctx.N = ((int)valueR0) < 0; // 0x8035740
                    ctx.Z = valueR0 == 0; // 0x8035740
                }
                ctx.R0 = valueR0; // 0x8035740
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _LRetTrampoline_803574E; // 0x8035742
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
            // The pointer address is reloaded because R2 is not preserved across the call under
            // the ARM calling convention. A nonzero result writes state 3 and then falls through
            // to return 2.
            ctx.R0 = 0x203B344; // 0x8035744
            ctx.R1 = Loads.Word(ctx.R0, 1611161608u); // 0x8035746
            ctx.R0 = 3; // 0x8035748
            Memory.Write32(ctx.R1, ctx.R0); // 0x803574A
            // This is also a jump-table target, in which case the function returns 2 without
            // touching the state.
            _Label_803574C: // @0x803574C
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                // mov r0, #0x2
                var valueR0 = 2u; // 0x803574C
                {   // 0x803574C
                    ctx.N = ((int)valueR0) < 0; // 0x803574C
                    ctx.Z = valueR0 == 0; // 0x803574C
                }
                ctx.R0 = valueR0; // 0x803574C
            }
            // The return address is popped into R1 rather than R0, so the result already placed in
            // R0 reaches the caller.
            _LRetTrampoline_803574E: // @0x803574E
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop_src = ctx.R13;
            ctx.R4 = Memory.Read32(pop_src, 1191724808u); // 0x803574E
            ctx.R13 = pop_src + 4;
            pop_src = ctx.R13;
            ctx.R1 = Memory.Read32(pop_src, 3007624004u); // 0x8035750
            ctx.R13 = pop_src + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // Unsigned subtraction turns this into a range test: a target in 0x80356A2 to
            // 0x8035757 throws JumpError, a target below 0x80356A2 wraps to a large value and
            // passes, and any other target goes to IndirectJump.
            if ((ctx.R1 & ~1u) == saved_lr) return;
            if (((ctx.R1 & ~1u) - 0x80356A2) < 0xB6) throw Recomp.JumpError("sub_80356A0", 0x8035752, ctx.R1);
            Recomp.IndirectJump(ctx, ctx.R1);
            return;
        }
        /// <summary>
        /// If the word at 0x203B344 is nonzero, this passes it to MemoryFree and then zeroes it, so
        /// a repeated call does nothing.
        /// </summary>
        public static void sub_8035758(RecompContext ctx) {
            uint saved_lr = (ctx.R14 & ~1u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0); // sub_8035758 has instruction(s) at 0x8035758-0x803576E
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); // budget: 2 cycles (sub_8035758 function header)
            uint push_base = ctx.R13;
            Memory.Write32(push_base - 8, ctx.R4);
            Memory.Write32(push_base - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base - 8, 2);
            ctx.R13 = push_base - 8;
            // R4 is callee-saved, so it still holds the pointer's address when the zero is stored
            // after the call.
            ctx.R4 = 0x203B344; // 0x803575A
            ctx.R0 = Loads.Word(ctx.R4, 3489910787u); // 0x803575C
            {   // 0x803575E
                // cmp r0, #0
                var diff = ctx.R0 - 0; // 0x803575E
                ctx.N = ((int)diff) < 0; // 0x803575E
                ctx.Z = diff == 0; // 0x803575E
                ctx.C = ctx.R0 >= 0; // 0x803575E
                ctx.V = (((ctx.R0 ^ 0) & (ctx.R0 ^ diff)) >> 31) != 0; // 0x803575E
            }
            // A zero pointer skips both the free and the store.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint hydra_lr0_6 = 0x8035767;
                ctx.R14 = hydra_lr0_6 | 1u;
                Funcs.MemoryFree(ctx); // 0x8035762
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035766)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // mov r0, #0
                var valueR0 = 0u; // 0x8035766
                {   // 0x8035766
                    ctx.N = ((int)valueR0) < 0; // 0x8035766
                    ctx.Z = valueR0 == 0; // 0x8035766
                }
                ctx.R0 = valueR0; // 0x8035766
                // str r0, [r4, #0]
                Memory.Write32(ctx.R4, ctx.R0); // 0x8035768
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop_src = ctx.R13;
            ctx.R4 = Memory.Read32(pop_src, 1191200512u); // 0x803576A
            ctx.R13 = pop_src + 4;
            pop_src = ctx.R13;
            // The return address is popped into R0, so R0 carries no result from this routine.
            ctx.R0 = Memory.Read32(pop_src, 3007624004u); // 0x803576C
            ctx.R13 = pop_src + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) == saved_lr) return;
            // Targets from 0x803575A up to 0x8035773, inside this routine's own body, throw
            // JumpError instead of being dispatched.
            if (((ctx.R0 & ~1u) - 0x803575A) < 0x1A) throw Recomp.JumpError("sub_8035758", 0x803576E, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
        /// <summary>
        /// Ensures the block pointed to by 0x203B348 exists, then sets its header words, a
        /// halfword, a signed word and three byte flags, calling sub_8035DA0 between the byte
        /// stores.
        /// </summary>
        public static void InitMainMenu(RecompContext ctx) {
            uint saved_lr = (ctx.R14 & ~1u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0); // InitMainMenu has instruction(s) at 0x8035774-0x80357C6
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); // budget: 2 cycles (InitMainMenu function header)
            // R4, R5 and the return address occupy SP-12, SP-8 and SP-4, and SP drops by 12.
            uint push_base = ctx.R13;
            Memory.Write32(push_base - 12, ctx.R4);
            Memory.Write32(push_base - 8, ctx.R5);
            Memory.Write32(push_base - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base - 12, 3);
            ctx.R13 = push_base - 12;
            // R5 holds the pointer's address for the whole body because it survives both calls.
            ctx.R5 = 0x203B348; // 0x8035776
            ctx.R0 = Loads.Word(ctx.R5, 3507015944u); // 0x8035778
            {   // 0x803577A
                // cmp r0, #0
                var diff = ctx.R0 - 0; // 0x803577A
                ctx.Z = diff == 0; // 0x803577A
                ctx.C = ctx.R0 >= 0; // 0x803577A
                ctx.V = (((ctx.R0 ^ 0) & (ctx.R0 ^ diff)) >> 31) != 0; // 0x803577A
            }
            // An existing block is reused without being cleared, so only the fields written below
            // are reset and all other bytes keep their old contents.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // mov r0, #0x40
                var valueR0 = 64u; // 0x803577E
                {   // 0x803577E
                    ctx.N = ((int)valueR0) < 0; // 0x803577E
                    ctx.Z = valueR0 == 0; // 0x803577E
                }
                ctx.R0 = valueR0; // 0x803577E
                // mov r1, #0x8
                var valueR1 = 8u; // 0x8035780
                {   // 0x8035780
                    ctx.N = ((int)valueR1) < 0; // 0x8035780
                    ctx.Z = valueR1 == 0; // 0x8035780
                }
                ctx.R1 = valueR1; // 0x8035780
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint hydra_lr1_12 = 0x8035787;
                ctx.R14 = hydra_lr1_12 | 1u;
                // MemoryAlloc is called with R0 = 0x40 and R1 = 8, and its result in R0 is stored
                // as the new pointer.
                Funcs.MemoryAlloc(ctx); // 0x8035782
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035786)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                // R0 still holds the new block after this store, so it becomes the destination for
                // MemoryFill8, which receives value R1 = 0 and count R2 = 0x40.
                Memory.Write32(ctx.R5, ctx.R0); // 0x8035786
                ctx.R1 = 0; // 0x8035788
                // mov r2, #0x40
                var valueR2 = 64u; // 0x803578A
                {   // 0x803578A
                    ctx.N = ((int)valueR2) < 0; // 0x803578A
                    ctx.Z = valueR2 == 0; // 0x803578A
                }
                ctx.R2 = valueR2; // 0x803578A
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint hydra_lr2_15 = 0x8035791;
                ctx.R14 = hydra_lr2_15 | 1u;
                Funcs.MemoryFill8(ctx); // 0x803578C
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8035790)) return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 7, 8, 5, 1);
            // The block is reloaded from R5 because R0 may have been changed by the calls, or was
            // never loaded when allocation was skipped. The stores below reach at most offset 63,
            // the word at +60.
            ctx.R0 = Loads.Word(ctx.R5, 1610702849u); // 0x8035790
            // 65500 is stored at offset 0, 1 at offsets 4 and 8, and then 65500 + 35 = 65535 is
            // stored as halfword 0xFFFF at offset 56.
            ctx.R1 = 65500; // 0x8035792
            Memory.Write32(ctx.R0, ctx.R1); // 0x8035794
            ctx.R2 = 1; // 0x8035796
            Memory.Write32(ctx.R0 + 4, ctx.R2); // 0x8035798
            Memory.Write32(ctx.R0 + 8, ctx.R2); // 0x803579A
            ctx.R1 = ctx.R1 + 35; // 0x803579C
            // strh r1, [r0, #0x38]
            Memory.Write16(ctx.R0 + 56, (ushort)ctx.R1); // 0x803579E
            ctx.R1 = 1; // 0x80357A0
            // 0 - 1 wraps to 0xFFFFFFFF, which is stored as the word at offset 60.
            ctx.R1 = 0 - ctx.R1; // 0x80357A2
            Memory.Write32(ctx.R0 + 60, ctx.R1); // 0x80357A4
            // R4 stays 0 for every later byte store. Offset 46 gets 0, offset 44 gets the 1 still
            // in R2, and offset 45 gets 0.
            ctx.R0 = ctx.R0 + 46; // 0x80357A6
            ctx.R4 = 0; // 0x80357A8
            // strb r4, [r0, #0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R4); // 0x80357AA
            ctx.R0 = Loads.Word(ctx.R5, 1879207938u); // 0x80357AC
            ctx.R0 = ctx.R0 + 44; // 0x80357AE
            // strb r2, [r0, #0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R2); // 0x80357B0
            ctx.R0 = Loads.Word(ctx.R5, 1879339012u); // 0x80357B2
            {   // 0x80357B4
                // add r0, #0x2D
                var lhs = ctx.R0;
                var rhs = 45u;
                var sum = lhs + rhs;
                ctx.N = ((int)sum) < 0; // 0x80357B4
                ctx.Z = sum == 0; // 0x80357B4
                ctx.C = sum < lhs; // 0x80357B4
                ctx.V = (((lhs ^ sum) & (rhs ^ sum)) >> 31) != 0; // 0x80357B4
                ctx.R0 = sum; // 0x80357B4
            }
            // strb r4, [r0, #0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R4); // 0x80357B6
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint hydra_lr3_25 = 0x80357BD;
            ctx.R14 = hydra_lr3_25 | 1u;
            // At this call R0 points at offset 45 of the block, R1 is 0xFFFFFFFF and R2 is 1.
            Funcs.sub_8035DA0(ctx); // 0x80357B8
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80357BC)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
            // The block is reloaded because the call may change R0, and R4 still holds 0 because
            // it is callee-saved; the byte at offset 58 is then cleared.
            ctx.R0 = Loads.Word(ctx.R5, 1879339012u); // 0x80357BC
            {   // 0x80357BE
                // add r0, #0x3A
                var lhs = ctx.R0;
                var rhs = 58u;
                var sum = lhs + rhs;
                ctx.N = ((int)sum) < 0; // 0x80357BE
                ctx.Z = sum == 0; // 0x80357BE
                ctx.C = sum < lhs; // 0x80357BE
                ctx.V = (((lhs ^ sum) & (rhs ^ sum)) >> 31) != 0; // 0x80357BE
                ctx.R0 = sum; // 0x80357BE
            }
            // strb r4, [r0, #0x0]
            Memory.Write8(ctx.R0, (byte)ctx.R4); // 0x80357C0
            uint pop_src = ctx.R13;
            // R4 and R5 are restored from two consecutive words, then the return address is read
            // from the third.
            ctx.R4 = Memory.Read32(pop_src, 1191200512u); // 0x80357C2
            ctx.R5 = Memory.Read32(pop_src + 4, 1191200512u); // 0x80357C2
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_src, 2);
            ctx.R13 = pop_src + 8;
            pop_src = ctx.R13;
            ctx.R0 = Memory.Read32(pop_src, 3007886152u); // 0x80357C4
            ctx.R13 = pop_src + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) == saved_lr) return;
            // Targets from 0x8035776 up to 0x80357CF, inside this routine, throw JumpError.
            if (((ctx.R0 & ~1u) - 0x8035776) < 0x5A) throw Recomp.JumpError("InitMainMenu", 0x80357C6, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
        /// <summary>
        /// Frees the block pointed to by 0x203B348 and zeroes the pointer when it is nonzero.
        /// Because InitMainMenu allocates only when this pointer is zero, a later InitMainMenu gets
        /// a fresh zero-filled block.
        /// </summary>
        public static void DeleteMainMenu(RecompContext ctx) {
            uint saved_lr = (ctx.R14 & ~1u);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0); // DeleteMainMenu has instruction(s) at 0x80357D0-0x80357E6
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); // budget: 2 cycles (DeleteMainMenu function header)
            uint push_base = ctx.R13;
            Memory.Write32(push_base - 8, ctx.R4);
            Memory.Write32(push_base - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base - 8, 2);
            ctx.R13 = push_base - 8;
            ctx.R4 = 0x203B348; // 0x80357D2
            ctx.R0 = Loads.Word(ctx.R4, 3489910787u); // 0x80357D4
            {   // 0x80357D6
                // cmp r0, #0
                var diff = ctx.R0 - 0; // 0x80357D6
                ctx.N = ((int)diff) < 0; // 0x80357D6
                ctx.Z = diff == 0; // 0x80357D6
                ctx.C = ctx.R0 >= 0; // 0x80357D6
                ctx.V = (((ctx.R0 ^ 0) & (ctx.R0 ^ diff)) >> 31) != 0; // 0x80357D6
            }
            // A zero pointer means nothing is allocated, so the routine returns without calling
            // MemoryFree.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                uint hydra_lr0_6 = 0x80357DF;
                ctx.R14 = hydra_lr0_6 | 1u;
                Funcs.MemoryFree(ctx); // 0x80357DA
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80357DE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // mov r0, #0
                var valueR0 = 0u; // 0x80357DE
                {   // 0x80357DE
                    ctx.N = ((int)valueR0) < 0; // 0x80357DE
                    ctx.Z = valueR0 == 0; // 0x80357DE
                }
                ctx.R0 = valueR0; // 0x80357DE
                // str r0, [r4, #0]
                Memory.Write32(ctx.R4, ctx.R0); // 0x80357E0
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint pop_src = ctx.R13;
            ctx.R4 = Memory.Read32(pop_src, 1191200512u); // 0x80357E2
            ctx.R13 = pop_src + 4;
            pop_src = ctx.R13;
            ctx.R0 = Memory.Read32(pop_src, 3007886152u); // 0x80357E4
            ctx.R13 = pop_src + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1u) == saved_lr) return;
            // Targets from 0x80357D2 up to 0x80357EB throw JumpError; all other addresses that do
            // not match the saved link register go to IndirectJump.
            if (((ctx.R0 & ~1u) - 0x80357D2) < 0x1A) throw Recomp.JumpError("DeleteMainMenu", 0x80357E6, ctx.R0);
            Recomp.IndirectJump(ctx, ctx.R0);
            return;
        }
    }
}
