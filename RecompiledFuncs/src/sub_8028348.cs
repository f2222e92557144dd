/*
 * Runs one routine on an ARM-style register context. It follows the word stored at 0x203B2C0 to a
 * base address and reads an index at that base + 4. An index from 0 to 60 selects one of the words
 * starting at 0x8028370, and control jumps to that word's case; a larger index goes straight to
 * the exit. Most cases load R0–R3, and sometimes the five outgoing words at R13, from constants
 * and base offsets, then call a dialogue, menu, window, mail or sound routine. Many cases share
 * fall-through tails that finish the argument setup. Every path that finishes normally reaches one
 * epilogue, which restores R4–R6, pops the saved R14 and returns or jumps through IndirectJump.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes all input from ctx and memory and leaves all results in ctx registers and memory.
        /// Each step adds its cost to the shared Cycles counter. After any call the method may stop
        /// early, and an unknown table entry makes it throw.
        /// </summary>
        public static void sub_8028348(RecompContext ctx) {
            // R14 on entry with bit 0 cleared. The epilogue compares the popped return address
            // against this value, so a return to the caller ends as a plain C# return. For
            // example, R14 = 0x8012345 gives stackStart = 0x8012344.
            uint stackStart = (uint)(ctx.R14 & 0xFFFFFFFEu);

            {
                // This is the only place in the method that compares Cycles with NextEvent. Cost
                // added later inside the cases does not call HandleEvents from here, however large
                // it grows.
                Cycles += 3 + ROMFetch(3, 2, 2, 2, 1);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }

                // Saves R4, R5, R6 and R14 at rising addresses sp-16 to sp-4. The epilogue reads
                // them back in the same order, and the saved R14 comes back into R0 instead of
                // R14.
                uint sp = ctx.R13;
                Write32(sp - 16, ctx.R4);
                Write32(sp - 12, ctx.R5);
                Write32(sp - 8, ctx.R6);
                Write32(sp - 4, ctx.R14);
                // The SequentialSaving amount for the four-word block is subtracted from Cycles,
                // not added.
                Cycles -= SequentialSaving(sp - 16, 4);
                // R13 is lowered only after all four writes, because the writes use offsets from
                // the value R13 held before it was lowered.
                ctx.R13 -= 16;

                // Reserves five more words at R13. The menu-style cases fill R13 to R13+16 before
                // their calls, and the epilogue gives these 20 bytes back before it reads the
                // saved registers.
                ctx.R13 -= 20;
                // R1 and then R6 hold the fixed address 0x203B2C0. The word stored there is used
                // as a base address, and nearly every case reloads it through Word(ctx.R6, ...)
                // instead of keeping it in a register across calls.
                ctx.R1 = 0x203B2C0;
                ctx.R0 = Word(ctx.R1, 470686734u);
                ctx.R0 = Word(ctx.R0 + 4, 675031100u);
                // R6 keeps 0x203B2C0 for the whole method. Every later base reload depends on
                // nothing overwriting R6, and the prologue saved R6's entry value.
                ctx.R6 = ctx.R1;
                var tmp0 = ctx.R0;
                var tmp1 = 60u;
                var tmp2 = unchecked(tmp0 - tmp1);
                // Flags from R0 - 60: N takes the sign of the difference, Z is set on equality, C
                // is set when R0 >= 60 unsigned (no borrow) and V is set on signed overflow.
                ctx.N = (int)tmp2 < 0;
                ctx.Z = tmp2 == 0;
                ctx.C = tmp0 >= tmp1;
                ctx.V = (int)((tmp0 ^ tmp1) & (tmp0 ^ tmp2)) < 0;
                // !C || Z is the unsigned lower-or-same test, so only R0 <= 60 reaches the table.
                // R0 = 60 sets both C and Z and goes to the table. R0 = 61 sets C and clears Z, so
                // it exits. A negative value such as 0xFFFFFFFF counts as a large unsigned number
                // and also exits.
                if (!ctx.C || ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_0802835C;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // For an index above 60, R14 is overwritten and control goes straight to the
                // epilogue. The epilogue takes its return address from the saved stack word, so
                // this R14 value does not affect where control goes. The only effect is that no
                // case runs.
                ctx.R14 = 0x802835D;
                goto label_08028AF2;
                label_0802835C:
                Cycles += 2 + ROMFetch(2, 1, 2, 0, 2);
                // Turns the index into a byte offset in the word table. Index 5 gives 20, so the
                // entry read is at 0x8028370 + 20 = 0x8028384.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x8028370;
                var tmp3 = ctx.R0;
                var tmp4 = ctx.R1;
                // The add's flags follow the ARM rules for addition: C is set on unsigned
                // carry-out and V on signed overflow. Only the sum itself is used, as the address
                // to load.
                var tmp5 = unchecked(tmp3 + tmp4);
                ctx.N = (int)tmp5 < 0;
                ctx.Z = tmp5 == 0;
                ctx.C = tmp5 < tmp3;
                ctx.V = (int)((tmp3 ^ tmp5) & (tmp4 ^ tmp5)) < 0;
                ctx.R0 = tmp5;
                // R0 becomes the table entry. The switch below clears bit 0 before matching, so an
                // entry with its low bit set still finds its label.
                ctx.R0 = Word(ctx.R0, 0u);
                var tmp6 = ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Each listed address leads to the label of the same number. The entry 0x8028AF2
                // is the epilogue label itself, so an index that maps there does no work and
                // returns at once.
                switch (tmp6 & 0xFFFFFFFEu) {
                    case 0x8028464: goto label_08028464;
                    case 0x8028490: goto label_08028490;
                    case 0x80284A0: goto label_080284A0;
                    case 0x80284A8: goto label_080284A8;
                    case 0x80284B8: goto label_080284B8;
                    case 0x80284EC: goto label_080284EC;
                    case 0x80284F4: goto label_080284F4;
                    case 0x802850C: goto label_0802850C;
                    case 0x8028532: goto label_08028532;
                    case 0x802856C: goto label_0802856C;
                    case 0x802859C: goto label_0802859C;
                    case 0x80285AC: goto label_080285AC;
                    case 0x80285CC: goto label_080285CC;
                    case 0x80285DC: goto label_080285DC;
                    case 0x80285F8: goto label_080285F8;
                    case 0x8028600: goto label_08028600;
                    case 0x8028610: goto label_08028610;
                    case 0x8028640: goto label_08028640;
                    case 0x8028650: goto label_08028650;
                    case 0x8028660: goto label_08028660;
                    case 0x8028678: goto label_08028678;
                    case 0x8028790: goto label_08028790;
                    case 0x80287C4: goto label_080287C4;
                    case 0x80287D4: goto label_080287D4;
                    case 0x80287DC: goto label_080287DC;
                    case 0x8028802: goto label_08028802;
                    case 0x8028850: goto label_08028850;
                    case 0x8028860: goto label_08028860;
                    case 0x8028868: goto label_08028868;
                    case 0x8028878: goto label_08028878;
                    case 0x8028888: goto label_08028888;
                    case 0x8028890: goto label_08028890;
                    case 0x80288A0: goto label_080288A0;
                    case 0x80288C6: goto label_080288C6;
                    case 0x802890C: goto label_0802890C;
                    case 0x8028948: goto label_08028948;
                    case 0x8028978: goto label_08028978;
                    case 0x8028988: goto label_08028988;
                    case 0x8028990: goto label_08028990;
                    case 0x80289A0: goto label_080289A0;
                    case 0x80289B0: goto label_080289B0;
                    case 0x80289B8: goto label_080289B8;
                    case 0x80289C8: goto label_080289C8;
                    case 0x80289E8: goto label_080289E8;
                    case 0x80289F8: goto label_080289F8;
                    case 0x8028A08: goto label_08028A08;
                    case 0x8028A18: goto label_08028A18;
                    case 0x8028A48: goto label_08028A48;
                    case 0x8028A58: goto label_08028A58;
                    case 0x8028A68: goto label_08028A68;
                    case 0x8028A84: goto label_08028A84;
                    case 0x8028AB4: goto label_08028AB4;
                    case 0x8028AE0: goto label_08028AE0;
                    case 0x8028AF2: goto label_08028AF2;
                    default: {
                        // Any other table value throws, passing the function name, 0x8028364 and
                        // the loaded word with bit 0 intact. No epilogue runs, so R13 stays 36
                        // bytes below its entry value.
                        throw SwitchError("sub_8028348", 0x8028364u, tmp6);
                    }
                }
                
                // Case: R0 becomes base + 0xEF<<2 = base + 956 and is passed to
                // RestoreSavedWindows. The 87DC case begins with the same three calls and then
                // goes on to a different final call.
                label_08028464:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R6, 8978569u);
                ctx.R1 = 0xEF;
                ctx.R1 = ctx.R1 << 2;
                var tmp7 = ctx.R0;
                var tmp8 = ctx.R1;
                var tmp9 = unchecked(tmp7 + tmp8);
                ctx.N = (int)tmp9 < 0;
                ctx.Z = tmp9 == 0;
                ctx.C = tmp9 < tmp7;
                ctx.V = (int)((tmp7 ^ tmp9) & (tmp8 ^ tmp9)) < 0;
                ctx.R0 = tmp9;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to the address after the call with bit 0 set. The TryResumeAt
                // check on the next line uses the same address with bit 0 cleared, here 0x8028470.
                ctx.R14 = 0x8028471;
                RestoreSavedWindows(ctx);
                // If IsUnwinding is set after the callee returns and TryResumeAt(0x8028470) is
                // false, the method returns right away. It then skips the rest of the case and the
                // epilogue, leaving the pushed words and the lowered R13 as they are. Every later
                // call site repeats this check with its own address.
                if (IsUnwinding && !TryResumeAt(0x8028470u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028475;
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028474u)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // Sets the ShowWindows arguments to R0 = 0, R1 = 1, R2 = 1. Only the R2 assignment
                // updates N and Z, and from the value 1 it clears both.
                ctx.R0 = 0;
                ctx.R1 = 1;
                var tmp10 = 1u;
                ctx.N = (int)tmp10 < 0;
                ctx.Z = tmp10 == 0;
                ctx.R2 = tmp10;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802847F;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x802847Eu)) return;
                Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                // R0 becomes base + 0x86<<2 = base + 536. The flags come from the add, as on the
                // ARM add, and are not used afterwards.
                ctx.R0 = Word(ctx.R6, 9568402u);
                ctx.R2 = 0x86;
                ctx.R2 = ctx.R2 << 2;
                var tmp11 = ctx.R0;
                var tmp12 = ctx.R2;
                var tmp13 = unchecked(tmp11 + tmp12);
                ctx.C = tmp13 < tmp11;
                ctx.V = (int)((tmp11 ^ tmp13) & (tmp12 ^ tmp13)) < 0;
                ctx.R0 = tmp13;
                // Loads the byte at base + 536 into R0 and sets R1 = 0, which are the only
                // arguments passed to sub_8031D70. GetMailatIndex in the 86C2 path reads its
                // argument from the same byte.
                ctx.R0 = Read8(ctx.R0, 4027183113u);
                var tmp14 = 0u;
                ctx.N = (int)tmp14 < 0;
                ctx.Z = tmp14 == 0;
                ctx.R1 = tmp14;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802848F;
                sub_8031D70(ctx);
                if (IsUnwinding && !TryResumeAt(0x802848Eu)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Every case that finishes without an early return ends by jumping here, or
                // falling through, to the epilogue at 0x8028AF2.
                goto label_08028AF2;
                
                // Case: R0 = 0x80DDBA8 and R2 = base + 0x84<<3 = base + 1056. R3 is only scratch
                // here, because the tail at 8A72 sets R3 = 0x10D and R1 = 0 before the call.
                label_08028490:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DDBA8;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp15 = ctx.R2;
                var tmp16 = ctx.R3;
                var tmp17 = unchecked(tmp15 + tmp16);
                ctx.C = tmp17 < tmp15;
                ctx.V = (int)((tmp15 ^ tmp17) & (tmp16 ^ tmp17)) < 0;
                ctx.R2 = tmp17;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Sets only R0. The tail at 8A6A computes R2 = base + 1056 itself, then falls into
                // 8A72.
                label_080284A0:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DDBFC;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A6A;
                
                // Same pattern as 8490, but R1 is the scratch register for 0x420. That does not
                // matter, because 8A72 resets R1 to 0.
                label_080284A8:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DDC30;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp18 = ctx.R2;
                var tmp19 = ctx.R1;
                var tmp20 = unchecked(tmp18 + tmp19);
                ctx.C = tmp20 < tmp18;
                ctx.V = (int)((tmp18 ^ tmp20) & (tmp19 ^ tmp20)) < 0;
                ctx.R2 = tmp20;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Reads the word at base + 0x534 (1332) and continues to 84E0 only for the values
                // 13, 15 or 16. For example, 15 passes all three checks, 17 fails the upper bound,
                // and 12 is below 14 but is not 13, so both of those exit.
                label_080284B8:
                Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R6, 411048064u);
                ctx.R2 = 0x534;
                ctx.R0 = unchecked(ctx.R0 + ctx.R2);
                ctx.R0 = Word(ctx.R0, 3506491648u);
                var tmp21 = ctx.R0;
                var tmp22 = 0xEu;
                var tmp23 = unchecked(tmp21 - tmp22);
                ctx.N = (int)tmp23 < 0;
                ctx.Z = tmp23 == 0;
                ctx.C = tmp21 >= tmp22;
                ctx.V = (int)((tmp21 ^ tmp22) & (tmp21 ^ tmp23)) < 0;
                // A value equal to 14 exits straight away.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tmp24 = ctx.R0;
                var tmp25 = 0xEu;
                var tmp26 = unchecked(tmp24 - tmp25);
                ctx.Z = tmp26 == 0;
                ctx.C = tmp24 >= tmp25;
                // C && !Z means unsigned higher than 14. Z is always clear here, because equality
                // already exited above.
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var tmp27 = ctx.R0;
                    var tmp28 = 0xDu;
                    var tmp29 = unchecked(tmp27 - tmp28);
                    ctx.N = (int)tmp29 < 0;
                    ctx.Z = tmp29 == 0;
                    ctx.C = tmp27 >= tmp28;
                    ctx.V = (int)((tmp27 ^ tmp28) & (tmp27 ^ tmp29)) < 0;
                    // For values below 14, only 13 goes on to the dialogue call; anything else
                    // exits.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label_080284E0;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tmp30 = ctx.R0;
                var tmp31 = 0x10u;
                var tmp32 = unchecked(tmp30 - tmp31);
                ctx.N = (int)tmp32 < 0;
                ctx.Z = tmp32 == 0;
                ctx.C = tmp30 >= tmp31;
                ctx.V = (int)((tmp30 ^ tmp31) & (tmp30 ^ tmp32)) < 0;
                // For values above 14, only those <= 16, that is 15 or 16, fall into 84E0; larger
                // values exit.
                if (!ctx.C || ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                // Common target of the three accepted values: R0 = 0x80DDC70 and R2 = base + 1056,
                // then 8A72 makes the call.
                label_080284E0:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DDC70;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp33 = ctx.R2;
                var tmp34 = ctx.R3;
                var tmp35 = unchecked(tmp33 + tmp34);
                ctx.C = tmp35 < tmp33;
                ctx.V = (int)((tmp33 ^ tmp35) & (tmp34 ^ tmp35)) < 0;
                ctx.R2 = tmp35;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Ends with the same R0–R3 as 84A8, which loads the same R0 and sets R2 itself.
                // The only difference is that this path leaves R4 = 0x420 from 8A6A.
                label_080284EC:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DDC30;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A6A;
                
                // Calls CreateDialogueBoxAndPortrait directly with R0 = 0x80DDCBC, R1 = 0, R2 = 0
                // and R3 = 0x101. This differs from the shared tail, which always passes R2 = base
                // + 1056 and R3 = 0x10D.
                label_080284F4:
                Cycles += 2 + ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 0x80DDCBC;
                ctx.R3 = 0x101;
                ctx.R1 = 0;
                var tmp36 = 0u;
                ctx.N = (int)tmp36 < 0;
                ctx.Z = tmp36 == 0;
                ctx.R2 = tmp36;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028501;
                CreateDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028500u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                label_0802850C:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028511;
                // The R0 returned by FriendList_GetPtr decides the case. Any nonzero value exits,
                // and only zero goes on to the reset, show and init calls.
                FriendList_GetPtr(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028510u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Subtracting 0 sets Z exactly when R0 is zero. C is always set and V is always
                // clear here, and only Z is tested.
                var tmp37 = ctx.R0;
                var tmp38 = 0u;
                var tmp39 = unchecked(tmp37 - tmp38);
                ctx.N = (int)tmp39 < 0;
                ctx.Z = tmp39 == 0;
                ctx.C = tmp37 >= tmp38;
                ctx.V = (int)((tmp37 ^ tmp38) & (tmp37 ^ tmp39)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802851B;
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x802851Au)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.R1 = 1;
                var tmp40 = 1u;
                ctx.N = (int)tmp40 < 0;
                ctx.Z = tmp40 == 0;
                ctx.R2 = tmp40;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028525;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028524u)) return;
                // FriendList_Init gets R0 = 3, R1 = 0, R2 = 0 and R3 = 9, set after ShowWindows
                // has returned, since that call used R0–R2 as its own arguments.
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = 3;
                ctx.R1 = 0;
                ctx.R2 = 0;
                var tmp41 = 9u;
                ctx.N = (int)tmp41 < 0;
                ctx.Z = tmp41 == 0;
                ctx.R3 = tmp41;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028531;
                FriendList_Init(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028530u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: R4 = 0xD7<<2 = 0x35C (860) is set here and used again after
                // RestoreSavedWindows, which receives base + 860.
                label_08028532:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R6, 10748068u);
                ctx.R4 = 0xD7;
                ctx.R4 = ctx.R4 << 2;
                var tmp42 = ctx.R0;
                var tmp43 = ctx.R4;
                var tmp44 = unchecked(tmp42 + tmp43);
                ctx.N = (int)tmp44 < 0;
                ctx.Z = tmp44 == 0;
                ctx.C = tmp44 < tmp42;
                ctx.V = (int)((tmp42 ^ tmp44) & (tmp43 ^ tmp44)) < 0;
                ctx.R0 = tmp44;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802853F;
                RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x802853Eu)) return;
                // Reloads base into R1 and sets R5 = 0x87<<2 = 0x21C (540). R5 stays in use after
                // SetMenuItems and FriendList_ShowWindow, because the tail at 88F6 adds it to base
                // again.
                Cycles += 3 + ROMFetch(7, 4, 4, 3, 2);
                ctx.R1 = Word(ctx.R6, 11337901u);
                ctx.R5 = 0x87;
                ctx.R5 = ctx.R5 << 2;
                // R0 becomes base + 540 and R1 becomes base + R4. The second sum depends on R4
                // still holding 860 after RestoreSavedWindows.
                ctx.R0 = unchecked(ctx.R1 + ctx.R5);
                var tmp45 = ctx.R1;
                var tmp46 = ctx.R4;
                var tmp47 = unchecked(tmp45 + tmp46);
                ctx.C = tmp47 < tmp45;
                ctx.V = (int)((tmp45 ^ tmp47) & (tmp46 ^ tmp47)) < 0;
                ctx.R1 = tmp47;
                // R3 = 0x80DDAE4. The 88C6 case builds the same call with 0x80DDACC in R3 and
                // everything else the same.
                ctx.R3 = 0x80DDAE4;
                ctx.R2 = 0x80DDAFC;
                // Fills four of the five reserved words: [R13] = 0x80DDAFC, [R13+4] = 1, [R13+8] =
                // 0 and [R13+12] = 0. [R13+16] is left as it was.
                Write32(ctx.R13, ctx.R2);
                ctx.R2 = 1;
                Write32(ctx.R13 + 4, ctx.R2);
                ctx.R2 = 0;
                Write32(ctx.R13 + 8, ctx.R2);
                Write32(ctx.R13 + 12, ctx.R2);
                // R2 = 3 is the last SetMenuItems argument. It is set only after R2 has served as
                // the value source for the stack words.
                var tmp48 = 3u;
                ctx.N = (int)tmp48 < 0;
                ctx.Z = tmp48 == 0;
                ctx.R2 = tmp48;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802855F;
                SetMenuItems(ctx);
                if (IsUnwinding && !TryResumeAt(0x802855Eu)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028563;
                FriendList_ShowWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028562u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Jumps past sub_803092C into the tail at 88F6, which this case shares with 88C6.
                goto label_080288F6;
                
                // Case: a full CreateMenuDialogueBoxAndPortrait call with R0 = 0x80DDD2C, R1 = 0,
                // R2 = 10 and R3 = 0x80DDAA0. The stack words are [0] = 0, [4] = 4, [8] = 0, [12]
                // = base + 1056 and [16] = 0xC.
                label_0802856C:
                Cycles += 3 + ROMFetch(7, 6, 5, 3, 1);
                ctx.R0 = 0x80DDD2C;
                ctx.R3 = 0x80DDAA0;
                ctx.R2 = 0;
                // R2 holds 0 here only to supply the zero stack words. It is then reused as the
                // shift scratch for 0x420, and ends as 10.
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 13762770u);
                ctx.R2 = 0x84;
                ctx.R2 = ctx.R2 << 3;
                var tmp49 = ctx.R1;
                var tmp50 = ctx.R2;
                var tmp51 = unchecked(tmp49 + tmp50);
                ctx.C = tmp51 < tmp49;
                ctx.V = (int)((tmp49 ^ tmp51) & (tmp50 ^ tmp51)) < 0;
                ctx.R1 = tmp51;
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = 0xC;
                Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0;
                // The value in R2 is the only difference from the matching cases 8610 (0x11), 8948
                // (5) and 8A84 (0), apart from their R0 and R3 constants.
                var tmp52 = 10u;
                ctx.N = (int)tmp52 < 0;
                ctx.Z = tmp52 == 0;
                ctx.R2 = tmp52;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028591;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028590u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Sets only R0 and R3. The 8A1C tail writes the first three stack words and R1 =
                // base + 1056, and 8A2E writes the rest and sets R2 = 8.
                label_0802859C:
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                ctx.R0 = 0x80DDD88;
                ctx.R3 = 0x80DDA80;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A1C;
                
                // Writes the first three stack words and R1 = base + 1056 itself, then enters at
                // 8A2E. The 8888 case reaches the same R0, R3 and stack words through 8A1A, so
                // both cases make identical calls.
                label_080285AC:
                Cycles += 3 + ROMFetch(5, 4, 3, 3, 1);
                ctx.R0 = 0x80DDDBC;
                ctx.R3 = 0x80DDA64;
                ctx.R2 = 0;
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 13762770u);
                ctx.R2 = 0x84;
                ctx.R2 = ctx.R2 << 3;
                var tmp53 = ctx.R1;
                var tmp54 = ctx.R2;
                var tmp55 = unchecked(tmp53 + tmp54);
                ctx.C = tmp55 < tmp53;
                ctx.V = (int)((tmp53 ^ tmp55) & (tmp54 ^ tmp55)) < 0;
                ctx.R1 = tmp55;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A2E;
                
                // Sets R0 and R2 and goes straight to 8A72, the same way as 8490.
                label_080285CC:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DDDD8;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp56 = ctx.R2;
                var tmp57 = ctx.R3;
                var tmp58 = unchecked(tmp56 + tmp57);
                ctx.C = tmp58 < tmp56;
                ctx.V = (int)((tmp56 ^ tmp58) & (tmp57 ^ tmp58)) < 0;
                ctx.R2 = tmp58;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Case: sub_8030894 must return zero for the case to continue; any other result
                // exits. The 88A0 case does the same steps and differs only in the R0 it passes to
                // sub_80306A8.
                label_080285DC:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80285E1;
                sub_8030894(ctx);
                if (IsUnwinding && !TryResumeAt(0x80285E0u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tmp59 = ctx.R0;
                var tmp60 = 0u;
                var tmp61 = unchecked(tmp59 - tmp60);
                ctx.N = (int)tmp61 < 0;
                ctx.Z = tmp61 == 0;
                ctx.C = tmp59 >= tmp60;
                ctx.V = (int)((tmp59 ^ tmp60) & (tmp59 ^ tmp61)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80285EB;
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x80285EAu)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.R1 = 1;
                var tmp62 = 1u;
                ctx.N = (int)tmp62 < 0;
                ctx.Z = tmp62 == 0;
                ctx.R2 = tmp62;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80285F5;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x80285F4u)) return;
                // R0 = 4 is the first sub_80306A8 argument. The tail at 88BA sets R1 = 0, R2 = 0
                // and R3 = 6, so this case and 88A0 (R0 = 2) differ only in this value.
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_080288BA;
                
                // Sets only R0, and 8A6A supplies R2.
                label_080285F8:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DDE20;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A6A;
                
                // Sets R0 and R2 with R1 as scratch, like 84A8.
                label_08028600:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DDE58;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp63 = ctx.R2;
                var tmp64 = ctx.R1;
                var tmp65 = unchecked(tmp63 + tmp64);
                ctx.C = tmp65 < tmp63;
                ctx.V = (int)((tmp63 ^ tmp65) & (tmp64 ^ tmp65)) < 0;
                ctx.R2 = tmp65;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Same argument layout as 856C, with R0 = 0x80DDEC0 and R3 = 0x80DDB60.
                label_08028610:
                Cycles += 3 + ROMFetch(7, 6, 5, 3, 1);
                ctx.R0 = 0x80DDEC0;
                ctx.R3 = 0x80DDB60;
                ctx.R2 = 0;
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 13762770u);
                ctx.R2 = 0x84;
                ctx.R2 = ctx.R2 << 3;
                var tmp66 = ctx.R1;
                var tmp67 = ctx.R2;
                var tmp68 = unchecked(tmp66 + tmp67);
                ctx.C = tmp68 < tmp66;
                ctx.V = (int)((tmp66 ^ tmp68) & (tmp67 ^ tmp68)) < 0;
                ctx.R1 = tmp68;
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = 0xC;
                Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0;
                // R2 = 0x11 (17) is the value that sets this case apart from the other full menu
                // cases.
                var tmp69 = 0x11u;
                ctx.N = (int)tmp69 < 0;
                ctx.Z = tmp69 == 0;
                ctx.R2 = tmp69;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028635;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028634u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Sets R0 and R2 with R3 as scratch before 8A72 overwrites R3.
                label_08028640:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DDF2C;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp70 = ctx.R2;
                var tmp71 = ctx.R3;
                var tmp72 = unchecked(tmp70 + tmp71);
                ctx.C = tmp72 < tmp70;
                ctx.V = (int)((tmp70 ^ tmp72) & (tmp71 ^ tmp72)) < 0;
                ctx.R2 = tmp72;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // R3 = 0x80DDA48 is the same menu constant used by 89C8 and 89E8. Those three
                // cases differ only in R0 and, for 89C8, in where they join the tail.
                label_08028650:
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                ctx.R0 = 0x80DDFB8;
                ctx.R3 = 0x80DDA48;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A1C;
                
                // Case: sub nullsub_23 is called with R0 = 0 before the dialogue call.
                label_08028660:
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                var tmp73 = 0u;
                ctx.N = (int)tmp73 < 0;
                ctx.Z = tmp73 == 0;
                ctx.R0 = tmp73;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028667;
                nullsub_23(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028666u)) return;
                Cycles += 1 + ROMFetch(5, 1, 1, 0, 1);
                // Calls CreateDialogueBoxAndPortrait with R1, R2 and R3 all zero, unlike the
                // shared tail, which passes base + 1056 and 0x10D.
                ctx.R0 = 0x80DE01C;
                ctx.R1 = 0;
                ctx.R2 = 0;
                var tmp74 = 0u;
                ctx.N = (int)tmp74 < 0;
                ctx.Z = tmp74 == 0;
                ctx.R3 = tmp74;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028673;
                CreateDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028672u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: stores 0 at base + 68 before StopBGMResetSoundEffectCounters runs, so the
                // word at base + 68 starts from zero on every path through this case.
                label_08028678:
                Cycles += 1 + ROMFetch(0, 1, 3, 0, 1);
                ctx.R1 = Word(ctx.R6, 1682465864u);
                var tmp75 = 0u;
                ctx.N = (int)tmp75 < 0;
                ctx.Z = tmp75 == 0;
                ctx.R0 = tmp75;
                // The zero comes from R0, which was set just above together with N and Z.
                Write32(ctx.R1 + 68, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028683;
                StopBGMResetSoundEffectCounters(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028682u)) return;
                Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
                // Reloads base, then passes the word at base + 64 to sub_8037B28. Below, that word
                // picks between the 3 path, the 4 path and neither.
                ctx.R0 = Word(ctx.R6, 4027576335u);
                ctx.R0 = Word(ctx.R0 + 64, 4199545423u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802868B;
                sub_8037B28(ctx);
                if (IsUnwinding && !TryResumeAt(0x802868Au)) return;
                Cycles += 1 + ROMFetch(2, 0, 1, 1, 1);
                // The result of sub_8037B28 is kept in R4 and also stored at base + 68. The zero
                // test on R4 below chooses the path, and on the 4 path R4 is written out as two
                // halfwords.
                ctx.R4 = ctx.R0;
                ctx.R0 = Word(ctx.R6, 738208768u);
                Write32(ctx.R0 + 68, ctx.R4);
                var tmp76 = ctx.R4;
                var tmp77 = 0u;
                var tmp78 = unchecked(tmp76 - tmp77);
                ctx.N = (int)tmp78 < 0;
                ctx.Z = tmp78 == 0;
                ctx.C = tmp76 >= tmp77;
                ctx.V = (int)((tmp76 ^ tmp77) & (tmp76 ^ tmp78)) < 0;
                // A nonzero result skips all the filling and copying and goes straight to 878A for
                // StartBGMusic. Only a zero result reaches the mode checks that follow.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // R0 still holds base from the reload above, so R1 becomes the word at base +
                    // 64 without another reload.
                    ctx.R1 = Word(ctx.R0 + 64, 3489845250u);
                    // Only Z is computed for the tests against 3 and 4, because only equality
                    // matters here.
                    var tmp79 = unchecked(ctx.R1 - 3u);
                    ctx.Z = tmp79 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // A mode of 4 goes to 86C2. Any mode other than 3 or 4 goes to 8748, where
                        // base + 68 still holds the zero stored above, so that path ends in
                        // StartBGMusic only.
                        var tmp80 = unchecked(ctx.R1 - 4u);
                        ctx.Z = tmp80 == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label_080286C2;
                        }
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label_08028748;
                    }
                    // Mode 3: calls MemoryFill8 with R0 = base + 0x48 (72), R1 = 0 and R2 = 0x30
                    // (48). The next call uses base + 0x78 (120) with the same R1 and R2; 72 + 48
                    // = 120, where the second call starts.
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    var tmp81 = ctx.R0;
                    var tmp82 = 0x48u;
                    var tmp83 = unchecked(tmp81 + tmp82);
                    ctx.C = tmp83 < tmp81;
                    ctx.V = (int)((tmp81 ^ tmp83) & (tmp82 ^ tmp83)) < 0;
                    ctx.R0 = tmp83;
                    ctx.R1 = 0;
                    var tmp84 = 0x30u;
                    ctx.N = (int)tmp84 < 0;
                    ctx.Z = tmp84 == 0;
                    ctx.R2 = tmp84;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80286AB;
                    MemoryFill8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80286AAu)) return;
                    Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R6, 553656576u);
                    var tmp85 = ctx.R0;
                    var tmp86 = 0x78u;
                    var tmp87 = unchecked(tmp85 + tmp86);
                    ctx.C = tmp87 < tmp85;
                    ctx.V = (int)((tmp85 ^ tmp87) & (tmp86 ^ tmp87)) < 0;
                    ctx.R0 = tmp87;
                    ctx.R1 = 0;
                    var tmp88 = 0x30u;
                    ctx.N = (int)tmp88 < 0;
                    ctx.Z = tmp88 == 0;
                    ctx.R2 = tmp88;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80286B7;
                    MemoryFill8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80286B6u)) return;
                    Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
                    // Reloads base into R2. R0 becomes the word at base + 64, R1 becomes base + 72
                    // and R2 becomes base + 120, the two fill addresses. Then control joins 8740,
                    // which calls sub_8037D64.
                    ctx.R2 = Word(ctx.R6, 470883345u);
                    ctx.R0 = Word(ctx.R2 + 64, 826814792u);
                    ctx.R1 = ctx.R2;
                    ctx.R1 = unchecked(ctx.R1 + 72);
                    var tmp89 = ctx.R2;
                    var tmp90 = 0x78u;
                    var tmp91 = unchecked(tmp89 + tmp90);
                    ctx.N = (int)tmp91 < 0;
                    ctx.Z = tmp91 == 0;
                    ctx.C = tmp91 < tmp89;
                    ctx.V = (int)((tmp89 ^ tmp91) & (tmp90 ^ tmp91)) < 0;
                    ctx.R2 = tmp91;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028740;
                    // Mode 4: calls MemoryFill8 with R0 = base + 0xA8 (168), R1 = 0 and R2 = 0x88
                    // (136). The next call starts at base + 0x130 (304), and 168 + 136 = 304.
                    label_080286C2:
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    var tmp92 = ctx.R0;
                    var tmp93 = 0xA8u;
                    var tmp94 = unchecked(tmp92 + tmp93);
                    ctx.C = tmp94 < tmp92;
                    ctx.V = (int)((tmp92 ^ tmp94) & (tmp93 ^ tmp94)) < 0;
                    ctx.R0 = tmp94;
                    ctx.R1 = 0;
                    var tmp95 = 0x88u;
                    ctx.N = (int)tmp95 < 0;
                    ctx.Z = tmp95 == 0;
                    ctx.R2 = tmp95;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80286CD;
                    MemoryFill8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80286CCu)) return;
                    Cycles += 1 + ROMFetch(6, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R6, 7143533u);
                    // R5 = 0x98<<1 = 0x130 (304) serves as the second fill offset and is used
                    // again as an offset after GetMailatIndex and memcpy have run.
                    ctx.R5 = 0x98;
                    ctx.R5 = ctx.R5 << 1;
                    var tmp96 = ctx.R0;
                    var tmp97 = ctx.R5;
                    var tmp98 = unchecked(tmp96 + tmp97);
                    ctx.C = tmp98 < tmp96;
                    ctx.V = (int)((tmp96 ^ tmp98) & (tmp97 ^ tmp98)) < 0;
                    ctx.R0 = tmp98;
                    ctx.R1 = 0;
                    var tmp99 = 0x88u;
                    ctx.N = (int)tmp99 < 0;
                    ctx.Z = tmp99 == 0;
                    ctx.R2 = tmp99;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80286DD;
                    MemoryFill8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80286DCu)) return;
                    // Reloads base into R1 and writes the low half of R4 at base + 224 and at base
                    // + 0xB4<<1 = base + 360. R4 is always zero on this path, because 679 let only
                    // a zero result through, so both halfwords become 0.
                    Cycles += 2 + ROMFetch(5, 2, 5, 0, 2);
                    ctx.R1 = Word(ctx.R6, 819998944u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = unchecked(ctx.R0 + 224);
                    Write16(ctx.R0, (ushort)ctx.R4);
                    ctx.R2 = 0xB4;
                    ctx.R2 = ctx.R2 << 1;
                    ctx.R0 = unchecked(ctx.R1 + ctx.R2);
                    Write16(ctx.R0, (ushort)ctx.R4);
                    ctx.R3 = 0x86;
                    ctx.R3 = ctx.R3 << 2;
                    var tmp100 = ctx.R1;
                    var tmp101 = ctx.R3;
                    var tmp102 = unchecked(tmp100 + tmp101);
                    ctx.N = (int)tmp102 < 0;
                    ctx.Z = tmp102 == 0;
                    ctx.C = tmp102 < tmp100;
                    ctx.V = (int)((tmp100 ^ tmp102) & (tmp101 ^ tmp102)) < 0;
                    ctx.R0 = tmp102;
                    // R0 becomes the byte at base + 0x86<<2 = base + 536, read in the same way as
                    // in the 8464 case.
                    ctx.R0 = Read8(ctx.R0, 4254662040u);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80286F9;
                    // The R0 returned by GetMailatIndex is used right after as the source address
                    // of a 48-byte copy.
                    GetMailatIndex(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80286F8u)) return;
                    // Copies four groups of three words through R2–R4, moving R0 and R1 forward by
                    // 12 each time. A source S therefore fills base + 168 to base + 215 from S to
                    // S + 47. This overwrites R4, whose zero is no longer needed.
                    Cycles += 8 + ROMFetch(5, 1, 3, 9, 3);
                    ctx.R1 = Word(ctx.R6, 3357329436u);
                    ctx.R1 = unchecked(ctx.R1 + 168);
                    var tmp103 = ctx.R0;
                    ctx.R2 = Read32(tmp103, 3357329436u);
                    ctx.R3 = Read32(tmp103 + 4, 3357329436u);
                    ctx.R4 = Read32(tmp103 + 8, 3357329436u);
                    Cycles -= SequentialSaving(tmp103, 3);
                    ctx.R0 = tmp103 + 12;
                    var tmp104 = ctx.R1;
                    Write32(tmp104, ctx.R2);
                    Write32(tmp104 + 4, ctx.R3);
                    Write32(tmp104 + 8, ctx.R4);
                    Cycles -= SequentialSaving(tmp104, 3);
                    ctx.R1 = tmp104 + 12;
                    var tmp105 = ctx.R0;
                    ctx.R2 = Read32(tmp105, 3357329436u);
                    ctx.R3 = Read32(tmp105 + 4, 3357329436u);
                    ctx.R4 = Read32(tmp105 + 8, 3357329436u);
                    Cycles -= SequentialSaving(tmp105, 3);
                    ctx.R0 = tmp105 + 12;
                    var tmp106 = ctx.R1;
                    Write32(tmp106, ctx.R2);
                    Write32(tmp106 + 4, ctx.R3);
                    Write32(tmp106 + 8, ctx.R4);
                    Cycles -= SequentialSaving(tmp106, 3);
                    ctx.R1 = tmp106 + 12;
                    var tmp107 = ctx.R0;
                    ctx.R2 = Read32(tmp107, 3357329436u);
                    ctx.R3 = Read32(tmp107 + 4, 3357329436u);
                    ctx.R4 = Read32(tmp107 + 8, 3357329436u);
                    Cycles -= SequentialSaving(tmp107, 3);
                    ctx.R0 = tmp107 + 12;
                    var tmp108 = ctx.R1;
                    Write32(tmp108, ctx.R2);
                    Write32(tmp108 + 4, ctx.R3);
                    Write32(tmp108 + 8, ctx.R4);
                    Cycles -= SequentialSaving(tmp108, 3);
                    ctx.R1 = tmp108 + 12;
                    var tmp109 = ctx.R0;
                    ctx.R2 = Read32(tmp109, 1748133938u);
                    ctx.R3 = Read32(tmp109 + 4, 1748133938u);
                    ctx.R4 = Read32(tmp109 + 8, 1748133938u);
                    Cycles -= SequentialSaving(tmp109, 3);
                    ctx.R0 = tmp109 + 12;
                    var tmp110 = ctx.R1;
                    Write32(tmp110, ctx.R2);
                    Write32(tmp110 + 4, ctx.R3);
                    Write32(tmp110 + 8, ctx.R4);
                    Cycles -= SequentialSaving(tmp110, 3);
                    ctx.R1 = tmp110 + 12;
                    // Reloads base into R2 and sets R3 = base + 0x544 (1348). R3 stays in use,
                    // because the memcpy branch reads the same halfword again.
                    ctx.R2 = Word(ctx.R6, 420682003u);
                    ctx.R4 = 0x544;
                    ctx.R3 = unchecked(ctx.R2 + ctx.R4);
                    ctx.R0 = 0;
                    // SignedHalfword sign-extends the value, so a stored 0xFFFF becomes 0xFFFFFFFF
                    // and can equal the R0 built next.
                    ctx.R1 = SignedHalfword(ctx.R3 + ctx.R0, 1111507520u);
                    ctx.R0 = 1;
                    // R0 = 0 - 1 = 0xFFFFFFFF, the value the loaded halfword is compared against.
                    ctx.R0 = unchecked(0u - ctx.R0);
                    var tmp111 = unchecked(ctx.R1 - ctx.R0);
                    ctx.Z = tmp111 == 0;
                    // A halfword of -1 skips memcpy; any other value copies a 0x58-byte record.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // Sets up memcpy with destination R0 = base + 216, that is 168 + 48, right
                        // after the words copied above.
                        Cycles += 3 + ROMFetch(6, 1, 3, 1, 3);
                        ctx.R0 = ctx.R2;
                        ctx.R0 = unchecked(ctx.R0 + 216);
                        ctx.R1 = 0x203B45C;
                        ctx.R1 = Word(ctx.R1, 1587240603u);
                        ctx.R2 = 0;
                        // The source is the word at 0x203B45C plus halfword × 0x58. For example,
                        // halfword 3 gives an offset of 264, and R2 = 0x58 (88) is the length.
                        ctx.R3 = SignedHalfword(ctx.R3 + ctx.R2, 1129988954u);
                        ctx.R2 = 0x58;
                        // The multiply cost is added before the product is formed and is based on
                        // R2 = 0x58.
                        Cycles += Multiply(ctx.R2);
                        var tmp112 = unchecked(ctx.R3 * ctx.R2);
                        ctx.R2 = tmp112;
                        var tmp113 = ctx.R1;
                        var tmp114 = ctx.R2;
                        var tmp115 = unchecked(tmp113 + tmp114);
                        ctx.C = tmp115 < tmp113;
                        ctx.V = (int)((tmp113 ^ tmp115) & (tmp114 ^ tmp115)) < 0;
                        ctx.R1 = tmp115;
                        var tmp116 = 0x58u;
                        ctx.N = (int)tmp116 < 0;
                        ctx.Z = tmp116 == 0;
                        ctx.R2 = tmp116;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028737;
                        memcpy(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028736u)) return;
                    }
                    // Reloads base into R2 and sets R0 to the word at base + 64, R1 = base + 168
                    // and R2 = base + R5. This depends on R5 still holding 304 after
                    // GetMailatIndex and memcpy, so R2 becomes the second fill address.
                    Cycles += 2 + ROMFetch(2, 0, 1, 1, 1);
                    ctx.R2 = Word(ctx.R6, 470883345u);
                    ctx.R0 = Word(ctx.R2 + 64, 833106344u);
                    ctx.R1 = ctx.R2;
                    ctx.R1 = unchecked(ctx.R1 + 168);
                    var tmp117 = ctx.R2;
                    var tmp118 = ctx.R5;
                    var tmp119 = unchecked(tmp117 + tmp118);
                    ctx.N = (int)tmp119 < 0;
                    ctx.Z = tmp119 == 0;
                    ctx.C = tmp119 < tmp117;
                    ctx.V = (int)((tmp117 ^ tmp119) & (tmp118 ^ tmp119)) < 0;
                    ctx.R2 = tmp119;
                    // Shared by modes 3 and 4: sub_8037D64 gets the mode word and the two block
                    // addresses chosen by the path.
                    label_08028740:
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8028745;
                    sub_8037D64(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8028744u)) return;
                    Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
                    // Stores the result of sub_8037D64 at base + 68 after reloading base,
                    // replacing the zero written earlier. The word is tested again right below.
                    ctx.R1 = Word(ctx.R6, 1275546631u);
                    Write32(ctx.R1 + 68, ctx.R0);
                    // Reached on every path where sub_8037B28 returned zero.
                    label_08028748:
                    Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
                    // R4 becomes the fixed address 0x203B2C0 and is used as the base source again
                    // after sub_80381F4, instead of R6.
                    ctx.R4 = 0x203B2C0;
                    ctx.R2 = Word(ctx.R4, 671098880u);
                    ctx.R0 = Word(ctx.R2 + 68, 3508261147u);
                    var tmp120 = ctx.R0;
                    var tmp121 = 0u;
                    var tmp122 = unchecked(tmp120 - tmp121);
                    ctx.N = (int)tmp122 < 0;
                    ctx.Z = tmp122 == 0;
                    ctx.C = tmp120 >= tmp121;
                    ctx.V = (int)((tmp120 ^ tmp121) & (tmp120 ^ tmp122)) < 0;
                    // A nonzero value at base + 68 goes to StartBGMusic. Zero repeats the mode 3
                    // or 4 check, this time ending in sub_80381F4.
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        // On the path that skipped both modes, nothing has changed the word at
                        // base + 64, so this check also fails and control reaches 878A.
                        ctx.R0 = Word(ctx.R2 + 64, 3490304009u);
                        var tmp123 = unchecked(ctx.R0 - 3u);
                        ctx.Z = tmp123 == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            var tmp124 = ctx.R0;
                            var tmp125 = 4u;
                            var tmp126 = unchecked(tmp124 - tmp125);
                            ctx.N = (int)tmp126 < 0;
                            ctx.Z = tmp126 == 0;
                            ctx.C = tmp124 >= tmp125;
                            ctx.V = (int)((tmp124 ^ tmp125) & (tmp124 ^ tmp126)) < 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto label_08028776;
                            }
                            Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto label_0802878A;
                        }
                        // Mode 3 passes R1 = base + 72, R2 = base + 120 and R0 = 3, the same
                        // addresses given to sub_8037D64.
                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R1 = ctx.R2;
                        ctx.R1 = unchecked(ctx.R1 + 72);
                        var tmp127 = ctx.R2;
                        var tmp128 = 0x78u;
                        var tmp129 = unchecked(tmp127 + tmp128);
                        ctx.C = tmp129 < tmp127;
                        ctx.V = (int)((tmp127 ^ tmp129) & (tmp128 ^ tmp129)) < 0;
                        ctx.R2 = tmp129;
                        var tmp130 = 3u;
                        ctx.N = (int)tmp130 < 0;
                        ctx.Z = tmp130 == 0;
                        ctx.R0 = tmp130;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label_08028782;
                        // Mode 4 passes R1 = base + 168, R2 = base + 0x98<<1 = base + 304 and R0 =
                        // 4.
                        label_08028776:
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        ctx.R1 = ctx.R2;
                        ctx.R1 = unchecked(ctx.R1 + 168);
                        ctx.R3 = 0x98;
                        ctx.R3 = ctx.R3 << 1;
                        var tmp131 = ctx.R2;
                        var tmp132 = ctx.R3;
                        var tmp133 = unchecked(tmp131 + tmp132);
                        ctx.C = tmp133 < tmp131;
                        ctx.V = (int)((tmp131 ^ tmp133) & (tmp132 ^ tmp133)) < 0;
                        ctx.R2 = tmp133;
                        var tmp134 = 4u;
                        ctx.N = (int)tmp134 < 0;
                        ctx.Z = tmp134 == 0;
                        ctx.R0 = tmp134;
                        // Shared call for both modes; the mode in R0 is the only argument that
                        // tells them apart.
                        label_08028782:
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8028787;
                        sub_80381F4(ctx);
                        if (IsUnwinding && !TryResumeAt(0x8028786u)) return;
                        Cycles += 1 + ROMFetch(0, 0, 0, 1, 1);
                        // Reloads base through R4 and stores the sub_80381F4 result at base + 68.
                        // This depends on R4 still holding 0x203B2C0 after the call.
                        ctx.R1 = Word(ctx.R4, 4159305705u);
                        Write32(ctx.R1 + 68, ctx.R0);
                    }
                }
                // Every outcome of the 8678 case ends here with StartBGMusic, whether sub_8037B28
                // returned nonzero or the fills and copies ran.
                label_0802878A:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802878F;
                StartBGMusic(ctx);
                if (IsUnwinding && !TryResumeAt(0x802878Eu)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: the same 13, 15 or 16 filter as 84B8 on the word at base + 0x534. For
                // example, 16 reaches 87B8 and 14 exits.
                label_08028790:
                Cycles += 3 + ROMFetch(2, 1, 2, 1, 2);
                ctx.R0 = Word(ctx.R6, 419436800u);
                // Here R4 holds 0x534 as scratch, where 84B8 used R2. R4 is later replaced by R1's
                // use at 87B8 and is not passed on.
                ctx.R4 = 0x534;
                ctx.R0 = unchecked(ctx.R0 + ctx.R4);
                ctx.R0 = Word(ctx.R0, 3506491648u);
                var tmp135 = ctx.R0;
                var tmp136 = 0xEu;
                var tmp137 = unchecked(tmp135 - tmp136);
                ctx.N = (int)tmp137 < 0;
                ctx.Z = tmp137 == 0;
                ctx.C = tmp135 >= tmp136;
                ctx.V = (int)((tmp135 ^ tmp136) & (tmp135 ^ tmp137)) < 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tmp138 = ctx.R0;
                var tmp139 = 0xEu;
                var tmp140 = unchecked(tmp138 - tmp139);
                ctx.Z = tmp140 == 0;
                ctx.C = tmp138 >= tmp139;
                if (ctx.C && !ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var tmp141 = ctx.R0;
                    var tmp142 = 0xDu;
                    var tmp143 = unchecked(tmp141 - tmp142);
                    ctx.N = (int)tmp143 < 0;
                    ctx.Z = tmp143 == 0;
                    ctx.C = tmp141 >= tmp142;
                    ctx.V = (int)((tmp141 ^ tmp142) & (tmp141 ^ tmp143)) < 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label_080287B8;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tmp144 = ctx.R0;
                var tmp145 = 0x10u;
                var tmp146 = unchecked(tmp144 - tmp145);
                ctx.N = (int)tmp146 < 0;
                ctx.Z = tmp146 == 0;
                ctx.C = tmp144 >= tmp145;
                ctx.V = (int)((tmp144 ^ tmp145) & (tmp144 ^ tmp146)) < 0;
                if (!ctx.C || ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                // Accepted values pass R0 = 0x80DE06C and R2 = base + 1056 to 8A72.
                label_080287B8:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE06C;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp147 = ctx.R2;
                var tmp148 = ctx.R1;
                var tmp149 = unchecked(tmp147 + tmp148);
                ctx.C = tmp149 < tmp147;
                ctx.V = (int)((tmp147 ^ tmp149) & (tmp148 ^ tmp149)) < 0;
                ctx.R2 = tmp149;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Sets R0 and R2 before 8A72, like 8490.
                label_080287C4:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE0C0;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp150 = ctx.R2;
                var tmp151 = ctx.R3;
                var tmp152 = unchecked(tmp150 + tmp151);
                ctx.C = tmp152 < tmp150;
                ctx.V = (int)((tmp150 ^ tmp152) & (tmp151 ^ tmp152)) < 0;
                ctx.R2 = tmp152;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Sets only R0 and relies on 8A6A for R2.
                label_080287D4:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DE124;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A6A;
                
                // Case: the same RestoreSavedWindows, ResetUnusedInputStruct and ShowWindows(0, 1,
                // 1) sequence as 8464, with base + 956.
                label_080287DC:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R6, 8978569u);
                ctx.R1 = 0xEF;
                ctx.R1 = ctx.R1 << 2;
                var tmp153 = ctx.R0;
                var tmp154 = ctx.R1;
                var tmp155 = unchecked(tmp153 + tmp154);
                ctx.N = (int)tmp155 < 0;
                ctx.Z = tmp155 == 0;
                ctx.C = tmp155 < tmp153;
                ctx.V = (int)((tmp153 ^ tmp155) & (tmp154 ^ tmp155)) < 0;
                ctx.R0 = tmp155;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80287E9;
                RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x80287E8u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80287ED;
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x80287ECu)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.R1 = 1;
                var tmp156 = 1u;
                ctx.N = (int)tmp156 < 0;
                ctx.Z = tmp156 == 0;
                ctx.R2 = tmp156;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80287F7;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x80287F6u)) return;
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // R1 becomes base + 8, computed from a fresh base load taken after ShowWindows.
                ctx.R1 = Word(ctx.R6, 537141252u);
                var tmp157 = ctx.R1;
                var tmp158 = 8u;
                var tmp159 = unchecked(tmp157 + tmp158);
                ctx.C = tmp159 < tmp157;
                ctx.V = (int)((tmp157 ^ tmp159) & (tmp158 ^ tmp159)) < 0;
                ctx.R1 = tmp159;
                var tmp160 = 4u;
                ctx.N = (int)tmp160 < 0;
                ctx.Z = tmp160 == 0;
                ctx.R0 = tmp160;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028801;
                // NamingScreen_Init receives R0 = 4 and R1 = base + 8.
                NamingScreen_Init(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028800u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: R4 keeps base so that 882A can form base + 1056 without another load.
                label_08028802:
                Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                ctx.R4 = Word(ctx.R6, 13762770u);
                ctx.R2 = 0xA7;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = unchecked(ctx.R4 + ctx.R2);
                // R2 becomes the word at base + 0xA7<<3 = base + 1336. The 890C case reads the
                // same offset.
                ctx.R2 = Word(ctx.R0, 3489845250u);
                var tmp161 = ctx.R2;
                // Only Z is derived from R2. A value of 0 goes to the 0x80DE178 path, 2 goes to
                // 8824 and any other value exits.
                ctx.Z = tmp161 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var tmp162 = ctx.R2;
                    var tmp163 = 2u;
                    var tmp164 = unchecked(tmp162 - tmp163);
                    ctx.N = (int)tmp164 < 0;
                    ctx.Z = tmp164 == 0;
                    ctx.C = tmp162 >= tmp163;
                    ctx.V = (int)((tmp162 ^ tmp163) & (tmp162 ^ tmp164)) < 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label_08028824;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                // On the zero path R2 already holds 0, so no reset is needed before 882A stores it
                // to the stack.
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                ctx.R0 = 0x80DE178;
                ctx.R3 = 0x80DDB24;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_0802882A;
                // The 2 path needs R2 = 0, set here, because 882A writes R2 into two stack words.
                label_08028824:
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                ctx.R0 = 0x80DE1B4;
                ctx.R3 = 0x80DDB24;
                ctx.R2 = 0;
                // Writes [R13] and [R13+8] from R2, which is 0 on both paths, [R13+4] = 4,
                // [R13+12] = R4 + 0x420 = base + 1056 and [R13+16] = 0xC. Then R1 = 0 and R2 = 0xD
                // (13).
                label_0802882A:
                Cycles += ROMFetch(5, 4, 4, 1, 0);
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R2 = 0x84;
                ctx.R2 = ctx.R2 << 3;
                var tmp165 = ctx.R4;
                var tmp166 = ctx.R2;
                var tmp167 = unchecked(tmp165 + tmp166);
                ctx.C = tmp167 < tmp165;
                ctx.V = (int)((tmp165 ^ tmp167) & (tmp166 ^ tmp167)) < 0;
                ctx.R1 = tmp167;
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = 0xC;
                Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0;
                var tmp168 = 0xDu;
                ctx.N = (int)tmp168 < 0;
                ctx.Z = tmp168 == 0;
                ctx.R2 = tmp168;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028847;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028846u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Sets R0 and R2 with R3 as scratch before 8A72.
                label_08028850:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE1E4;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp169 = ctx.R2;
                var tmp170 = ctx.R3;
                var tmp171 = unchecked(tmp169 + tmp170);
                ctx.C = tmp171 < tmp169;
                ctx.V = (int)((tmp169 ^ tmp171) & (tmp170 ^ tmp171)) < 0;
                ctx.R2 = tmp171;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Sets only R0 and relies on 8A6A for R2.
                label_08028860:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DE280;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A6A;
                
                label_08028868:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE2B0;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp172 = ctx.R2;
                var tmp173 = ctx.R1;
                var tmp174 = unchecked(tmp172 + tmp173);
                ctx.C = tmp174 < tmp172;
                ctx.V = (int)((tmp172 ^ tmp174) & (tmp173 ^ tmp174)) < 0;
                ctx.R2 = tmp174;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                label_08028878:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE368;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp175 = ctx.R2;
                var tmp176 = ctx.R3;
                var tmp177 = unchecked(tmp175 + tmp176);
                ctx.C = tmp177 < tmp175;
                ctx.V = (int)((tmp175 ^ tmp177) & (tmp176 ^ tmp177)) < 0;
                ctx.R2 = tmp177;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Enters at 8A1A, which supplies R3 = 0x80DDA64. The result matches the 85AC case,
                // which sets the same R0 and R3 itself.
                label_08028888:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DDDBC;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A1A;
                
                label_08028890:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE430;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp178 = ctx.R2;
                var tmp179 = ctx.R1;
                var tmp180 = unchecked(tmp178 + tmp179);
                ctx.C = tmp180 < tmp178;
                ctx.V = (int)((tmp178 ^ tmp180) & (tmp179 ^ tmp180)) < 0;
                ctx.R2 = tmp180;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Case: the same steps as 85DC. Only a zero result from sub_8030894 continues.
                label_080288A0:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80288A5;
                sub_8030894(ctx);
                if (IsUnwinding && !TryResumeAt(0x80288A4u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var tmp181 = ctx.R0;
                var tmp182 = 0u;
                var tmp183 = unchecked(tmp181 - tmp182);
                ctx.N = (int)tmp183 < 0;
                ctx.Z = tmp183 == 0;
                ctx.C = tmp181 >= tmp182;
                ctx.V = (int)((tmp181 ^ tmp182) & (tmp181 ^ tmp183)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80288AF;
                ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x80288AEu)) return;
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.R1 = 1;
                var tmp184 = 1u;
                ctx.N = (int)tmp184 < 0;
                ctx.Z = tmp184 == 0;
                ctx.R2 = tmp184;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80288B9;
                ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x80288B8u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // R0 = 2 is the only difference from 85DC, which sets 4. This path then falls into
                // 88BA.
                ctx.R0 = 2;
                // Shared tail: R1 = 0, R2 = 0 and R3 = 6, with R0 kept from the path that came
                // here, then sub_80306A8 is called.
                label_080288BA:
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = 0;
                ctx.R2 = 0;
                var tmp185 = 6u;
                ctx.N = (int)tmp185 < 0;
                ctx.Z = tmp185 == 0;
                ctx.R3 = tmp185;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80288C5;
                sub_80306A8(ctx);
                if (IsUnwinding && !TryResumeAt(0x80288C4u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: the same steps as 8532. R4 = 860 goes to RestoreSavedWindows and R5 = 540
                // is kept for 88F6.
                label_080288C6:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Word(ctx.R6, 10748068u);
                ctx.R4 = 0xD7;
                ctx.R4 = ctx.R4 << 2;
                var tmp186 = ctx.R0;
                var tmp187 = ctx.R4;
                var tmp188 = unchecked(tmp186 + tmp187);
                ctx.N = (int)tmp188 < 0;
                ctx.Z = tmp188 == 0;
                ctx.C = tmp188 < tmp186;
                ctx.V = (int)((tmp186 ^ tmp188) & (tmp187 ^ tmp188)) < 0;
                ctx.R0 = tmp188;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80288D3;
                RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x80288D2u)) return;
                Cycles += 3 + ROMFetch(7, 4, 4, 3, 2);
                ctx.R1 = Word(ctx.R6, 11337901u);
                ctx.R5 = 0x87;
                ctx.R5 = ctx.R5 << 2;
                ctx.R0 = unchecked(ctx.R1 + ctx.R5);
                var tmp189 = ctx.R1;
                var tmp190 = ctx.R4;
                var tmp191 = unchecked(tmp189 + tmp190);
                ctx.C = tmp191 < tmp189;
                ctx.V = (int)((tmp189 ^ tmp191) & (tmp190 ^ tmp191)) < 0;
                ctx.R1 = tmp191;
                // R3 = 0x80DDACC is the only SetMenuItems argument that differs from 8532.
                ctx.R3 = 0x80DDACC;
                ctx.R2 = 0x80DDAFC;
                Write32(ctx.R13, ctx.R2);
                ctx.R2 = 1;
                Write32(ctx.R13 + 4, ctx.R2);
                ctx.R2 = 0;
                Write32(ctx.R13 + 8, ctx.R2);
                Write32(ctx.R13 + 12, ctx.R2);
                var tmp192 = 3u;
                ctx.N = (int)tmp192 < 0;
                ctx.Z = tmp192 == 0;
                ctx.R2 = tmp192;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80288F3;
                SetMenuItems(ctx);
                if (IsUnwinding && !TryResumeAt(0x80288F2u)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80288F7;
                // Calls sub_803092C where 8532 calls FriendList_ShowWindow, then falls through
                // into the shared 88F6 tail.
                sub_803092C(ctx);
                if (IsUnwinding && !TryResumeAt(0x80288F6u)) return;
                // Shared tail of 8532 and 88C6: R0 becomes base + R5 (540), R1 = 3 and R2 = 1 for
                // sub_8035CF4. This depends on R5 keeping 0x21C through SetMenuItems and the call
                // before this label.
                label_080288F6:
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // Base is reloaded here because calls earlier on either path come between this
                // point and the last load.
                ctx.R0 = Word(ctx.R6, 553853187u);
                var tmp193 = ctx.R0;
                var tmp194 = ctx.R5;
                var tmp195 = unchecked(tmp193 + tmp194);
                ctx.C = tmp195 < tmp193;
                ctx.V = (int)((tmp193 ^ tmp195) & (tmp194 ^ tmp195)) < 0;
                ctx.R0 = tmp195;
                ctx.R1 = 3;
                var tmp196 = 1u;
                ctx.N = (int)tmp196 < 0;
                ctx.Z = tmp196 == 0;
                ctx.R2 = tmp196;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028903;
                sub_8035CF4(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028902u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: CountAllMail runs first, and its R0 result is stored before any other
                // step.
                label_0802890C:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028911;
                CountAllMail(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028910u)) return;
                Cycles += 3 + ROMFetch(6, 2, 3, 1, 2);
                // Reloads base through R1 instead of R6 and stores CountAllMail's R0 at base +
                // 0xA8<<3 = base + 1344.
                ctx.R1 = 0x203B2C0;
                ctx.R1 = Word(ctx.R1, 14352603u);
                ctx.R3 = 0xA8;
                ctx.R3 = ctx.R3 << 3;
                ctx.R2 = unchecked(ctx.R1 + ctx.R3);
                Write32(ctx.R2, ctx.R0);
                ctx.R4 = 0xA7;
                ctx.R4 = ctx.R4 << 3;
                ctx.R1 = unchecked(ctx.R1 + ctx.R4);
                // R1 becomes the word at base + 0xA7<<3 = base + 1336, the same word the 8802 case
                // tests.
                ctx.R1 = Word(ctx.R1, 3490435083u);
                var tmp197 = ctx.R1;
                var tmp198 = 6u;
                var tmp199 = unchecked(tmp197 - tmp198);
                ctx.Z = tmp199 == 0;
                ctx.C = tmp197 >= tmp198;
                ctx.V = (int)((tmp197 ^ tmp198) & (tmp197 ^ tmp199)) < 0;
                // The value 6 calls sub_8030F58 with R0 = 4 and the value 5 calls it with R0 = 2;
                // all other values exit. For example, 7 is above 6 and exits, and 3 is below 6 but
                // is not 5, so it exits.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var tmp200 = ctx.R1;
                    var tmp201 = 6u;
                    var tmp202 = unchecked(tmp200 - tmp201);
                    ctx.N = (int)tmp202 < 0;
                    ctx.Z = tmp202 == 0;
                    ctx.C = tmp200 >= tmp201;
                    ctx.V = (int)((tmp200 ^ tmp201) & (tmp200 ^ tmp202)) < 0;
                    // This repeats the comparison with 6, and Z is already false here. The test
                    // therefore only sends values above 6 to the exit.
                    if (!ctx.C || ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label_08028AF2;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var tmp203 = ctx.R1;
                    var tmp204 = 5u;
                    var tmp205 = unchecked(tmp203 - tmp204);
                    ctx.N = (int)tmp205 < 0;
                    ctx.Z = tmp205 == 0;
                    ctx.C = tmp203 >= tmp204;
                    ctx.V = (int)((tmp203 ^ tmp204) & (tmp203 ^ tmp205)) < 0;
                    // Below 6, only 5 continues to the sub_8030F58 call with R0 = 2.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto label_08028AF2;
                    }
                    // R0 = 2 for the value 5. The value 6 takes the outer path below, which passes
                    // 4.
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    var tmp206 = 2u;
                    ctx.N = (int)tmp206 < 0;
                    ctx.Z = tmp206 == 0;
                    ctx.R0 = tmp206;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x802893B;
                    sub_8030F58(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802893Au)) return;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto label_08028AF2;
                }
                // Reached only when the word at base + 1336 equals 6.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                var tmp207 = 4u;
                ctx.N = (int)tmp207 < 0;
                ctx.Z = tmp207 == 0;
                ctx.R0 = tmp207;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028947;
                sub_8030F58(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028946u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: a full menu call like 856C, with R0 = 0x80DE48C, R3 = 0x80DD9EC and R2 =
                // 5.
                label_08028948:
                Cycles += 3 + ROMFetch(7, 6, 5, 3, 1);
                ctx.R0 = 0x80DE48C;
                ctx.R3 = 0x80DD9EC;
                ctx.R2 = 0;
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 13762770u);
                ctx.R2 = 0x84;
                ctx.R2 = ctx.R2 << 3;
                var tmp208 = ctx.R1;
                var tmp209 = ctx.R2;
                var tmp210 = unchecked(tmp208 + tmp209);
                ctx.C = tmp210 < tmp208;
                ctx.V = (int)((tmp208 ^ tmp210) & (tmp209 ^ tmp210)) < 0;
                ctx.R1 = tmp210;
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = 0xC;
                Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0;
                // R2 = 5 is the argument that sets this case apart.
                var tmp211 = 5u;
                ctx.N = (int)tmp211 < 0;
                ctx.Z = tmp211 == 0;
                ctx.R2 = tmp211;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802896D;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x802896Cu)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                label_08028978:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE4B8;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp212 = ctx.R2;
                var tmp213 = ctx.R3;
                var tmp214 = unchecked(tmp212 + tmp213);
                ctx.C = tmp214 < tmp212;
                ctx.V = (int)((tmp212 ^ tmp214) & (tmp213 ^ tmp214)) < 0;
                ctx.R2 = tmp214;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                label_08028988:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DE4F0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A6A;
                
                label_08028990:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE524;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp215 = ctx.R2;
                var tmp216 = ctx.R1;
                var tmp217 = unchecked(tmp215 + tmp216);
                ctx.C = tmp217 < tmp215;
                ctx.V = (int)((tmp215 ^ tmp217) & (tmp216 ^ tmp217)) < 0;
                ctx.R2 = tmp217;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                label_080289A0:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE614;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp218 = ctx.R2;
                var tmp219 = ctx.R3;
                var tmp220 = unchecked(tmp218 + tmp219);
                ctx.C = tmp220 < tmp218;
                ctx.V = (int)((tmp218 ^ tmp220) & (tmp219 ^ tmp220)) < 0;
                ctx.R2 = tmp220;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                label_080289B0:
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80DE648;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A6A;
                
                label_080289B8:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE694;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp221 = ctx.R2;
                var tmp222 = ctx.R1;
                var tmp223 = unchecked(tmp221 + tmp222);
                ctx.C = tmp223 < tmp221;
                ctx.V = (int)((tmp221 ^ tmp223) & (tmp222 ^ tmp223)) < 0;
                ctx.R2 = tmp223;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Case: like 85AC, with R0 = 0x80DE6D4 and R3 = 0x80DDA48. It sets the first three
                // stack words and R1 itself and enters at 8A2E.
                label_080289C8:
                Cycles += 3 + ROMFetch(5, 4, 3, 3, 1);
                ctx.R0 = 0x80DE6D4;
                ctx.R3 = 0x80DDA48;
                ctx.R2 = 0;
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 13762770u);
                ctx.R2 = 0x84;
                ctx.R2 = ctx.R2 << 3;
                var tmp224 = ctx.R1;
                var tmp225 = ctx.R2;
                var tmp226 = unchecked(tmp224 + tmp225);
                ctx.C = tmp226 < tmp224;
                ctx.V = (int)((tmp224 ^ tmp226) & (tmp225 ^ tmp226)) < 0;
                ctx.R1 = tmp226;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A2E;
                
                // Sets R0 and R3, then joins at 8A1C for the stack words and R1.
                label_080289E8:
                Cycles += 2 + ROMFetch(2, 2, 1, 1, 1);
                ctx.R0 = 0x80DE754;
                ctx.R3 = 0x80DDA48;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A1C;
                
                label_080289F8:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE7B8;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp227 = ctx.R2;
                var tmp228 = ctx.R1;
                var tmp229 = unchecked(tmp227 + tmp228);
                ctx.C = tmp229 < tmp227;
                ctx.V = (int)((tmp227 ^ tmp229) & (tmp228 ^ tmp229)) < 0;
                ctx.R2 = tmp229;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                label_08028A08:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE7E8;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp230 = ctx.R2;
                var tmp231 = ctx.R3;
                var tmp232 = unchecked(tmp230 + tmp231);
                ctx.C = tmp232 < tmp230;
                ctx.V = (int)((tmp230 ^ tmp232) & (tmp231 ^ tmp232)) < 0;
                ctx.R2 = tmp232;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // A chain of fall-through tails for CreateMenuDialogueBoxAndPortrait. 8A18 sets
                // R0, 8A1A sets R3, 8A1C writes the first three stack words and R1, and 8A2E
                // writes the last two and sets R1 and R2. Each case enters at the first step it
                // has not done itself.
                label_08028A18:
                Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 0x80DE808;
                // Entry for cases that have set only R0; R3 becomes 0x80DDA64.
                label_08028A1A:
                Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                ctx.R3 = 0x80DDA64;
                // Entry for cases that have set R0 and R3: [R13] = 0, [R13+4] = 4 and [R13+8] = 0.
                label_08028A1C:
                Cycles += 1 + ROMFetch(3, 2, 2, 2, 0);
                ctx.R2 = 0;
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 14942436u);
                // Uses R4 as the 0x420 scratch, so R1 ends as base + 1056 and R4 is left holding
                // 0x420.
                ctx.R4 = 0x84;
                ctx.R4 = ctx.R4 << 3;
                var tmp233 = ctx.R1;
                var tmp234 = ctx.R4;
                var tmp235 = unchecked(tmp233 + tmp234);
                ctx.C = tmp235 < tmp233;
                ctx.V = (int)((tmp233 ^ tmp235) & (tmp234 ^ tmp235)) < 0;
                ctx.R1 = tmp235;
                // Entry for cases that have set R0, R3, R1 and the first three stack words: R1
                // goes to [R13+12] and 0xC goes to [R13+16].
                label_08028A2E:
                Cycles += ROMFetch(3, 2, 2, 0, 0);
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = 0xC;
                Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0;
                // Every path through this tail calls with R2 = 8 and R1 = 0, whatever those
                // registers held before.
                var tmp236 = 8u;
                ctx.N = (int)tmp236 < 0;
                ctx.Z = tmp236 == 0;
                ctx.R2 = tmp236;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028A3D;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028A3Cu)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                label_08028A48:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE830;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp237 = ctx.R2;
                var tmp238 = ctx.R1;
                var tmp239 = unchecked(tmp237 + tmp238);
                ctx.C = tmp239 < tmp237;
                ctx.V = (int)((tmp237 ^ tmp239) & (tmp238 ^ tmp239)) < 0;
                ctx.R2 = tmp239;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                label_08028A58:
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80DE864;
                ctx.R2 = Word(ctx.R6, 14352603u);
                ctx.R3 = 0x84;
                ctx.R3 = ctx.R3 << 3;
                var tmp240 = ctx.R2;
                var tmp241 = ctx.R3;
                var tmp242 = unchecked(tmp240 + tmp241);
                ctx.C = tmp242 < tmp240;
                ctx.V = (int)((tmp240 ^ tmp242) & (tmp241 ^ tmp242)) < 0;
                ctx.R2 = tmp242;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028A72;
                
                // Same R0 as 8A08, which sets R2 itself and enters at 8A72. The two cases pass
                // identical R0–R3.
                label_08028A68:
                Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 0x80DE7E8;
                // Entry for cases that have set only R0. R2 becomes base + 1056, with R4 as
                // scratch.
                label_08028A6A:
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R2 = Word(ctx.R6, 14942436u);
                ctx.R4 = 0x84;
                ctx.R4 = ctx.R4 << 3;
                var tmp243 = ctx.R2;
                var tmp244 = ctx.R4;
                var tmp245 = unchecked(tmp243 + tmp244);
                ctx.C = tmp245 < tmp243;
                ctx.V = (int)((tmp243 ^ tmp245) & (tmp244 ^ tmp245)) < 0;
                ctx.R2 = tmp245;
                // Shared dialogue tail: R3 = 0x10D and R1 = 0 are set after the case's R0 and R2.
                // This overwrites whichever of R1 or R3 the case used as scratch.
                label_08028A72:
                Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                // The constant 0x10D appears in every path through this tail and in 8AE0; 84F4
                // passes 0x101 and 8660 passes 0 instead.
                ctx.R3 = 0x10D;
                var tmp246 = 0u;
                ctx.N = (int)tmp246 < 0;
                ctx.Z = tmp246 == 0;
                ctx.R1 = tmp246;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028A7B;
                CreateDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028A7Au)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: a full menu call with R0 = 0x80DE8B4, R3 = 0x80DD970 and R2 = 0.
                label_08028A84:
                Cycles += 3 + ROMFetch(7, 6, 5, 3, 1);
                ctx.R0 = 0x80DE8B4;
                ctx.R3 = 0x80DD970;
                ctx.R2 = 0;
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 13762770u);
                ctx.R2 = 0x84;
                ctx.R2 = ctx.R2 << 3;
                var tmp247 = ctx.R1;
                var tmp248 = ctx.R2;
                var tmp249 = unchecked(tmp247 + tmp248);
                ctx.C = tmp249 < tmp247;
                ctx.V = (int)((tmp247 ^ tmp249) & (tmp248 ^ tmp249)) < 0;
                ctx.R1 = tmp249;
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = 0xC;
                Write32(ctx.R13 + 16, ctx.R1);
                ctx.R1 = 0;
                // R2 ends as 0 after its uses as zero source and shift scratch.
                var tmp250 = 0u;
                ctx.N = (int)tmp250 < 0;
                ctx.Z = tmp250 == 0;
                ctx.R2 = tmp250;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028AA9;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028AA8u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: same R3 as 8A84 with R0 = 0x80DE918. R4 is the shift scratch here, so the
                // R2 = 0 set at the start stays unchanged until the call.
                label_08028AB4:
                Cycles += 3 + ROMFetch(6, 6, 5, 3, 1);
                ctx.R0 = 0x80DE918;
                ctx.R3 = 0x80DD970;
                ctx.R2 = 0;
                Write32(ctx.R13, ctx.R2);
                ctx.R1 = 4;
                Write32(ctx.R13 + 4, ctx.R1);
                Write32(ctx.R13 + 8, ctx.R2);
                ctx.R1 = Word(ctx.R6, 14942436u);
                ctx.R4 = 0x84;
                ctx.R4 = ctx.R4 << 3;
                var tmp251 = ctx.R1;
                var tmp252 = ctx.R4;
                var tmp253 = unchecked(tmp251 + tmp252);
                ctx.C = tmp253 < tmp251;
                ctx.V = (int)((tmp251 ^ tmp253) & (tmp252 ^ tmp253)) < 0;
                ctx.R1 = tmp253;
                Write32(ctx.R13 + 12, ctx.R1);
                ctx.R1 = 0xC;
                Write32(ctx.R13 + 16, ctx.R1);
                // R1 = 0 is set last, after its use as the value for [R13+12] and [R13+16].
                var tmp254 = 0u;
                ctx.N = (int)tmp254 < 0;
                ctx.Z = tmp254 == 0;
                ctx.R1 = tmp254;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8028AD7;
                CreateMenuDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028AD6u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto label_08028AF2;
                
                // Case: a dialogue call with its tail written inline: R0 = 0x80DE93C, R2 = base +
                // 1056, R3 = 0x10D and R1 = 0.
                label_08028AE0:
                Cycles += 3 + ROMFetch(6, 2, 2, 1, 2);
                ctx.R0 = 0x80DE93C;
                ctx.R2 = Word(ctx.R6, 13172937u);
                ctx.R1 = 0x84;
                ctx.R1 = ctx.R1 << 3;
                var tmp255 = ctx.R2;
                var tmp256 = ctx.R1;
                var tmp257 = unchecked(tmp255 + tmp256);
                ctx.C = tmp257 < tmp255;
                ctx.V = (int)((tmp255 ^ tmp257) & (tmp256 ^ tmp257)) < 0;
                ctx.R2 = tmp257;
                ctx.R3 = 0x10D;
                var tmp258 = 0u;
                ctx.N = (int)tmp258 < 0;
                ctx.Z = tmp258 == 0;
                ctx.R1 = tmp258;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address and resume address equal the epilogue label, so after the
                // call control falls straight into it.
                ctx.R14 = 0x8028AF3;
                CreateDialogueBoxAndPortrait(ctx);
                if (IsUnwinding && !TryResumeAt(0x8028AF2u)) return;
                // Epilogue: first adds back the 20 reserved bytes so that R13 points at the saved
                // R4.
                label_08028AF2:
                Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
                // R4, R5 and R6 are read back from the three words saved on entry.
                ctx.R13 = ctx.R13 + 20;
                uint sp1 = ctx.R13;
                ctx.R4 = Read32(sp1, 1191200512u);
                ctx.R5 = Read32(sp1 + 4, 1191200512u);
                ctx.R6 = Read32(sp1 + 8, 1191200512u);
                // The SequentialSaving adjustment here covers only the three register words; the
                // saved R14 word is read separately below.
                Cycles -= SequentialSaving(sp1, 3);
                ctx.R13 = sp1 + 12;
                uint sp2 = ctx.R13;
                // The saved R14 goes into R0, not R14. Any R0 result from the case's last call is
                // lost, and R13 ends back at its entry value, 36 bytes above its lowest point.
                ctx.R0 = Read32(sp2, 0u);
                ctx.R13 = sp2 + 4;
                {
                    // jumpTarget keeps bit 0 for JumpCycles and IndirectJump and clears it only
                    // for the comparisons.
                    uint jumpTarget = ctx.R0;
                    // JumpCycles is told whether bit 0 of the target is set.
                    Cycles += JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                    // A target equal to stackStart, ignoring bit 0, ends the method with a normal
                    // C# return to whoever called it.
                    if ((jumpTarget & ~1u) != stackStart) {
                        // The unsigned subtraction catches targets from 0x802834A to 0x8028B03,
                        // because lower targets wrap to large values. For example, 0x8028400 gives
                        // 0xB6 < 0x7BA and throws JumpError with site 0x8028AF8, while 0x8030000
                        // gives 0x7CB6 and goes on to IndirectJump.
                        if ((jumpTarget & ~1u) - 0x802834Au < 0x7BAu) {
                            throw JumpError("sub_8028348", 0x8028AF8u, jumpTarget);
                        }
                        // Any other target is handed to IndirectJump with ctx, with bit 0 left as
                        // popped.
                        IndirectJump(ctx, jumpTarget);
                    }
                }
            }
        }
    }
}
