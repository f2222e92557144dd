/*
 * Decides whether to show a message and returns 0 in R0 if it did, or 1 if not. If bit 3 of the
 * first byte at the caller's R1 is set, it calls sub_8045BF8, then logs the message whose word
 * sits at 135259112. Otherwise, the byte at offset 236 of the object pointed to by word 112 of R0
 * must equal 1, and IsEdibleItem must return non-zero for the byte at R1+2. Only then does it call
 * SubstitutePlaceholderStringTags and log the word at 135257252. All other outcomes return 1.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8048D50(RecompContext ctx) {
            // Return address with bit 0 cleared, compared at exit against the address popped into
            // R1.
            uint __target = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint temp_r13_2 = ctx.R13;
                Memory.Write32(temp_r13_2 - 8u, ctx.R4);
                Memory.Write32(temp_r13_2 - 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13_2 - 8u, 2);
                ctx.R13 = temp_r13_2 - 8u;
            }
            // R4 keeps the caller's R0 through every call. It is the first argument of the final
            // logging call, and R4 itself is restored at exit.
            ctx.R4 = ctx.R0;
            ctx.R2 = ctx.R1;
            // R3 gets the word at offset 112 of the caller's R0 object. It is only used on the
            // bit-clear path, at offset 236.
            ctx.R3 = Loads.Word(ctx.R4 + 112u, 537403400u);
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = 8u;
            // Isolates bit 3 of the first byte. For example, byte 12 and 8 gives 8, which is
            // non-zero, so it takes the sub_8045BF8 path.
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            bool showMessage;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R3;
                ctx.R0 += 236u;
                ctx.R0 = Memory.Read8(ctx.R0, 3507933462u);
                {
                    // Compares the byte at R3+236 with 1. Only an exact 1 continues; any other
                    // value returns 1 without a message.
                    uint temp_r1_22 = 1u;
                    uint temp_r2_4 = ctx.R0 - temp_r1_22;
                    ctx.N = (int)(temp_r2_4) < 0;
                    ctx.Z = temp_r2_4 == 0u;
                    ctx.C = ctx.R0 >= temp_r1_22;
                    ctx.V = (int)((ctx.R0 ^ temp_r1_22) & (ctx.R0 ^ temp_r2_4)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    showMessage = false;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // IsEdibleItem receives the third byte of the R1 structure.
                    ctx.R0 = Memory.Read8(ctx.R2 + 2u, 4227136500u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134516105u;
                    Funcs.IsEdibleItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516104u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result matters. For example, 256 shifts to 0 and
                    // counts as false.
                    ctx.R0 <<= 24;
                    {
                        uint temp_r0_95 = ctx.R0;
                        uint temp_r1_23 = 0u;
                        uint temp_r2_5 = temp_r0_95 - temp_r1_23;
                        ctx.Z = temp_r2_5 == 0u;
                        ctx.C = temp_r0_95 >= temp_r1_23;
                        ctx.V = (int)((temp_r0_95 ^ temp_r1_23) & (temp_r0_95 ^ temp_r2_5)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        showMessage = false;
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742744u;
                        {
                            uint temp_r0_96 = ctx.R4;
                            uint temp_r1_24 = 0u;
                            uint temp_r0_97 = temp_r0_96 + temp_r1_24;
                            ctx.C = temp_r0_97 < temp_r0_96;
                            ctx.V = (int)((temp_r0_96 ^ temp_r0_97) & (temp_r1_24 ^ temp_r0_97)) < 0;
                            // SubstitutePlaceholderStringTags gets a fixed value in R0, the
                            // caller's R0 in R1 and 0 in R2.
                            ctx.R1 = temp_r0_97;
                        }
                        ctx.R2 = 0u;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134516121u;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516120u)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        // The address of the word holding the message argument; it is read at the
                        // shared logging step below.
                        ctx.R0 = 135257252u;
                        // Both message paths set R0 to a word address and then converge on the
                        // single logging call.
                        showMessage = true;
                    }
                }
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // sub_8045BF8 gets a fixed value in R0 and the caller's R1 pointer in R1.
                ctx.R0 = 33742424u;
                {
                    uint temp_r0_93 = ctx.R2;
                    uint temp_r1_21 = 0u;
                    uint temp_r0_94 = temp_r0_93 + temp_r1_21;
                    ctx.N = (int)(temp_r0_94) < 0;
                    ctx.Z = temp_r0_94 == 0u;
                    ctx.C = temp_r0_94 < temp_r0_93;
                    ctx.V = (int)((temp_r0_93 ^ temp_r0_94) & (temp_r1_21 ^ temp_r0_94)) < 0;
                    ctx.R1 = temp_r0_94;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134516075u;
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516074u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135259112u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                showMessage = true;
            }
            if (showMessage) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The word at R0 becomes the message argument in R1, and the caller's R0, kept in
                // R4, is passed as R0.
                ctx.R1 = Loads.Word(ctx.R0, 4027183113u);
                {
                    uint temp_r2_1 = ctx.R4;
                    uint temp_r1_1 = 0u;
                    uint temp_r0_5 = temp_r2_1 + temp_r1_1;
                    ctx.N = (int)(temp_r0_5) < 0;
                    ctx.Z = temp_r0_5 == 0u;
                    ctx.C = temp_r0_5 < temp_r2_1;
                    ctx.V = (int)((temp_r2_1 ^ temp_r0_5) & (temp_r1_1 ^ temp_r0_5)) < 0;
                    ctx.R0 = temp_r0_5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134516131u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134516130u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A return of 0 means a message was logged; both silent exits set R0 to 1.
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = false;
                ctx.Z = false;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint temp_r13 = ctx.R13;
                ctx.R4 = Memory.Read32(temp_r13 + 0u, 1191724808u);
                ctx.R13 = temp_r13 + 4u;
            }
            {
                uint temp_r13_1 = ctx.R13;
                // The return address is popped into R1 so that the result in R0 survives the
                // return.
                ctx.R1 = Memory.Read32(temp_r13_1 + 0u, 3037771024u);
                ctx.R13 = temp_r13_1 + 4u;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if ((ctx.R1 & ~1u) != __target) {
                // Unsigned check that rejects return targets inside this function's 102 addresses
                // starting at 134516050. For example, 134516100 gives 50 and throws.
                if ((ctx.R1 & ~1u) - 134516050u < 102u) {
                    throw Recomp.JumpError("sub_8048D50", 134516150u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
