/*
 * Two routines that read a per-entity status byte, show a message chosen by that byte, clear it,
 * and refresh dependent state. Each one steps Thumb instructions against a RecompContext's
 * registers and flags, the Memory bus and the Scheduler cycle counter. Both follow the same path.
 * They save their registers on the emulated stack and call EntityIsValid on the second argument,
 * leaving early when the low byte of its result is zero. Otherwise they use the status byte as an
 * index into a word table to pick a message address, then pop the saved registers and check the
 * popped return address against the one seen on entry. Every call first loads R14 with a return
 * point and, if Recomp is unwinding afterwards, either resumes there or returns at once.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes two arguments in R0 and R1, kept in R4 and R5 for the whole body. It reads the
            /// byte at offset 188 of the record whose address is the word at R5+112 and, for values
            /// 0 to 8, displays the message picked by the table before that byte is cleared. It
            /// then calls UpdateStatusIconFlags and CalcSpeedStage on R5.
            /// </summary>
            public static void EndCringeClassStatus(RecompContext ctx)
            {
                // Bit 0 only marks Thumb state, so it is cleared here; the epilogue compares the
                // popped address against this value to decide between a plain return and an
                // indirect jump.
                var ___return_addr = ctx.R14 & ~1u;
                // Pending scheduler events are only serviced here at entry, once the cycle count
                // has reached NextEvent, not between the later steps.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Makes room for four words below the stack pointer: R4, R5, R6 and the link
                // value, in that order from the lowest address. The epilogue reads them back at
                // the same offsets.
                uint R13 = ctx.R13; uint saveAddr = R13 - 16; ctx.R13 = saveAddr;
                Memory.Write32(saveAddr + 0, ctx.R4);
                Memory.Write32(saveAddr + 4, ctx.R5);
                Memory.Write32(saveAddr + 8, ctx.R6);
                Memory.Write32(saveAddr + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveAddr, 4);
                ctx.R13 = R13 - 16;
                // R4 keeps the first argument and R5 the second, because R0 and R1 are overwritten
                // by the calls that follow.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R1;
                ctx.R0 = ctx.R5;
                {
                    // Adding zero leaves the value unchanged; N and Z follow it, and C and V
                    // always come out false, since imm + 0 can neither carry nor overflow.
                    uint imm = ctx.R0;
                    // adds r0, r5, 0
                    uint _val = imm + 0;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = _val < imm;
                    ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                    ctx.R0 = _val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return point carries the Thumb bit (an odd value), while the resume point
                // passed to TryResumeAt just after the call is the same address minus one.
                ctx.R14 = 134718477u;
                //jump EntityIsValid
                EntityIsValid(ctx);
                // While unwinding, this method stops here unless TryResumeAt accepts this call
                // site. In that case the registers R4–R6 stay on the emulated stack, unpopped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718476u)) { return; }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Only the low byte of EntityIsValid's result counts. Shifting left by 24
                    // drops the upper bits, so a result of 0x100 becomes 0 and sets Z, while 0x01
                    // becomes 0x01000000 and clears it.
                    uint imm = ctx.R0;
                    // lsls r0, 24
                    uint _val = imm << 24;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    //STUB: C flag preserved
                    //STUB: V flag preserved
                    ctx.R0 = _val;
                }
                {
                    // Re-tests the shifted value; Z is the same as after the shift, and it is what
                    // the branch below reads.
                    uint imm = ctx.R0;
                    // subs r0, 0
                    uint _val = imm + 0;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = imm >= 0;
                    ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                    ctx.R0 = _val;
                }
                // A zero low byte means the entity check failed. The method skips all messaging
                // and state changes and goes straight to restoring registers.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto epilogue_0;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                //ldr r6, [r5, 112]
                ctx.R6 = Loads.Word(ctx.R5 + 112, 472456233u);

                // Sets up SubstitutePlaceholderStringTags with R0 a fixed constant, R1 the second
                // argument and R2 zero.
                ctx.R0 = 33742744u;
                //adds r1, r5, 0
                {
                    // This form updates only C and V; N and Z are left for the movs that follows
                    // to set.
                    uint imm = 0;
                    uint s0 = ctx.R5;
                    uint d = s0 + imm;
                    ctx.C = d < s0;
                    ctx.V = (int)((s0 ^ d) & (imm ^ d)) < 0;ctx.R1 = d;
                }
                //movs r2, 0
                {
                    uint imm = 0;
                    ctx.R2 = imm;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    //STUB: C flag preserved
                    //STUB: V flag preserved
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718495u;
                //jump SubstitutePlaceholderStringTags
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718494u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                //adds r0, r6, 0
                {
                    // R6 survives the call because callees are expected to keep R4–R6, just as
                    // this method saves and restores them itself.
                    ctx.R0 = ctx.R6;
                }
                //adds r0, 188
                {
                    uint imm = 188;
                    uint s0 = ctx.R0;
                    uint d = s0 + imm;
                    ctx.R0 = d;
                }

                //ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 3628062783u);
                //cmp r0, 8

                uint R0 = ctx.R0;
                uint imm0 = 8;
                uint val = R0 - imm0;
                ctx.Z = val == 0;
                ctx.C = R0 >= imm0;
                // The compare is unsigned, so the branch is taken only for values above 8. For
                // example, 12 − 8 = 4 gives C set and Z clear, so no message is shown and control
                // falls to after_0x807a4a8_0. A value of 8 gives Z set and is looked up in the
                // table.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Table dispatch for an index from 0 to 8. The index is scaled by 4 and added
                    // to the table base. For index 3, the word at base + 12 is loaded and used as
                    // the branch target.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    uint @switch = R0;
                    @switch = @switch << 2;
                    {
                        uint imml = @switch;
                        ctx.R1 = 134718524u;
                        ctx.R0 = imml + ctx.R1;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0);
                    var jump_addr = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Table entries carry the Thumb bit, so it is masked off before matching.
                    // There are nine table words but only eight distinct targets, so some indices
                    // share a case.
                    switch (jump_addr & ~1u)
                    {
                        case 134718560u:
                            goto L_0x807a460;
                        case 134718568u:
                            goto L_0x807a468;
                        case 134718576u:
                            goto L_0x807a470;
                        case 134718584u:
                            goto L_0x807a478;
                        case 134718592u:
                            goto L_0x807a480;
                        case 134718600u:
                            goto L_0x807a488;
                        case 134718620u:
                            goto L_0x807a49c;
                        case 134718632u:
                            goto after_0x807a4a8_0;
                        default:
                            // Any target not listed is reported with the address of the dispatch
                            // instruction instead of being followed.
                            throw Recomp.SwitchError("EndCringeClassStatus", 134718512u, jump_addr);
                    }
                    L_0x807a460:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // Each of these cases only picks the address of a word in R0, then joins at
                    // after_switch_0, where that word is loaded and used as the message.
                    ctx.R0 = 135243776u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a468:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244156u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a470:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244252u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a478:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244856u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a480:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244688u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a488:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    // This case falls straight into after_switch_0 instead of jumping there, which
                    // is why it lacks the trailing fetch charge the cases above carry.
                    ctx.R0 = 135244460u;
                    // Shared message path. R2 gets the word at the chosen address, R0 the first
                    // argument and R1 the second, then TryDisplayDungeonLoggableMessage3_Async is
                    // called.
                    after_switch_0:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    //ldr r2, [r0]
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    //adds r0, r4, 0
                    {
                        ctx.R0 = ctx.R4;
                    }
                    //adds r1, r5, 0
                    {
                        uint imm = 0;
                        uint s0 = ctx.R5;
                        uint d = s0 + imm;
                        ctx.N = (int)d < 0;
                        ctx.Z = d == 0;
                        ctx.C = d < s0;
                        ctx.V = (int)((s0 ^ d) & (imm ^ d)) < 0;ctx.R1 = d;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134718613u;
                    //jump TryDisplayDungeonLoggableMessage3_Async
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718612u)) { return; }
                    // After the message, control jumps over the separate case below to the common
                    // tail.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_0x807a4a8_0;
                    // Does the same work as after_switch_0, but with its own word address and its
                    // own return and resume points. It then falls into after_0x807a4a8_0.
                    L_0x807a49c:

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135244824u;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    //adds r0, r4, 0
                    {
                        ctx.R0 = ctx.R4;
                    }
                    //adds r1, r5, 0
                    {
                        uint imm = 0;
                        uint s0 = ctx.R5;
                        uint d = s0 + imm;
                        ctx.N = (int)d < 0;
                        ctx.Z = d == 0;
                        ctx.C = d < s0;
                        ctx.V = (int)((s0 ^ d) & (imm ^ d)) < 0;ctx.R1 = d;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134718633u;
                    //jump TryDisplayDungeonLoggableMessage3_Async
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718632u)) { return; }
                }
                // Common tail. It is reached from an index above 8, from the table entry that
                // targets this label directly, and after either message call.
                after_0x807a4a8_0:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                //adds r1, r6, 0
                {
                    // R1 = R6 + 188 is the same byte read as the table index. The strb below sets
                    // it to 0, so a later run of this method without a new value takes table index
                    // 0.
                    ctx.R1 = ctx.R6;
                }

                //adds r1, 188
                {
                    uint imm = 188;
                    uint s0 = ctx.R1;
                    uint d = s0 + imm;
                    ctx.R1 = d;
                }

                //movs r0, 0
                {
                    ctx.R0 = 0;
                }

                //strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                //adds r0, r5, 0
                {
                    // UpdateStatusIconFlags and then CalcSpeedStage both receive the second
                    // argument in R0. R0 is reloaded before the second call because the first may
                    // leave any value there.
                    uint imm = ctx.R5;
                    uint _val = imm + 0;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = _val < imm;
                    ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                    ctx.R0 = _val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718647u;
                //jump UpdateStatusIconFlags
                UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718646u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                //adds r0, r5, 0
                {
                    uint imm = ctx.R5;
                    uint _val = imm + 0;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = _val < imm;
                    ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                    ctx.R0 = _val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718653u;
                //jump CalcSpeedStage
                CalcSpeedStage(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718652u)) { return; }

                // Also reached directly when the entity check fails, so the stack is always
                // balanced on every non-unwinding exit.
                epilogue_0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var HEX_FF_sp = ctx.R13;
                uint __sp = HEX_FF_sp;
                // Restores R4, R5 and R6 from the first three saved words, then moves the stack
                // pointer past them.
                ctx.R4 = Memory.Read32(__sp, 1191200512u);
                ctx.R5 = Memory.Read32(__sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(__sp + 8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 3);
                ctx.R13 += 12;

                var pc_sp = ctx.R13;
                // The saved link value is popped into R0, so on return R0 holds that address
                // rather than any result from the calls above.
                ctx.R0 = Memory.Read32(pc_sp, 0);
                uint PC = ctx.R0;
                ctx.R13 += 4;
                // Bit 0 of the popped value tells JumpCycles whether the target is Thumb code.
                Scheduler.Cycles += CPUTiming.JumpCycles(PC, (PC & 1) != 0);
                // In the normal case the popped value, with bit 0 cleared, equals the link value
                // captured on entry, and the method simply returns.
                if ((PC & ~1u) != ___return_addr)
                {
                    // Not a standard return — dispatch as indirect jump
                    if (((PC & ~1u) - 134718466u) < 198u)
                        throw Recomp.JumpError("EndCringeClassStatus", 134718656u, PC);
                    Recomp.IndirectJump(ctx, PC);
                }
                return;
            }

            /// <summary>
            /// Same flow as EndCringeClassStatus, with smaller state. Only the second argument (R1)
            /// is kept, in R4. The index byte sits at offset 196 of the record at R4+112 and
            /// accepts values 0 to 15. Messages go through LogMessageByIdWithPopupCheckUser_Async,
            /// and no speed recalculation follows.
            /// </summary>
            public static void EndReflectClassStatus(RecompContext ctx)
            {
                // Entry link value without the Thumb bit, matched against the popped address in
                // the epilogue.
                var ___return_addr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Three words are saved here, R4, R5 and the link value, because R6 is never used
                // in this method.
                uint R13 = ctx.R13; uint saveAddr = R13 - 12; ctx.R13 = saveAddr;
                Memory.Write32(saveAddr + 0, ctx.R4);
                Memory.Write32(saveAddr + 4, ctx.R5);
                Memory.Write32(saveAddr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saveAddr, 3);
                ctx.R13 = R13 - 12;
                // The first argument in R0 is not kept. Both EntityIsValid and the later calls see
                // only the second argument, held in R4.
                ctx.R4 = ctx.R1;
                ctx.R0 = ctx.R4;
                {
                    // Moving with flags: N and Z follow the value, while C and V are forced false,
                    // since adding zero cannot carry or overflow.
                    uint imm = ctx.R0;
                    // adds r0, r4, 0
                    uint _val = imm + 0;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = _val < imm;
                    ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                    ctx.R0 = _val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return point with the Thumb bit set; the resume point on the next line after the
                // call is one lower.
                ctx.R14 = 134718675u;
                //jump EntityIsValid
                EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718674u)) { return; }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Keeps only the low byte of the EntityIsValid result, so Z is set exactly
                    // when that byte is zero.
                    uint imm = ctx.R0;
                    // lsls r0, 24
                    uint _val = imm << 24;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    //STUB: C flag preserved
                    //STUB: V flag preserved
                    ctx.R0 = _val;
                }
                {
                    uint imm = ctx.R0;
                    // subs r0, 0
                    uint _val = imm + 0;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = imm >= 0;
                    ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                    ctx.R0 = _val;
                }
                // Branches the opposite way to the first method: a nonzero low byte continues, and
                // a zero byte goes straight to the epilogue.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto epilogue_0;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                //ldr r5, [r4, 112]
                ctx.R5 = Loads.Word(ctx.R4 + 112, 471931937u);

                // Arguments for SubstitutePlaceholderStringTags: a fixed constant in R0, the
                // entity in R1 and zero in R2.
                ctx.R0 = 33742744u;
                //adds r1, r4, 0
                {
                    uint imm = 0;
                    uint s0 = ctx.R4;
                    uint d = s0 + imm;
                    ctx.C = d < s0;
                    ctx.V = (int)((s0 ^ d) & (imm ^ d)) < 0;ctx.R1 = d;
                }
                //movs r2, 0
                {
                    uint imm = 0;
                    ctx.R2 = imm;
                    ctx.N = (int)imm < 0;
                    ctx.Z = imm == 0;
                    //STUB: C flag preserved
                    //STUB: V flag preserved
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718695u;
                //jump SubstitutePlaceholderStringTags
                SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718694u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                //adds r0, r5, 0
                {
                    ctx.R0 = ctx.R5;
                }
                //adds r0, 196
                {
                    uint imm = 196;
                    uint s0 = ctx.R0;
                    uint d = s0 + imm;
                    ctx.R0 = d;
                }

                //ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 3630356578u);
                //cmp r0, 15
                uint R0 = ctx.R0;
                uint imm0 = 15;
                uint val = R0 - imm0;
                ctx.Z = val == 0;
                ctx.C = R0 >= imm0;
                // Only values above 15 skip the table; for example, 20 − 15 = 5 gives C set and Z
                // clear. A value of 15 sets Z and still indexes the 16-entry table.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // The index times 4 plus the table base gives the entry; index 15 reads the
                    // word at base + 60. That word's target, without its Thumb bit, selects the
                    // case.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    uint @switch = R0;
                    @switch = @switch << 2;
                    {
                        uint imml = @switch;
                        ctx.R1 = 134718724u;
                        ctx.R0 = imml + ctx.R1;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0);
                    var jump_addr = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Sixteen table words map onto fourteen listed targets, so some indices share
                    // a case. One target leads straight to the tail without a message.
                    switch (jump_addr & ~1u)
                    {
                        case 134718788u:
                            goto L_0x807a544;
                        case 134718796u:
                            goto L_0x807a54c;
                        case 134718804u:
                            goto L_0x807a554;
                        case 134718812u:
                            goto L_0x807a55c;
                        case 134718820u:
                            goto L_0x807a564;
                        case 134718828u:
                            goto L_0x807a56c;
                        case 134718836u:
                            goto L_0x807a574;
                        case 134718844u:
                            goto L_0x807a57c;
                        case 134718852u:
                            goto L_0x807a584;
                        case 134718860u:
                            goto L_0x807a58c;
                        case 134718868u:
                            goto L_0x807a594;
                        case 134718876u:
                            goto L_0x807a59c;
                        case 134718892u:
                            goto L_0x807a5ac;
                        case 134718902u:
                            goto after_0x807a5b6_0;
                        default:
                            // Unlisted targets raise SwitchError naming this method and its
                            // dispatch address.
                            throw Recomp.SwitchError("EndReflectClassStatus", 134718712u, jump_addr);
                    }
                    L_0x807a544:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135243320u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a54c:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135243420u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a554:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135243352u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a55c:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135243388u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a564:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135243452u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a56c:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135243476u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a574:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244224u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a57c:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244392u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a584:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244488u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a58c:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244520u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a594:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135244552u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_switch_0;
                    L_0x807a59c:

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    // Last of the simple cases; it falls into after_switch_0, so it skips the
                    // trailing fetch charge.
                    ctx.R0 = 135244584u;
                    // The message word is passed in R1 here, not R2, with the entity in R0, as
                    // LogMessageByIdWithPopupCheckUser_Async's arguments.
                    after_switch_0:
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    //ldr r1, [r0]
                    ctx.R1 = Loads.Word(ctx.R0, 4158126039u);
                    //adds r0, r4, 0
                    {
                        uint imm = ctx.R4;
                        uint _val = imm + 0;
                        ctx.N = (int)_val < 0;
                        ctx.Z = _val == 0;
                        ctx.C = _val < imm;
                        ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                        ctx.R0 = _val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134718887u;
                    //jump LogMessageByIdWithPopupCheckUser_Async
                    LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718886u)) { return; }
                    // After the message, control jumps past the separate case below to the common
                    // tail.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto after_0x807a5b6_0;
                    // Loads its own message word and calls the same routine with a distinct return
                    // and resume point, then falls into the tail.
                    L_0x807a5ac:

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135244608u;
                    ctx.R1 = Loads.Word(ctx.R0, 4158126039u);
                    //adds r0, r4, 0
                    {
                        uint imm = ctx.R4;
                        uint _val = imm + 0;
                        ctx.N = (int)_val < 0;
                        ctx.Z = _val == 0;
                        ctx.C = _val < imm;
                        ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                        ctx.R0 = _val;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134718903u;
                    //jump LogMessageByIdWithPopupCheckUser_Async
                    LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718902u)) { return; }
                }
                // Common tail. It is reached after either message, for an index above 15, or
                // through the table entry aimed here.
                after_0x807a5b6_0:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                //adds r1, r5, 0
                {
                    // R1 = R5 + 196 is the byte that selected the message, and it is set to 0 by
                    // the strb below.
                    ctx.R1 = ctx.R5;
                }

                //adds r1, 196
                {
                    uint imm = 196;
                    uint s0 = ctx.R1;
                    uint d = s0 + imm;
                    ctx.R1 = d;
                }

                //movs r0, 0
                {
                    ctx.R0 = 0;
                }

                //strb r0, [r1]
                Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                //adds r0, r4, 0
                {
                    // The entity in R4 becomes the argument for UpdateStatusIconFlags.
                    uint imm = ctx.R4;
                    uint _val = imm + 0;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.C = _val < imm;
                    ctx.V = (int)((imm ^ _val) & (0 ^ _val)) < 0;
                    ctx.R0 = _val;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134718917u;
                //jump UpdateStatusIconFlags
                UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718916u)) { return; }

                // Also the early exit when the entity check fails.
                epilogue_0:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var HEX_FF_sp = ctx.R13;
                uint __sp = HEX_FF_sp;
                // Restores only R4 and R5; the stack pointer then moves by 8 to reach the saved
                // link value.
                ctx.R4 = Memory.Read32(__sp, 1191200512u);
                ctx.R5 = Memory.Read32(__sp + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 2);
                ctx.R13 += 8;

                var pc_sp = ctx.R13;
                // Pops the link value into R0, which replaces whatever the last call returned
                // there.
                ctx.R0 = Memory.Read32(pc_sp, 0);
                uint PC = ctx.R0;
                ctx.R13 += 4;
                Scheduler.Cycles += CPUTiming.JumpCycles(PC, (PC & 1) != 0);
                // A popped address different from the entry link value is dispatched through
                // IndirectJump, unless it lands in the 262-byte range checked below.
                if ((PC & ~1u) != ___return_addr)
                {
                    // Not a standard return — dispatch as indirect jump
                    if (((PC & ~1u) - 134718666u) < 262u)
                        throw Recomp.JumpError("EndReflectClassStatus", 134718920u, PC);
                    Recomp.IndirectJump(ctx, PC);
                }
                return;
            }
        }
    }
}
