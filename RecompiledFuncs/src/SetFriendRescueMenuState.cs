/*
 * Three routines run guest CPU code against a RecompContext register set and a shared structure
 * whose address is held in the word at 0x0203B33C. SetFriendRescueMenuState stores R0 into that
 * structure's first word, then calls nullsub_40 and sub_8032828. sub_80339C8 calls sub_80144A4
 * with a pointer to a stack word. When that call returns zero, it writes 0xFFFF at offset 0x538 of
 * the same structure and maps the stack word 0, 1, 8 or 23 to state 3, 4, 2 or 120 for
 * SetFriendRescueMenuState. PrintFriendRescueError indexes a ROM jump table with R0 to pick a
 * message address for CreateDialogueBoxAndPortrait. Each routine pushes R14 on entry and pops the
 * return address into R0 on exit.
 */
namespace RecompiledFuncs;

using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Stores;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the new state value in R0 and writes it into the first word of the structure
        /// pointed to by 0x0203B33C. R0 comes back holding the popped return address, so callers
        /// get no result from it.
        /// </summary>
        public static void SetFriendRescueMenuState(RecompContext ctx) {
            // The entry return address with the Thumb bit cleared; the exit path compares the
            // popped address against it to tell a plain return from a redirected one.
            uint rec_LR = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(1, 2, 2, 3, 0); //PC
            // Pending scheduler events are serviced only here at entry, after the prologue's
            // cycles are charged, not between the later steps.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R14 onto the guest stack; the exit path pops this slot, so every path must
            // leave R13 where it is after this line.
            var rec_addr = ctx.R13; Write32(rec_addr - 4, ctx.R14); ctx.R13 = rec_addr - 4;
            ctx.R1 = 0x0203B33Cu;
            // R1 now holds the structure pointer read from 0x0203B33C, and the store below goes to
            // offset 0 of that structure.
            ctx.R1 = Word(ctx.R1, 0xF7FEF7FEu);
            Write32(ctx.R1, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0); //C
            // Each call site sets R14 to the address after the call with bit 0 set, which the
            // callee takes as its own rec_LR.
            ctx.R14 = 0x080338D1u;
            Funcs.nullsub_40(ctx);
            // If an unwind is under way and execution cannot resume at the address after this
            // call, the method returns at once, skipping the rest of its body and the stack pop.
            if (IsUnwinding && !TryResumeAt(0x080338D0u))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0); //PC
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            ctx.R14 = 0x080338D5u;
            Funcs.sub_8032828(ctx);
            if (IsUnwinding && !TryResumeAt(0x080338D4u))
                return;
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1); //PC
            // The pop loads R0 rather than the PC, so whatever sub_8032828 left in R0 is replaced
            // by the return address.
            var pop_addr = ctx.R13; var pop_value = Read32(pop_addr, 0xB33CB33Cu); ctx.R13 = pop_addr + 4;
            ctx.R0 = pop_value;
            Cycles += JumpCycles(pop_value, (pop_value & 1u) != 0u);
            // A popped address equal to the entry LR means a normal return to the C# caller;
            // anything else is followed with an indirect jump.
            if ((pop_value & ~1u) != rec_LR) {
                // Unsigned subtraction makes this a single range test: only targets from
                // 0x080338C6 to 0x080338DB inside this routine throw, while lower addresses wrap
                // to large values and fall through to IndirectJump.
                if ((pop_value & ~1u) - 0x080338C6u < 0x16u) {
                    throw JumpError("SetFriendRescueMenuState", 0x080338D6u, pop_value);
                }
                IndirectJump(ctx, pop_value);
            }
        }

        /// <summary>
        /// Shows one of several dialogue messages chosen by the error code in R0, or nothing when
        /// the code is above 16 or maps to the empty table entry.
        /// </summary>
        public static void PrintFriendRescueError(RecompContext ctx) {
            uint rec_LR = ctx.R14 & ~1u;
            Cycles += ROMFetch(1, 1, 1, 0, 0); //PC
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var rec_addr = ctx.R13; Write32(rec_addr - 4, ctx.R14); ctx.R13 = rec_addr - 4;
            // Sets NZCV as a compare of R0 with 16, which the branch below reads as an unsigned
            // comparison.
            ctx.N = (int)(ctx.R0 - 0x00000010) < 0; ctx.Z = (ctx.R0 == 0x00000010); ctx.C = (ctx.R0 >= 0x00000010); ctx.V = ((int)((ctx.R0 ^ 0x00000010) & (ctx.R0 ^ (ctx.R0 - 0x00000010))) < 0);
            // Carry set and zero clear means R0 is unsigned-higher than 16. For example, 17 or
            // 0xFFFFFFFF skip straight to the epilogue, while 0 through 16 continue to the table
            // lookup.
            if (ctx.C && !ctx.Z) {
                Cycles += ROMFetch(1, 0, 0, 0, 0); //PC
                Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
                goto PrintFriendRescueError_epilogue;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x080338F4u;
            // Each table entry is four bytes. For example, R0 = 3 gives 0x080338F4 + 12 =
            // 0x08033900, and R0 = 16 gives 0x08033934, the last entry.
            var table_addr = ctx.R0 + ctx.R1;
            ctx.N = (int)table_addr < 0; ctx.Z = (table_addr == 0); ctx.C = (table_addr < ctx.R0); ctx.V = ((int)((ctx.R0 ^ table_addr) & (ctx.R1 ^ table_addr)) < 0);
            ctx.R0 = table_addr;
            // Replaces the entry address in R0 with the 32-bit target stored in the ROM table.
            ctx.R0 = Word(ctx.R0, 0); // ROM
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            // Bit 0 of the target is masked off before matching. Seventeen valid indexes map onto
            // these fifteen targets, so at least two indexes share one.
            switch (ctx.R0 & 0xFFFFFFFEu) {
                case 0x08033938: goto PrintFriendRescueError_case_0;
                case 0x08033940: goto PrintFriendRescueError_case_1;
                case 0x08033948: goto PrintFriendRescueError_case_2;
                case 0x08033950: goto PrintFriendRescueError_case_3;
                case 0x08033958: goto PrintFriendRescueError_case_4;
                case 0x08033960: goto PrintFriendRescueError_case_5;
                case 0x08033968: goto PrintFriendRescueError_case_6;
                case 0x08033970: goto PrintFriendRescueError_case_7;
                case 0x08033978: goto PrintFriendRescueError_case_8;
                case 0x08033980: goto PrintFriendRescueError_case_9;
                case 0x08033988: goto PrintFriendRescueError_case_10;
                case 0x08033990: goto PrintFriendRescueError_case_11;
                case 0x08033998: goto PrintFriendRescueError_case_12;
                case 0x080339B0: goto PrintFriendRescueError_case_13;
                case 0x080339BC: goto PrintFriendRescueError_epilogue;
                // A table value that matches none of the known targets raises SwitchError instead
                // of jumping to an unknown address.
                default: throw SwitchError("PrintFriendRescueError", 0x080338ECu, ctx.R0);
            }
            // Cases 0 to 12 differ only in the message address placed in R0 before joining the
            // shared call at PrintFriendRescueError_done.
            PrintFriendRescueError_case_0:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E44A4u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_1:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E4500u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_2:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E4550u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_3:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E45B4u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_4:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E460Cu;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_5:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E4650u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_6:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E468Cu;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_7:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E46C8u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_8:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E4704u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_9:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E4744u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_10:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E4788u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            PrintFriendRescueError_case_11:
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1); //PC
            ctx.R0 = 0x080E47D8u;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto PrintFriendRescueError_done;
            // This case has no goto and runs straight into the shared call, which is why its cycle
            // charge differs from the cases above.
            PrintFriendRescueError_case_12:
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1); //PC
            ctx.R0 = 0x080E4480u;
            PrintFriendRescueError_done:
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1); //PC
            ctx.R3 = 0x00000101;
            ctx.R1 = 0;
            // R2 is cleared by a flag-setting move, so N becomes false and Z becomes true here.
            var error_r2_value_8 = 0u;
            ctx.N = (int)error_r2_value_8 < 0; ctx.Z = (error_r2_value_8 == 0);
            ctx.R2 = error_r2_value_8;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC, LR switch
            ctx.R14 = 0x080339A5u;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (IsUnwinding && !TryResumeAt(0x080339A4u))
                return;
            Cycles += ROMFetch(1, 0, 0, 0, 0); //PC
            Cycles += ROMFetch(1, 1, 0, 0, 0); //C
            // Jumps over case 13, which repeats the same call with its own message.
            goto PrintFriendRescueError_epilogue;
            PrintFriendRescueError_case_13:
            Cycles += 2 + ROMFetch(5, 2, 1, 1, 1); //C, LR switch
            ctx.R0 = 0x080E482Cu;
            ctx.R3 = 0x00000101;
            ctx.R1 = 0;
            var default_r2_value_2 = 0u;
            ctx.N = (int)default_r2_value_2 < 0; ctx.Z = (default_r2_value_2 == 0);
            ctx.R2 = default_r2_value_2;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC, LR switch
            ctx.R14 = 0x080339BDu;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (IsUnwinding && !TryResumeAt(0x080339BCu))
                return;
            // Reached when the index is above 16, when the table target is 0x080339BC, or after a
            // message has been shown.
            PrintFriendRescueError_epilogue:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1); //PC
            var error_pop_addr = ctx.R13; var error_pop_value = Read32(error_pop_addr, 1210861612u); ctx.R13 = error_pop_addr + 4;
            ctx.R0 = error_pop_value;
            Cycles += JumpCycles(error_pop_value, (error_pop_value & 1u) != 0u);
            if ((error_pop_value & ~1u) != rec_LR) {
                // Only redirected returns into 0x080338DE through 0x080339C7 throw; other
                // mismatched targets use IndirectJump.
                if ((error_pop_value & ~1u) - 0x080338DEu < 0xEAu) {
                    throw JumpError("PrintFriendRescueError", 0x080339BEu, error_pop_value);
                }
                IndirectJump(ctx, error_pop_value);
            }
        }

        /// <summary>
        /// Asks sub_80144A4 to fill a stack word and, only when it reports zero, resets a halfword
        /// in the shared structure and turns the filled word into a menu state.
        /// </summary>
        public static void sub_80339C8(RecompContext ctx) {
            uint rec_LR = ctx.R14 & ~1u;
            Cycles += ROMFetch(3, 1, 1, 0, 0); //PC
            if (Cycles >= NextEvent) HandleEvents(ctx);
            var rec_addr = ctx.R13; Write32(rec_addr - 4, ctx.R14); ctx.R13 = rec_addr - 4;
            // Reserves one more stack word and passes its address in R0, so sub_80144A4 can write
            // its value into that word.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            ctx.R14 = 0x080339D3u;
            Funcs.sub_80144A4(ctx);
            if (IsUnwinding && !TryResumeAt(0x080339D2u))
                return;
            Cycles += ROMFetch(2, 0, 0, 0, 0); //PC
            // Compares R0 with zero; any nonzero result from sub_80144A4 jumps straight to the
            // epilogue with no writes and no state change.
            ctx.N = (int)(ctx.R0 - 0x00000000) < 0; ctx.Z = (ctx.R0 == 0x00000000); ctx.C = (ctx.R0 >= 0x00000000); ctx.V = ((int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ (ctx.R0 - 0x00000000))) < 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
                goto auto_CULL_80339C8_epilogue;
            }
            Cycles += 4 + ROMFetch(5, 2, 2, 3, 2); //PC
            ctx.R0 = 0x0203B33Cu;
            ctx.R0 = Word(ctx.R0, 0x00C900C9u);
            ctx.R1 = 0xA7;
            // 0xA7 << 3 is 0x538, so the halfword at structure + 0x538 is set to 0xFFFF.
            ctx.R1 = ctx.R1 << 3;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0xFFFF;
            Write16(ctx.R0, (ushort)ctx.R1);
            // Reloads the word that sub_80144A4 stored in the reserved stack slot; this value
            // drives the comparisons below.
            ctx.R0 = Word(ctx.R13, 3490828305u);
            uint jt_CULL_80339C8_1_current_check_r0 = ctx.R0;
            var jt_CULL_80339C8_1_cmp_r0 = 1u;
            var jt_CULL_80339C8_1_sub = jt_CULL_80339C8_1_current_check_r0 - jt_CULL_80339C8_1_cmp_r0;
            ctx.Z = jt_CULL_80339C8_1_sub == 0; ctx.C = jt_CULL_80339C8_1_current_check_r0 >= jt_CULL_80339C8_1_cmp_r0; ctx.V = (int)((jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_cmp_r0) & (jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_sub)) < 0;
            // A value of exactly 1 selects state 4.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
                goto jt_CULL_80339C8_1_case_1;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0); //PC
            jt_CULL_80339C8_1_current_check_r0 = ctx.R0;
            var jt_CULL_80339C8_1_cmp_r0_2 = 1u;
            var jt_CULL_80339C8_1_sub_2 = jt_CULL_80339C8_1_current_check_r0 - jt_CULL_80339C8_1_cmp_r0_2;
            ctx.N = (int)jt_CULL_80339C8_1_sub_2 < 0; ctx.Z = jt_CULL_80339C8_1_sub_2 == 0; ctx.V = (int)((jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_cmp_r0_2) & (jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_sub_2)) < 0;
            // Not-equal with N equal to V means a signed result greater than 1. For example, 8 or
            // 23 go to the next checks, while 0 and negative values drop through.
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
                goto jt_CULL_80339C8_1_greater;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0); //PC
            jt_CULL_80339C8_1_current_check_r0 = ctx.R0;
            var jt_CULL_80339C8_1_cmp_r0_3 = 0u;
            var jt_CULL_80339C8_1_sub_3 = jt_CULL_80339C8_1_current_check_r0 - jt_CULL_80339C8_1_cmp_r0_3;
            ctx.N = (int)jt_CULL_80339C8_1_sub_3 < 0; ctx.Z = jt_CULL_80339C8_1_sub_3 == 0; ctx.C = jt_CULL_80339C8_1_current_check_r0 >= jt_CULL_80339C8_1_cmp_r0_3; ctx.V = (int)((jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_cmp_r0_3) & (jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_sub_3)) < 0;
            // A value of 0 selects state 3. Negative values fail this test and go to the epilogue
            // without a state change.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
                goto auto_CULL_80339C8_case_0;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0); //PC
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto auto_CULL_80339C8_epilogue;
            // Among values above 1, only 8 and 23 are handled. For example, 5 reaches the epilogue
            // with the halfword already reset but no state set.
            jt_CULL_80339C8_1_greater:
            Cycles += ROMFetch(2, 0, 0, 0, 0); //PC
            jt_CULL_80339C8_1_current_check_r0 = ctx.R0;
            var jt_CULL_80339C8_1_cmp_r0_4 = 8u;
            var jt_CULL_80339C8_1_sub_4 = jt_CULL_80339C8_1_current_check_r0 - jt_CULL_80339C8_1_cmp_r0_4;
            ctx.Z = jt_CULL_80339C8_1_sub_4 == 0; ctx.C = jt_CULL_80339C8_1_current_check_r0 >= jt_CULL_80339C8_1_cmp_r0_4; ctx.V = (int)((jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_cmp_r0_4) & (jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_sub_4)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
                goto auto_CULL_80339C8_case_2;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0); //PC
            jt_CULL_80339C8_1_current_check_r0 = ctx.R0;
            var jt_CULL_80339C8_1_cmp_r0_5 = 23u;
            var jt_CULL_80339C8_1_sub_5 = jt_CULL_80339C8_1_current_check_r0 - jt_CULL_80339C8_1_cmp_r0_5;
            ctx.N = (int)jt_CULL_80339C8_1_sub_5 < 0; ctx.Z = jt_CULL_80339C8_1_sub_5 == 0; ctx.C = jt_CULL_80339C8_1_current_check_r0 >= jt_CULL_80339C8_1_cmp_r0_5; ctx.V = (int)((jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_cmp_r0_5) & (jt_CULL_80339C8_1_current_check_r0 ^ jt_CULL_80339C8_1_sub_5)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
                goto auto_CULL_80339C8_case_1;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0); //PC
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto auto_CULL_80339C8_epilogue;
            auto_CULL_80339C8_case_0:
            Cycles += ROMFetch(3, 0, 0, 0, 0); //PC
            // Value 0 leads to state 3.
            var state_r0_value_3 = 3u;
            ctx.N = (int)state_r0_value_3 < 0; ctx.Z = (state_r0_value_3 == 0);
            ctx.R0 = state_r0_value_3;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC, LR switch
            ctx.R14 = 0x08033A0Du;
            Funcs.SetFriendRescueMenuState(ctx);
            if (IsUnwinding && !TryResumeAt(0x08033A0Cu))
                return;
            Cycles += ROMFetch(1, 0, 0, 0, 0); //PC
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto auto_CULL_80339C8_epilogue;
            jt_CULL_80339C8_1_case_1:
            Cycles += ROMFetch(3, 0, 0, 0, 0); //PC
            // Value 1 leads to state 4.
            var state_r0_value_4 = 4u;
            ctx.N = (int)state_r0_value_4 < 0; ctx.Z = (state_r0_value_4 == 0);
            ctx.R0 = state_r0_value_4;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC, LR switch
            ctx.R14 = 0x08033A15u;
            Funcs.SetFriendRescueMenuState(ctx);
            if (IsUnwinding && !TryResumeAt(0x08033A14u))
                return;
            Cycles += ROMFetch(1, 0, 0, 0, 0); //PC
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto auto_CULL_80339C8_epilogue;
            auto_CULL_80339C8_case_1:
            Cycles += ROMFetch(3, 0, 0, 0, 0); //PC
            // Value 23 leads to state 120.
            var state_r0_value_120 = 120u;
            ctx.N = (int)state_r0_value_120 < 0; ctx.Z = (state_r0_value_120 == 0);
            ctx.R0 = state_r0_value_120;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC, LR switch
            ctx.R14 = 0x08033A1Du;
            Funcs.SetFriendRescueMenuState(ctx);
            if (IsUnwinding && !TryResumeAt(0x08033A1Cu))
                return;
            Cycles += ROMFetch(1, 0, 0, 0, 0); //PC
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC
            goto auto_CULL_80339C8_epilogue;
            auto_CULL_80339C8_case_2:
            Cycles += ROMFetch(3, 0, 0, 0, 0); //PC
            // Value 8 leads to state 2. This case has no goto and flows directly into the
            // epilogue.
            var state_r0_value_2 = 2u;
            ctx.N = (int)state_r0_value_2 < 0; ctx.Z = (state_r0_value_2 == 0);
            ctx.R0 = state_r0_value_2;
            Cycles += ROMFetch(1, 1, 0, 0, 0); //PC, LR switch
            ctx.R14 = 0x08033A25u;
            Funcs.SetFriendRescueMenuState(ctx);
            if (IsUnwinding && !TryResumeAt(0x08033A24u))
                return;
            auto_CULL_80339C8_epilogue:
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1); //PC
            ctx.R13 = ctx.R13 + 4;
            var r0_value_3498 = Read32(ctx.R13, 0); ctx.R13 = ctx.R13 + 4;
            ctx.R0 = r0_value_3498;
            Cycles += JumpCycles(r0_value_3498, (r0_value_3498 & 1u) != 0u);
            if ((r0_value_3498 & ~1u) != rec_LR) {
                // Redirected returns landing in 0x080339CA through 0x08033A29 throw; other
                // mismatched targets use IndirectJump.
                if ((r0_value_3498 & ~1u) - 0x080339CAu < 0x60u) {
                    throw JumpError("sub_80339C8", 0x08033A28u, r0_value_3498);
                }
                IndirectJump(ctx, r0_value_3498);
            }
        }

    }
}
