/*
 * Runs one step of a state machine. It reads a state byte through a pointer stored at 0x0203b2c4,
 * uses that byte to index a table of code addresses at 0x08029cb8, and calls the one handler that
 * the table entry selects. The emulated stack saves the caller's return address on entry and pops
 * it into R1 on exit, so the push and the pop must stay paired. Every handler path ends at a
 * shared tail that sets R0 to 0, and states above 42 skip the table and reach that tail directly.
 * The one path that calls nothing sets R0 to 3 instead. Cycle counts are added instruction by
 * instruction, pending scheduler events are handled once near the start, and a handler that
 * unwinds can end the method early.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        // Address: 0x8029c9a
        public static void ThankYouMailPelipperCallback(RecompContext ctx) {
            // ret is the caller's return address with bit 0, the Thumb marker, cleared. The exit
            // compares the popped address against it to decide whether a plain C# return is enough
            // or a real jump has to be emulated.
            uint ret = ctx.R14 & ~1u;
            #region 8029c9a: PUSH {LR}
            // Cost of the push plus its instruction fetch. The ROMFetch arguments are passed as
            // they stand and are left unchanged.
            Cycles += 3 + ROMFetch(2, 2, 1, 3, 0);
            // Scheduler events that are due by now run here, before the stack is written. This is
            // the only place in the method that compares Cycles against NextEvent.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            // The stack grows downward, so the slot sits 4 bytes below the current SP. For
            // example, an SP of 0x03007E00 gives a write to 0x03007DFC.
            uint p0 = ctx.R13;
            uint o0 = p0 - 4;
            // The saved R14 is the word POP {R1} reads back at the end. Any stack change between
            // here and that pop has to be undone before the pop, or the exit reads a different
            // word.
            Write32(o0, ctx.R14);
            // SP is updated only after the write. This matches the instruction's effect of storing
            // first and then leaving SP pointing at the saved word.
            ctx.R13 = p0 - 4;
            #endregion

            #region 8029c9c: LDR R0,=0x0203b2c4
            // Literal value loaded as a constant. It is the address of a word that holds a pointer
            // to the state data, not the state itself.
            ctx.R0 = 33796804;
            #endregion

            #region 8029c9e: LDR R0,[R0]
            // Dereferences that word to get the pointer. The second argument is passed as it
            // stands.
            ctx.R0 = Word(ctx.R0, 673851434);
            #endregion

            #region 8029ca0: LDRB R0,[R0,#0x0]
            // Loads the first byte the pointer addresses. This byte is the state index, 0 to 255,
            // that drives the dispatch below.
            ctx.R0 = Read8(ctx.R0, 3640711424);
            #endregion

            #region 8029ca2: CMP R0,#0x2a
            {
                // CMP subtracts only to set flags. R0 keeps the state so it can be scaled into a
                // table offset.
                uint a = ctx.R0;
                uint b = 42;
                uint result = a - b;
                // Z is set only when the state is exactly 42.
                ctx.Z = result == 0;
                // On ARM, C is a no-borrow flag: it is set when the unsigned state is at least 42.
                ctx.C = a >= b;
                // Signed overflow of the subtraction. The branch below reads only C and Z, and N
                // is not written here.
                ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
            }
            #endregion

            #region 8029ca4: BHI 0x08029e58
            // BHI means unsigned higher, that is, C set and Z clear. States 43 to 255 therefore
            // bypass the table and go straight to the tail that returns 0. State 42 sets Z, so it
            // falls through and is looked up like states 0 to 41.
            if (ctx.C && !ctx.Z) {
                // Taken-branch cost is two fetches, one for the abandoned sequential fetch and one
                // at the target.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
            }
            // Not-taken cost is a single sequential fetch.
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            #endregion

            #region 8029ca6: LSLS R0,R0,#0x2
            // Shift cost charged before the shift itself is applied.
            Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
            // Scales the index to a byte offset of 4 per entry. The largest index that reaches
            // this point is 42, which gives 168, so no bits are shifted out.
            ctx.R0 = ctx.R0 << 2;
            #endregion

            #region 8029ca8: LDR R1,=0x08029cb8
            // Base of the jump table, one 4-byte code address per state.
            ctx.R1 = 134388920;
            #endregion

            #region 8029caa: ADDS R0,R0,R1
            {
                // Entry address is base plus offset. For example, state 5 gives 20 + 134388920 =
                // 134388940, which is 0x08029ccc, the sixth entry.
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint result = a + b;
                ctx.N = (int) result < 0;
                ctx.Z = result == 0;
                // Carry is the unsigned overflow test. With an offset of at most 168 added to this
                // base, it stays clear.
                ctx.C = result < a;
                ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                // R0 now holds the address of the table entry, not yet the handler address.
                ctx.R0 = result;
            }
            #endregion

            #region 8029cac: LDR R0,[R0]
            // Reads the handler address stored in the table entry. The second argument is passed
            // as it stands.
            ctx.R0 = Word(ctx.R0, 2999235268);
            #endregion

            #region 8029cae: MOV PC,R0
            // The write to PC is not performed as a raw jump. The loaded address is matched
            // against every known case label in this method.
            uint jump = ctx.R0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is cleared before matching, so an entry stored with the Thumb bit set maps to
            // the same label as one stored without it.
            var target8029cae = jump & ~1u;
            // The targets are split by address into five ranges, each checked by its own switch. A
            // value that passes a range test but matches none of that range's cases falls through
            // to the throw below.
            if (target8029cae <= 134389212u) {
            // Case targets start at 134389092 (0x8029d64) and step by 6 bytes, one BL plus one B
            // per case. Case 20 therefore sits at 134389092 + 120 = 134389212.
            switch (target8029cae) {
                case 134389092u: goto L_jump_case_0_0;
                case 134389098u: goto L_jump_case_0_1;
                case 134389104u: goto L_jump_case_0_2;
                case 134389110u: goto L_jump_case_0_3;
                case 134389116u: goto L_jump_case_0_4;
                case 134389122u: goto L_jump_case_0_5;
                case 134389128u: goto L_jump_case_0_6;
                case 134389134u: goto L_jump_case_0_7;
                case 134389140u: goto L_jump_case_0_8;
                case 134389146u: goto L_jump_case_0_9;
                case 134389152u: goto L_jump_case_0_10;
                case 134389158u: goto L_jump_case_0_11;
                case 134389164u: goto L_jump_case_0_12;
                case 134389170u: goto L_jump_case_0_13;
                case 134389176u: goto L_jump_case_0_14;
                case 134389182u: goto L_jump_case_0_15;
                case 134389188u: goto L_jump_case_0_16;
                case 134389194u: goto L_jump_case_0_17;
                case 134389200u: goto L_jump_case_0_18;
                case 134389206u: goto L_jump_case_0_19;
                case 134389212u: goto L_jump_case_0_20;
            }
            } else if (target8029cae <= 134389272u) {
            // Cases 21 to 30 continue the same 6-byte spacing, up to 134389272.
            switch (target8029cae) {
                case 134389218u: goto L_jump_case_0_21;
                case 134389224u: goto L_jump_case_0_22;
                case 134389230u: goto L_jump_case_0_23;
                case 134389236u: goto L_jump_case_0_24;
                case 134389242u: goto L_jump_case_0_25;
                case 134389248u: goto L_jump_case_0_26;
                case 134389254u: goto L_jump_case_0_27;
                case 134389260u: goto L_jump_case_0_28;
                case 134389266u: goto L_jump_case_0_29;
                case 134389272u: goto L_jump_case_0_30;
            }
            } else if (target8029cae <= 134389302u) {
            switch (target8029cae) {
                case 134389278u: goto L_jump_case_0_31;
                case 134389284u: goto L_jump_case_0_32;
                case 134389290u: goto L_jump_case_0_33;
                case 134389296u: goto L_jump_case_0_34;
                case 134389302u: goto L_jump_case_0_35;
            }
            } else if (target8029cae <= 134389320u) {
            switch (target8029cae) {
                case 134389308u: goto L_jump_case_0_36;
                case 134389314u: goto L_jump_case_0_37;
                case 134389320u: goto L_jump_case_0_38;
            }
            } else {
            // Case 40 at 134389332 is only 4 bytes below the shared tail at 134389336, because
            // case 40 is a MOVS and a B with no call. A table entry equal to the tail address
            // lands on the return-0 code directly.
            switch (target8029cae) {
                case 134389326u: goto L_jump_case_0_39;
                case 134389332u: goto L_jump_case_0_40;
                case 134389336u: goto L_jump_case_0_41;
            }
            }
            // Any address not among the listed targets stops execution with an error that carries
            // the method name, a fixed address and the raw jump value, Thumb bit included.
            throw SwitchError("ThankYouMailPelipperCallback", 134388910u, jump);
            #endregion

            // Every case from here through case 39 has the same shape: charge the fetch, call one
            // handler with a return address in R14, then branch to the shared tail.
            L_jump_case_0_0: // 8029d64
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d64: BL sub_802AB7C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address is the instruction after the 4-byte BL with bit 0 set to mark
                // Thumb state. Here that is 0x8029d68 + 1 = 134389097.
                ctx.R14 = 134389097u;
                // The handler receives the same context, so its register and flag changes are
                // visible here. Whatever it leaves in R0 is later overwritten by the tail.
                Funcs.sub_802AB7C(ctx);
                // While unwinding, TryResumeAt is given the even form of the return address. If it
                // cannot resume here, the method returns at once, before the POP at the end runs.
                if (IsUnwinding && !TryResumeAt(134389096u)) return;
                #endregion

                #region 8029d68: B 0x08029e58
                // Cost of the unconditional branch, charged the same way as the taken BHI above.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // All handler cases converge on the tail, so none of their results reaches the
                // caller in R0.
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_1: // 8029d6a
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d6a: BL DisplayThankYouMailCommsOutcome
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address again has bit 0 set. Each later case adds 6 to both this
                // value and the resume address.
                ctx.R14 = 134389103u;
                Funcs.DisplayThankYouMailCommsOutcome(ctx);
                // The resume address is always the even twin of the R14 value set two lines above.
                // Keep the pair in step if either changes.
                if (IsUnwinding && !TryResumeAt(134389102u)) return;
                #endregion

                #region 8029d6e: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_2: // 8029d70
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d70: BL ReturnToThankYouMainFromError
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389109u;
                Funcs.ReturnToThankYouMainFromError(ctx);
                if (IsUnwinding && !TryResumeAt(134389108u)) return;
                #endregion

                #region 8029d74: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_3: // 8029d76
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d76: BL sub_802A090
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389115u;
                Funcs.sub_802A090(ctx);
                if (IsUnwinding && !TryResumeAt(134389114u)) return;
                #endregion

                #region 8029d7a: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_4: // 8029d7c
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d7c: BL sub_802A158
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389121u;
                // Same call-and-return pattern, with resume address 134389120 for this case.
                Funcs.sub_802A158(ctx);
                if (IsUnwinding && !TryResumeAt(134389120u)) return;
                #endregion

                #region 8029d80: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_5: // 8029d82
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d82: BL sub_802A174
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389127u;
                Funcs.sub_802A174(ctx);
                if (IsUnwinding && !TryResumeAt(134389126u)) return;
                #endregion

                #region 8029d86: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_6: // 8029d88
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d88: BL sub_802A230
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389133u;
                Funcs.sub_802A230(ctx);
                if (IsUnwinding && !TryResumeAt(134389132u)) return;
                #endregion

                #region 8029d8c: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_7: // 8029d8e
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d8e: BL sub_802A0C8
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389139u;
                Funcs.sub_802A0C8(ctx);
                if (IsUnwinding && !TryResumeAt(134389138u)) return;
                #endregion

                #region 8029d92: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_8: // 8029d94
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d94: BL sub_802A28C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389145u;
                Funcs.sub_802A28C(ctx);
                if (IsUnwinding && !TryResumeAt(134389144u)) return;
                #endregion

                #region 8029d98: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_9: // 8029d9a
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029d9a: BL sub_802A39C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389151u;
                // The call again receives ctx unchanged. SP still points at the word saved on
                // entry when the handler starts.
                Funcs.sub_802A39C(ctx);
                if (IsUnwinding && !TryResumeAt(134389150u)) return;
                #endregion

                #region 8029d9e: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_10: // 8029da0
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029da0: BL sub_802A33C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389157u;
                Funcs.sub_802A33C(ctx);
                if (IsUnwinding && !TryResumeAt(134389156u)) return;
                #endregion

                #region 8029da4: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_11: // 8029da6
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029da6: BL sub_802A458
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389163u;
                Funcs.sub_802A458(ctx);
                if (IsUnwinding && !TryResumeAt(134389162u)) return;
                #endregion

                #region 8029daa: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_12: // 8029dac
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dac: BL sub_802A4AC
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389169u;
                Funcs.sub_802A4AC(ctx);
                if (IsUnwinding && !TryResumeAt(134389168u)) return;
                #endregion

                #region 8029db0: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_13: // 8029db2
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029db2: BL sub_802A4D4
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389175u;
                Funcs.sub_802A4D4(ctx);
                if (IsUnwinding && !TryResumeAt(134389174u)) return;
                #endregion

                #region 8029db6: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_14: // 8029db8
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029db8: BL sub_802A050
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389181u;
                // Same pattern. The early return on a failed resume leaves the remaining
                // instructions of this method unexecuted.
                Funcs.sub_802A050(ctx);
                if (IsUnwinding && !TryResumeAt(134389180u)) return;
                #endregion

                #region 8029dbc: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_15: // 8029dbe
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dbe: BL sub_802A9FC
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389187u;
                Funcs.sub_802A9FC(ctx);
                if (IsUnwinding && !TryResumeAt(134389186u)) return;
                #endregion

                #region 8029dc2: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_16: // 8029dc4
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dc4: BL AdvanceToThankYouPasswordProcessing
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389193u;
                // The return address is 0x8029dc8 with bit 0 set, continuing the 6-byte step.
                Funcs.AdvanceToThankYouPasswordProcessing(ctx);
                if (IsUnwinding && !TryResumeAt(134389192u)) return;
                #endregion

                #region 8029dc8: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_17: // 8029dca
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dca: BL HandleThankYouMailPasswordMenu
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389199u;
                Funcs.HandleThankYouMailPasswordMenu(ctx);
                if (IsUnwinding && !TryResumeAt(134389198u)) return;
                #endregion

                #region 8029dce: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_18: // 8029dd0
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dd0: BL sub_802A6B4
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389205u;
                Funcs.sub_802A6B4(ctx);
                if (IsUnwinding && !TryResumeAt(134389204u)) return;
                #endregion

                #region 8029dd4: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_19: // 8029dd6
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dd6: BL sub_802A718
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389211u;
                Funcs.sub_802A718(ctx);
                if (IsUnwinding && !TryResumeAt(134389210u)) return;
                #endregion

                #region 8029dda: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_20: // 8029ddc
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029ddc: BL sub_802AB60
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389217u;
                // The last case in the first range. Its resume address, 134389216, is also the
                // address where case 21 begins.
                Funcs.sub_802AB60(ctx);
                if (IsUnwinding && !TryResumeAt(134389216u)) return;
                #endregion

                #region 8029de0: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_21: // 8029de2
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029de2: BL sub_802AB98
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389223u;
                Funcs.sub_802AB98(ctx);
                if (IsUnwinding && !TryResumeAt(134389222u)) return;
                #endregion

                #region 8029de6: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_22: // 8029de8
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029de8: BL sub_802A740
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389229u;
                Funcs.sub_802A740(ctx);
                if (IsUnwinding && !TryResumeAt(134389228u)) return;
                #endregion

                #region 8029dec: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_23: // 8029dee
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dee: BL sub_802A68C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389235u;
                Funcs.sub_802A68C(ctx);
                if (IsUnwinding && !TryResumeAt(134389234u)) return;
                #endregion

                #region 8029df2: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_24: // 8029df4
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029df4: BL sub_802A6F0
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389241u;
                Funcs.sub_802A6F0(ctx);
                if (IsUnwinding && !TryResumeAt(134389240u)) return;
                #endregion

                #region 8029df8: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_25: // 8029dfa
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029dfa: BL sub_802A75C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389247u;
                Funcs.sub_802A75C(ctx);
                if (IsUnwinding && !TryResumeAt(134389246u)) return;
                #endregion

                #region 8029dfe: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_26: // 8029e00
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e00: BL ExitThankYouMailMenu2
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389253u;
                // Same pattern, with a return address of 0x8029e04 plus the Thumb bit.
                Funcs.ExitThankYouMailMenu2(ctx);
                if (IsUnwinding && !TryResumeAt(134389252u)) return;
                #endregion

                #region 8029e04: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_27: // 8029e06
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e06: BL ExitThankYouMailMenu1
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389259u;
                Funcs.ExitThankYouMailMenu1(ctx);
                if (IsUnwinding && !TryResumeAt(134389258u)) return;
                #endregion

                #region 8029e0a: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_28: // 8029e0c
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e0c: BL HandleConfirmItemtoSendMenu
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389265u;
                // Same pattern. The handler's effects on memory persist, but its R0 is replaced by
                // 0 in the tail.
                Funcs.HandleConfirmItemtoSendMenu(ctx);
                if (IsUnwinding && !TryResumeAt(134389264u)) return;
                #endregion

                #region 8029e10: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_29: // 8029e12
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e12: BL sub_802A828
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389271u;
                Funcs.sub_802A828(ctx);
                if (IsUnwinding && !TryResumeAt(134389270u)) return;
                #endregion

                #region 8029e16: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_30: // 8029e18
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e18: BL sub_802A850
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389277u;
                Funcs.sub_802A850(ctx);
                if (IsUnwinding && !TryResumeAt(134389276u)) return;
                #endregion

                #region 8029e1c: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_31: // 8029e1e
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e1e: BL sub_802A8A0
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389283u;
                Funcs.sub_802A8A0(ctx);
                if (IsUnwinding && !TryResumeAt(134389282u)) return;
                #endregion

                #region 8029e22: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_32: // 8029e24
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e24: BL sub_802A8BC
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389289u;
                Funcs.sub_802A8BC(ctx);
                if (IsUnwinding && !TryResumeAt(134389288u)) return;
                #endregion

                #region 8029e28: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_33: // 8029e2a
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e2a: BL sub_802A910
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389295u;
                Funcs.sub_802A910(ctx);
                if (IsUnwinding && !TryResumeAt(134389294u)) return;
                #endregion

                #region 8029e2e: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_34: // 8029e30
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e30: BL sub_802A98C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389301u;
                Funcs.sub_802A98C(ctx);
                if (IsUnwinding && !TryResumeAt(134389300u)) return;
                #endregion

                #region 8029e34: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_35: // 8029e36
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e36: BL sub_802A9A8
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389307u;
                Funcs.sub_802A9A8(ctx);
                if (IsUnwinding && !TryResumeAt(134389306u)) return;
                #endregion

                #region 8029e3a: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_36: // 8029e3c
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e3c: BL HandleMailCommunicationMenu
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389313u;
                // The first case of the fourth range. The call shape is unchanged.
                Funcs.HandleMailCommunicationMenu(ctx);
                if (IsUnwinding && !TryResumeAt(134389312u)) return;
                #endregion

                #region 8029e40: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_37: // 8029e42
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e42: BL ReturnToThankYouMailMainMenu
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389319u;
                Funcs.ReturnToThankYouMailMainMenu(ctx);
                if (IsUnwinding && !TryResumeAt(134389318u)) return;
                #endregion

                #region 8029e46: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_38: // 8029e48
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e48: BL HandleThankYouMailPelipperMainMenu
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389325u;
                // The last handler in the fourth range. Its resume address is 134389324.
                Funcs.HandleThankYouMailPelipperMainMenu(ctx);
                if (IsUnwinding && !TryResumeAt(134389324u)) return;
                #endregion

                #region 8029e4c: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            L_jump_case_0_39: // 8029e4e
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e4e: BL sub_802AAC8
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134389331u;
                // The final handler call, 6 bytes before case 40.
                Funcs.sub_802AAC8(ctx);
                if (IsUnwinding && !TryResumeAt(134389330u)) return;
                #endregion

                #region 8029e52: B 0x08029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_jump_case_0_41;
                #endregion

            // Case 40 calls no handler. It sets R0 to 3 and jumps past the zeroing in the tail,
            // which makes it the only path that returns 3.
            L_jump_case_0_40: // 8029e54
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                #region 8029e54: MOVS R0,#0x3
                uint a40 = 3;
                // MOVS updates only N and Z. C and V keep the values left by the table ADDS,
                // because no handler runs on this path.
                ctx.N = (int) a40 < 0;
                ctx.Z = a40 == 0;
                ctx.R0 = a40;
                // Fetch cost for the B that follows, charged here before the jump.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                #endregion

                #region 8029e56: B 0x08029e5a
                // Skips L_jump_case_0_41, so the 3 is not replaced by 0.
                goto L_08029e5a;
                #endregion

            // Shared tail. It is reached from the BHI for states above 42, from every handler
            // case, and from the dispatch when a table entry equals this address.
            L_jump_case_0_41: // 8029e58
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                #region 8029e58: MOVS R0,#0x0
                {
                    // Overwrites whatever the handler or the dispatch left in R0, giving the
                    // caller a result of 0.
                    uint a41 = 0;
                    ctx.N = (int) a41 < 0;
                    ctx.Z = a41 == 0;
                    ctx.R0 = a41;
                }
                #endregion

        // Join point for the result-0 and result-3 paths. From here the entry push is undone and
        // control returns.
        L_08029e5a:
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            #region 8029e5a: POP {R1}
            // Starts the pop from the current SP, which must equal the value the entry push left.
            uint p1 = ctx.R13;
            uint o1 = p1;
            // Reads the word at SP. This is the R14 saved on entry, provided the stack is where
            // the push left it.
            ctx.R1 = Read32(o1, 0);
            // SP goes back by 4 to its value on entry.
            ctx.R13 = p1 + 4;
            #endregion

            #region 8029e5c: BX R1
            // The popped word is the return target, with its Thumb bit still in place.
            uint target8029e5c = ctx.R1;
            // JumpCycles is told whether bit 0 is set, that is, whether the target is entered in
            // Thumb state.
            Cycles += JumpCycles(target8029e5c, (target8029e5c & 1) != 0);
            // Usual case: the popped address matches the entry R14 once bit 0 is ignored. The C#
            // return then hands control back to the calling method, and no emulated jump is
            // needed.
            if ((target8029e5c & ~1u) != ret) {
                // A different target inside the 452 bytes from this method's own address
                // 0x8029c9a, which covers this method through its final BX at 0x8029e5c, would
                // re-enter its code at a raw address. That case throws JumpError.
                if ((target8029e5c & ~1u) - 134388890u < 452u) throw JumpError("ThankYouMailPelipperCallback", 134389340u, target8029e5c);
                // Any other target is passed whole, Thumb bit included, to IndirectJump, which
                // continues execution there.
                IndirectJump(ctx, target8029e5c);
            }
            #endregion

        }
    }
}
