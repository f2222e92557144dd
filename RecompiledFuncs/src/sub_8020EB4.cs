/*
 * Runs one pass of a selection routine on the emulated machine: each ARM register and flag lives
 * in the RecompContext, memory goes through AGBModern.Memory and Loads, and each instruction group
 * adds its cost to Scheduler.Cycles. It reserves a zeroed stack word, calls sub_801EF38, and asks
 * sub_8012FD8 whether sub_8013114 should be called with that word's address; the word is then read
 * back. The word minus one indexes a 17-entry table of code addresses read from memory, and the
 * matched label calls move-list helpers such as ToggleSetMove or UnlinkMovesAfter, plays a sound
 * and usually passes a code to sub_801FDA8. Every completed path ends at L9, which restores R4 and
 * the stack and then either returns to the caller or jumps to the popped address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Apart from ctx there are no arguments: R14 holds the caller's return address on entry,
        /// and on a normal exit R0 holds the return address popped at L9.
        /// </summary>
        public static void sub_8020EB4(LibRecomp.RecompContext ctx) {
            // Bit 0 is cleared so the comparison at the end matches the popped address whatever
            // its low bit; an R14 of 1001 gives 1000.
            uint returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0);
            // Pending scheduler events are handled only here, once per entry; the cycles added by
            // later steps are not checked against NextEvent inside this method.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R4 goes to the lower word and the return address above it; L9 pops them in that
            // order, and the 8 bytes taken here plus the 4 below are balanced by the three 4-byte
            // increments there.
            ctx.R13 = ctx.R13 - 8;
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R14);
            // Lowers the cycle count by whatever SequentialSaving returns for the two-word store
            // at this address.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            // Reserves one more word and stores zero in it. If the sub_8012FD8 test takes its else
            // branch, the zero is never replaced, so the index becomes 0 - 1, which wraps to
            // 4294967295 and sends control straight to L9.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = 0;
            // The flags follow the zero just loaded, so N is clear and Z is set.
            ctx.N = (int)(ctx.R0) < 0;
            ctx.Z = (ctx.R0) == 0;
            AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // Each call first sets R14 to a resume address with bit 0 set. If the callee starts
            // unwinding, TryResumeAt gets the same address with bit 0 cleared, and a false result
            // returns from this method at once, skipping the epilogue.
            ctx.R14 = 134352577u;
            Funcs.sub_801EF38(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352576)) return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R4 keeps this base address, and later blocks read through it. The caller's R4 comes
            // back from the stack at L9.
            ctx.R4 = 33796732;
            // R0 becomes the word stored at the base, and adding 204 gives the argument for
            // sub_8012FD8; a stored 1000 passes 1204.
            ctx.R0 = Loads.Word(ctx.R4, 4159895538);
            uint local = ctx.R0;
            uint local1 = 204;
            uint local2 = local + local1;
            ctx.N = (int)(local2) < 0;
            ctx.Z = (local2) == 0;
            // For an addition, C is the unsigned carry, set when the sum is smaller than an
            // operand. V is set when both operands share a sign and the sum's sign differs.
            ctx.C = local2 < local;
            ctx.V = (int)((local ^ local2) & (local1 ^ local2)) < 0;
            ctx.R0 = local2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352587u;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352586)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so Z tests that byte
            // alone: a return of 256 counts as zero and takes the branch, while 1 does not.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = (ctx.R0) == 0;
            uint local3;
            uint local4;
            uint local5;
            uint local6;
            // Only when that byte is zero is sub_8013114 consulted; otherwise the stack word keeps
            // its zero.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Recomputes the same argument as before, the stored word plus 204, and passes it
                // in R0.
                ctx.R0 = Loads.Word(ctx.R4, 1181304425);
                local3 = ctx.R0;
                local4 = 204;
                local5 = local3 + local4;
                ctx.N = (int)(local5) < 0;
                ctx.Z = (local5) == 0;
                ctx.C = local5 < local3;
                ctx.V = (int)((local3 ^ local5) & (local4 ^ local5)) < 0;
                ctx.R0 = local5;
                // R1 carries the address of the stack word to sub_8013114. The word is read back
                // afterwards, and that value drives both the store below and the table index.
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352603u;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352602)) return;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 3489779713);
                // The subtraction only sets Z. A word of 1 skips the store; any other value,
                // including 0, is written at offset 120 of the structure whose address is stored
                // at the base.
                local6 = ctx.R1 - 1;
                ctx.Z = (local6) == 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    // The structure pointer is loaded from the base at this point, so the store
                    // goes through whatever pointer the base holds now.
                    ctx.R0 = Loads.Word(ctx.R4, 2550175744);
                    AGBModern.Memory.Write32(ctx.R0 + 120, ctx.R1);
                }
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Reads the stack word again; the dispatch index is that word minus one.
            ctx.R0 = Loads.Word(ctx.R13, 672147472);
            ctx.R0 = ctx.R0 - 1;
            uint local7 = ctx.R0;
            uint local8 = 16;
            uint local9 = local7 - local8;
            ctx.N = (int)(local9) < 0;
            ctx.Z = (local9) == 0;
            // For a subtraction, C means no borrow, so C with Z clear is an unsigned
            // higher-than-16. A word of 17 gives 16 and is still in range, while 0 gives
            // 4294967295 and 18 gives 17, and both branch to L9. So only indices 0 through 16
            // reach the table.
            ctx.C = local7 >= local8;
            ctx.V = (int)((local7 ^ local8) & (local7 ^ local9)) < 0;
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L9;
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is 4 bytes, so index 3 reads the word at 134352640 + 12.
            ctx.R0 = ctx.R0 * 4;
            ctx.R1 = 134352640;
            uint local10 = ctx.R0;
            uint local11 = ctx.R1;
            uint local12 = local10 + local11;
            ctx.N = (int)(local12) < 0;
            ctx.Z = (local12) == 0;
            ctx.C = local12 < local10;
            ctx.V = (int)((local10 ^ local12) & (local11 ^ local12)) < 0;
            ctx.R0 = local12;
            // The loaded entry is a code address. Bit 0 is cleared before matching, so an even
            // entry and the odd entry next to it select the same label.
            ctx.R0 = Loads.Word(ctx.R0, 2994516604);
            uint local13 = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            uint local14 = local13 & ~1u;
            // The range tests only split up the nine accepted addresses, and each address maps to
            // exactly one label.
            if (local14 <= 134352824) {
                switch (local14) {
                    case 134352708: goto L0;
                    case 134352752: goto L1;
                    case 134352780: goto L2;
                    case 134352824: goto L3;
                }
            } else {
                if (local14 <= 134353000) {
                    switch (local14) {
                        case 134352948: goto L5;
                        case 134353000: goto L6;
                    }
                } else {
                    switch (local14) {
                        case 134353012: goto L7;
                        case 134353080: goto L8;
                        case 134353086: goto L9;
                    }
                }
            }
            // Reached for any entry that matches none of the nine addresses. The exception carries
            // the method name, a fixed address and the raw entry before masking.
            throw Recomp.SwitchError("sub_8020EB4", 134352630, local13);
            // L0 and several later blocks share a pattern: R1 gets the pointer stored at base
            // 33796732, R0 gets the word at offset 24 of that structure, and R1 is advanced by 36
            // before the helper is called.
            L0: ;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 33796732;
            ctx.R1 = Loads.Word(ctx.R0, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local15 = ctx.R1;
            uint local16 = 36;
            uint local17 = local15 + local16;
            ctx.N = (int)(local17) < 0;
            ctx.Z = (local17) == 0;
            ctx.C = local17 < local15;
            ctx.V = (int)((local15 ^ local17) & (local16 ^ local17)) < 0;
            ctx.R1 = local17;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352721u;
            Funcs.ToggleSetMove(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352720)) return;
            }
            // Only the low byte of ToggleSetMove's result is tested. A non-zero byte calls
            // PlaySound, a zero byte calls PlayMenuSoundEffect, and both paths then continue at
            // L6.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint local18 = ctx.R0;
            uint local19 = 0;
            uint local20 = local18 - local19;
            ctx.N = (int)(local20) < 0;
            ctx.Z = (local20) == 0;
            ctx.C = local18 >= local19;
            ctx.V = (int)((local18 ^ local19) & (local18 ^ local20)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // PlaySound receives 307 here, the same value as every other PlaySound call in
                // this method except the one in the L3 path that passes 332.
                ctx.R0 = 307u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352733u;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352732)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L6;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // PlayMenuSoundEffect receives 2 in each of its calls in this method.
            uint local21 = 2;
            ctx.N = (int)(local21) < 0;
            ctx.Z = (local21) == 0;
            ctx.R0 = local21;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352751u;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352750)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            goto L6;
            // L1 always plays 307 before calling UnSetMove and then continues at L6; unlike L0 and
            // L2, it tests no result.
            L1: ;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 307u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352759u;
            Funcs.PlaySound(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352758)) return;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 33796732;
            ctx.R1 = Loads.Word(ctx.R0, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local22 = ctx.R1;
            uint local23 = 36;
            uint local24 = local22 + local23;
            ctx.N = (int)(local24) < 0;
            ctx.Z = (local24) == 0;
            ctx.C = local24 < local22;
            ctx.V = (int)((local22 ^ local24) & (local23 ^ local24)) < 0;
            ctx.R1 = local24;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352771u;
            Funcs.UnSetMove(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352770)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            goto L6;
            // L2 follows L0 step for step, with ToggleMoveEnabled in place of ToggleSetMove.
            L2: ;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 33796732;
            ctx.R1 = Loads.Word(ctx.R0, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local25 = ctx.R1;
            uint local26 = 36;
            uint local27 = local25 + local26;
            ctx.N = (int)(local27) < 0;
            ctx.Z = (local27) == 0;
            ctx.C = local27 < local25;
            ctx.V = (int)((local25 ^ local27) & (local26 ^ local27)) < 0;
            ctx.R1 = local27;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352793u;
            Funcs.ToggleMoveEnabled(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352792)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint local28 = ctx.R0;
            uint local29 = 0;
            uint local30 = local28 - local29;
            ctx.N = (int)(local30) < 0;
            ctx.Z = (local30) == 0;
            ctx.C = local28 >= local29;
            ctx.V = (int)((local28 ^ local29) & (local28 ^ local30)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 307u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352805u;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352804)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L6;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint local31 = 2;
            ctx.N = (int)(local31) < 0;
            ctx.Z = (local31) == 0;
            ctx.R0 = local31;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352823u;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352822)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            goto L6;
            L3: ;
            // L3 first reads a word through the pointer stored at 33797216, at offset 608, which
            // is 152 shifted left by 2.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R0 = 33797216;
            ctx.R0 = Loads.Word(ctx.R0, 8978569);
            ctx.R1 = 152;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 3691633673);
            uint local32 = ctx.R0;
            uint local33 = 149;
            uint local34 = local32 - local33;
            ctx.N = (int)(local34) < 0;
            ctx.Z = (local34) == 0;
            ctx.C = local32 >= local33;
            ctx.V = (int)((local32 ^ local33) & (local32 ^ local34)) < 0;
            // Z clear with N equal to V is a signed greater-than. A value of 150 goes on, while
            // 149, 0 or any negative word plays menu effect 2, passes 3 to sub_801FDA8 and ends at
            // L9.
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local35 = 2;
                ctx.N = (int)(local35) < 0;
                ctx.Z = (local35) == 0;
                ctx.R0 = local35;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352847u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352846)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local36 = 3;
                ctx.N = (int)(local36) < 0;
                ctx.Z = (local36) == 0;
                ctx.R0 = local36;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352853u;
                // sub_801FDA8 takes its code in R0. Across all paths it gets 3, 4, 5, 6, 31, 33 or
                // 34, and it is called at most once per run; the path that jumps straight to L9
                // never calls it.
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352852)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L9;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            // R4 is set to the base again before the helper call, and the byte test after the call
            // reads its pointer through R4.
            ctx.R4 = 33796732;
            ctx.R1 = Loads.Word(ctx.R4, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local37 = ctx.R1;
            uint local38 = 36;
            uint local39 = local37 + local38;
            ctx.N = (int)(local39) < 0;
            ctx.Z = (local39) == 0;
            ctx.C = local39 < local37;
            ctx.V = (int)((local37 ^ local39) & (local38 ^ local39)) < 0;
            ctx.R1 = local39;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352873u;
            Funcs.sub_8093318(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352872)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte from sub_8093318 plays menu effect 2, passes 4 to sub_801FDA8 and
            // ends at L9; otherwise the byte at offset 21 is examined.
            ctx.R0 = ctx.R0 << 24;
            uint local40 = ctx.R0;
            uint local41 = 0;
            uint local42 = local40 - local41;
            ctx.Z = (local42) == 0;
            ctx.C = local40 >= local41;
            ctx.V = (int)((local40 ^ local41) & (local40 ^ local42)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local43 = 2;
                ctx.N = (int)(local43) < 0;
                ctx.Z = (local43) == 0;
                ctx.R0 = local43;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352885u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352884)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local44 = 4;
                ctx.N = (int)(local44) < 0;
                ctx.Z = (local44) == 0;
                ctx.R0 = local44;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352891u;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352890)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L9;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 671098880);
            // Reads a single byte at offset 21 of the structure whose address is stored at the
            // base.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 21, 3506884870);
            uint local45 = ctx.R0;
            uint local46 = 0;
            uint local47 = local45 - local46;
            ctx.N = (int)(local47) < 0;
            ctx.Z = (local47) == 0;
            ctx.C = local45 >= local46;
            ctx.V = (int)((local45 ^ local46) & (local45 ^ local47)) < 0;
            // A zero byte is set to 1, and PlaySound gets 332 before the jump to L4. A non-zero
            // byte plays 307 and falls through to L4. Either way exactly one sound plays before
            // TryLinkMovesAfter.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R0 = 1;
                AGBModern.Memory.Write8(ctx.R1 + 21, (byte)ctx.R0);
                ctx.R0 = 166;
                // 166 shifted left by one gives 332.
                uint local48 = ctx.R0 << 1;
                ctx.N = (int)(local48) < 0;
                ctx.Z = (local48) == 0;
                // For a one-bit left shift, C takes bit 31 of the unshifted value, which is clear
                // for 166.
                ctx.C = (ctx.R0 & (1u << 31)) != 0;
                ctx.R0 = local48;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352917u;
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352916)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L4;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 307u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352925u;
            Funcs.PlaySound(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352924)) return;
            }
            // L4 calls TryLinkMovesAfter with the shared pair of arguments, ignores its result and
            // continues at L6.
            L4: ;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R0 = 33796732;
            ctx.R1 = Loads.Word(ctx.R0, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local49 = ctx.R1;
            uint local50 = 36;
            uint local51 = local49 + local50;
            ctx.N = (int)(local51) < 0;
            ctx.Z = (local51) == 0;
            ctx.C = local51 < local49;
            ctx.V = (int)((local49 ^ local51) & (local50 ^ local51)) < 0;
            ctx.R1 = local51;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352937u;
            Funcs.TryLinkMovesAfter(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352936)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            goto L6;
            // L5 asks sub_809333C. A zero low byte plays menu effect 2, passes 5 to sub_801FDA8
            // and ends at L9; otherwise it plays 307 and calls UnlinkMovesAfter.
            L5: ;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R4 = 33796732;
            ctx.R1 = Loads.Word(ctx.R4, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local52 = ctx.R1;
            uint local53 = 36;
            uint local54 = local52 + local53;
            ctx.N = (int)(local54) < 0;
            ctx.Z = (local54) == 0;
            ctx.C = local54 < local52;
            ctx.V = (int)((local52 ^ local54) & (local53 ^ local54)) < 0;
            ctx.R1 = local54;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352961u;
            Funcs.sub_809333C(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352960)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint local55 = ctx.R0;
            uint local56 = 0;
            uint local57 = local55 - local56;
            ctx.N = (int)(local57) < 0;
            ctx.Z = (local57) == 0;
            ctx.C = local55 >= local56;
            ctx.V = (int)((local55 ^ local56) & (local55 ^ local57)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local58 = 2;
                ctx.N = (int)(local58) < 0;
                ctx.Z = (local58) == 0;
                ctx.R0 = local58;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352973u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352972)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local59 = 5;
                ctx.N = (int)(local59) < 0;
                ctx.Z = (local59) == 0;
                ctx.R0 = local59;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134352979u;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134352978)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L9;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 307u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134352991u;
            Funcs.PlaySound(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134352990)) return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // The structure pointer is read from the base again after PlaySound, so R1 reflects
            // the value stored there at this point.
            ctx.R1 = Loads.Word(ctx.R4, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local60 = ctx.R1;
            uint local61 = 36;
            uint local62 = local60 + local61;
            ctx.N = (int)(local62) < 0;
            ctx.Z = (local62) == 0;
            ctx.C = local62 < local60;
            ctx.V = (int)((local60 ^ local62) & (local61 ^ local62)) < 0;
            ctx.R1 = local62;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134353001u;
            Funcs.UnlinkMovesAfter(ctx);
            if (Recomp.IsUnwinding) {
                // 134353000 is also the dispatch value that selects L6, so the resume point and
                // the label that follows name the same place.
                if (!Recomp.TryResumeAt(134353000)) return;
            }
            // L6 is reached from L0, L1, L2 and L4, from the end of L5 and directly from the
            // table. It passes 31 to sub_801FDA8 and ends at L9.
            L6: ;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint local63 = 31;
            ctx.N = (int)(local63) < 0;
            ctx.Z = (local63) == 0;
            ctx.R0 = local63;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134353007u;
            Funcs.sub_801FDA8(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134353006)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            goto L9;
            // L7 asks IsAnyMoveLinked. A zero low byte plays menu effect 2, passes 6 to
            // sub_801FDA8 and ends at L9.
            L7: ;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R4 = 33796732;
            ctx.R1 = Loads.Word(ctx.R4, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local64 = ctx.R1;
            uint local65 = 36;
            uint local66 = local64 + local65;
            ctx.N = (int)(local66) < 0;
            ctx.Z = (local66) == 0;
            ctx.C = local66 < local64;
            ctx.V = (int)((local64 ^ local66) & (local65 ^ local66)) < 0;
            ctx.R1 = local66;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134353025u;
            Funcs.IsAnyMoveLinked(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134353024)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint local67 = ctx.R0;
            uint local68 = 0;
            uint local69 = local67 - local68;
            ctx.N = (int)(local69) < 0;
            ctx.Z = (local69) == 0;
            ctx.C = local67 >= local68;
            ctx.V = (int)((local67 ^ local68) & (local67 ^ local69)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local70 = 2;
                ctx.N = (int)(local70) < 0;
                ctx.Z = (local70) == 0;
                ctx.R0 = local70;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134353037u;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134353036)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint local71 = 6;
                ctx.N = (int)(local71) < 0;
                ctx.Z = (local71) == 0;
                ctx.R0 = local71;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134353043u;
                Funcs.sub_801FDA8(ctx);
                if (Recomp.IsUnwinding) {
                    if (!Recomp.TryResumeAt(134353042)) return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                goto L9;
            }
            // Otherwise L7 plays 307, calls IsNextMoveLinked, stores that result at offset 20 of
            // the structure and passes 34 to sub_801FDA8.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 307u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134353055u;
            Funcs.PlaySound(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134353054)) return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 824455460);
            ctx.R0 = Loads.Word(ctx.R1 + 24, 4034064498);
            uint local72 = ctx.R1;
            uint local73 = 36;
            uint local74 = local72 + local73;
            ctx.N = (int)(local74) < 0;
            ctx.Z = (local74) == 0;
            ctx.C = local74 < local72;
            ctx.V = (int)((local72 ^ local74) & (local73 ^ local74)) < 0;
            ctx.R1 = local74;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134353065u;
            Funcs.IsNextMoveLinked(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134353064)) return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 539107362);
            // Only the low 8 bits of R0 are written, so a result of 257 stores 1.
            Memory.Write8(ctx.R1 + 20, (byte)ctx.R0);
            uint local75 = 34;
            ctx.N = (int)(local75) < 0;
            ctx.Z = (local75) == 0;
            ctx.R0 = local75;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134353075u;
            Funcs.sub_801FDA8(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134353074)) return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            goto L9;
            // L8 only passes 33 to sub_801FDA8 and then falls into L9.
            L8: ;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint local76 = 33;
            ctx.N = (int)(local76) < 0;
            ctx.Z = (local76) == 0;
            ctx.R0 = local76;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
            ctx.R14 = 134353087u;
            Funcs.sub_801FDA8(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(134353086)) return;
            }
            // L9 is the single exit. The table can select it directly, and any index outside 0 to
            // 16 also lands here.
            L9: ;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the local word, then pops R4 and the saved return address, which leaves R13
            // where it was on entry.
            ctx.R13 = ctx.R13 + 4;
            uint local77 = ctx.R13;
            uint local78 = local77;
            ctx.R4 = Memory.Read32(local78, 1191200512u);
            ctx.R13 = local77 + 4;
            uint local79 = ctx.R13;
            uint local80 = local79;
            // The saved R14 is popped into R0, not into R14, and R0 is the jump target below.
            ctx.R0 = Memory.Read32(local80, 0u);
            ctx.R13 = local79 + 4;
            uint local81 = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(local81, (local81 & 1u) != 0);
            // When the popped address with bit 0 cleared equals the one captured on entry, the
            // method simply returns to its C# caller.
            if ((local81 & ~1u) != returnAddress) {
                // An address in the 528 bytes starting at 134352566 raises JumpError instead of
                // being jumped to. Unsigned wrap lets one comparison cover both bounds: 134352565
                // gives 4294967295, fails the test and goes to IndirectJump.
                if(((local81 & ~1u) - 134352566) < 528u) {
                    throw Recomp.JumpError("sub_8020EB4", 134353092, local81);
                }
                // Any other address goes to IndirectJump with its full value, bit 0 included.
                Recomp.IndirectJump(ctx, local81);
            }
        }
    }
}
