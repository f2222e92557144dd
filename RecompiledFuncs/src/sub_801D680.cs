/*
 * Four guest routines run against the registers and flags held in a RecompContext. Each charges
 * cycle costs to Scheduler.Cycles and handles pending events on entry once the count reaches
 * Scheduler.NextEvent. Each saves the link register R14 on the guest stack in memory, then calls
 * other Funcs routines with R0 as the argument and R14 set to an odd return value. After each call
 * it returns early if Recomp reports an unwind that cannot resume at the matching even address.
 * sub_801D680 turns a local result word into a jump-table choice among eleven cases that pass a
 * code to sub_801D208. The other three act only when a query routine returns 2 or 3, and every
 * routine ends by popping the saved link value and checking it against its entry address.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Keeps a one-word local at the top of the stack that starts at zero. Only the sub_8013114
        /// call can change it, and that call is made only when sub_8012FD8's result has a zero low
        /// byte. Local values 1 to 11 select a table entry, and anything else, including an
        /// untouched 0, goes straight to the epilogue.
        /// </summary>
        public static void sub_801D680(RecompContext ctx) {
            // The entry link value with bit 0 cleared; the epilogue compares the popped return
            // target with it to choose between a plain return and an indirect jump.
            uint return_address = (ctx.R14 & ~1U);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
            // Pending events are handled before any register or stack word is changed here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { 
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and R14 as a pair, with R4 at the lower address and the link value four
            // bytes above it. This matches the pop order at the end: R4 first, then the link value
            // into R0.
            uint stack_base = ctx.R13 - 8;
            Memory.Write32(stack_base, ctx.R4);
            Memory.Write32(stack_base + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack_base, 2);
            ctx.R13 = stack_base;
            // Reserves one more word and zeroes it, so the frame is now the local at R13, saved R4
            // at R13+4 and the saved link value at R13+8.
            ctx.R13 -= 4;
            ctx.R0 = 0;
            Memory.Write32(ctx.R13, ctx.R0);
            // R4 holds this fixed address for the rest of the method; the pointer stored there is
            // reloaded each time it is needed rather than kept in a register.
            ctx.R4 = 33796688;
            ctx.R0 = Loads.Word(ctx.R4, 4160092149U);
            uint first_base = ctx.R0;
            // The argument is the loaded pointer plus 24. Flags follow an add: C is set on
            // unsigned wrap, and V is set when both inputs share a sign the result lacks. For
            // example, 0xFFFFFFF0 + 24 wraps to 8 with C set.
            uint first_sum = first_base + 24;
            ctx.N = (int)first_sum < 0;
            ctx.Z = (first_sum == 0);
            ctx.C = first_sum < first_base;
            ctx.V = (int)((first_base ^ first_sum) & (24U ^ first_sum)) < 0;
            ctx.R0 = first_sum;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is the resume point with bit 0 set; TryResumeAt below gets the same
            // address with bit 0 clear.
            ctx.R14 = 134338195;
            Funcs.sub_8012FD8(ctx);
            // While an unwind is in progress and cannot resume right after this call, the method
            // leaves at once without popping its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338194)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_8012FD8's result, so only that
            // byte decides the branch. For example, 0x100 becomes 0 and takes the else path.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = (ctx.R0 == 0);
            // A nonzero low byte skips the second call, leaving the local at 0 so the range check
            // below bypasses the table.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // The earlier R0 was the first call's argument and result, so the pointer at R4 is
                // reloaded and 24 is added again for sub_8013114.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425U);
                uint second_base = ctx.R0;
                uint second_sum = second_base + 24;
                ctx.N = (int)second_sum < 0;
                ctx.Z = (second_sum == 0);
                ctx.C = second_sum < second_base;
                ctx.V = (int)((second_base ^ second_sum) & (24U ^ second_sum)) < 0;
                ctx.R0 = second_sum;
                // R1 passes the address of the zeroed local; the word there is read back once the
                // call returns.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134338211;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338210)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 3489779713U);
                // Only Z is computed, from the local minus 1. A local of exactly 1 skips the
                // store, and any other value is written at offset 20 of the structure that the
                // word at R4 points to.
                ctx.Z = (ctx.R1 - 1 == 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 2550175744U);
                    Memory.Write32(ctx.R0 + 20, ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Reads the local again (still 0 if nothing changed it) and subtracts 1 so that valid
            // choices start at 0.
            ctx.R0 = Loads.Word(ctx.R13, 671754250U);
            ctx.R0 -= 1;
            uint choice = ctx.R0;
            // This is an unsigned compare with 10, where C set and Z clear means greater than 10,
            // which skips the table. Local 11 gives choice 10, the last entry. Local 0 wraps to
            // 0xFFFFFFFF and is skipped, as is local 12, giving 11.
            uint choice_difference = choice - 10;
            ctx.N = (int)choice_difference < 0;
            ctx.Z = (choice_difference == 0);
            ctx.C = choice >= 10;
            ctx.V = (int)((choice ^ 10U) & (choice ^ choice_difference)) < 0;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is four bytes, so choice 3 reads the word at 134338248 + 12 and
                // choice 10 the word at 134338248 + 40.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134338248;
                uint table_offset = ctx.R0;
                uint table_base = ctx.R1;
                uint entry_address = table_offset + table_base;
                ctx.C = entry_address < table_offset;
                ctx.V = (int)((table_offset ^ entry_address) & (table_base ^ entry_address)) < 0;
                ctx.R0 = entry_address;
                ctx.R0 = Loads.Word(ctx.R0, 0U);
                uint jump_target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded target is dropped before matching, so an entry with or
                // without that bit selects the same case. A target matching no case throws
                // Recomp.SwitchError with the routine name, the table's dispatch address and the
                // raw target.
                uint jmptbl_134338236 = jump_target & ~1U;
                switch (jmptbl_134338236) {
                // Each case loads a small code into R0 and calls sub_801D208. Which choice reaches
                // which case depends on the table words in memory, not on the order written here.
                case 134338292u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Moving a positive constant clears N and Z, hence the explicit flag writes
                    // before the call.
                    ctx.R0 = 3;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338299;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338298)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338300u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 6;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338307;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338306)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338308u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 4;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338315;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338314)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338316u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 7;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338323;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338322)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338324u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 8;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338331;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338330)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338332u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 9;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338339;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338338)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338340u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 10;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338347;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338346)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338348u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 11;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338355;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338354)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338356u:
                    // Unlike the other cases, this one first writes byte 1 at offset 9 of the
                    // structure that the word at R4's fixed address points to, then passes code 2.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                    ctx.R0 = 33796688;
                    ctx.R1 = Loads.Word(ctx.R0, 1917350472U);
                    ctx.R0 = 1;
                    Memory.Write8(ctx.R1 + 9, (byte)ctx.R0);
                    ctx.R0 = 2;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338371;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338370)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 134338376u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 12;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338383;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338382)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                // Passes the same code 2 as the case above but without the byte write.
                case 134338384u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 2;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338391;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338390)) {
                        return;
                    }
                    break;
                default: throw Recomp.SwitchError("sub_801D680", 134338236, jump_target);
                }
            }
            // Pops in reverse order: it discards the local, restores R4, then loads the saved link
            // value into R0 rather than R14, so R0 holds that value on return.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 4;
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512U);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0U);
            ctx.R13 += 4;
            uint return_target = ctx.R0;
            // JumpCycles gets the target's low bit as its second argument before execution is
            // routed anywhere.
            Scheduler.Cycles += CPUTiming.JumpCycles(return_target, (return_target & 1) != 0);
            // A target equal to the entry link value is an ordinary return. Otherwise, a target
            // whose unsigned distance from 134338178 is below 220 lies inside this routine and
            // throws JumpError. Targets below that start wrap to huge distances and, like targets
            // past the span, go to Recomp.IndirectJump.
            if ((return_target & ~1U) != return_address) {
                if ((return_target & ~1U) - 134338178U < 220U) {
                    throw Recomp.JumpError("sub_801D680", 134338396, return_target);
                }
                Recomp.IndirectJump(ctx, return_target);
            }
        }

        /// <summary>
        /// Calls sub_8022860 and acts only when it returns 2 or 3: it then calls sub_8022908 and
        /// then sub_801D208 with code 1. Results 0, 1 and anything above 3 return at once.
        /// </summary>
        public static void sub_801D760(RecompContext ctx) {
            uint return_address = (ctx.R14 & ~1U);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { 
                Recomp.HandleEvents(ctx);
            }
            // Pushes only the link value, so the frame is a single word.
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134338407;
            Funcs.sub_8022860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338406)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0;
            // The first test skips unsigned results of 1 or less: result 0 leaves C clear and
            // result 1 sets Z.
            uint low_difference = result - 1;
            ctx.N = (int)low_difference < 0;
            ctx.Z = (low_difference == 0);
            ctx.C = result >= 1;
            ctx.V = (int)((result ^ 1U) & (result ^ low_difference)) < 0;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The second test skips results above 3 (C set and Z clear), leaving only 2 and 3.
                // For example, 4 - 3 = 1 gives C set and Z clear, so 4 is skipped.
                uint high_difference = result - 3;
                ctx.N = (int)high_difference < 0;
                ctx.Z = (high_difference == 0);
                ctx.C = result >= 3;
                ctx.V = (int)((result ^ 3U) & (result ^ high_difference)) < 0;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338419;
                    Funcs.sub_8022908(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338418)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Whatever sub_8022908 left in R0 is overwritten with code 1 before it is
                    // examined.
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338425;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338424)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the link value into R0 and restores the stack pointer to its entry value.
            ctx.R0 = Memory.Read32(ctx.R13, 3036722432U);
            ctx.R13 += 4;
            uint return_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(return_target, (return_target & 1) != 0);
            if ((return_target & ~1U) != return_address) {
                // The span checked here is 26 bytes from 134338402, with the same return, throw or
                // indirect-jump choice as in sub_801D680.
                if ((return_target & ~1U) - 134338402U < 26U) {
                    throw Recomp.JumpError("sub_801D760", 134338426, return_target);
                }
                Recomp.IndirectJump(ctx, return_target);
            }
        }

        /// <summary>
        /// Has the same shape as sub_801D760, with sub_80270A4 as the query and sub_8027168 as the
        /// action, again followed by code 1 to sub_801D208 for results 2 or 3 only.
        /// </summary>
        public static void sub_801D77C(RecompContext ctx) {
            uint return_address = (ctx.R14 & ~1U);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { 
                Recomp.HandleEvents(ctx);
            }
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134338435;
            Funcs.sub_80270A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338434)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0;
            uint low_difference = result - 1;
            ctx.N = (int)low_difference < 0;
            ctx.Z = (low_difference == 0);
            ctx.C = result >= 1;
            ctx.V = (int)((result ^ 1U) & (result ^ low_difference)) < 0;
            // Results 0 and 1 fall through here; results above 3 fall through at the second test.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint high_difference = result - 3;
                ctx.N = (int)high_difference < 0;
                ctx.Z = (high_difference == 0);
                ctx.C = result >= 3;
                ctx.V = (int)((result ^ 3U) & (result ^ high_difference)) < 0;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338447;
                    Funcs.sub_8027168(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338446)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338453;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338452)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 3036722432U);
            ctx.R13 += 4;
            uint return_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(return_target, (return_target & 1) != 0);
            if ((return_target & ~1U) != return_address) {
                // The span checked is 26 bytes from 134338430; a mismatching target outside it
                // goes to Recomp.IndirectJump.
                if ((return_target & ~1U) - 134338430U < 26U) {
                    throw Recomp.JumpError("sub_801D77C", 134338454, return_target);
                }
                Recomp.IndirectJump(ctx, return_target);
            }
        }

        /// <summary>
        /// Uses the same 2-or-3 gate around sub_8025F68, but the action path makes three calls in
        /// order: sub_802604C, CleanPartyListMenu, then sub_801D208 with code 2. An optional byte
        /// copy sits between the first two calls.
        /// </summary>
        public static void sub_801D798(RecompContext ctx) {
            uint return_address = (ctx.R14 & ~1U);
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { 
                Recomp.HandleEvents(ctx);
            }
            Memory.Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 -= 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134338463;
            Funcs.sub_8025F68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338462)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint result = ctx.R0;
            uint low_difference = result - 1;
            ctx.N = (int)low_difference < 0;
            ctx.Z = (low_difference == 0);
            ctx.C = result >= 1;
            ctx.V = (int)((result ^ 1U) & (result ^ low_difference)) < 0;
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint high_difference = result - 3;
                ctx.N = (int)high_difference < 0;
                ctx.Z = (high_difference == 0);
                ctx.C = result >= 3;
                ctx.V = (int)((result ^ 3U) & (result ^ high_difference)) < 0;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338475;
                    Funcs.sub_802604C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338474)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of sub_802604C's result decides the branch; a zero byte
                    // skips the copy.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = (ctx.R0 == 0);
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // When the low byte is nonzero, the byte at offset 6 of the structure that
                        // the word at the fixed address points to is copied to offset 7 of the
                        // same structure.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 0, 3, 1);
                        ctx.R0 = 33796688;
                        ctx.R1 = Loads.Word(ctx.R0, 1908961736U);
                        ctx.R0 = Memory.Read8(ctx.R1 + 6, 4027117576U);
                        Memory.Write8(ctx.R1 + 7, (byte)ctx.R0);
                    }
                    // CleanPartyListMenu runs on both paths, after the optional copy.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338493;
                    Funcs.CleanPartyListMenu(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338492)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Code 2 is passed here, where the two sibling routines pass code 1.
                    ctx.R0 = 2;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134338499;
                    Funcs.sub_801D208(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134338498)) {
                        return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved link value into R0; with no other register pushed, the stack returns
            // to its entry value.
            ctx.R0 = Memory.Read32(ctx.R13, 0U);
            ctx.R13 += 4;
            uint return_target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(return_target, (return_target & 1) != 0);
            if ((return_target & ~1U) != return_address) {
                // The span checked is 50 bytes from 134338458, covering this longer body; a
                // mismatching target inside it throws and one outside it jumps indirectly.
                if ((return_target & ~1U) - 134338458U < 50U) {
                    throw Recomp.JumpError("sub_801D798", 134338500, return_target);
                }
                Recomp.IndirectJump(ctx, return_target);
            }
        }
    }
}
