/*
 * Each method here steps a menu and dialogue flow by acting on the shared register context ctx,
 * guest memory through AGBModern.Memory, and the cycle counter AGBModern.Scheduler.Cycles. Every
 * method starts the same way: it charges fetch cycles, handles pending events, and pushes R14 onto
 * the stack held in R13. It then calls one or more Funcs helpers, passing arguments in R0–R3 and
 * sometimes in stack words. Several methods then write a small constant (12, 13, 14 or 15) to
 * offset 52 of the structure whose address is the word at 33797120. Each method returns by popping
 * the saved R14 into R0 and comparing it with the link value it captured on entry.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void AdvanceToPartnerNicknameScreen(LibRecomp.RecompContext ctx) {
            // Keeps the caller's link register with bit 0 cleared. The exit code compares the
            // popped return target against this value to tell a plain return from a redirected
            // one.
            uint lr_134466407 = ctx.R14 & ~1u;
            // Cycles are charged before the event check, so an event that falls due inside this
            // entry cost is handled before any guest state changes.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13_134466407_1008 = ctx.R13;
            AGBModern.Memory.Write32(r13_134466407_1008 - 4u, ctx.R14);
            ctx.R13 = r13_134466407_1008 - 4u;
            // Reserves one extra stack word below the saved R14. R0 receives its address, so
            // sub_80144A4 gets a pointer to that scratch slot.
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address with bit 0 set. The matching TryResumeAt uses the same
            // address with bit 0 cleared, 134466406. If the call is unwinding and cannot resume
            // here, the method returns at once and leaves R13 unrestored.
            ctx.R14 = 134466407u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466406u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmp_lhs = ctx.R0;
            uint cmp_rhs = 0u;
            // Compares R0 against 0. Of the four flags set below, only Z picks the branch: a
            // non-zero result only costs cycles.
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.N = (int)cmp_result < 0;
            ctx.Z = cmp_result == 0u;
            ctx.C = cmp_lhs >= cmp_rhs;
            ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                // A zero result from sub_80144A4 writes 12 into the word at offset 52 of the
                // structure addressed by the word at 33797120. Setting N and Z from the constant
                // leaves Z false afterwards.
                ctx.R0 = 33797120u;
                ctx.R1 = Loads.Word(ctx.R0, 1665688392u);
                uint tmp0_r0 = 12u;
                ctx.N = (int)tmp0_r0 < 0;
                ctx.Z = tmp0_r0 == 0u;
                ctx.R0 = tmp0_r0;
                AGBModern.Memory.Write32(ctx.R1 + 52u, ctx.R0);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Discards the scratch slot, so the following read finds the R14 pushed on entry.
            ctx.R13 += 4u;
            uint r13_134466407_3032 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(r13_134466407_3032, 3019944960u);
            ctx.R13 = r13_134466407_3032 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A return target equal to the entry link value ends the method normally. Any other
            // target is routed through IndirectJump.
            if ((target & ~1u) != lr_134466407) {
                // The unsigned subtraction tests whether the target lies in 134466398..134466427.
                // For example, 134466410 gives 12 < 30 and throws. A target below 134466398 wraps
                // to a huge value and falls through to IndirectJump.
                if ((target & ~1u) - 134466398u < 30u) {
                    throw Recomp.JumpError("AdvanceToPartnerNicknameScreen", 134466422u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Reads a signed halfword at offset 10 of the structure addressed by the word at 33797120
        /// and passes it to GetMonSpecies. It copies a string into the buffer at that structure
        /// plus 32, opens the confirm-name menu, and writes 13 to offset 52.
        /// </summary>
        public static void NicknamePartner(LibRecomp.RecompContext ctx) {
            uint lr_134466446 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13_134466446_1051 = ctx.R13;
            // Pushes R4, R5 and R14 as three consecutive words, lowest address first. The cycle
            // charge is then reduced by SequentialSaving for the three-word run.
            uint push_base = r13_134466446_1051 - 12u;
            AGBModern.Memory.Write32(push_base, ctx.R4);
            AGBModern.Memory.Write32(push_base + 4u, ctx.R5);
            AGBModern.Memory.Write32(push_base + 8u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base, 3);
            ctx.R13 = r13_134466446_1051 - 12u;
            // R4 keeps the address 33797120 across all three calls, because it is pushed on entry
            // and popped on exit. R5 likewise keeps the buffer address, the loaded structure
            // address plus 32.
            ctx.R4 = 33797120u;
            ctx.R0 = Loads.Word(ctx.R4, 891303200u);
            ctx.R5 = ctx.R0;
            uint add0_lhs = ctx.R5;
            uint add0_rhs = 32u;
            uint add0_result = add0_lhs + add0_rhs;
            ctx.C = add0_result < add0_lhs;
            ctx.V = (int)((add0_lhs ^ add0_result) & (add0_rhs ^ add0_result)) < 0;
            ctx.R5 = add0_result;
            uint tmp0_r1 = 10u;
            ctx.N = (int)tmp0_r1 < 0;
            ctx.Z = tmp0_r1 == 0u;
            ctx.R1 = tmp0_r1;
            // R1 was set to 10 only to form this address, so the halfword comes from the structure
            // address plus 10.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4278451971u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466447u;
            Funcs.GetMonSpecies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466446u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // GetMonSpecies' result moves to R1 as CopyStringtoBuffer's second argument. The add
            // of zero copies R5 into R0, the first argument, and updates all four flags.
            ctx.R1 = ctx.R0;
            uint add1_lhs = ctx.R5;
            uint add1_rhs = 0u;
            uint add1_result = add1_lhs + add1_rhs;
            ctx.N = (int)add1_result < 0;
            ctx.Z = add1_result == 0u;
            ctx.C = add1_result < add1_lhs;
            ctx.V = (int)((add1_lhs ^ add1_result) & (add1_rhs ^ add1_result)) < 0;
            ctx.R0 = add1_result;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466455u;
            Funcs.CopyStringtoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466454u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // The structure address is read again from 33797120 rather than taken from R5. Any
            // change the earlier calls made to that word is therefore seen before adding 32 for
            // CreateConfirmNameMenu's R1; R0 is set to 3.
            ctx.R1 = Loads.Word(ctx.R4, 537075715u);
            uint add2_lhs = ctx.R1;
            uint add2_rhs = 32u;
            uint add2_result = add2_lhs + add2_rhs;
            ctx.C = add2_result < add2_lhs;
            ctx.V = (int)((add2_lhs ^ add2_result) & (add2_rhs ^ add2_result)) < 0;
            ctx.R1 = add2_result;
            uint tmp0_r0 = 3u;
            ctx.N = (int)tmp0_r0 < 0;
            ctx.Z = tmp0_r0 == 0u;
            ctx.R0 = tmp0_r0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466465u;
            Funcs.CreateConfirmNameMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466464u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
            // Writes 13 to offset 52 of the structure, again re-reading its address after
            // CreateConfirmNameMenu returns.
            ctx.R1 = Loads.Word(ctx.R4, 1665688392u);
            uint tmp1_r0 = 13u;
            ctx.N = (int)tmp1_r0 < 0;
            ctx.Z = tmp1_r0 == 0u;
            ctx.R0 = tmp1_r0;
            AGBModern.Memory.Write32(ctx.R1 + 52u, ctx.R0);
            uint r13_134466446_7080 = ctx.R13;
            // Restores R4 and R5 from the two lowest pushed words. The R14 word above them is read
            // separately as the return target.
            ctx.R4 = AGBModern.Memory.Read32(r13_134466446_7080, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(r13_134466446_7080 + 4u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_134466446_7080, 2);
            ctx.R13 = r13_134466446_7080 + 8u;
            uint r13_134466446_11128 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(r13_134466446_11128, 3019944960u);
            ctx.R13 = r13_134466446_11128 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr_134466446) {
                // Throws when the target lies in 134466430..134466479; the unsigned subtraction
                // makes lower addresses fall through to IndirectJump.
                if ((target & ~1u) - 134466430u < 50u) {
                    throw Recomp.JumpError("NicknamePartner", 134466474u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls sub_8016080 and acts only when it returns non-zero. In that case it cleans up the
        /// confirm-name menu, opens a dialogue box with fixed arguments, and writes 14 to offset
        /// 52.
        /// </summary>
        public static void PrintEndIntroText(LibRecomp.RecompContext ctx) {
            uint lr_134466486 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13_134466486_1122 = ctx.R13;
            AGBModern.Memory.Write32(r13_134466486_1122 - 4u, ctx.R14);
            ctx.R13 = r13_134466486_1122 - 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466487u;
            Funcs.sub_8016080(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466486u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmp_lhs = ctx.R0;
            uint cmp_rhs = 0u;
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.N = (int)cmp_result < 0;
            ctx.Z = cmp_result == 0u;
            ctx.C = cmp_lhs >= cmp_rhs;
            ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0;
            // Unlike the other methods in this file, the work runs on a non-zero result, and zero
            // only charges cycles.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134466495u;
                Funcs.CleanConfirmNameMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466494u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                // Arguments for CreateDialogueBoxAndPortrait are set here: R0 = 135211160, R1 = 0,
                // R2 = 0, R3 = 769. Flags are set from R2's zero.
                ctx.R0 = 135211160u;
                ctx.R3 = 769u;
                ctx.R1 = 0u;
                uint tmp0_r2 = 0u;
                ctx.N = (int)tmp0_r2 < 0;
                ctx.Z = tmp0_r2 == 0u;
                ctx.R2 = tmp0_r2;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134466507u;
                Funcs.CreateDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466506u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                // Writes 14 to offset 52 of the structure addressed by the word at 33797120.
                ctx.R0 = 33797120u;
                ctx.R1 = Loads.Word(ctx.R0, 1665688392u);
                uint tmp0_r0 = 14u;
                ctx.N = (int)tmp0_r0 < 0;
                ctx.Z = tmp0_r0 == 0u;
                ctx.R0 = tmp0_r0;
                AGBModern.Memory.Write32(ctx.R1 + 52u, ctx.R0);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // With no scratch slot, the word at R13 is already the R14 pushed on entry.
            uint r13_134466486_4177032 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(r13_134466486_4177032, 0u);
            ctx.R13 = r13_134466486_4177032 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr_134466486) {
                // A target in 134466482..134466531 throws a JumpError naming this method.
                if ((target & ~1u) - 134466482u < 50u) {
                    throw Recomp.JumpError("PrintEndIntroText", 134466516u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Follows the same steps as AdvanceToPartnerNicknameScreen: it passes a scratch stack slot
        /// to sub_80144A4 and, on a zero result, writes 15 instead of 12 to offset 52.
        /// </summary>
        public static void AdvanceToTestEnd(LibRecomp.RecompContext ctx) {
            uint lr_134466543 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13_134466543_1155 = ctx.R13;
            AGBModern.Memory.Write32(r13_134466543_1155 - 4u, ctx.R14);
            ctx.R13 = r13_134466543_1155 - 4u;
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466543u;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466542u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmp_lhs = ctx.R0;
            uint cmp_rhs = 0u;
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.N = (int)cmp_result < 0;
            ctx.Z = cmp_result == 0u;
            ctx.C = cmp_lhs >= cmp_rhs;
            ctx.V = (int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                ctx.R0 = 33797120u;
                ctx.R1 = Loads.Word(ctx.R0, 1665688392u);
                // Applies only on the zero path: 15 is stored at offset 52 of the structure.
                uint tmp0_r0 = 15u;
                ctx.N = (int)tmp0_r0 < 0;
                ctx.Z = tmp0_r0 == 0u;
                ctx.R0 = tmp0_r0;
                AGBModern.Memory.Write32(ctx.R1 + 52u, ctx.R0);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 += 4u;
            uint r13_134466543_3078 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(r13_134466543_3078, 3019944960u);
            ctx.R13 = r13_134466543_3078 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr_134466543) {
                // Throws for targets in 134466534..134466563.
                if ((target & ~1u) - 134466534u < 30u) {
                    throw Recomp.JumpError("AdvanceToTestEnd", 134466558u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Looks up a two-word entry through a pointer table indexed by a field of the shared
        /// structure. It passes both words and five stack words to
        /// CreateMenuDialogueBoxAndPortrait.
        /// </summary>
        public static void PromptNewQuestion(LibRecomp.RecompContext ctx) {
            uint lr_134466609 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 6, 6, 7, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13_134466609_1168 = ctx.R13;
            AGBModern.Memory.Write32(r13_134466609_1168 - 4u, ctx.R14);
            ctx.R13 = r13_134466609_1168 - 4u;
            // Reserves 20 bytes, five words. These sit directly below the saved R14 while
            // CreateMenuDialogueBoxAndPortrait runs.
            ctx.R13 -= 20u;
            ctx.R1 = 135210532u;
            ctx.R0 = 33797120u;
            // Follows two pointers to an index: the word at 33797120 gives a structure, and the
            // word at its offset 60 is the index. That index is scaled by 4 into the table at
            // 135210532. For example, index 3 reads the table word at 135210544.
            ctx.R0 = Loads.Word(ctx.R0, 8388736u);
            ctx.R0 = Loads.Word(ctx.R0 + 60u, 406853696u);
            ctx.R0 <<= 2;
            ctx.R0 += ctx.R1;
            ctx.R1 = Loads.Word(ctx.R0, 1749772363u);
            // R0 and R3 take the first and second words of the entry that the table word points
            // to.
            ctx.R0 = Loads.Word(ctx.R1, 570434048u);
            ctx.R3 = Loads.Word(ctx.R1 + 4u, 2449510912u);
            ctx.R2 = 0u;
            // The five stack words are, in order, 0, 3, 0, 0 and 257. The last value comes from R1
            // = 3 plus 254.
            AGBModern.Memory.Write32(ctx.R13, ctx.R2);
            ctx.R1 = 3u;
            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R2);
            AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R2);
            uint add_lhs = ctx.R1;
            uint add_rhs = 254u;
            uint add_result = add_lhs + add_rhs;
            ctx.C = add_result < add_lhs;
            ctx.V = (int)((add_lhs ^ add_result) & (add_rhs ^ add_result)) < 0;
            ctx.R1 = add_result;
            AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R1);
            uint tmp0_r1 = 0u;
            ctx.N = (int)tmp0_r1 < 0;
            ctx.Z = tmp0_r1 == 0u;
            // R1 is cleared for the call, and N and Z are set from that zero.
            ctx.R1 = tmp0_r1;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466609u;
            Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466608u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the 20-byte frame so the following read reaches the saved R14.
            ctx.R13 += 20u;
            uint r13_134466609_4183576 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(r13_134466609_4183576, 0u);
            ctx.R13 = r13_134466609_4183576 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr_134466609) {
                // Throws for targets in 134466566..134466623.
                if ((target & ~1u) - 134466566u < 58u) {
                    throw Recomp.JumpError("PromptNewQuestion", 134466612u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Copies a monster name into the buffer at 33742744. It then opens a dialogue box whose
        /// text pointer is picked from a table by a byte field of the shared structure.
        /// </summary>
        public static void PrintPersonalityTypeDescription(LibRecomp.RecompContext ctx) {
            uint lr_134466641 = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 3, 3, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13_134466641_1195 = ctx.R13;
            uint push_base = r13_134466641_1195 - 8u;
            AGBModern.Memory.Write32(push_base, ctx.R4);
            AGBModern.Memory.Write32(push_base + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base, 2);
            ctx.R13 = r13_134466641_1195 - 8u;
            ctx.R0 = 33742744u;
            // R4 holds the address 33797120 across CopyMonsterNameToBuffer and is restored from
            // the stack on exit.
            ctx.R4 = 33797120u;
            ctx.R1 = Loads.Word(ctx.R4, 1586060937u);
            uint tmp0_r2 = 8u;
            ctx.N = (int)tmp0_r2 < 0;
            ctx.Z = tmp0_r2 == 0u;
            ctx.R2 = tmp0_r2;
            // R1 is the signed halfword at offset 8 of the structure addressed by the word at
            // 33797120; R2 = 8 only forms the address.
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4265016886u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466641u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466640u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
            ctx.R1 = 135211252u;
            // The byte at offset 64 of the structure indexes a word table at 135211252. For
            // example, byte 2 becomes 8, so the word at 135211260 is loaded into R0.
            ctx.R0 = Loads.Word(ctx.R4, 2013296640u);
            ctx.R0 += 64u;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 406853696u);
            ctx.R0 <<= 2;
            uint add_lhs = ctx.R0;
            uint add_rhs = ctx.R1;
            uint add_result = add_lhs + add_rhs;
            ctx.C = add_result < add_lhs;
            ctx.V = (int)((add_lhs ^ add_result) & (add_rhs ^ add_result)) < 0;
            ctx.R0 = add_result;
            ctx.R0 = Loads.Word(ctx.R0, 553656576u);
            // Remaining dialogue arguments are R3 = 257 and R1 = R2 = 0. Flags are set from R2's
            // zero.
            ctx.R3 = 257u;
            ctx.R1 = 0u;
            uint tmp1_r2 = 0u;
            ctx.N = (int)tmp1_r2 < 0;
            ctx.Z = tmp1_r2 == 0u;
            ctx.R2 = tmp1_r2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134466665u;
            Funcs.CreateDialogueBoxAndPortrait(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134466664u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_134466641_2048 = ctx.R13;
            // Pops R4 and then the entry R14, in push order.
            ctx.R4 = AGBModern.Memory.Read32(r13_134466641_2048, 1191200512u);
            ctx.R13 = r13_134466641_2048 + 4u;
            uint r13_134466641_2049 = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(r13_134466641_2049, 0u);
            ctx.R13 = r13_134466641_2049 + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != lr_134466641) {
                // Throws for targets in 134466626..134466687.
                if ((target & ~1u) - 134466626u < 62u) {
                    throw Recomp.JumpError("PrintPersonalityTypeDescription", 134466668u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
