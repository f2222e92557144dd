/*
 * Implements two recompiled Thumb routines that test rescue-dungeon state by calling other
 * recompiled functions through a shared RecompContext register set, plus three flag helpers. Each
 * routine charges cycles to Scheduler and pushes callee-saved registers and the link value to
 * emulated memory below R13. Arguments go in through R0 and results come back in R0. At the end
 * each routine pops its registers and either returns in C# or makes an indirect jump.
 * IsRescueDungeonAvailable checks one dungeon index, while sub_80A2824 scans indices 0 through 45
 * for one whose byte at offset 12 matches its argument. Both leave 1 or 0 in R0, and Adds, Movs
 * and _FlagsCmp update only the condition flags the emulated instructions touch.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Function at 0x080A27CC.
        /// </summary>
        public static void IsRescueDungeonAvailable(RecompContext ctx) {
            // Return address with the Thumb bit cleared; the epilogue compares the popped link
            // value against it to choose between a plain C# return and an indirect jump.
            uint RA = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and the link register as a 12-byte frame below R13, lowest address
            // first, so the epilogue can pop them at the same offsets; R13 is lowered only after
            // all three writes.
            uint frame = ctx.R13 - 12u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // Sign-extends the low halfword of the argument, e.g. 0x00012345 becomes 0x2345 and
            // 0x8001 becomes 0xFFFF8001.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = (uint)(((int)ctx.R0) >> 16);
            // R5 keeps a second copy of the index for the RescueScenarioConquered call at the end
            // of the chain, while R4 feeds sub_8097384.
            ctx.R5 = ctx.R4;
            // Adding zero copies the index into R0 as the call argument, sets N and Z from it and
            // clears C and V.
            ctx.R0 = Adds(ctx, ctx.R4, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Link value is the address after the call with bit 0 set for Thumb; the resume check
            // below uses the same address with bit 0 clear.
            ctx.R14 = 0x080A27DBu;
            Funcs.GetRescueDungeonInfo(ctx);
            // If a callee started unwinding, this function stops here unless TryResumeAt accepts
            // this return address; every later call repeats the same guard.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A27DAu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = 0u;
            // R0 now holds the pointer returned by GetRescueDungeonInfo, and the signed halfword
            // at its offset 0 is read with R2 as a zero index.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 1111507520u);
            ctx.R0 = 1u;
            // 0 - 1 yields 0xFFFFFFFF, so the compare matches only when the halfword was 0xFFFF,
            // sign-extended to -1; that case skips every other check and returns 0.
            ctx.R0 = 0u - ctx.R0;
            _FlagsCmp(ctx, ctx.R1, ctx.R0);
            bool available = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // CheckQuest is called with 5; a nonzero low byte in its result makes the dungeon
                // unavailable.
                ctx.R0 = Movs(ctx, 5u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080A27EDu;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A27ECu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so only bits 0-7
                // decide the test; a result of 0x100 becomes 0 and counts as false.
                ctx.R0 = ctx.R0 << 24;
                _FlagsCmp(ctx, ctx.R0, 0u);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // sub_8097384 gets the sign-extended index from R4; a nonzero low byte marks
                    // the dungeon available at once.
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080A27F9u;
                    Funcs.sub_8097384(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A27F8u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    _FlagsCmp(ctx, ctx.R0, 0u);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        available = true;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Otherwise CheckQuest(1) is consulted: a zero result makes the dungeon
                        // unavailable, a nonzero one leads on to the conquered test.
                        ctx.R0 = Movs(ctx, 1u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080A2805u;
                        Funcs.CheckQuest(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2804u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        _FlagsCmp(ctx, ctx.R0, 0u);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // RescueScenarioConquered takes the copy kept in R5; its nonzero low
                            // byte is the last way to reach available.
                            ctx.R0 = Adds(ctx, ctx.R5, 0u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080A2811u;
                            Funcs.RescueScenarioConquered(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2810u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            _FlagsCmp(ctx, ctx.R0, 0u);
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                available = true;
                            }
                        }
                    }
                }
            }
            // Both arms set R0 through Movs, leaving 1 or 0 with N clear and Z set only for 0.
            if (available) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = Movs(ctx, 1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.R0 = Movs(ctx, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            // Pops R4 and R5 from the prologue frame; the saved link value comes back in R1 rather
            // than R14, and R13 ends 12 above its post-push value, restoring the caller's stack.
            ctx.R4 = Read32(saved, 1191724808u);
            ctx.R5 = Read32(saved + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
            ctx.R13 = saved + 8u;
            ctx.R1 = Read32(ctx.R13, 0u);
            ctx.R13 = ctx.R13 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            // Returning to the recorded RA just ends the C# call. A different target inside this
            // routine's body, from 0x080A27CE for 84 bytes, raises JumpError, and any other target
            // goes through IndirectJump. The unsigned subtraction wraps lower addresses to huge
            // values, so one compare covers both bounds.
            if ((ctx.R1 & ~1u) != RA) {
                if ((ctx.R1 & ~1u) - 0x080A27CEu < 84u) {
                    throw Recomp.JumpError("IsRescueDungeonAvailable", 0x080A2820u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Function at 0x080A2824.
        /// </summary>
        public static void sub_80A2824(RecompContext ctx) {
            uint RA = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4, R5, R6 and the link register in a 16-byte frame; R6 has to survive the
            // calls because it holds the byte being matched.
            uint frame = ctx.R13 - 16u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R6);
            Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame;
            // Zero-extends the low byte of the argument, e.g. 0x1234 becomes 0x34, for comparison
            // with each dungeon's byte at offset 12.
            ctx.R0 = ctx.R0 << 24;
            uint argument = ctx.R0 >> 24;
            // Carry takes bit 23 of the left-shifted value as the last bit a right shift by 24
            // would move out; after a left shift by 24 that bit is zero, so carry ends clear.
            ctx.C = (ctx.R0 & 0x800000u) != 0u;
            ctx.R6 = argument;
            // Quest 5 is checked first, and a nonzero low byte returns 0 without any scan.
            ctx.R0 = Movs(ctx, 5u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A2831u;
            Funcs.CheckQuest(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2830u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            _FlagsCmp(ctx, ctx.R0, 0u);
            bool found = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Quest 1 chooses between two scans: when set, a matching dungeon can qualify
                // through sub_8097384 or RescueScenarioConquered; when clear, only sub_8097384
                // counts.
                ctx.R0 = Movs(ctx, 1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080A283Du;
                Funcs.CheckQuest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A283Cu)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R5 is the loop counter starting at 0, and R4 gets its sign-extended low
                    // halfword on each pass as the dungeon index.
                    ctx.R5 = 0u;
                    do {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Events are polled once per pass, so the scan still yields to the
                        // scheduler between indices.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R5 << 16;
                        ctx.R4 = (uint)(((int)ctx.R0) >> 16);
                        ctx.R0 = Adds(ctx, ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080A284Fu;
                        Funcs.GetRescueDungeonInfo(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A284Eu)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        // Byte at offset 17 of the returned record must be nonzero, or this index
                        // is skipped.
                        ctx.R0 = Read8(ctx.R1 + 17u, 3490631694u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Read8(ctx.R1 + 12u, 3507212555u);
                            // Byte at offset 12 must equal the argument in R6; both sides are
                            // zero-extended bytes, so the subtraction is zero only on an exact
                            // match.
                            ctx.Z = ctx.R0 - ctx.R6 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = Adds(ctx, ctx.R4, 0u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080A2863u;
                                Funcs.sub_8097384(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2862u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                _FlagsCmp(ctx, ctx.R0, 0u);
                                // The first qualifying index ends the scan with found set, and
                                // break skips the counter update.
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    found = true;
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = Adds(ctx, ctx.R4, 0u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080A286Fu;
                                Funcs.RescueScenarioConquered(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A286Eu)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                _FlagsCmp(ctx, ctx.R0, 0u);
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    found = true;
                                    break;
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 1u;
                        // _FlagsCmp leaves N alone, so N is derived here from the difference
                        // before the signed greater-than test. R5=45 gives 0 and Z, so the loop
                        // continues; R5=46 gives 1 with N and V clear, so it stops after 46 passes
                        // covering indices 0 through 45.
                        uint remaining = _FlagsCmp(ctx, ctx.R5, 45u);
                        ctx.N = (int)remaining < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                    // An exhausted scan charges extra fetch cycles and leaves found false, so R0
                    // becomes 0.
                    if (!found) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                } else {
                    // This scan repeats the offset 17 and offset 12 filters of the first loop but
                    // accepts an index only through sub_8097384.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 0u;
                    do {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R5 << 16;
                        ctx.R4 = (uint)(((int)ctx.R0) >> 16);
                        ctx.R0 = Adds(ctx, ctx.R4, 0u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080A288Du;
                        Funcs.GetRescueDungeonInfo(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A288Cu)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        ctx.R0 = Read8(ctx.R1 + 17u, 3490238472u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Read8(ctx.R1 + 12u, 3506819333u);
                            ctx.Z = ctx.R0 - ctx.R6 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = Adds(ctx, ctx.R4, 0u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080A28A1u;
                                Funcs.sub_8097384(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A28A0u)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                _FlagsCmp(ctx, ctx.R0, 0u);
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    found = true;
                                    break;
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 1u;
                        uint remaining = _FlagsCmp(ctx, ctx.R5, 45u);
                        ctx.N = (int)remaining < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
            }
            if (found) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The success path polls pending events once more before writing the result.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Movs(ctx, 1u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.R0 = Movs(ctx, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            // Restores R4 to R6 and pops the saved link value into R1; R13 ends 16 above the
            // frame, back at the caller's value.
            ctx.R4 = Read32(saved, 1191724808u);
            ctx.R5 = Read32(saved + 4u, 1191724808u);
            ctx.R6 = Read32(saved + 8u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
            ctx.R13 = saved + 12u;
            ctx.R1 = Read32(ctx.R13, 3037771024u);
            ctx.R13 = ctx.R13 + 4u;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            if ((ctx.R1 & ~1u) != RA) {
                // Same return check as above, with this routine's body spanning 142 bytes from
                // 0x080A2826.
                if ((ctx.R1 & ~1u) - 0x080A2826u < 142u) {
                    throw Recomp.JumpError("sub_80A2824", 0x080A28B2u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }

        /// <summary>
        /// Emulates Thumb ADDS flags: carry when the unsigned sum wraps, overflow when both
        /// operands' signs differ from the result's. Every call here passes zero as right, so the
        /// result equals left, C and V come out clear, and N and Z follow the value.
        /// </summary>
        private static uint Adds(RecompContext ctx, uint left, uint right) {
            uint result = left + right;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0u;
            ctx.C = result < left;
            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
            return result;
        }

        /// <summary>
        /// Sets only N and Z, leaving C and V as earlier code left them, as a Thumb MOVS does.
        /// </summary>
        private static uint Movs(RecompContext ctx, uint value) {
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            return value;
        }

        /// <summary>
        /// Compare without N: Z for equality, C for no borrow and V for signed overflow of left
        /// minus right. It returns the difference so callers can derive N, as the scan loops do; 46
        /// against 45 gives 1 with Z clear, C set and V clear.
        /// </summary>
        private static uint _FlagsCmp(RecompContext ctx, uint left, uint right) {
            uint result = left - right;
            ctx.Z = result == 0u;
            ctx.C = left >= right;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            return result;
        }
    }
}
