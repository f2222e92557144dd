/*
 * Three Thumb-style routines run against a shared RecompContext register file and emulated memory,
 * and each one adds its cycle cost to AGBModern.Scheduler as it goes. Each routine takes two
 * halfword arguments in R0 and R1 and sign-extends them. It returns 0 in R0 unless both values are
 * non-negative and a chain of table lookups and script calls succeeds; in that case R0 holds the
 * low byte of the final _ExecutePlayerScript result. On entry the routines save registers to the
 * emulated stack, and they pass stack buffers to their callees through R1 and R2. Before leaving
 * they restore those registers and return through the saved link value. ThumbFlags sets the N, Z,
 * C and V flags that the branches test.
 */
namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Saves R4, R5, R6 and LR, then reserves 16 bytes of locals. Entry at R5 and entry at R1
        /// come from one table indexed by the two arguments. The routine returns 0 when either
        /// argument is negative or when either entry's signed halfword at offset 2 equals -1.
        /// </summary>
        public static void GroundLives_ExecutePlayerScriptActionLives(RecompContext ctx)
        {
            // This is the caller's return address with the Thumb bit cleared. At exit it decides
            // between a plain C# return and an IndirectJump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // Pending scheduler events are serviced once on entry, before any register or memory
            // is touched.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // Push block: R4 is at sp-16, R5 at sp-12, R6 at sp-8 and LR at sp-4. The restore code
            // reads them back in this same order.
            uint savedRegisters = ctx.R13 - 16u;
            AGBModern.Memory.Write32(savedRegisters, ctx.R4);
            AGBModern.Memory.Write32(savedRegisters + 4u, ctx.R5);
            AGBModern.Memory.Write32(savedRegisters + 8u, ctx.R6);
            AGBModern.Memory.Write32(savedRegisters + 12u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 4);
            ctx.R13 = savedRegisters - 16u;

            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword. For
            // example, R0 = 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF, which is -1, so the
            // negative check below rejects it.
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = ctx.R1 << 16;
            ctx.R4 = (uint)((int)ctx.R1 >> 16);

            bool executed = false;
            // When the right operand is 0, Subtract never sets V, so N != V is true exactly when
            // R2 is negative as a signed value.
            ThumbFlags.Subtract(ctx, ctx.R2, 0u);
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ThumbFlags.Subtract(ctx, ctx.R4, 0u);
                if (ctx.N != ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 1, 3, 0, 3);
                    // The table base is a word read from a fixed address. Entries are 496 bytes
                    // apart, so index 3 lands at base + 1488.
                    ctx.R1 = 50338692u;
                    ctx.R0 = ctx.R2 * 496u;
                    ctx.R1 = Loads.Word(ctx.R1, 23069024u);
                    ctx.R5 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R4 * 496u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R2 = 2u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1112687186u);
                    // Comparing the sign-extended halfword with 0xFFFFFFFF sets Z only when that
                    // halfword is -1. A -1 marks an entry this routine skips.
                    ctx.R2 = 0xFFFFFFFFu;
                    ThumbFlags.Subtract(ctx, ctx.R0, ctx.R2);
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R3 = 2u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 3491876897u);
                        ThumbFlags.Subtract(ctx, ctx.R0, ctx.R2);
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            // R6 points 56 bytes into the second argument's entry. It is used
                            // again as R0 for ExecutePredefinedScript, so it must survive the
                            // GetPredefinedScript call.
                            ctx.R6 = ctx.R1 + 56u;
                            ctx.R0 = ThumbFlags.Add(ctx, ctx.R6, 0u);
                            // GetPredefinedScript receives R6, the current stack pointer as an
                            // output buffer, and 2.
                            ctx.R1 = ctx.R13;
                            ctx.R2 = ThumbFlags.Move(ctx, 2u);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // R14 holds the odd resume value, with the Thumb bit set. TryResumeAt
                            // uses the same value minus one.
                            ctx.R14 = 134908443u;
                            Funcs.GetPredefinedScript(ctx);
                            // When an unwind is in progress and this call site cannot take it, the
                            // method returns immediately. In that case the frame and R4–R6 are not
                            // restored.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908442u))
                            {
                                return;
                            }

                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Only the low byte of the call's result counts. A result of 0x100
                            // shifts to 0 and is treated as failure.
                            ctx.R0 = ctx.R0 << 24;
                            ThumbFlags.Subtract(ctx, ctx.R0, 0u);
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 2, 0, 1);
                                ctx.R1 = 1u;
                                // Packs the second argument's halfword above a low halfword of 1.
                                // For R4 = 3 the word stored at sp+12 is 0x00030001, and it is
                                // later passed to _ExecutePlayerScript.
                                ctx.R0 = (ctx.R4 << 16) | ctx.R1;
                                AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R0);
                                ctx.R1 = ctx.R5 + 64u;
                                // R3 is a fixed fourth argument for ExecutePredefinedScript. It is
                                // passed alongside R6, the entry at R5 plus 64, and 3.
                                ctx.R3 = 135365200u;
                                ctx.R0 = ThumbFlags.Add(ctx, ctx.R6, 0u);
                                ctx.R2 = ThumbFlags.Move(ctx, 3u);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134908471u;
                                Funcs.ExecutePredefinedScript(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908470u))
                                {
                                    return;
                                }

                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                // The call passes the first entry, the packed word at sp+12 and
                                // the buffer at sp that GetPredefinedScript filled.
                                ctx.R1 = ctx.R13 + 12u;
                                ctx.R0 = ThumbFlags.Add(ctx, ctx.R5, 0u);
                                ctx.R2 = ctx.R13;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134908481u;
                                Funcs._ExecutePlayerScript(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908480u))
                                {
                                    return;
                                }

                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Shifting left 24 and then logically right 24 zero-extends the
                                // low byte, so R0 ends up between 0 and 255.
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R0 = ThumbFlags.ShiftRight24(ctx, ctx.R0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                executed = true;
                            }
                        }
                    }
                }
            }

            // Every early exit lands here and returns 0 with N and Z updated.
            if (!executed)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ThumbFlags.Move(ctx, 0u);
            }

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 16 local bytes and then reloads R4–R6. The saved LR is popped into R1
            // rather than straight into a program counter.
            ctx.R13 = ctx.R13 + 16u;
            uint restoreAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(restoreAddress, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(restoreAddress + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(restoreAddress + 8u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreAddress, 3);
            ctx.R13 = restoreAddress + 12u;
            uint linkSlot = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;

            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the popped value matches the entry return address, the C# return is the return.
            // Any other value is either an error or becomes an indirect jump.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // Unsigned wrap makes this a single range test. It is true only when the masked
                // target lies between 134908370 and 134908505, and targets below the start wrap to
                // large values and fail it.
                if ((target & 0xFFFFFFFEu) - 134908370u < 136u)
                {
                    throw Recomp.JumpError("GroundLives_ExecutePlayerScriptActionLives", 134908504u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Saves R4–R6 and LR and reserves 28 bytes: a 12-byte buffer at sp, another at sp+12, and
        /// a packed word at sp+24. R6 is the table entry for the first argument. The second
        /// argument is passed to every GroundObject call.
        /// </summary>
        public static void sub_80A8A5C(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint savedRegisters = ctx.R13 - 16u;
            AGBModern.Memory.Write32(savedRegisters, ctx.R4);
            AGBModern.Memory.Write32(savedRegisters + 4u, ctx.R5);
            AGBModern.Memory.Write32(savedRegisters + 8u, ctx.R6);
            AGBModern.Memory.Write32(savedRegisters + 12u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 4);
            ctx.R13 = savedRegisters - 28u;

            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = ctx.R1 << 16;
            ctx.R5 = (uint)((int)ctx.R1 >> 16);

            bool executed = false;
            ThumbFlags.Subtract(ctx, ctx.R2, 0u);
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ThumbFlags.Subtract(ctx, ctx.R5, 0u);
                if (ctx.N != ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // This step matches the table lookup in the first routine: the word at the
                    // fixed address, plus index × 496.
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 1, 2, 0, 2);
                    ctx.R1 = 50338692u;
                    ctx.R0 = ctx.R2 * 496u;
                    ctx.R1 = Loads.Word(ctx.R1, 472390696u);
                    ctx.R6 = ctx.R1 + ctx.R0;
                    // GroundObject_GetScript receives the second argument, the buffer at sp and 2.
                    ctx.R0 = ThumbFlags.Add(ctx, ctx.R5, 0u);
                    ctx.R1 = ctx.R13;
                    ctx.R2 = ThumbFlags.Move(ctx, 2u);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134908551u;
                    Funcs.GroundObject_GetScript(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908550u))
                    {
                        return;
                    }

                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ThumbFlags.Subtract(ctx, ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                        ctx.R1 = 2u;
                        // Here the low halfword is 2 instead of 1. For R5 = 4 the word at sp+24 is
                        // 0x00040002.
                        ctx.R0 = (ctx.R5 << 16) | ctx.R1;
                        AGBModern.Memory.Write32(ctx.R13 + 24u, ctx.R0);
                        // R4 is set to sp+12 and is read again as R2 after the call. This relies
                        // on the call leaving R4 unchanged.
                        ctx.R4 = ctx.R13 + 12u;
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ThumbFlags.Add(ctx, ctx.R4, 0u);
                        // The second lookup uses 3 and fills the buffer at sp+12. Its result is
                        // not tested.
                        ctx.R2 = ThumbFlags.Move(ctx, 3u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134908577u;
                        Funcs.GroundObject_GetScript(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908576u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        // GroundObject_ExecuteScript receives the argument, the entry plus 64, and
                        // the sp+12 buffer.
                        ctx.R1 = ctx.R6 + 64u;
                        ctx.R0 = ctx.R5;
                        ctx.R2 = ThumbFlags.Add(ctx, ctx.R4, 0u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134908589u;
                        Funcs.GroundObject_ExecuteScript(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908588u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // The final call passes the entry, the packed word and the first buffer at
                        // sp. Its low byte, zero-extended, becomes the result.
                        ctx.R1 = ctx.R13 + 24u;
                        ctx.R0 = ThumbFlags.Add(ctx, ctx.R6, 0u);
                        ctx.R2 = ctx.R13;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134908599u;
                        Funcs._ExecutePlayerScript(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908598u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ThumbFlags.ShiftRight24(ctx, ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        executed = true;
                    }
                }
            }

            if (!executed)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ThumbFlags.Move(ctx, 0u);
            }

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Removes the 28-byte local area before popping the three saved registers and the link
            // value.
            ctx.R13 = ctx.R13 + 28u;
            uint restoreAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(restoreAddress, 1191724808u);
            ctx.R5 = AGBModern.Memory.Read32(restoreAddress + 4u, 1191724808u);
            ctx.R6 = AGBModern.Memory.Read32(restoreAddress + 8u, 1191724808u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreAddress, 3);
            ctx.R13 = restoreAddress + 12u;
            uint linkSlot = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;

            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // This routine's own address range is 134908510 up to 134908617. A popped target
                // inside it raises a JumpError.
                if ((target & 0xFFFFFFFEu) - 134908510u < 108u)
                {
                    throw Recomp.JumpError("sub_80A8A5C", 134908616u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// This routine has a smaller frame: it saves only R4 and LR, with 12 bytes of locals. R4
        /// holds the entry for the first argument. sub_80ADC64 gets the second argument and the
        /// buffer at sp. If that call returns a nonzero low byte, _ExecutePlayerScript is called
        /// with the entry, 0 and that buffer.
        /// </summary>
        public static void sub_80A8ACC(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint savedRegisters = ctx.R13 - 8u;
            AGBModern.Memory.Write32(savedRegisters, ctx.R4);
            AGBModern.Memory.Write32(savedRegisters + 4u, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(savedRegisters, 2);
            // This stack layout, 8 saved bytes plus 12 local bytes, has to match the adds at exit.
            ctx.R13 = savedRegisters - 12u;

            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = ctx.R1 << 16;
            ctx.R3 = (uint)((int)ctx.R1 >> 16);

            bool executed = false;
            ThumbFlags.Subtract(ctx, ctx.R2, 0u);
            if (ctx.N != ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ThumbFlags.Subtract(ctx, ctx.R3, 0u);
                if (ctx.N != ctx.V)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
                    ctx.R1 = 50338692u;
                    ctx.R0 = ctx.R2 * 496u;
                    ctx.R1 = Loads.Word(ctx.R1, 471342104u);
                    ctx.R4 = ctx.R1 + ctx.R0;
                    // Adding 0 copies R3 into R0. With a right operand of 0, the flag update
                    // always clears C and V.
                    ctx.R0 = ThumbFlags.Add(ctx, ctx.R3, 0u);
                    ctx.R1 = ctx.R13;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134908661u;
                    Funcs.sub_80ADC64(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908660u))
                    {
                        return;
                    }

                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ThumbFlags.Subtract(ctx, ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ThumbFlags.Add(ctx, ctx.R4, 0u);
                        // R1 is 0 here, not a packed word as in the other two routines.
                        ctx.R1 = ThumbFlags.Move(ctx, 0u);
                        ctx.R2 = ctx.R13;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134908677u;
                        Funcs._ExecutePlayerScript(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134908676u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ThumbFlags.ShiftRight24(ctx, ctx.R0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        executed = true;
                    }
                }
            }

            if (!executed)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ThumbFlags.Move(ctx, 0u);
            }

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Pops 12 local bytes and then one saved register. After that the link slot is 4 bytes
            // above, at the old sp-4.
            ctx.R13 = ctx.R13 + 12u;
            uint restoreAddress = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(restoreAddress, 1191724808u);
            ctx.R13 = restoreAddress + 4u;
            uint linkSlot = ctx.R13;
            ctx.R1 = AGBModern.Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;

            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets from 134908622 up to 134908697 count as jumps back into this routine and
                // are rejected.
                if ((target & 0xFFFFFFFEu) - 134908622u < 76u)
                {
                    throw Recomp.JumpError("sub_80A8ACC", 134908696u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}

/// <summary>
/// Computes the ARM condition flags for the few operations the routines use. Flags that an
/// operation does not touch keep their previous values on the context.
/// </summary>
internal static class ThumbFlags
{
    public static void Subtract(RecompContext ctx, uint left, uint right)
    {
        // C records "no borrow": 5 - 7 wraps and clears C, while 7 - 5 sets it. V is set when the
        // operands differ in sign and the result's sign differs from left's, as in 0x80000000 - 1
        // = 0x7FFFFFFF.
        uint result = left - right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = left >= right;
        ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
    }

    public static uint Add(RecompContext ctx, uint left, uint right)
    {
        // C is set on unsigned wrap, because the sum is then below left. V is set when both
        // operands share a sign and the result's sign differs, as in 0x7FFFFFFF + 1.
        uint result = left + right;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = result < left;
        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
        return result;
    }

    /// <summary>
    /// Only N and Z change. C and V keep whatever the last Subtract or Add left.
    /// </summary>
    public static uint Move(RecompContext ctx, uint value)
    {
        ctx.N = (int)value < 0;
        ctx.Z = value == 0u;
        return value;
    }

    public static uint ShiftRight24(RecompContext ctx, uint shifted)
    {
        // The result never exceeds 0xFF, so N always comes out false. C takes bit 23, which is the
        // last bit shifted out.
        uint result = shifted >> 24;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0u;
        ctx.C = (shifted & 0x800000u) != 0u;
        return result;
    }
}
