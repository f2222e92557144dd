/*
 * Runs a Thumb routine against the CPU state in ctx that shows one description page per entry of a
 * word array (count in R0, base address in R1). Each page waits frame by frame until a confirm or
 * cancel input arrives, then moves to the next entry. Callee-saved registers, including R8 and R9,
 * are kept on the emulated stack, and a 12-byte frame at SP serves as the touch-screen input
 * buffer. Cycle costs are added to Scheduler.Cycles as instructions run, and HandleEvents fires
 * whenever the count reaches Scheduler.NextEvent. The return goes through the popped address and
 * is checked against the entry link register.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // thumb func @ 0x080625a6
        public static void ShowStatusesDescriptionMenu(RecompContext ctx) {
            // The entry return address with the Thumb bit cleared. The final bx compares against
            // it to decide whether this is a plain C# return.
            uint _return = ctx.R14 & ~1u;

            Scheduler.Cycles += ROMFetch(6, 2, 2, 0, 0); // thumb
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }

            // push r4, r5, r6, r7, lr
            {
                uint _entrySp = ctx.R13;
                uint _newSp = _entrySp - 5 * 4;
                Write32(_newSp + 0, ctx.R4);
                Write32(_newSp + 4, ctx.R5);
                Write32(_newSp + 8, ctx.R6);
                Write32(_newSp + 12, ctx.R7);
                Write32(_newSp + 16, ctx.R14);
                // Multi-register stores cost less than their separate accesses, so the saving for
                // five sequential words is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_newSp, 5);
                ctx.R13 = _entrySp - 5 * 4;
            }

            // R8 and R9 can't be pushed directly in Thumb, so they are copied into R6 and R7,
            // which are already saved, and pushed as a second pair.
            ctx.R7 = ctx.R9;

            ctx.R6 = ctx.R8;

            // push r6, r7
            {
                uint _entrySp = ctx.R13;
                uint _newSp = _entrySp - 2 * 4;
                Write32(_newSp + 0, ctx.R6);
                Write32(_newSp + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_newSp, 2);
                ctx.R13 = _entrySp - 2 * 4;
            }

            // Reserves the 12-byte input buffer. R0 and R5 later point at it.
            ctx.R13 -= 3 * 4; // sub sp, 12

            // R7 holds the entry count for the whole loop. Adding zero leaves C and V clear.
            ctx.R7 = ctx.R0 + 0u;
            ctx.N = (int)ctx.R7 < 0;
            ctx.Z = ctx.R7 == 0u;
            ctx.C = ctx.R7 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ ctx.R7) & ctx.R7) < 0;

            ctx.R9 = ctx.R1;

            ctx.R0 = ctx.R13;

            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
            // The link register is set to the address after the call with bit 0 set, marking a
            // Thumb return.
            ctx.R14 = 0x080625b9;
            {
                Funcs.ResetTouchScreenMenuInput(ctx);
                // After each call, if an unwind is in progress and execution can't resume at this
                // address, the routine exits at once without running its epilogue.
                if (IsUnwinding && !TryResumeAt(0x080625b8))
                    return;
            }

            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); // thumb
            ctx.R4 = 0u;
            ctx.N = (int)(ctx.R4 - ctx.R7) < 0;
            ctx.Z = ctx.R4 == ctx.R7;
            ctx.C = ctx.R4 >= ctx.R7;
            ctx.V = (int)((ctx.R4 ^ ctx.R7) & (ctx.R4 ^ (ctx.R4 - ctx.R7))) < 0;
            // The signed test 0 >= count skips all pages, so a count of zero or a negative count
            // shows nothing.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
            } else {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); // thumb

                ctx.V = (int)((ctx.R7 ^ 1u) & (ctx.R7 ^ (ctx.R7 - 1u))) < 0;
                ctx.R0 = ctx.R7 - 1u;
                // R8 = count - 1 is the last index. Pages before it get an arrow. For example,
                // with count 3, indices 0 and 1 show the arrow and index 2 does not.
                ctx.R8 = ctx.R0;
                ctx.R5 = ctx.R13;
                // The outer loop runs once per index R4. R6 keeps R4 + 1 so the index survives the
                // callee calls.
                while (true) {
                    Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1); // thumb
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R4 + 0u;
                    ctx.R0 <<= 2;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    // A left shift by 2 carries out bit 30 of the index.
                    ctx.C = (ctx.R4 & (1u << 30)) != 0;

                    ctx.R0 = ctx.R0 + ctx.R9;
                    // Loads entry R4 of the word array (base R9 + 4 × R4) as the argument for the
                    // page, with the buffer as the second argument.
                    ctx.R0 = Word(ctx.R0, 0xF001F001u);
                    ctx.R1 = ctx.R13;

                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                    ctx.R14 = 0x080625d1;
                    {
                        Funcs.ShowStatusDescriptionMenu(ctx);
                        if (IsUnwinding && !TryResumeAt(0x080625d0))
                            return;
                    }

                    ctx.R6 = ctx.R4 + 1u;
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); // thumb
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb

                    // The per-frame wait loop. It leaves only through the confirm or cancel
                    // breaks.
                    while (true) {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); // thumb
                        ctx.N = (int)(ctx.R4 - ctx.R8) < 0;
                        ctx.Z = ctx.R4 == ctx.R8;
                        ctx.C = ctx.R4 >= ctx.R8;
                        ctx.V = (int)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ (ctx.R4 - ctx.R8))) < 0;

                        // The arrow call is skipped once R4 is no longer below the last index,
                        // comparing as signed values.
                        if (ctx.N == ctx.V) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                        } else {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); // thumb
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb

                            ctx.R14 = 0x080625f1;
                            {
                                Funcs.ShowStatusDescriptionMenuArrow(ctx);
                                if (IsUnwinding && !TryResumeAt(0x080625f0))
                                    return;
                            }
                        }
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0); // thumb

                        ctx.R0 = ctx.R13;

                        ctx.R1 = 0u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                        ctx.R14 = 0x080625f9;
                        {
                            // Refreshes the buffer at SP. R1 = 0 is the second argument.
                            Funcs.GetTouchScreenMenuInput(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080625f8))
                                return;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); // thumb

                        ctx.R0 = 0x16u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                        ctx.R14 = 0x080625ff;
                        {
                            Funcs.DungeonRunFrameActions(ctx);
                            if (IsUnwinding && !TryResumeAt(0x080625fe))
                                return;
                        }
                        Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1); // thumb

                        ctx.R0 = 0x020255f0u;
                        // The input halfword stays in R1 through the confirm test, so the cancel
                        // test below can use it without reloading. No call runs between the two
                        // tests unless the confirm branch is taken.
                        ctx.R1 = Halfword(ctx.R0 + 0x2u, 0x40084008u);

                        ctx.R0 = 0x1u;
                        ctx.R0 &= ctx.R1;

                        // cmp r0, 0
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        // Confirm fires when bit 0 of the halfword is set, or otherwise when byte
                        // 1 of the buffer is nonzero. Only the second check runs if the bit is
                        // clear.
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1); // thumb

                            ctx.R0 = Read8(ctx.R5 + 0x1u, 0xD0E1D0E1u);

                            // cmp r0, 0
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            ctx.C = true;
                            ctx.V = false;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); // thumb
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb

                            ctx.R14 = 0x08062615;
                            {
                                Funcs.PlayDungeonConfirmationSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08062614))
                                    return;
                            }
                            // Confirm plays its sound and ends the wait, which advances to the
                            // next entry.
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb

                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0); // thumb
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            HandleEvents(ctx);
                        }
                        ctx.R0 = 0x2u;

                        ctx.R0 &= ctx.R1;

                        // cmp r0, 0
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        ctx.C = true;
                        ctx.V = false;
                        // The cancel test has the same shape, using bit 1 and byte 2 of the
                        // buffer.
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1); // thumb

                            ctx.R0 = Read8(ctx.R5 + 0x2u, 0xD002D002u);

                            // cmp r0, 0
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            ctx.C = true;
                            ctx.V = false;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0); // thumb
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb

                            ctx.R14 = 0x080625e7;
                            {
                                Funcs.PlayDungeonCancelSE(ctx);
                                if (IsUnwinding && !TryResumeAt(0x080625e6))
                                    return;
                            }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0); // thumb
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                            // Cancel also ends the wait and advances to the next entry rather than
                            // leaving the whole menu.
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                    }

                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0); // thumb
                    // Moves to the next index and stops once it reaches the count (signed). For
                    // example, with count 2, the loop ends after index 1.
                    ctx.R4 = ctx.R6;
                    ctx.N = (int)(ctx.R4 - ctx.R7) < 0;
                    ctx.Z = ctx.R4 == ctx.R7;
                    ctx.C = ctx.R4 >= ctx.R7;
                    ctx.V = (int)((ctx.R4 ^ ctx.R7) & (ctx.R4 ^ (ctx.R4 - ctx.R7))) < 0;
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); // thumb
                }
            }

            Scheduler.Cycles += 3 + ROMFetch(2, 0, 2, 1, 2); // thumb

            // Frees the input buffer before the pops, so SP points at the saved R8/R9 pair.
            ctx.R13 += 3 * 4; // add sp, 12

            // pop r3, r4
            {
                uint _spOrig = ctx.R13;
                uint _sp = _spOrig;
                ctx.R3 = Read32(_sp + 0, 0x46A146A1u);
                ctx.R4 = Read32(_sp + 4, 0x46A146A1u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                ctx.R13 = _spOrig + 2 * 4;
            }

            // The pops undo the pushes in reverse order. The saved R8 and R9 come back through R3
            // and R4, which are then overwritten by the real saved R4 to R7.
            ctx.R8 = ctx.R3;

            ctx.R9 = ctx.R4;

            // pop r4, r5, r6, r7
            {
                uint _spOrig = ctx.R13;
                uint _sp = _spOrig;
                ctx.R4 = Read32(_sp + 0, 0x47004700u);
                ctx.R5 = Read32(_sp + 4, 0x47004700u);
                ctx.R6 = Read32(_sp + 8, 0x47004700u);
                ctx.R7 = Read32(_sp + 12, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _spOrig + 4 * 4;
            }

            // pop r0
            {
                uint _spOrig = ctx.R13;
                uint _sp = _spOrig;
                // The saved link register is popped into R0 rather than PC, so the return takes
                // the bx path below.
                ctx.R0 = Read32(_sp + 0, 0x55F055F0u);
                ctx.R13 = _spOrig + 1 * 4;
            }

            // bx r0
            {
                uint _loadedPc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_loadedPc, (_loadedPc & 1u) != 0u);
                // A target equal to the entry return address ends the C# method normally. A target
                // inside this routine's own 0x86-byte range is rejected with JumpError. Any other
                // target is dispatched through IndirectJump.
                if ((_loadedPc & ~1u) != _return) {
                    if ((_loadedPc & ~1u) - 0x080625a6u < 0x86u) {
                        throw JumpError("ShowStatusesDescriptionMenu", 0x08062626u, _loadedPc);
                    }
                    IndirectJump(ctx, _loadedPc);
                }
            }
        }
    }
}
