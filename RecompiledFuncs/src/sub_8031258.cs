/*
 * Three routines work on an emulated ARM register context. Each one adds fetch costs to the shared
 * Cycles counter, runs HandleEvents when Cycles reaches NextEvent, and pushes the link register.
 * It then uses a small state value to pick one call. sub_8031258 and sub_8031300 turn that value
 * into an index into a word table, after rejecting values above a bound, and switch on the fetched
 * target. HandleWonderMail6MainMenu gets its value from a stack slot and checks it against a chain
 * of comparisons. After every call the routine checks IsUnwinding, and each routine ends by
 * popping the saved return word and comparing it with the caller's return address.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        public static void sub_8031258(RecompContext ctx) {
            // The Thumb bit is cleared so the popped return word can be compared with this address
            // at the end. For example, R14 = 134419103 gives 134419102.
            var ret_addr = ctx.R14 & ~1U;
            Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            // Pending events are serviced before any register or stack state changes.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                // R4 and R14 are pushed as one block, with R4 at the lower address.
                // SequentialSaving refunds cycles for the second, sequential store, and R13 moves
                // only after both writes.
                var out_r13 = (ctx.R13) - (8);
                Write32((out_r13) + (0), (ctx.R4));
                Write32((out_r13) + (4), (ctx.R14));
                Cycles -= CPUTiming.SequentialSaving(out_r13, 2);
                ctx.R13 = out_r13;
            }
            ctx.R13 -= 8;
            ctx.R1 = 33796904;
            ctx.R0 = Loads.Word(ctx.R1, 470424586);
            ctx.R0 = Loads.Word(ctx.R0, 671492102);
            ctx.R2 = ctx.R1;
            // This is an unsigned compare with 6, and C && !Z means R0 > 6. So only 0 to 6 reach
            // the table, and a value such as 7, or anything negative when read as signed, goes to
            // next_10 and straight to the epilogue.
            ctx.C = (ctx.R0) >= (6); ctx.Z = (ctx.R0) == (6); ctx.N = (int)((ctx.R0) - (6)) < 0; ctx.V = (int)(((ctx.R0) ^ (6)) & ((ctx.R0) ^ ((ctx.R0) - (6)))) < 0;
            if (ctx.C && !ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_10; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Scales the index to a word offset. For R0 = 2 the offset is 8, so the word at
            // 134419068 + 8 = 134419076 is fetched.
            ctx.R0 <<= 2;
            ctx.R1 = 134419068;
            {
                var sum = (ctx.R0) + (ctx.R1);
                ctx.N = (int)(sum) < 0; ctx.Z = (sum) == 0; ctx.C = (sum) < (ctx.R0); ctx.V = (int)(((ctx.R0) ^ (sum)) & ((ctx.R1) ^ (sum))) < 0;
                ctx.R0 = sum;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The low bit is masked off so Thumb-tagged entries still match. Any fetched word
            // outside these five targets throws SwitchError.
            switch ((ctx.R0) & ~1) {
            case 134419096: goto next_13;
            case 134419104: goto next_15;
            case 134419132: goto next_18;
            case 134419180: goto next_20;
            case 134419190: goto next_21;
            default: throw SwitchError("sub_8031258", 134419056, ctx.R0);
            }
            next_13:
            ;Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = (int)(ctx.R0) < 0; ctx.Z = (ctx.R0) == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries the Thumb bit. TryResumeAt gets the same address with the
            // bit cleared.
            ctx.R14 = 134419103; 
            Funcs.sub_8030810(ctx);
            // While unwinding, the routine returns at once if the resume point is refused, and the
            // epilogue is skipped.
            if (IsUnwinding && !TryResumeAt(134419102u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_21;
            next_15:
            ;Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419109; 
            Funcs.sub_803092C(ctx);
            if (IsUnwinding && !TryResumeAt(134419108u)) return;
            // Builds the arguments for the shared call at next_19. R0 is a loaded word plus 8, R1
            // is a constant, the first stack word is 4 and R2 = 1, which becomes the second stack
            // word.
            Cycles += 3 + CPUTiming.ROMFetch(3, 3, 3, 1, 2);
            ctx.R0 = 33796904;
            ctx.R0 = Loads.Word(ctx.R0, 1224952067);
            {
                var sum = (ctx.R0) + (8);
                // Only C and V are refreshed, so N and Z keep their earlier values.
                ctx.C = (sum) < (ctx.R0); ctx.V = (int)(((ctx.R0) ^ (sum)) & ((8) ^ (sum))) < 0;
                ctx.R0 = sum;
            }
            ctx.R1 = 135137640;
            ctx.R2 = 4;
            Write32(ctx.R13, ctx.R2);
            ctx.R2 = 1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_19;
            next_18:
            ;Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419137; 
            Funcs.sub_803092C(ctx);
            if (IsUnwinding && !TryResumeAt(134419136u)) return;
            Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R4 = 33796904;
            ctx.R0 = Loads.Word(ctx.R4, 553656576);
            {
                var sum = (ctx.R0) + (8);
                ctx.C = (sum) < (ctx.R0); ctx.V = (int)(((ctx.R0) ^ (sum)) & ((8) ^ (sum))) < 0;
                ctx.R0 = sum;
            }
            // Flags come from moving 0 into R1, so Z is set and N is clear.
            ctx.N = (int)(0) < 0; ctx.Z = (0) == 0;
            ctx.R1 = 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419149; 
            Funcs.sub_8012EA4(ctx);
            if (IsUnwinding && !TryResumeAt(134419148u)) return;
            Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R4, 1225083141);
            {
                var sum = (ctx.R0) + (88);
                ctx.C = (sum) < (ctx.R0); ctx.V = (int)(((ctx.R0) ^ (sum)) & ((88) ^ (sum))) < 0;
                ctx.R0 = sum;
            }
            // On this path the stack words become 3 and then 2, where the next_15 path gave 4 and
            // 1.
            ctx.R1 = 135137608;
            ctx.R2 = 3;
            Write32(ctx.R13, ctx.R2);
            ctx.R2 = 2;
            // Shared tail. It stores R2 as the second stack word and clears R2 and R3, so
            // sub_8012D60 gets R0, R1, zero R2 and R3, and the two stack words.
            next_19:
            ;Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            Write32((ctx.R13) + (4), (ctx.R2));
            ctx.R2 = 0;
            ctx.N = (int)(0) < 0; ctx.Z = (0) == 0;
            ctx.R3 = 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419171; 
            Funcs.sub_8012D60(ctx);
            if (IsUnwinding && !TryResumeAt(134419170u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_21;
            next_20:
            ;Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R2, 553853187);
            // The byte at offset 4 becomes R0, and R1 = 3 is the second argument to sub_8030D40.
            ctx.R0 = Read8((ctx.R0) + (4), (4160747519));
            ctx.N = (int)(3) < 0; ctx.Z = (3) == 0;
            ctx.R1 = 3;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419191; 
            Funcs.sub_8030D40(ctx);
            if (IsUnwinding && !TryResumeAt(134419190u)) return;
            // The out-of-range case and every switch path meet here at the epilogue.
            next_10:
            ;
            next_21:
            ;Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 8-byte argument area first, so the pops below find R4 and then the
            // saved return word.
            ctx.R13 += 8;
            {
                var in_r13 = ctx.R13;
                ctx.R4 = Read32(in_r13, 1191200512);
                ctx.R13 = in_r13 + 4;
            }
            {
                var in_r13 = ctx.R13;
                ctx.R0 = Read32(in_r13, 0);
                ctx.R13 = in_r13 + 4;
            }
            // JumpCycles is charged for the popped target, with its low bit telling Thumb from
            // ARM.
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A matching address means a plain return. Otherwise control has to move somewhere
            // else.
            if ((ctx.R0 & ~1U) != ret_addr) {
                // The unsigned subtraction wraps addresses below 134419034 to large values, so one
                // compare checks both bounds. For example, 134419040 - 134419034 = 6, which is
                // below 164, so it throws. Targets outside that range go to IndirectJump.
                if ((ctx.R0 & ~1U) - 134419034U < 164) throw JumpError("sub_8031258", 134419196u, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Only R14 is pushed here, since this routine keeps nothing in R4 across calls.
        /// </summary>
        public static void sub_8031300(RecompContext ctx) {
            var ret_addr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            Write32((ctx.R13) - (4), (ctx.R14));
            ctx.R13 -= 4;
            // Flags come from moving 1, and R0 = 1 is the argument to sub_8030768.
            ctx.N = (int)(1) < 0; ctx.Z = (1) == 0;
            ctx.R0 = 1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419209; 
            Funcs.sub_8030768(ctx);
            if (IsUnwinding && !TryResumeAt(134419208u)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The value returned by sub_8030768 is the index. Unsigned values above 4 go to
            // next_11, so only 0 to 4 use the table at 134419228.
            ctx.C = (ctx.R0) >= (4); ctx.Z = (ctx.R0) == (4); ctx.N = (int)((ctx.R0) - (4)) < 0; ctx.V = (int)(((ctx.R0) ^ (4)) & ((ctx.R0) ^ ((ctx.R0) - (4)))) < 0;
            if (ctx.C && !ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_11; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 <<= 2;
            ctx.R1 = 134419228;
            {
                var sum = (ctx.R0) + (ctx.R1);
                ctx.N = (int)(sum) < 0; ctx.Z = (sum) == 0; ctx.C = (sum) < (ctx.R0); ctx.V = (int)(((ctx.R0) ^ (sum)) & ((ctx.R1) ^ (sum))) < 0;
                ctx.R0 = sum;
            }
            ctx.R0 = Loads.Word(ctx.R0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Only four targets exist. A fetched word outside them throws SwitchError.
            switch ((ctx.R0) & ~1) {
            case 134419248: goto next_14;
            case 134419272: goto next_17;
            case 134419296: goto next_20;
            case 134419302: goto next_22;
            default: throw SwitchError("sub_8031300", 134419220, ctx.R0);
            }
            next_14:
            ;Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419253; 
            Funcs.sub_80307EC(ctx);
            if (IsUnwinding && !TryResumeAt(134419252u)) return;
            // The byte returned by sub_80307EC is stored at offset 4 of the structure whose
            // address is loaded through 33796904. Then sub_80310E4 is called with 1.
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R1 = 33796904;
            ctx.R1 = Loads.Word(ctx.R1, 536944641);
            Write8((ctx.R1) + (4), (byte)(ctx.R0));
            ctx.N = (int)(1) < 0; ctx.Z = (1) == 0;
            ctx.R0 = 1;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419265; 
            Funcs.sub_80310E4(ctx);
            if (IsUnwinding && !TryResumeAt(134419264u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_22;
            next_17:
            ;Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419277; 
            Funcs.sub_80307EC(ctx);
            if (IsUnwinding && !TryResumeAt(134419276u)) return;
            // This matches the next_14 path, except that the pointer word is loaded with a
            // different second argument and sub_80310E4 gets 4.
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R1 = 33796904;
            ctx.R1 = Loads.Word(ctx.R1, 537141252);
            Write8((ctx.R1) + (4), (byte)(ctx.R0));
            ctx.N = (int)(4) < 0; ctx.Z = (4) == 0;
            ctx.R0 = 4;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419289; 
            Funcs.sub_80310E4(ctx);
            if (IsUnwinding && !TryResumeAt(134419288u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_22;
            next_20:
            ;Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // This case skips sub_80307EC and calls sub_80310E4 with 6 directly.
            ctx.N = (int)(6) < 0; ctx.Z = (6) == 0;
            ctx.R0 = 6;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419303; 
            Funcs.sub_80310E4(ctx);
            if (IsUnwinding && !TryResumeAt(134419302u)) return;
            next_11:
            ;
            next_22:
            ;Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                var in_r13 = ctx.R13;
                ctx.R0 = Read32(in_r13, 0);
                ctx.R13 = in_r13 + 4;
            }
            // Epilogue, handled as in sub_8031258. The only pop is the return word, because just
            // R14 was pushed.
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != ret_addr) {
                // Throws for popped addresses from 134419202 up to 104 bytes past it. Anything
                // else outside is handed to IndirectJump.
                if ((ctx.R0 & ~1U) - 134419202U < 104) throw JumpError("sub_8031300", 134419304u, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }
        public static void HandleWonderMail6MainMenu(RecompContext ctx) {
            var ret_addr = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            {
                var out_r13 = (ctx.R13) - (8);
                Write32((out_r13) + (0), (ctx.R4));
                Write32((out_r13) + (4), (ctx.R14));
                Cycles -= CPUTiming.SequentialSaving(out_r13, 2);
                ctx.R13 = out_r13;
            }
            // Reserves one word at R13 and sets it to 0. If sub_8013114 is skipped, the value
            // checked at next_11 stays 0 and no action runs.
            ctx.R13 -= 4;
            ctx.N = (int)(0) < 0; ctx.Z = (0) == 0;
            ctx.R0 = 0;
            Write32(ctx.R13, ctx.R0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419321; 
            Funcs.sub_8030768(ctx);
            if (IsUnwinding && !TryResumeAt(134419320u)) return;
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R4 = 33796904;
            // R4 keeps the base across the calls to sub_8012FD8 and sub_8013114. R4 is restored in
            // the epilogue.
            ctx.R0 = Loads.Word(ctx.R4, 4158781409);
            {
                var sum = (ctx.R0) + (8);
                ctx.N = (int)(sum) < 0; ctx.Z = (sum) == 0; ctx.C = (sum) < (ctx.R0); ctx.V = (int)(((ctx.R0) ^ (sum)) & ((8) ^ (sum))) < 0;
                ctx.R0 = sum;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419331; 
            Funcs.sub_8012FD8(ctx);
            if (IsUnwinding && !TryResumeAt(134419330u)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Keeps only the low byte of the result. A return of 0x100 shifts to 0, counts as zero
            // and leads to the sub_8013114 call, while any nonzero low byte jumps to next_11.
            ctx.R0 <<= 24;
            ctx.Z = (ctx.R0) == 0;
            if (!ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_11; }
            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 1181304425);
            {
                var sum = (ctx.R0) + (8);
                ctx.N = (int)(sum) < 0; ctx.Z = (sum) == 0; ctx.C = (sum) < (ctx.R0); ctx.V = (int)(((ctx.R0) ^ (sum)) & ((8) ^ (sum))) < 0;
                ctx.R0 = sum;
            }
            // Gives sub_8013114 the address of the stack slot in R1, and the word later read from
            // that slot selects the action.
            ctx.R1 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419347; 
            Funcs.sub_8013114(ctx);
            if (IsUnwinding && !TryResumeAt(134419346u)) return;
            next_11:
            ;Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R13, 3491024916);
            ctx.C = (ctx.R0) >= (4); ctx.Z = (ctx.R0) == (4); ctx.V = (int)(((ctx.R0) ^ (4)) & ((ctx.R0) ^ ((ctx.R0) - (4)))) < 0;
            if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_14; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = (ctx.R0) == (4); ctx.N = (int)((ctx.R0) - (4)) < 0; ctx.V = (int)(((ctx.R0) ^ (4)) & ((ctx.R0) ^ ((ctx.R0) - (4)))) < 0;
            // N == V with Z clear is a signed greater-than, so values above 4 (for example 5 or 6)
            // go on to next_12.
            if (!ctx.Z && ctx.N == ctx.V) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_12; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.C = (ctx.R0) >= (1); ctx.Z = (ctx.R0) == (1); ctx.N = (int)((ctx.R0) - (1)) < 0; ctx.V = (int)(((ctx.R0) ^ (1)) & ((ctx.R0) ^ ((ctx.R0) - (1)))) < 0;
            // A value of 1 goes to next_13. Any other value not above 4, including 0, calls
            // nothing and goes to next_18.
            if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_13; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_18;
            next_12:
            ;Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // At this point the value is signed and above 4. A 5 goes to next_16, a 6 goes to
            // next_15, and anything larger does nothing.
            ctx.C = (ctx.R0) >= (5); ctx.Z = (ctx.R0) == (5); ctx.V = (int)(((ctx.R0) ^ (5)) & ((ctx.R0) ^ ((ctx.R0) - (5)))) < 0;
            if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_16; }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.C = (ctx.R0) >= (6); ctx.Z = (ctx.R0) == (6); ctx.N = (int)((ctx.R0) - (6)) < 0; ctx.V = (int)(((ctx.R0) ^ (6)) & ((ctx.R0) ^ ((ctx.R0) - (6)))) < 0;
            if (ctx.Z) { Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto next_15; }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_18;
            next_13:
            ;Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.N = (int)(0) < 0; ctx.Z = (0) == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419385; 
            Funcs.sub_80310E4(ctx);
            if (IsUnwinding && !TryResumeAt(134419384u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_18;
            next_15:
            ;Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 3;
            ctx.N = (int)(3) < 0; ctx.Z = (3) == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419393; 
            Funcs.sub_80310E4(ctx);
            if (IsUnwinding && !TryResumeAt(134419392u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_18;
            next_14:
            ;Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.N = (int)(2) < 0; ctx.Z = (2) == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419401; 
            Funcs.sub_80310E4(ctx);
            if (IsUnwinding && !TryResumeAt(134419400u)) return;
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_18;
            next_16:
            ;Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = (int)(4) < 0; ctx.Z = (4) == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134419409; 
            Funcs.sub_80310E4(ctx);
            if (IsUnwinding && !TryResumeAt(134419408u)) return;
            next_18:
            ;Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the slot so the pops find R4 and then the saved return word.
            ctx.R13 += 4;
            {
                var in_r13 = ctx.R13;
                ctx.R4 = Read32(in_r13, 1191200512);
                ctx.R13 = in_r13 + 4;
            }
            {
                var in_r13 = ctx.R13;
                ctx.R0 = Read32(in_r13, 3039868208);
                ctx.R13 = in_r13 + 4;
            }
            Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & ~1U) != ret_addr) {
                // Throws only for popped targets from 134419310 up to 106 bytes past it. Other
                // targets go to IndirectJump.
                if ((ctx.R0 & ~1U) - 134419310U < 106) throw JumpError("HandleWonderMail6MainMenu", 134419414u, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
