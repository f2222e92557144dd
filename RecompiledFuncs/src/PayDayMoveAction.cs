/*
 * Carries out several move-action routines by stepping through Thumb instructions on the register
 * file held in a RecompContext: arguments arrive in R0–R3, the result leaves in R0, R13 is the
 * stack pointer and R14 the link value. Each method charges cycles to Scheduler, lets due events
 * run at entry, and pushes the link value plus any of R4–R7 it uses onto the emulated stack. It
 * then passes its arguments on to helper routines in Funcs, writing a return address into R14
 * before each call and leaving early if unwinding cannot resume. On exit it pops the saved link
 * value and returns directly when that matches the caller's R14, or goes through
 * Recomp.IndirectJump otherwise. PayDayMoveAction and sub_805A568 report whether
 * HandleDamagingMove returned nonzero, AssistMoveAction returns 0, and the rest return 1.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Calls HandleDamagingMove with the caller's R0–R2, R3 fixed at 256 and the caller's
            /// R3 passed on the stack, and returns 1 in R0 if that call returned nonzero, else 0.
            /// Only a nonzero result leads on to RollSecondaryEffect and, depending on its result
            /// and on EntityIsValid, to CreateItemWithStickyChance and sub_805A7D4. None of those
            /// later results change the returned value.
            /// </summary>
            public static void PayDayMoveAction(RecompContext ctx)
            {
                // The caller's return target is captured here with the Thumb bit cleared, because
                // R14 is overwritten by every call below and the final pop is compared against
                // this value.
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 2, 2, 0, 0);
                // Events that are due are handled once, before the body runs; this method does not
                // check the scheduler again after its calls.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push	{r4, r5, r6, r7, lr}
                uint tmpValue_1 = ctx.R13;
                // Five words go below the current stack pointer, R4 at the lowest address up to
                // R14 at the highest, in Thumb push order.
                uint tmpAddress_1 = (uint)(tmpValue_1 - 20u);
                Memory.Write32(tmpAddress_1, ctx.R4);
                Memory.Write32(tmpAddress_1 + 4u, ctx.R5);
                Memory.Write32(tmpAddress_1 + 8u, ctx.R6);
                Memory.Write32(tmpAddress_1 + 12u, ctx.R7);
                Memory.Write32(tmpAddress_1 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddress_1, 5);
                // R13 moves only after all five stores, so every write above is addressed from the
                // old stack pointer.
                ctx.R13 = (uint)(tmpValue_1 - 20u);

                // sub	sp, #0xc
                ctx.R13 = (uint)(ctx.R13 - 12u);

                // adds	r5, r0, #0
                ctx.R5 = ctx.R0;

                // adds	r6, r1, #0
                ctx.R6 = ctx.R1;

                // movs	r7, #0
                ctx.R7 = 0u;

                // movs	r4, #0x80
                ctx.R4 = 128u;

                // lsls	r4, r4, #1
                ctx.R4 = ctx.R4 << 1;

                // str	r3, [sp]
                Memory.Write32(ctx.R13, ctx.R3);

                // adds	r3, r4, #0
                {
                    // At this point R4 holds 0x80 shifted left by one, that is 256, which becomes
                    // R3. The caller's R3 sits at [sp] as a fifth argument, R5 and R6 keep the
                    // caller's R0 and R1 across the calls, and R7 starts as the result 0.
                    uint tmpLhs = ctx.R4;
                    //     dest32 =  dest_lo32 + src_lo32
                    uint tmpRhs = 0u;
                    // Adding zero leaves the value unchanged, so C and V below always come out
                    // false; only N and Z depend on the value.
                    uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                    //     N =  result32 < 0
                    ctx.N = (int)tmpValue0 < 0;
                    //     Z =  result32 == 0
                    ctx.Z = tmpValue0 == 0u;
                    //    C =  dest_lo32 > result32
                    ctx.C = tmpValue0 < tmpLhs;
                    //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                    ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                    ctx.R3 = tmpValue0;
                }

                // bl	HandleDamagingMove
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address 134587514 with bit 0 set to mark a Thumb
                // return; the check after the call uses the even form.
                ctx.R14 = 134587515u;
                Funcs.HandleDamagingMove(ctx);
                // If the callee left the unwinding flag set and resuming at the instruction after
                // this call is refused, the method returns at once. R4–R7 and the stack are then
                // left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587514u))
                {
                    return;
                }

                // cmp	r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Only Z is updated because the beq that follows reads nothing else.
                ctx.Z = ctx.R0 == 0u;

                // beq
                if (ctx.Z)
                {
                    // Zero from HandleDamagingMove: everything else is skipped and R7, still 0, is
                    // returned.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Nonzero result: R7 becomes 1, and that is the value returned whatever the
                    // later calls do.
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                    // movs	r7, #1
                    ctx.R7 = 1u;

                    // adds	r0, r5, #0
                    {
                        // RollSecondaryEffect gets the caller's first argument back from R5, and 0
                        // in R1.
                        uint tmpLhs = ctx.R5;
                        //     dest32 =  dest_lo32 + src_lo32
                        uint tmpRhs = 0u;
                        uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                        //    C =  dest_lo32 > result32
                        ctx.C = tmpValue0 < tmpLhs;
                        //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                        ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                        ctx.R0 = tmpValue0;
                    }

                    // movs	r1, #0
                    ctx.R1 = 0u;
                    // N and Z were left out of the add above because this movs sets them straight
                    // after.
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;

                    // bl	RollSecondaryEffect
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134587529u;
                    Funcs.RollSecondaryEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587528u))
                    {
                        return;
                    }

                    // lsls	r0, r0, #24
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of RollSecondaryEffect's result counts. Shifting left by
                    // 24 leaves Z set when that byte is zero, so a return of 0x100 gives 0 and
                    // skips the rest.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;

                    // beq
                    if (ctx.Z)
                    {
                        // Low byte zero: go straight to the return.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // adds	r0, r6, #0
                        {
                            // EntityIsValid is given the caller's second argument, kept in R6.
                            uint tmpLhs = ctx.R6;
                            //     dest32 =  dest_lo32 + src_lo32
                            uint tmpRhs = 0u;
                            uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                            //     N =  result32 < 0
                            ctx.N = (int)tmpValue0 < 0;
                            //     Z =  result32 == 0
                            ctx.Z = tmpValue0 == 0u;
                            //    C =  dest_lo32 > result32
                            ctx.C = tmpValue0 < tmpLhs;
                            //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                            ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                            ctx.R0 = tmpValue0;
                        }

                        // bl	EntityIsValid
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134587541u;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587540u))
                        {
                            return;
                        }

                        // lsls	r0, r0, #24
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The shift pair keeps only the low 8 bits, e.g. 0x1FF becomes 0xFF.
                        ctx.R0 = ctx.R0 << 24;

                        // lsrs	r0, r0, #24
                        ctx.R0 = ctx.R0 >> 24;

                        // cmp	r0, #0
                        {
                            // Comparing with zero always leaves C true and V false; only Z matters
                            // to the bne.
                            uint tmpLhs = ctx.R0;
                            uint tmpRhs = 0u;
                            uint tmpValue0 = (uint)(tmpLhs - tmpRhs);
                            ctx.Z = tmpValue0 == 0u;
                            ctx.C = tmpLhs >= tmpRhs;
                            ctx.V = (int)((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpValue0)) < 0;
                        }

                        // bne
                        if (!ctx.Z)
                        {
                            // Nonzero byte from EntityIsValid: nothing more is done before
                            // returning.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Zero byte only. [sp+8] receives R0, which is 0 here, and the address
                            // sp+4 goes to CreateItemWithStickyChance in R0, with R1 = 105 and R2
                            // = 2. [sp] still holds the stack argument from the first call.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);

                            // str	r0, [sp, #0x8]
                            Memory.Write32(ctx.R13 + 8u, ctx.R0);

                            // add	r0, sp, #0x4
                            ctx.R0 = (uint)(ctx.R13 + 4u);

                            // movs	r1, #0x69
                            ctx.R1 = 105u;

                            // movs	r2, #0x2
                            ctx.R2 = 2u;
                            // These flags mirror what the last movs before the call sets.
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0u;

                            // bl	CreateItemWithStickyChance
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Resume address 134587560, plus 1 for Thumb.
                            ctx.R14 = 134587561u;
                            Funcs.CreateItemWithStickyChance(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587560u))
                            {
                                return;
                            }

                            // add	r3, sp, #0x8
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // sub_805A7D4 receives the caller's R0 and R1 again, the same address
                            // sp+4 that CreateItemWithStickyChance was given, and the address of
                            // the zero word at sp+8.
                            ctx.R3 = (uint)(ctx.R13 + 8u);

                            // adds	r0, r5, #0
                            ctx.R0 = ctx.R5;

                            // adds	r1, r6, #0
                            {
                                uint tmpLhs = ctx.R6;
                                //     dest32 =  dest_lo32 + src_lo32
                                uint tmpRhs = 0u;
                                uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                                //     N =  result32 < 0
                                ctx.N = (int)tmpValue0 < 0;
                                //     Z =  result32 == 0
                                ctx.Z = tmpValue0 == 0u;
                                //    C =  dest_lo32 > result32
                                ctx.C = tmpValue0 < tmpLhs;
                                //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                                ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                                ctx.R1 = tmpValue0;
                            }

                            // add	r2, sp, #0x4
                            ctx.R2 = (uint)(ctx.R13 + 4u);

                            // bl	sub_805A7D4
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Resume address 134587572, plus 1 for Thumb.
                            ctx.R14 = 134587573u;
                            Funcs.sub_805A7D4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587572u))
                            {
                                return;
                            }
                        }
                    }
                }

                // adds	r0, r7, #0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                {
                    // R7 becomes the return value: 1 only when HandleDamagingMove returned
                    // nonzero, whichever branches ran after it.
                    uint tmpLhs = ctx.R7;
                    //     dest32 =  dest_lo32 + src_lo32
                    uint tmpRhs = 0u;
                    uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                    //     N =  result32 < 0
                    ctx.N = (int)tmpValue0 < 0;
                    //     Z =  result32 == 0
                    ctx.Z = tmpValue0 == 0u;
                    //    C =  dest_lo32 > result32
                    ctx.C = tmpValue0 < tmpLhs;
                    //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                    ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                    ctx.R0 = tmpValue0;
                }

                // add	sp, #0xc
                ctx.R13 = (uint)(ctx.R13 + 12u);

                // pop	{r4, r5, r6, r7}
                {
                    // The 12-byte scratch area has been released, so the four saved registers are
                    // read back in push order.
                    uint tmpValue_2 = ctx.R13;
                    ctx.R4 = Memory.Read32(tmpValue_2, 1191724808u);
                    ctx.R5 = Memory.Read32(tmpValue_2 + 4u, 1191724808u);
                    ctx.R6 = Memory.Read32(tmpValue_2 + 8u, 1191724808u);
                    ctx.R7 = Memory.Read32(tmpValue_2 + 12u, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpValue_2, 4);
                    ctx.R13 = (uint)(tmpValue_2 + 16u);
                }

                // pop	{r1}
                // bx	r1
                {
                    // The saved link value is popped into R1, so R1 is not preserved for the
                    // caller.
                    uint tmpValue_2 = ctx.R13;
                    ctx.R1 = Memory.Read32(tmpValue_2, 0u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                    uint _dest_pc = ctx.R1;
                    // Bit 0 of the popped value picks Thumb or ARM state for the jump cost, and is
                    // cleared before the address comparison.
                    bool _thumb = (_dest_pc & 1u) != 0u;
                    uint _dest = _dest_pc & ~1u;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_dest_pc, _thumb);
                    // Detect indirect return via lr
                    if (_dest != returnAddress)
                    {
                        // Unsigned subtraction makes this a range test that is true only for
                        // targets 134587494 through 134587581, a span holding every resume address
                        // used above. Such a target raises JumpError instead of being jumped to,
                        // and a target below the start wraps to a large number and fails the test.
                        if (_dest - 134587494u < 88u)
                            throw Recomp.JumpError("PayDayMoveAction", 134587580u, _dest_pc);
                        // Any other target that differs from the caller's return address is
                        // dispatched through IndirectJump, after which this method simply returns.
                        Recomp.IndirectJump(ctx, _dest_pc);
                        return;
                    }
                    // Normal case: the popped value matches the caller's R14, so control goes back
                    // to the calling method.
                    return;
                }
            }

            /// <summary>
            /// Passes the caller's R0 and R1 to TryDisplayDungeonLoggableMessage3_Async together
            /// with a word read from a fixed address in R2, then returns 0 in R0. Only the link
            /// value is pushed, since no callee-saved register is used.
            /// </summary>
            public static void AssistMoveAction(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push	{lr}
                uint tmpValue_1 = ctx.R13;
                // A single-word push, so no SequentialSaving adjustment is made.
                Memory.Write32(tmpValue_1 - 4u, ctx.R14);
                ctx.R13 = (uint)(tmpValue_1 - 4u);

                // ldr	r2, [pc]
                ctx.R2 = 135251788u;

                // ldr	r2, [r2]
                ctx.R2 = Loads.Word(ctx.R2, 4279631637u);

                // bl	TryDisplayDungeonLoggableMessage3_Async
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address 134587594, plus 1 for Thumb.
                ctx.R14 = 134587595u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587594u))
                {
                    return;
                }

                // movs	r0, #0
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The result is 0 whatever the message call returned.
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;

                // pop	{r1}
                // bx	r1
                {
                    uint tmpValue_2 = ctx.R13;
                    // The exit works as in PayDayMoveAction: the popped link value decides between
                    // a plain return and IndirectJump.
                    ctx.R1 = Memory.Read32(tmpValue_2, 3343697740u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                    uint _dest_pc = ctx.R1;
                    bool _thumb = (_dest_pc & 1u) != 0u;
                    uint _dest = _dest_pc & ~1u;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_dest_pc, _thumb);
                    // Detect indirect return via lr
                    if (_dest != returnAddress)
                    {
                        // Targets 134587586 through 134587603 raise JumpError.
                        if (_dest - 134587586u < 18u)
                            throw Recomp.JumpError("AssistMoveAction", 134587598u, _dest_pc);
                        Recomp.IndirectJump(ctx, _dest_pc);
                        return;
                    }
                    return;
                }
            }

            /// <summary>
            /// Asks CalculateStatusTurns for a value, passing the caller's second argument in R0, a
            /// constant in R1 and 0 in R2. It then calls NappingStatusTarget with the caller's R0
            /// and R1 and that value in R2, and returns 1.
            /// </summary>
            public static void RestMoveAction(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push	{r4, r5, lr}
                uint tmpValue_1 = ctx.R13;
                // Twelve bytes for R4, R5 and R14, with R4 at the lowest address.
                uint tmpAddress_1 = (uint)(tmpValue_1 - 12u);
                Memory.Write32(tmpAddress_1, ctx.R4);
                Memory.Write32(tmpAddress_1 + 4u, ctx.R5);
                Memory.Write32(tmpAddress_1 + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddress_1, 3);
                ctx.R13 = (uint)(tmpValue_1 - 12u);

                // adds	r5, r0, #0
                ctx.R5 = ctx.R0;

                // adds	r4, r1, #0
                ctx.R4 = ctx.R1;

                // ldr	r1, [pc]
                ctx.R1 = 135220884u;

                // adds	r0, r4, #0
                {
                    // R5 and R4 keep the caller's R0 and R1 across the first call. R1 holds the
                    // constant itself, not a word read through it.
                    uint tmpLhs = ctx.R4;
                    //     dest32 =  dest_lo32 + src_lo32
                    uint tmpRhs = 0u;
                    // N and Z are not set here because the movs r2 right after sets them.
                    uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                    //    C =  dest_lo32 > result32
                    ctx.C = tmpValue0 < tmpLhs;
                    //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                    ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                    ctx.R0 = tmpValue0;
                }

                // movs	r2, #0
                ctx.R2 = 0u;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;

                // bl	CalculateStatusTurns
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address 134587620, plus 1 for Thumb.
                ctx.R14 = 134587621u;
                Funcs.CalculateStatusTurns(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587620u))
                {
                    return;
                }

                // adds	r2, r0, #0
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // CalculateStatusTurns' result becomes the third argument to NappingStatusTarget.
                ctx.R2 = ctx.R0;

                // adds	r0, r5, #0
                ctx.R0 = ctx.R5;

                // adds	r1, r4, #0
                {
                    uint tmpLhs = ctx.R4;
                    //     dest32 =  dest_lo32 + src_lo32
                    uint tmpRhs = 0u;
                    uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                    //     N =  result32 < 0
                    ctx.N = (int)tmpValue0 < 0;
                    //     Z =  result32 == 0
                    ctx.Z = tmpValue0 == 0u;
                    //    C =  dest_lo32 > result32
                    ctx.C = tmpValue0 < tmpLhs;
                    //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                    ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                    ctx.R1 = tmpValue0;
                }

                // bl	NappingStatusTarget
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address 134587630, plus 1 for Thumb.
                ctx.R14 = 134587631u;
                Funcs.NappingStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587630u))
                {
                    return;
                }

                // movs	r0, #0x1
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Returns 1 regardless of either callee's result.
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;

                // pop	{r4, r5}
                {
                    uint tmpValue_2 = ctx.R13;
                    // R4 and R5 get the caller's values back; the method's own uses of them ended
                    // with the second call.
                    ctx.R4 = Memory.Read32(tmpValue_2, 1191724808u);
                    ctx.R5 = Memory.Read32(tmpValue_2 + 4u, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpValue_2, 2);
                    ctx.R13 = (uint)(tmpValue_2 + 8u);
                }

                // pop	{r1}
                // bx	r1
                {
                    uint tmpValue_2 = ctx.R13;
                    ctx.R1 = Memory.Read32(tmpValue_2, 0u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                    uint _dest_pc = ctx.R1;
                    bool _thumb = (_dest_pc & 1u) != 0u;
                    uint _dest = _dest_pc & ~1u;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_dest_pc, _thumb);
                    // Detect indirect return via lr
                    if (_dest != returnAddress)
                    {
                        // Targets 134587606 through 134587643 raise JumpError.
                        if (_dest - 134587606u < 38u)
                            throw Recomp.JumpError("RestMoveAction", 134587636u, _dest_pc);
                        Recomp.IndirectJump(ctx, _dest_pc);
                        return;
                    }
                    return;
                }
            }

            /// <summary>
            /// Forwards R0–R3 unchanged to IngrainedStatusTarget and returns 1 in R0.
            /// </summary>
            public static void IngrainMoveAction(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push	{lr}
                uint tmpValue_1 = ctx.R13;
                Memory.Write32(tmpValue_1 - 4u, ctx.R14);
                ctx.R13 = (uint)(tmpValue_1 - 4u);

                // bl	IngrainedStatusTarget
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address 134587650, plus 1 for Thumb.
                ctx.R14 = 134587651u;
                Funcs.IngrainedStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587650u))
                {
                    return;
                }

                // movs	r0, #0x1
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The callee's result is dropped; 1 is always returned.
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;

                // pop	{r1}
                // bx	r1
                {
                    uint tmpValue_2 = ctx.R13;
                    ctx.R1 = Memory.Read32(tmpValue_2, 3039868208u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                    uint _dest_pc = ctx.R1;
                    bool _thumb = (_dest_pc & 1u) != 0u;
                    uint _dest = _dest_pc & ~1u;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_dest_pc, _thumb);
                    // Detect indirect return via lr
                    if (_dest != returnAddress)
                    {
                        // Targets 134587646 through 134587655 raise JumpError.
                        if (_dest - 134587646u < 10u)
                            throw Recomp.JumpError("IngrainMoveAction", 134587654u, _dest_pc);
                        Recomp.IndirectJump(ctx, _dest_pc);
                        return;
                    }
                    return;
                }
            }

            /// <summary>
            /// Reads a byte at offset 274 inside the structure whose pointer sits at offset 0x70 of
            /// the object passed in R1. If the byte is zero, it shows a message through
            /// TryDisplayDungeonLoggableMessage3_Async. Otherwise the byte indexes a word table,
            /// the chosen word goes to HealTargetHP, and the byte is cleared. Both paths return 1.
            /// </summary>
            public static void SwallowMoveAction(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push	{r4, r5, lr}
                uint tmpValue_1 = ctx.R13;
                // Twelve bytes for R4, R5 and R14, R4 lowest.
                uint tmpAddress_1 = (uint)(tmpValue_1 - 12u);
                Memory.Write32(tmpAddress_1, ctx.R4);
                Memory.Write32(tmpAddress_1 + 4u, ctx.R5);
                Memory.Write32(tmpAddress_1 + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddress_1, 3);
                // A further 4 bytes are reserved below the saved registers for the stack argument
                // that HealTargetHP reads at [sp]. R4 then becomes the pointer at offset 0x70 plus
                // 137 shifted left by one, which is 274.
                ctx.R13 = (uint)(tmpValue_1 - 12u);

                // sub	sp, #0x4
                ctx.R13 = (uint)(ctx.R13 - 4u);

                // adds	r5, r0, #0
                ctx.R5 = ctx.R0;

                // adds	r3, r1, #0
                ctx.R3 = ctx.R1;

                // ldr	r0, [r3, #0x70]
                ctx.R0 = Loads.Word(ctx.R3 + 112u, 4784201u);

                // movs	r1, #0x89
                ctx.R1 = 137u;

                // lsls	r1, r1, #1
                ctx.R1 = ctx.R1 << 1;

                // adds	r4, r0, r1
                ctx.R4 = ctx.R0 + ctx.R1;

                // ldrb	r0, [r4]
                ctx.R0 = Memory.Read8(ctx.R4, 3490762768u);

                // cmp	r0, #0x0
                ctx.Z = ctx.R0 == 0u;

                // beq
                if (ctx.Z)
                {
                    // Zero byte: the message path.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    // ldr	r0, [pc]
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // The word at this constant address becomes R2, the message call's third
                    // argument. R0 and R1 are the caller's arguments, with R1 recovered from R3.
                    ctx.R0 = 135251824u;

                    // ldr	r2, [r0]
                    ctx.R2 = Loads.Word(ctx.R0, 471407641u);

                    // adds	r0, r5, #0
                    ctx.R0 = ctx.R5;

                    // adds	r1, r3, #0
                    {
                        uint tmpLhs = ctx.R3;
                        //     dest32 =  dest_lo32 + src_lo32
                        uint tmpRhs = 0u;
                        uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                        //     N =  result32 < 0
                        ctx.N = (int)tmpValue0 < 0;
                        //     Z =  result32 == 0
                        ctx.Z = tmpValue0 == 0u;
                        //    C =  dest_lo32 > result32
                        ctx.C = tmpValue0 < tmpLhs;
                        //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                        ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                        ctx.R1 = tmpValue0;
                    }

                    // bl	TryDisplayDungeonLoggableMessage3_Async
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Resume address 134587724, plus 1 for Thumb.
                    ctx.R14 = 134587725u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587724u))
                    {
                        return;
                    }
                }
                else
                {
                    // Nonzero byte: the byte times 4 is added to the table base, so a byte of 3
                    // reads the word at 135221716 + 12. Entry 0 is never read, because zero takes
                    // the other path, and the highest byte value, 255, reaches offset 1020.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 0, 2);

                    // ldr	r1, [pc]
                    ctx.R1 = 135221716u;

                    // lsls	r0, r0, #2
                    ctx.R0 = ctx.R0 << 2;

                    // adds	r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;

                    // ldr	r2, [r0]
                    ctx.R2 = Loads.Word(ctx.R0, 2415955968u);

                    // movs	r0, #0x1
                    ctx.R0 = 1u;

                    // str	r0, [sp]
                    Memory.Write32(ctx.R13, ctx.R0);

                    // adds	r0, r5, #0
                    ctx.R0 = ctx.R5;

                    // adds	r1, r3, #0
                    {
                        // HealTargetHP gets the caller's R0 and R1, the table word in R2, 0 in R3
                        // and 1 at [sp]. N and Z are left to the movs r3 that follows.
                        uint tmpLhs = ctx.R3;
                        //     dest32 =  dest_lo32 + src_lo32
                        uint tmpRhs = 0u;
                        uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                        //    C =  dest_lo32 > result32
                        ctx.C = tmpValue0 < tmpLhs;
                        //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                        ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                        ctx.R1 = tmpValue0;
                    }

                    // movs	r3, #0x0
                    ctx.R3 = 0u;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0u;

                    // bl	HealTargetHP
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Resume address 134587700, plus 1 for Thumb.
                    ctx.R14 = 134587701u;
                    Funcs.HealTargetHP(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587700u))
                    {
                        return;
                    }

                    // movs	r0, #0x0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // R4 must still point at the byte after HealTargetHP returns, so the byte is
                    // reset to 0 only once the heal call has run.
                    ctx.R0 = 0u;

                    // strb	r0, [r4]
                    Memory.Write8(ctx.R4, (byte)ctx.R0);

                    // b
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // movs	r0, #0x1
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // Both branches meet here and return 1.
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;

                // add	sp, #0x4
                ctx.R13 = (uint)(ctx.R13 + 4u);

                // pop	{r4, r5}
                {
                    // The 4-byte argument slot has already been released, so R4 and R5 are read
                    // from the pushed area.
                    uint tmpValue_2 = ctx.R13;
                    ctx.R4 = Memory.Read32(tmpValue_2, 1191724808u);
                    ctx.R5 = Memory.Read32(tmpValue_2 + 4u, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpValue_2, 2);
                    ctx.R13 = (uint)(tmpValue_2 + 8u);
                }

                // pop	{r1}
                // bx	r1
                {
                    uint tmpValue_2 = ctx.R13;
                    ctx.R1 = Memory.Read32(tmpValue_2, 0u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                    uint _dest_pc = ctx.R1;
                    bool _thumb = (_dest_pc & 1u) != 0u;
                    uint _dest = _dest_pc & ~1u;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_dest_pc, _thumb);
                    // Detect indirect return via lr
                    if (_dest != returnAddress)
                    {
                        // Targets 134587658 through 134587739 raise JumpError.
                        if (_dest - 134587658u < 82u)
                            throw Recomp.JumpError("SwallowMoveAction", 134587732u, _dest_pc);
                        Recomp.IndirectJump(ctx, _dest_pc);
                        return;
                    }
                    return;
                }
            }

            /// <summary>
            /// Forwards R0–R3 unchanged to CurseStatusTarget and returns 1 in R0, with the same
            /// shape as IngrainMoveAction.
            /// </summary>
            public static void CurseMoveAction(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push	{lr}
                uint tmpValue_1 = ctx.R13;
                Memory.Write32(tmpValue_1 - 4u, ctx.R14);
                ctx.R13 = (uint)(tmpValue_1 - 4u);

                // bl	CurseStatusTarget
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address 134587746, plus 1 for Thumb.
                ctx.R14 = 134587747u;
                Funcs.CurseStatusTarget(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587746u))
                {
                    return;
                }

                // movs	r0, #0x1
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The callee's result is dropped; 1 is always returned.
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;

                // pop	{r1}
                // bx	r1
                {
                    uint tmpValue_2 = ctx.R13;
                    ctx.R1 = Memory.Read32(tmpValue_2, 3037771024u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                    uint _dest_pc = ctx.R1;
                    bool _thumb = (_dest_pc & 1u) != 0u;
                    uint _dest = _dest_pc & ~1u;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_dest_pc, _thumb);
                    // Detect indirect return via lr
                    if (_dest != returnAddress)
                    {
                        // Targets 134587742 through 134587751 raise JumpError.
                        if (_dest - 134587742u < 10u)
                            throw Recomp.JumpError("CurseMoveAction", 134587750u, _dest_pc);
                        Recomp.IndirectJump(ctx, _dest_pc);
                        return;
                    }
                    return;
                }
            }

            /// <summary>
            /// Calls HandleDamagingMove with the same setup as PayDayMoveAction: the caller's
            /// R0–R2, 256 in R3 and the caller's R3 on the stack. The result becomes 1 if nonzero
            /// and 0 if zero.
            /// </summary>
            public static void sub_805A568(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push	{r4, lr}
                uint tmpValue_1 = ctx.R13;
                // Eight bytes for R4 and R14, then 4 more below them for the stack argument.
                uint tmpAddress_1 = (uint)(tmpValue_1 - 8u);
                Memory.Write32(tmpAddress_1, ctx.R4);
                Memory.Write32(tmpAddress_1 + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddress_1, 2);
                ctx.R13 = (uint)(tmpValue_1 - 8u);

                // sub	sp, #0x4
                ctx.R13 = (uint)(ctx.R13 - 4u);

                // movs	r4, #0x80
                ctx.R4 = 128u;

                // lsls	r4, r4, #1
                ctx.R4 = ctx.R4 << 1;

                // str	r3, [sp]
                Memory.Write32(ctx.R13, ctx.R3);

                // adds	r3, r4, #0
                {
                    // R4 only carries 256 into R3 here; the caller's R4 is restored from the stack
                    // before returning. The caller's R3 was stored at [sp] as the fifth argument.
                    uint tmpLhs = ctx.R4;
                    //     dest32 =  dest_lo32 + src_lo32
                    uint tmpRhs = 0u;
                    uint tmpValue0 = (uint)(tmpLhs + tmpRhs);
                    //     N =  result32 < 0
                    ctx.N = (int)tmpValue0 < 0;
                    //     Z =  result32 == 0
                    ctx.Z = tmpValue0 == 0u;
                    //    C =  dest_lo32 > result32
                    ctx.C = tmpValue0 < tmpLhs;
                    //    V =  ((dest_lo32 ^ result32) & ( src_lo32 ^ result32)) >> 31
                    ctx.V = (int)((tmpLhs ^ tmpValue0) & (tmpRhs ^ tmpValue0)) < 0;

                    ctx.R3 = tmpValue0;
                }

                // bl	HandleDamagingMove
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Resume address 134587768, plus 1 for Thumb.
                ctx.R14 = 134587769u;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134587768u))
                {
                    return;
                }

                // adds	r1, r0, #0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                // The nonzero test needs no branch. For any x other than 0, x or -x has bit 31
                // set, so (-x | x) >> 31 is 1. x = 5 gives 0xFFFFFFFB | 5, top bit 1; x =
                // 0x80000000 negates to itself, still 1; x = 0 gives 0.
                ctx.R1 = ctx.R0;

                // negs	r0, r1
                {
                    uint tmpLhs = 0u;
                    uint tmpRhs = ctx.R1;
                    uint tmpValue0 = (uint)(tmpLhs - tmpRhs);
                    // Only V is written for the negation; N, Z and C are set by the lsrs below.
                    ctx.V = (int)((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpValue0)) < 0;
                    ctx.R0 = tmpValue0;
                }

                // orrs	r0, r1
                ctx.R0 = ctx.R0 | ctx.R1;

                // lsrs	r0, r0, #31
                {
                    uint tmpValue0 = ctx.R0 >> 31;
                    ctx.N = (int)tmpValue0 < 0;
                    ctx.Z = tmpValue0 == 0u;
                    // Carry takes bit 30, the last bit shifted out by a shift of 31.
                    ctx.C = (ctx.R0 & (1u << 30)) != 0u;
                    ctx.R0 = tmpValue0;
                }

                // add	sp, #0x4
                ctx.R13 = (uint)(ctx.R13 + 4u);

                // pop	{r4}
                {
                    // A single-register pop, so no SequentialSaving adjustment is made.
                    uint tmpValue_2 = ctx.R13;
                    ctx.R4 = Memory.Read32(tmpValue_2, 1191724808u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                }

                // pop	{r1}
                // bx	r1
                {
                    uint tmpValue_2 = ctx.R13;
                    ctx.R1 = Memory.Read32(tmpValue_2, 3052451312u);
                    ctx.R13 = (uint)(tmpValue_2 + 4u);
                    uint _dest_pc = ctx.R1;
                    bool _thumb = (_dest_pc & 1u) != 0u;
                    uint _dest = _dest_pc & ~1u;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_dest_pc, _thumb);
                    // Detect indirect return via lr
                    if (_dest != returnAddress)
                    {
                        // Targets 134587754 through 134587783 raise JumpError.
                        if (_dest - 134587754u < 30u)
                            throw Recomp.JumpError("sub_805A568", 134587782u, _dest_pc);
                        Recomp.IndirectJump(ctx, _dest_pc);
                        return;
                    }
                    return;
                }
            }
        }
    }
}
