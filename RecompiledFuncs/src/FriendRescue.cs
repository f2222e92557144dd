/*
 * Four handlers each run a Thumb routine at the address in their name, using RecompContext
 * registers, emulated memory and a shared cycle counter. Each one pushes LR and reserves one stack
 * word, then passes that word's address in R0 to sub_80144A4. When that call returns zero, the
 * word it filled is compared against small constants, and each match picks a value for
 * SetFriendRescueMenuState. sub_8034478 instead runs WriteSavePak and FinishWriteSavePak before
 * setting state 2. Every handler ends by popping the saved return address, and it dispatches an
 * indirect jump only if that address differs from the one it was called with. ThumbFlags supplies
 * the CMP and MOVS flag updates that the branches test.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Selects a menu state from the word that sub_80144A4 writes: 8 gives state 1, and 16
        /// gives 9 or 5 depending on a field reached through 0x0203B33C. Any other value, or a
        /// nonzero result from sub_80144A4, leaves the state alone.
        /// </summary>
        public static void sub_8034378(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared. The epilogue compares the
            // popped return address against it to decide between a plain C# return and an indirect
            // jump.
            var pc = ctx.R14 & ~1U;
            // Scheduler.Cycles is shared across all handlers. Pending events are checked only here
            // at entry, so cycles added later in the body are handled at the next handler's entry.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);

            // 8034378: PUSH {LR}
            {
                // Stores LR one word below SP and then moves SP down. This matches PUSH {LR},
                // which leaves SP pointing at the saved return address.
                var temp1 = ctx.R13;
                Memory.Write32(temp1 - 4, ctx.R14);
                ctx.R13 = temp1 - 4;
            }
            // 803437A: SUB SP, 4
            ctx.R13 = ctx.R13 - 4;
            // R0 now holds the address of the 4-byte slot just reserved. sub_80144A4 receives it
            // as its pointer argument, and this method reads the slot back after the call.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 803437E: BL 0x80144A4
            ctx.R14 = 0x08034382 | 1;
            // LR is set just before the call to the return address with bit 0 set, marking Thumb
            // state. The callee records that value as its own pc.
            Funcs.sub_80144A4(ctx);
            // If an unwind is in progress and execution cannot resume at this return address, the
            // method returns at once. Everything after the call is skipped, including the SP
            // restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034382)) return;

            // 8034382: CMP r0, 0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The taken path (nonzero R0) adds only one fetch and falls through to the epilogue.
            // The slot is examined only when sub_80144A4 returned exactly 0.
            ThumbFlags.Compare(ctx, ctx.R0, 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads back the word sub_80144A4 stored at SP. The second argument to Loads.Word
                // is passed unchanged.
                ctx.R0 = Loads.Word(ctx.R13, 3491090453u);
                ThumbFlags.Compare(ctx, ctx.R0, 8);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ThumbFlags.MoveImmediate(ctx, 1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080343BE | 1;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080343BE)) return;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Reached only when the slot is not 8. A value of 16 leads to the pointer
                    // lookup, and all other values do nothing.
                    ThumbFlags.Compare(ctx, ctx.R0, 16);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                        // Loads the pointer stored at 0x0203B33C and then the word 0x524 bytes
                        // past it. For example, a pointer of 0x02001000 gives a read at
                        // 0x02001524.
                        ctx.R0 = 0x0203B33C;
                        ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                        ctx.R1 = 0x524;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 3507015944u);
                        ThumbFlags.Compare(ctx, ctx.R0, 14);
                        // A field value of exactly 14 selects state 9. Any other value, including
                        // 0, selects state 5.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ThumbFlags.MoveImmediate(ctx, 9);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080343A4 | 1;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080343A4)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ThumbFlags.MoveImmediate(ctx, 5);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080343B6 | 1;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080343B6)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            // ADD SP, 4; POP {r0}; BX r0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Frees the reserved slot, so SP points at the saved LR again. The next read then acts
            // as POP {r0}.
            ctx.R13 = ctx.R13 + 4;
            var temp5 = ctx.R13;
            var temp6 = temp5;
            // The popped return address goes into R0, which overwrites any value the branches left
            // there.
            ctx.R0 = Memory.Read32(temp6, 3036722432u);
            ctx.R13 = temp5 + 4;
            var temp7 = ctx.R0;
            // Bit 0 of the popped address is passed as the Thumb flag, so the timing for the
            // return branch follows the target's state.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp7, (temp7 & 1) != 0);
            // Returning to the same address the method was called with is a normal C# return. Only
            // a changed return address triggers the dispatch below.
            if ((temp7 & ~1U) != pc)
            {
            #pragma warning disable CS0162 // Unreachable code
                // The unsigned subtraction makes targets below 134431610 wrap to large values. A
                // single compare therefore catches targets from 134431610 through 134431683
                // (0x0803437A to 0x080343C3) and throws.
                if (((temp7 & ~1U) - 134431610) < 74) throw LibRecomp.Recomp.JumpError("sub_8034378", 134431682, temp7);
            #pragma warning restore CS0162
                // Continues execution at the popped address through the indirect dispatcher
                // instead of returning normally.
                LibRecomp.Recomp.IndirectJump(ctx, temp7);
            }
        }

        /// <summary>
        /// Maps the slot word to a menu state: 7 gives 37, 8 gives 1, and 6 gives 5. All other
        /// values, or a nonzero result from sub_80144A4, leave the state unchanged.
        /// </summary>
        public static void sub_80343C4(RecompContext ctx)
        {
            var pc = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            // 80343C4: PUSH {LR}
            {
                var temp1 = ctx.R13;
                Memory.Write32(temp1 - 4, ctx.R14);
                ctx.R13 = temp1 - 4;
            }
            // 80343C6: SUB SP, 4
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 80343CA: BL 0x80144A4
            ctx.R14 = 0x080343CE | 1;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080343CE)) return;

            // 80343CE: CMP r0, 0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ThumbFlags.Compare(ctx, ctx.R0, 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Same slot read as in sub_8034378, after sub_80144A4 returned 0.
                ctx.R0 = Loads.Word(ctx.R13, 3490435083u);
                ThumbFlags.Compare(ctx, ctx.R0, 7);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ThumbFlags.MoveImmediate(ctx, 37);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080343F6 | 1;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080343F6)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ThumbFlags.Compare(ctx, ctx.R0, 7);
                    // This is a signed greater-than test: Z is clear and N equals V. For R0=9,
                    // 9-7=2 gives N=0 and V=0, so the branch is taken. For R0=3, 3-7 is negative,
                    // so N=1 and V=0 and the else path runs.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Among values above 7, only 8 selects state 1. Values 9 and up fall
                        // through with no call.
                        ThumbFlags.Compare(ctx, ctx.R0, 8);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ThumbFlags.MoveImmediate(ctx, 1);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080343FE | 1;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080343FE)) return;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Among values below 7, including negatives as signed ints, only 6 selects
                        // state 5.
                        ThumbFlags.Compare(ctx, ctx.R0, 6);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ThumbFlags.MoveImmediate(ctx, 5);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080343EE | 1;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080343EE)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            // ADD SP, 4; POP {r0}; BX r0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            var temp2 = ctx.R13;
            var temp3 = temp2;
            ctx.R0 = Memory.Read32(temp3, 3036722432u);
            ctx.R13 = temp2 + 4;
            var temp4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp4, (temp4 & 1) != 0);
            if ((temp4 & ~1U) != pc)
            {
            #pragma warning disable CS0162 // Unreachable code
                if (((temp4 & ~1U) - 134431686) < 62) throw LibRecomp.Recomp.JumpError("sub_80343C4", 134431746, temp4);
            #pragma warning restore CS0162
                LibRecomp.Recomp.IndirectJump(ctx, temp4);
            }
        }

        /// <summary>
        /// Dispatches on the slot word around 15. For 15, sub_8024108(3) decides between state 36
        /// and state 37. For 16, the field at 0x524 past the pointer at 0x0203B33C decides between
        /// 9 and 5. For 8, the state becomes 1. Other values do nothing.
        /// </summary>
        public static void sub_8034404(RecompContext ctx)
        {
            var pc = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);

            // 8034404: PUSH {LR}
            {
                var temp1 = ctx.R13;
                Memory.Write32(temp1 - 4, ctx.R14);
                ctx.R13 = temp1 - 4;
            }
            // 8034406: SUB SP, 4
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 803440A: BL 0x80144A4
            ctx.R14 = 0x0803440E | 1;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803440E)) return;

            // 803440E: CMP r0, 0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ThumbFlags.Compare(ctx, ctx.R0, 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads back the word sub_80144A4 stored in the reserved slot.
                ctx.R0 = Loads.Word(ctx.R13, 3490172935u);
                ThumbFlags.Compare(ctx, ctx.R0, 15);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ThumbFlags.MoveImmediate(ctx, 3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803442E | 1;
                    // R0 is 3 here, set by the preceding MOVS. The low byte of the value
                    // sub_8024108 returns picks the next state.
                    Funcs.sub_8024108(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803442E)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low 8 bits for the zero test. For
                    // example, 0x100 becomes 0 and selects state 37, while 0x1FF becomes
                    // 0xFF000000 and selects state 36.
                    ctx.R0 = ctx.R0 << 24;
                    ThumbFlags.Compare(ctx, ctx.R0, 0);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ThumbFlags.MoveImmediate(ctx, 36);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0803443A | 1;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803443A)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ThumbFlags.MoveImmediate(ctx, 37);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08034442 | 1;
                        Funcs.SetFriendRescueMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034442)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ThumbFlags.Compare(ctx, ctx.R0, 15);
                    // Signed greater-than 15, the same N==V test used in sub_80343C4.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Above 15, only 16 proceeds to the pointer lookup. Larger values fall
                        // through to the epilogue.
                        ThumbFlags.Compare(ctx, ctx.R0, 16);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            ctx.R0 = 0x0203B33C;
                            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                            ctx.R1 = 0x524;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R0 = Loads.Word(ctx.R0, 3507015944u);
                            ThumbFlags.Compare(ctx, ctx.R0, 14);
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ThumbFlags.MoveImmediate(ctx, 9);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08034458 | 1;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034458)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ThumbFlags.MoveImmediate(ctx, 5);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0803446A | 1;
                                Funcs.SetFriendRescueMenuState(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803446A)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Below 15, only 8 selects state 1.
                        ThumbFlags.Compare(ctx, ctx.R0, 8);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ThumbFlags.MoveImmediate(ctx, 1);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08034472 | 1;
                            Funcs.SetFriendRescueMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034472)) return;
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }

            {
                // ADD SP, 4; POP {r0}; BX r0
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R13 = ctx.R13 + 4;
                var temp2 = ctx.R13;
                var temp3 = temp2;
                ctx.R0 = Memory.Read32(temp3, 3036722432u);
                ctx.R13 = temp2 + 4;
                var temp4 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(temp4, (temp4 & 1) != 0);
                if ((temp4 & ~1U) != pc)
                {
                #pragma warning disable CS0162 // Unreachable code
                    if (((temp4 & ~1U) - 134431750) < 114) throw LibRecomp.Recomp.JumpError("sub_8034404", 134431862, temp4);
                #pragma warning restore CS0162
                    LibRecomp.Recomp.IndirectJump(ctx, temp4);
                }
            }
        }

        /// <summary>
        /// When sub_80144A4 returns 0, calls WriteSavePak. If the low byte of its result is 0, it
        /// then calls FinishWriteSavePak and sets menu state 2. A nonzero low byte skips both.
        /// </summary>
        public static void sub_8034478(RecompContext ctx)
        {
            var pc = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            // 8034478: PUSH {LR}
            {
                var temp1 = ctx.R13;
                Memory.Write32(temp1 - 4, ctx.R14);
                ctx.R13 = temp1 - 4;
            }
            // 803447A: SUB SP, 4
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // 803447E: BL 0x80144A4
            ctx.R14 = 0x08034482 | 1;
            Funcs.sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034482)) return;

            // 8034482: CMP r0, 0
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ThumbFlags.Compare(ctx, ctx.R0, 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0803448A | 1;
                // R0 still holds sub_80144A4's zero result when WriteSavePak is called. The
                // reserved slot is not read in this method.
                Funcs.WriteSavePak(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803448A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of WriteSavePak's result is tested. Any nonzero low byte ends
                // the method without finishing the write.
                ctx.R0 = ctx.R0 << 24;
                ThumbFlags.Compare(ctx, ctx.R0, 0);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08034494 | 1;
                    Funcs.FinishWriteSavePak(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08034494)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // State 2 is set only after FinishWriteSavePak returns and no unwind has cut
                    // the method short.
                    ThumbFlags.MoveImmediate(ctx, 2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0803449A | 1;
                    Funcs.SetFriendRescueMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803449A)) return;
                }
            }
            // ADD SP, 4; POP {r0}; BX r0
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R13 = ctx.R13 + 4;
            var temp2 = ctx.R13;
            var temp3 = temp2;
            ctx.R0 = Memory.Read32(temp3, 3036722432u);
            ctx.R13 = temp2 + 4;
            var temp4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp4, (temp4 & 1) != 0);
            if ((temp4 & ~1U) != pc)
            {
            #pragma warning disable CS0162 // Unreachable code
                // Targets from 134431866 through 134431903 throw JumpError. Other changed return
                // addresses are dispatched indirectly.
                if (((temp4 & ~1U) - 134431866) < 38) throw LibRecomp.Recomp.JumpError("sub_8034478", 134431902, temp4);
            #pragma warning restore CS0162
                LibRecomp.Recomp.IndirectJump(ctx, temp4);
            }
        }
    }
}

/// <summary>
/// Flag helpers shared by the handlers. They write the N, Z, C and V fields on the context that the
/// branch conditions read.
/// </summary>
file static class ThumbFlags
{
    // CMP: sets N, Z, C and V from left - right.
    public static void Compare(RecompContext ctx, uint left, uint right)
    {
        var result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        // C means no borrow in the unsigned subtraction. For example, 5 - 7 gives C=false, and 7 -
        // 7 gives C=true.
        ctx.C = left >= right;
        // Signed overflow occurs when the operands have different signs and the result's sign
        // differs from left. For example, 0x80000000 - 1 gives 0x7FFFFFFF with V=1 and N=0, so
        // N!=V correctly reports signed less-than.
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    }

    // MOVS r0, #imm: sets r0 and the N and Z flags.
    public static void MoveImmediate(RecompContext ctx, uint value)
    {
        // C and V are left unchanged, so a later test of those flags sees values from the last
        // Compare.
        ctx.N = (int)value < 0;
        ctx.Z = value == 0;
        ctx.R0 = value;
    }
}
