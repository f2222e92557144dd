/*
 * Two routines operate on a shared RecompContext as a CPU would: they read and write its registers
 * and condition flags, keep a downward stack through R13, and add each path's cost to
 * Scheduler.Cycles. Each one pushes the return address on entry and pops it on exit.
 * sub_8085140_Async reads a byte through a pointer stored at 0x203B418 and uses a jump table to
 * pass that byte to one of three callees or to do nothing. MonCutsceneCompleted maps a signed
 * 16-bit id to a flag number through a tree of comparisons, then returns 0 or 1 in R0, asking
 * GetCutsceneFlag when a flag applies. Before any call to another routine, R14 is set; afterwards,
 * Recomp's unwinding state is checked.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Loads the pointer stored at 0x203B418, reads the byte at that pointer plus 0x3A0D,
            /// and uses it as an index. Indices 0 through 0x3C select a jump-table entry, and
            /// larger indices return with no further work. The chosen case reads the byte again
            /// from the same address and passes it in R0 to its callee.
            /// </summary>
            public static void sub_8085140_Async(RecompContext ctx) {
                // Caller's return address with the low mode bit masked off. At exit it is compared
                // with the popped address to choose between a plain return and an indirect jump.
                uint check = ctx.R14 & ~1u;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 1);

                // Lets pending scheduler events run before the body when the cycle count has
                // already reached the next event time.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                
                uint ctxsp = ctx.R13;

                // Pushes the return address by storing it at R13-4 and then lowering R13. L_Return
                // later pops this same word, so the stack grows downward and is balanced on every
                // path that reaches L_Return.
                Write32(ctxsp - 0x04, ctx.R14);
                ctx.R13 = ctxsp - 0x04;

                        ctx.R1 = 0x203B418;
                        // R0 becomes the 32-bit pointer held at address 0x203B418. R1 still holds
                        // that address.
                        ctx.R0 = Word(ctx.R1, 0x18801880);
                        ctx.R2 = 0x3A0D;
                        ctx.R0 = ctx.R0 + ctx.R2;
                        // R0 is the byte at pointer+0x3A0D, the index used by the compare and jump
                        // table below.
                        ctx.R0 = Read8(ctx.R0, 0x283C283C);
                        // R2 keeps 0x203B418 so each case block can load the pointer again after
                        // R0 and R1 have been reused.
                        ctx.R2 = ctx.R1;
                        uint r0sub = ctx.R0;
                        uint r1sub = 0x3C;
                        // Flags as for an unsigned compare with 0x3C: C is set when R0 >= 0x3C,
                        // and Z is set when they are equal.
                        uint subres = r0sub - r1sub;
                        ctx.N = (int)subres < 0;
                        ctx.Z = subres == 0;
                        ctx.C = r0sub >= r1sub;
                        ctx.V = (int)((r0sub ^ r1sub) & (r0sub ^ subres)) < 0;

                        // Proceeds to the table when the index is at most 0x3C, that is when C is
                        // clear or Z is set. For example, 0x3C sets Z and goes on, while 0x3D sets
                        // C with Z clear and jumps straight to L_Return.
                        if (!ctx.C || ctx.Z) {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_Return;
                        }

                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        // Each table entry is 4 bytes starting at 0x808516C. Index 2 becomes 8, so
                        // the entry read is at 0x8085174. The flags set by this add are not used
                        // by the dispatch.
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 0x808516C;
                        uint r0add = ctx.R0;
                        uint r1add = ctx.R1;
                        uint addres = r0add + r1add;
                        ctx.N = (int)addres < 0;
                        ctx.Z = addres == 0;
                        ctx.C = addres < r0add;
                        ctx.V = (int)((r0add ^ addres) & (r1add ^ addres)) < 0;
                        ctx.R0 = addres;
                        // Loads the table entry, a code address that selects the case.
                        ctx.R0 = Word(ctx.R0, 0x000000);
                        uint __jmptbl1_0_out = ctx.R0;
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // Entries are matched with the low bit cleared. The split at 0x8085274
                        // only divides the switch into two halves. An entry of 0x8085294 is the
                        // return block itself, so such indices do nothing. Any other value throws
                        // SwitchError with this routine's name, the table location and the raw
                        // entry.
                        uint __switch1_0 = (__jmptbl1_0_out & ~1u);
                        if (__switch1_0 <= 0x8085274) {
                            switch(__switch1_0) {
                                case 0x8085260: { goto L_Case0; }
                                case 0x8085274: { goto L_Case1; }
                            }
                        }
                        else {
                            switch(__switch1_0) {
                                case 0x8085288: { goto L_Case2; }
                                case 0x8085294: { goto L_Return; }
                            }
                        }
                        throw Recomp.SwitchError("sub_8085140_Async", 0x808515C, __jmptbl1_0_out);


                    L_Case0:
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                        // Reloads the pointer from R2's address and adds 0x3A0D, so the callee
                        // receives the same byte that selected this case, read again from memory.
                        ctx.R0 = Word(ctx.R2, 0x18401840);
                        ctx.R1 = 0x3A0D;
                        uint r0add16 = ctx.R0;
                        uint r1add17 = ctx.R1;
                        uint addres18 = r0add16 + r1add17;
                        ctx.N = (int)addres18 < 0;
                        ctx.Z = addres18 == 0;
                        ctx.C = addres18 < r0add16;
                        ctx.V = (int)((r0add16 ^ addres18) & (r1add17 ^ addres18)) < 0;
                        ctx.R0 = addres18;
                        ctx.R0 = Read8(ctx.R0, 0xFEA2FEA2);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 holds the resume address with the low bit set. The callee compares
                        // its own popped return address against this value.
                        ctx.R14 = 0x808526D;
                        Funcs.sub_808AFB0_Async(ctx);
                        // If the callee left Recomp unwinding and TryResumeAt does not accept
                        // resuming at this point, the method leaves at once so the unwind
                        // continues up the chain. The pushed return address is left on the stack
                        // in that case.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808526C)) {
                            return;
                        }
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Return;


                    // Same steps as L_Case0 but calls sub_808B030_Async. Here R2 is overwritten
                    // with 0x3A0D, and no later step in this method reads R2.
                    L_Case1:
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                        ctx.R0 = Word(ctx.R2, 0x18801880);
                        ctx.R2 = 0x3A0D;
                        uint r0add21 = ctx.R0;
                        uint r1add22 = ctx.R2;
                        uint addres23 = r0add21 + r1add22;
                        ctx.N = (int)addres23 < 0;
                        ctx.Z = addres23 == 0;
                        ctx.C = addres23 < r0add21;
                        ctx.V = (int)((r0add21 ^ addres23) & (r1add22 ^ addres23)) < 0;
                        ctx.R0 = addres23;
                        ctx.R0 = Read8(ctx.R0, 0xFED8FED8);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8085281;
                        Funcs.sub_808B030_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085280)) {
                            return;
                        }
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Return;


                    // Same steps as L_Case0 but calls sub_808B0B0_Async. After the call it falls
                    // through into L_Return instead of branching.
                    L_Case2:
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 3, 1, 2);
                        ctx.R0 = Word(ctx.R2, 0x18401840);
                        ctx.R1 = 0x3A0D;
                        uint r0add26 = ctx.R0;
                        uint r1add27 = ctx.R1;
                        uint addres28 = r0add26 + r1add27;
                        ctx.N = (int)addres28 < 0;
                        ctx.Z = addres28 == 0;
                        ctx.C = addres28 < r0add26;
                        ctx.V = (int)((r0add26 ^ addres28) & (r1add27 ^ addres28)) < 0;
                        ctx.R0 = addres28;
                        ctx.R0 = Read8(ctx.R0, 0xFF0EFF0E);
                        Scheduler.Cycles += 0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8085295;
                        Funcs.sub_808B0B0_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085294)) {
                            return;
                        }


                    L_Return:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                        // Pops the saved return address into R0 and raises R13 by 4. R0 therefore
                        // leaves this method holding that address, not a callee's result.
                        uint temp30 = ctx.R13;
                        uint addr31 = temp30;
                        ctx.R0 = Read32(addr31, 0x3A0D3A0D);
                        ctx.R13 = temp30 + 4;
                        uint r0val = ctx.R0;
                        // Jump cost depends on the target address and on whether its low mode bit
                        // is set.
                        Scheduler.Cycles += CPUTiming.JumpCycles(r0val, (r0val & 1) != 0);
                        // If the popped address equals the entry return address, the caller simply
                        // resumes. Otherwise a target inside this routine's own span throws
                        // JumpError, and any other target is handed to IndirectJump.
                        if ((r0val & ~1u) != check) {
                            // The unsigned subtraction makes addresses below 0x8085142 wrap to
                            // huge values, so one compare covers the span 0x8085142 through
                            // 0x808529B. For example, 0x8085200 gives 0xBE, which is below 0x15A.
                            if ((r0val & ~1u) - 0x8085142u < 0x15Au) {
                                throw Recomp.JumpError("sub_8085140_Async", 0x8085296, r0val);
                            }
                            Recomp.IndirectJump(ctx, r0val);
                        }
                        return;
            }

            /// <summary>
            /// Takes an id in the low 16 bits of R0 and picks a flag number in R3, where 0x40 means
            /// none. R0 returns 1 when no flag applies or when GetCutsceneFlag's result has a
            /// nonzero low byte, and 0 otherwise.
            /// </summary>
            public static void MonCutsceneCompleted(RecompContext ctx) {
                uint check = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                uint ctxsp = ctx.R13;

                Write32(ctxsp - 0x04, ctx.R14);
                ctx.R13 = ctxsp - 0x04;

                // Shifting left 16 and then arithmetic-shifting right 16 sign-extends the low
                // half. For example, 0xFFFF becomes -1, which fails every greater-than test and
                // ends with no flag.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                // R2 is a copy of the sign-extended id, read only by the branch for ids above 405.
                ctx.R2 = ctx.R1;
                // R3 = 0x40 is the no-flag default, kept whenever no id below matches.
                ctx.R3 = 0x40;
                // 0x86 shifted left once gives 0x10C, which is 268, the first pivot of the
                // comparison tree.
                ctx.R0 = 0x86;
                uint r0lsl = ctx.R0;
                uint r1lsl = 1;
                ctx.R0 = r0lsl << (int)r1lsl;
                uint r1sub = ctx.R0;
                uint r0sub = ctx.R1;
                uint subres = r0sub - r1sub;
                // Only Z is needed here for the equality test. The signed greater-than test just
                // below recomputes N, Z and V itself.
                ctx.Z = subres == 0;

                // Scratch operands for the comparisons and moves below. Each is assigned before
                // use on every path that reads it.
                uint r0sub2;
                uint r1sub3;
                uint subres4;
                uint r0sub5;
                uint r1sub6;
                uint subres7;
                uint r0sub8;
                uint r1sub9;
                uint subres10;
                uint r0sub11;
                uint r1sub12;
                uint subres13;
                uint r0sub14;
                uint r1sub15;
                uint subres16;
                uint r0sub17;
                uint r1sub18;
                uint subres19;
                uint r0sub20;
                uint r1sub21;
                uint subres22;
                uint r0sub23;
                uint r1sub24;
                uint subres25;
                uint r0sub26;
                uint r1sub27;
                uint subres28;
                uint r0sub29;
                uint r1sub30;
                uint subres31;
                uint r0sub32;
                uint r1sub33;
                uint subres34;
                uint subres35;
                uint r0sub36;
                uint r1sub37;
                uint subres38;
                uint subres39;
                uint r0sub40;
                uint r1sub41;
                uint subres42;
                uint subres43;
                uint subres44;
                uint subres45;
                uint r0sub46;
                uint r1sub47;
                uint subres48;
                uint subres49;
                uint subres50;
                uint r0sub51;
                uint r1sub52;
                uint subres53;
                uint r0add;
                uint r1add;
                uint addres;
                uint r0sub54;
                uint r1sub55;
                uint subres56;
                uint movres;

                // Resulting mapping in decimal, id to R3: 23→3, 56→17, 94→3, 144→9, 145→5, 146→7,
                // 150→19, 252→1, 268→23, 269→21, 270→25, 275→26, 333→3, 405→29, 406→29, 407→29,
                // 411→12, 412→15. Every other id keeps 0x40.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set23;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub2 = ctx.R1;
                r1sub3 = ctx.R0;
                subres4 = r0sub2 - r1sub3;
                ctx.N = (int)subres4 < 0;
                ctx.Z = subres4 == 0;
                ctx.V = (int)((r0sub2 ^ r1sub3) & (r0sub2 ^ subres4)) < 0;
                // Signed greater-than branch, taken when Z is clear and N equals V. Ids above 268
                // go to L_Above268.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Above268;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub5 = ctx.R1;
                r1sub6 = 0x90;
                subres7 = r0sub5 - r1sub6;
                ctx.Z = subres7 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set9;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub8 = ctx.R1;
                r1sub9 = 0x90;
                subres10 = r0sub8 - r1sub9;
                ctx.N = (int)subres10 < 0;
                ctx.Z = subres10 == 0;
                ctx.V = (int)((r0sub8 ^ r1sub9) & (r0sub8 ^ subres10)) < 0;
                // Ids 145 through 267 go to L_Above144.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Above144;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub11 = ctx.R1;
                r1sub12 = 0x38;
                subres13 = r0sub11 - r1sub12;
                ctx.Z = subres13 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set17;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub14 = ctx.R1;
                r1sub15 = 0x38;
                subres16 = r0sub14 - r1sub15;
                ctx.N = (int)subres16 < 0;
                ctx.Z = subres16 == 0;
                ctx.V = (int)((r0sub14 ^ r1sub15) & (r0sub14 ^ subres16)) < 0;
                // Ids 57 through 143 go to L_Above56.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Above56;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub17 = ctx.R1;
                r1sub18 = 0x17;
                subres19 = r0sub17 - r1sub18;
                ctx.Z = subres19 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set3;
                }
                // No match among ids at most 56, so R3 stays 0x40.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            // Handles ids 57 through 143; only 94 selects a flag.
            L_Above56:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub20 = ctx.R1;
                r1sub21 = 0x5E;
                subres22 = r0sub20 - r1sub21;
                ctx.Z = subres22 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            // Handles ids 145 through 267, testing 146, then below 146, then 150 and 252.
            L_Above144:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub23 = ctx.R1;
                r1sub24 = 0x92;
                subres25 = r0sub23 - r1sub24;
                ctx.Z = subres25 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set7;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub26 = ctx.R1;
                r1sub27 = 0x92;
                subres28 = r0sub26 - r1sub27;
                ctx.N = (int)subres28 < 0;
                ctx.V = (int)((r0sub26 ^ r1sub27) & (r0sub26 ^ subres28)) < 0;
                // N differing from V means signed less than 146. Since R1 is already above 144,
                // only id 145 reaches L_Set5.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub29 = ctx.R1;
                r1sub30 = 0x96;
                subres31 = r0sub29 - r1sub30;
                ctx.Z = subres31 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set19;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub32 = ctx.R1;
                r1sub33 = 0xFC;
                subres34 = r0sub32 - r1sub33;
                ctx.Z = subres34 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            // Handles ids above 268. The pivot 405 is loaded into R0, and R0 is then stepped to
            // 270, 275 and 333 for the equality tests that follow.
            L_Above268:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x195;
                subres35 = ctx.R1 - ctx.R0;
                ctx.Z = subres35 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set29;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub36 = ctx.R1;
                r1sub37 = ctx.R0;
                subres38 = r0sub36 - r1sub37;
                ctx.N = (int)subres38 < 0;
                ctx.Z = subres38 == 0;
                ctx.V = (int)((r0sub36 ^ r1sub37) & (r0sub36 ^ subres38)) < 0;
                // Ids above 405 go to L_Above405.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Above405;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 0x195 - 0x87 = 0x10E, which is 270.
                ctx.R0 = ctx.R0 - 0x87;
                subres39 = ctx.R1 - ctx.R0;
                ctx.Z = subres39 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set25;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub40 = ctx.R1;
                r1sub41 = ctx.R0;
                subres42 = r0sub40 - r1sub41;
                ctx.N = (int)subres42 < 0;
                ctx.V = (int)((r0sub40 ^ r1sub41) & (r0sub40 ^ subres42)) < 0;
                // Signed less than 270 while above 268 leaves only id 269.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set21;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 270 + 5 = 275.
                ctx.R0 = ctx.R0 + 0x5;
                subres43 = ctx.R1 - ctx.R0;
                ctx.Z = subres43 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set26;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 275 + 0x3A = 333.
                ctx.R0 = ctx.R0 + 0x3A;
                subres44 = ctx.R1 - ctx.R0;
                ctx.Z = subres44 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            // Handles ids above 405 using R2, which holds the same sign-extended id as R1.
            L_Above405:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x197;
                subres45 = ctx.R2 - ctx.R0;
                ctx.Z = subres45 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set29;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                r0sub46 = ctx.R2;
                r1sub47 = ctx.R0;
                subres48 = r0sub46 - r1sub47;
                ctx.N = (int)subres48 < 0;
                ctx.V = (int)((r0sub46 ^ r1sub47) & (r0sub46 ^ subres48)) < 0;
                // With R2 above 405, signed less than 407 matches only 406, which shares flag 29
                // with 405 and 407.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set29;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 407 + 4 = 411.
                ctx.R0 = ctx.R0 + 0x4;
                subres49 = ctx.R2 - ctx.R0;
                ctx.Z = subres49 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set12;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // 411 + 1 = 412.
                ctx.R0 = ctx.R0 + 0x1;
                subres50 = ctx.R2 - ctx.R0;
                ctx.Z = subres50 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Set15;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            // Each L_SetN block stores its flag number in R3 and branches to L_CheckFlag.
            L_Set1:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set3:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set5:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set7:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set9:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set12:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0xC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set15:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0xF;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set19:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set21:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set23:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x17;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set25:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x19;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set26:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x1A;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            L_Set17:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R3 = 0x11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckFlag;
            // Unlike the other setters, this one falls straight into L_CheckFlag, so it is charged
            // no branch fetch.
            L_Set29:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R3 = 0x1D;
            L_CheckFlag:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R3 equal to 0x40 means no flag was chosen, so the lookup is skipped and the
                // method returns 1.
                r0sub51 = ctx.R3;
                r1sub52 = 0x40;
                subres53 = r0sub51 - r1sub52;
                ctx.Z = subres53 == 0;
                ctx.C = r0sub51 >= r1sub52;
                ctx.V = (int)((r0sub51 ^ r1sub52) & (r0sub51 ^ subres53)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_ReturnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Moves R3 into R0 as GetCutsceneFlag's argument.
                r0add = ctx.R3;
                r1add = 0x0;
                addres = r0add + r1add;
                ctx.N = (int)addres < 0;
                ctx.Z = addres == 0;
                ctx.C = addres < r0add;
                ctx.V = (int)((r0add ^ addres) & (r1add ^ addres)) < 0;
                ctx.R0 = addres;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address with the low bit set, against which the callee's exit compares.
                ctx.R14 = 0x8085365;
                Funcs.GetCutsceneFlag(ctx);
                // If the callee left Recomp unwinding and resuming here is refused, the method
                // returns at once with the return address still on the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085364)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left 24 keeps only the low byte of the result. For example, 0x100
                // counts as zero and 0x01 counts as set.
                ctx.R0 = ctx.R0 << 24;
                r0sub54 = ctx.R0;
                r1sub55 = 0x0;
                subres56 = r0sub54 - r1sub55;
                ctx.Z = subres56 == 0;
                ctx.C = r0sub54 >= r1sub55;
                ctx.V = (int)((r0sub54 ^ r1sub55) & (r0sub54 ^ subres56)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_ReturnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Flag lookup gave a zero low byte, so R0 returns 0 and L_ReturnTrue is skipped.
                movres = 0;
                ctx.N = (int)movres < 0;
                ctx.Z = movres == 0;
                ctx.R0 = movres;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            L_ReturnTrue:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // No flag applied or the flag was set, so R0 returns 1.
                movres = 1;
                ctx.N = (int)movres < 0;
                ctx.Z = movres == 0;
                ctx.R0 = movres;
            L_Return:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint temp23 = ctx.R13;
                uint addr24 = temp23;
                // Pops the return address into R1, not R0, so the 0 or 1 result in R0 reaches the
                // caller.
                ctx.R1 = Read32(addr24, 0xB5F0B5F0u);
                ctx.R13 = temp23 + 4;
                uint r1val = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(r1val, (r1val & 1) != 0);
                if ((r1val & ~1u) != check) {
                    // A target inside this routine's own span, 0x808529E through 0x8085373, throws
                    // JumpError. Other mismatched targets go through IndirectJump.
                    if ((r1val & ~1u) - 0x808529Eu < 0xD6u) {
                        throw Recomp.JumpError("MonCutsceneCompleted", 0x8085372, r1val);
                    }
                    Recomp.IndirectJump(ctx, r1val);
                }
                return;
            }
        }
    }
}
