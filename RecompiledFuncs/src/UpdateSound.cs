/*
 * Runs m4aSoundMain and then advances two small state machines kept as halfwords in guest memory.
 * The first machine is keyed by 0x0202D690, with a countdown at 0x0202D692 and an id at
 * 0x0202D68E. The second is keyed by 0x0202D688, with ids at 0x0202D68A and 0x0202D68C. Each state
 * chooses calls to m4aSongNumStart, m4aMPlayStop, m4aMPlayFadeIn or IsMusicPlayerPlaying, passing
 * arguments in R0–R2 of the shared RecompContext and reading results back from R0. Every path that
 * does not return early during an unwind ends at updatePlayers, which walks five 8-byte entries
 * from 0x03000FE8 before the saved registers are popped.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Works directly on the emulated CPU context: registers R0–R14, flags N/Z/C/V, guest
            /// memory through Read/Write/Halfword/Word, and the scheduler's cycle count. Control
            /// moves between labelled blocks with goto. The prologue pushes must therefore stay
            /// matched with the pops at the end, whatever branch is taken.
            /// </summary>
            public static void UpdateSound(RecompContext ctx) {
                // Caller's return address with bit 0 cleared. The epilogue compares the popped
                // return target against it to decide between a plain return and an indirect jump.
                uint g_saveLr = ctx.R14 & ~1u;
                uint result;
                // Charges the entry fetch cost first, and lets pending scheduler events run before
                // any register or stack state changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4–R7 and R14 as five words in a 0x14-byte frame: R4 at +0 up to R14 at
                // +0x10. The epilogue reads them back at the same offsets, so the two layouts must
                // match.
                ctx.R13 -= 0x00000014;
                Write32(ctx.R13 + 0x00000000, ctx.R4);
                Write32(ctx.R13 + 0x00000004, ctx.R5);
                Write32(ctx.R13 + 0x00000008, ctx.R6);
                Write32(ctx.R13 + 0x0000000C, ctx.R7);
                Write32(ctx.R13 + 0x00000010, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // R8 is copied into the already-saved R7 and pushed as an extra word below the
                // frame. The epilogue therefore pops it first and moves it back into R8.
                ctx.R7 = ctx.R8;
                ctx.R13 -= 0x00000004;
                Write32(ctx.R13 + 0x00000000, ctx.R7);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to the return point with bit 0 set. The resume check after
                // the call uses the same address with bit 0 clear.
                ctx.R14 = 0x0800C667;
                Funcs.m4aSoundMain(ctx);
                // If an unwind is in progress and TryResumeAt does not accept this return point,
                // the method leaves at once. It does not pop the saved registers or restore the
                // stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C666))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // R4 keeps the state address 0x0202D690 through the dispatch. The writes of 3 and
                // 4 later go through R4, and the write after m4aSongNumStart relies on R4 still
                // holding it when the call returns.
                ctx.R4 = 0x0202D690;
                ctx.R0 = Halfword(ctx.R4, 0xD100D100);
                // Dispatches on the state value. 0, 1, 2, 3 and 4 each go to their own block, and
                // any other value goes straight to updatePlayers.
                if (ctx.Z = ctx.R0 == 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto stateZero;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (ctx.Z = ctx.R0 - 0x00000002 == 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto stateTwo;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Signed "less or equal" test on R0 - 2, taken when Z is set or N differs from V.
                // Example: R0 = 1 gives 0xFFFFFFFF, so N is set and V is clear, and the branch is
                // taken.
                result = ctx.R0 - 0x00000002;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((ctx.R0 ^ 0x00000002) & (ctx.R0 ^ result)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Within the ≤ 2 range, 0 and 2 were already handled, so only 1 reaches
                    // stateOne here. Anything else goes to updatePlayers.
                    if (ctx.Z = ctx.R0 - 0x00000001 == 0) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto stateOne;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto updatePlayers;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Values above 2 are checked for 3 and 4 only.
                if (ctx.Z = ctx.R0 - 0x00000003 == 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto stateThree;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (ctx.Z = ctx.R0 - 0x00000004 == 0) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto stateFour;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto updatePlayers;

                // State 1 counts down the halfword at 0x0202D692 once per call. Work happens only
                // after it has reached zero. Example: a count of 3 takes three more calls before
                // the id check below runs.
                stateOne:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R2 = 0x0202D692;
                ctx.R0 = Halfword(ctx.R2, 0xD004D004);
                if (!(ctx.Z = ctx.R0 == 0)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 -= 0x00000001;
                    Write16(ctx.R2, (ushort)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto updatePlayers;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // After the countdown ends, compares the id at 0x0202D68E with 0x3E5.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R3 = 0x0202D68E;
                ctx.R1 = Halfword(ctx.R3, 0x42814281);
                ctx.R0 = 0x000003E5;
                result = ctx.R1 - ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 0, 0);
                    // When the id equals 0x3E5, this moves to state 4 and reloads the countdown
                    // with 0x20, the same writes setStateFour makes. It does not start anything.
                    ctx.R0 = 0x00000004;
                    Write16(ctx.R4, (ushort)(ctx.R0));
                    ctx.R0 = 0x00000020;
                    Write16(ctx.R2, (ushort)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto updatePlayers;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Otherwise the id at 0x0202D68E becomes the R0 argument for startSong, which
                // starts it and then sets state 3.
                ctx.R0 = Halfword(ctx.R3, 0x480B480B);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto startSong;

                // State 2 first checks whether 0x0202D68A holds 0x3E7. Only when it does not is
                // player 0 queried through IsMusicPlayerPlaying.
                stateTwo:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x0202D68A;
                ctx.R1 = Halfword(ctx.R0, 0x42814281);
                ctx.R0 = 0x000003E7;
                result = ctx.R1 - ctx.R0;
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x00000000;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (ctx.R0) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800C6D1;
                    Funcs.IsMusicPlayerPlaying(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C6D0))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the call's result counts. Shifting left by 24 leaves
                    // zero exactly when that byte is zero. Example: a result of 0x100 becomes 0.
                    ctx.R0 = ctx.R0 << 24;
                    // A nonzero low byte leaves state 2 unchanged for this call.
                    if (!(ctx.Z = ctx.R0 == 0)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto updatePlayers;
                    }
                }
                // Reached when 0x0202D68A equals 0x3E7 or the query's low byte was zero. The next
                // step is the same 0x3E5 test as in stateOne.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R2 = 0x0202D68E;
                ctx.R1 = Halfword(ctx.R2, 0x42814281);
                ctx.R0 = 0x000003E5;
                result = ctx.R1 - ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto setStateFour;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                // Loads the id from 0x0202D68E into R0 and falls through into startSong.
                ctx.R0 = Halfword(ctx.R2, 0xFC60FC60);

                // Shared by stateOne and stateTwo. The block calls m4aSongNumStart with the id in
                // R0 and then writes 3 to the state halfword through R4.
                startSong:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800C6E9;
                Funcs.m4aSongNumStart(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C6E8))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = 0x00000003;
                Write16(ctx.R4, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto updatePlayers;

                // State 3 stays as it is while 0x0202D68E differs from 0x3E5 and player 1's low
                // byte is zero. Otherwise it falls into setStateFour.
                stateThree:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x0202D68E;
                ctx.R1 = Halfword(ctx.R0, 0x42814281);
                ctx.R0 = 0x000003E5;
                result = ctx.R1 - ctx.R0;
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x00000001;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (ctx.R0) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800C711;
                    Funcs.IsMusicPlayerPlaying(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C710))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    // This is the opposite test from stateTwo: a zero low byte, meaning the query
                    // reported nothing, returns early to updatePlayers.
                    if (ctx.Z = ctx.R0 == 0) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto updatePlayers;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Sets state 4 and reloads the 0x0202D692 countdown with 0x20. With one decrement
                // per call in afterStop, that is 32 more calls before afterStop's later steps run.
                setStateFour:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 3, 2, 1, 0);
                ctx.R0 = 0x00000004;
                Write16(ctx.R4, (ushort)(ctx.R0));
                ctx.R1 = 0x0202D692;
                ctx.R0 = 0x00000020;
                Write16(ctx.R1, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto updatePlayers;

                // State 4 calls m4aMPlayStop on 0x02000970 only when 0x0202D68E equals 0x3E5.
                // Otherwise it waits while player 1's low byte is nonzero, or skips the stop and
                // goes to afterStop.
                stateFour:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x0202D68E;
                ctx.R1 = Halfword(ctx.R0, 0x42814281);
                ctx.R0 = 0x000003E5;
                result = ctx.R1 - ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x00000001;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (ctx.R0) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800C741;
                    Funcs.IsMusicPlayerPlaying(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C740))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    if (!(ctx.Z = ctx.R0 == 0)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto updatePlayers;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto afterStop;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // R0 is the single argument to m4aMPlayStop.
                ctx.R0 = 0x02000970;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800C75B;
                Funcs.m4aMPlayStop(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C75A))
                    return;

                // Counts 0x0202D692 down by one per call, as stateOne does. R2 keeps the value
                // read, so that the branch at the end can store it.
                afterStop:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R1 = 0x0202D692;
                ctx.R0 = Halfword(ctx.R1, 0x2A002A00);
                ctx.R2 = ctx.R0;
                if (!(ctx.Z = ctx.R2 == 0)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 -= 0x00000001;
                    Write16(ctx.R1, (ushort)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto updatePlayers;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // With the countdown at zero, what happens next depends on whether 0x0202D68A
                // holds 0x3E7.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R3 = 0x0202D68A;
                ctx.R1 = Halfword(ctx.R3, 0x42814281);
                ctx.R0 = 0x000003E7;
                result = ctx.R1 - ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                    // For an id other than 0x3E7, 0x0202D688 is set to 1 before anything is
                    // started. This moves the second state machine into its state 1.
                    ctx.R1 = 0x0202D688;
                    ctx.R0 = 0x00000001;
                    Write16(ctx.R1, (ushort)(ctx.R0));
                    ctx.R0 = 0x0202D694;
                    // The byte at 0x0202D694 selects the action. Nonzero restarts the id from
                    // 0x0202D68A through m4aSongNumStart. Zero calls m4aMPlayFadeIn on 0x020008F0
                    // with R1 = 4.
                    ctx.R0 = Read8(ctx.R0, 0xD00BD00B);
                    result = ctx.R0 - 0x00000000;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = ctx.R0 >= 0x00000000;
                    ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ result)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // R3 still holds 0x0202D68A from the comparison above, so this reloads the
                        // id as the R0 argument.
                        ctx.R0 = Halfword(ctx.R3, 0xFC0BFC0B);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800C793;
                        Funcs.m4aSongNumStart(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C792))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto resetAfterFade;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // m4aMPlayFadeIn takes the address in R0 and the value 4 in R1.
                    ctx.R0 = 0x020008F0;
                    ctx.R1 = 0x00000004;
                    ctx.N = (int)(ctx.R1) < 0;
                    ctx.Z = (ctx.R1) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800C7AD;
                    Funcs.m4aMPlayFadeIn(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C7AC))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto resetAfterFade;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 2, 1);
                ctx.R0 = 0x0202D688;
                // R2 holds the countdown read in afterStop, which is zero on this path. So
                // 0x0202D688 is cleared before m4aMPlayStop is called on 0x020008F0.
                Write16(ctx.R0, (ushort)(ctx.R2));
                ctx.R0 = 0x020008F0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800C7BF;
                Funcs.m4aMPlayStop(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C7BE))
                    return;

                // Every branch out of afterStop that is not still counting ends here. State
                // 0x0202D690 returns to 0, and storeSongId writes 0x3E5 into 0x0202D68E.
                resetAfterFade:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 2, 2, 1);
                ctx.R1 = 0x0202D690;
                ctx.R0 = 0x00000000;
                Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 = 0x0202D68E;
                ctx.R2 = 0x000003E5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto storeSongId;

                // State 0 runs the second machine, which is keyed by the halfword at 0x0202D688. A
                // value of 0 means checkIdle.
                stateZero:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                ctx.R5 = 0x0202D688;
                ctx.R0 = Halfword(ctx.R5, 0xD03DD03D);
                result = ctx.R0 - 0x00000000;
                ctx.Z = result == 0;
                ctx.C = ctx.R0 >= 0x00000000;
                ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ result)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkIdle;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Signed "greater than 3" test. Example: R0 = 4 gives result 1, with N and V both
                // clear and Z clear, so nothing is done this call.
                result = ctx.R0 - 0x00000003;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((ctx.R0 ^ 0x00000003) & (ctx.R0 ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto updatePlayers;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                result = ctx.R0 - 0x00000002;
                ctx.N = (int)result < 0;
                ctx.V = (int)((ctx.R0 ^ 0x00000002) & (ctx.R0 ^ result)) < 0;
                // Values below 2 other than 1 do nothing. A value of 1 continues to the check
                // below.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!(ctx.Z = ctx.R0 - 0x00000001 == 0)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto updatePlayers;
                    }
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                    ctx.R0 = 0x0202D68A;
                    ctx.R1 = Halfword(ctx.R0, 0x42814281);
                    ctx.R0 = 0x000003E7;
                    result = ctx.R1 - ctx.R0;
                    ctx.Z = result == 0;
                    ctx.C = ctx.R1 >= ctx.R0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                    // For value 1: if 0x0202D68A already holds 0x3E7, the state moves straight to
                    // 2 without querying player 0.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x00000000;
                        ctx.N = (int)(ctx.R0) < 0;
                        ctx.Z = (ctx.R0) == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800C805;
                        Funcs.IsMusicPlayerPlaying(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C804))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        // Otherwise it moves to 2 only once player 0 reports a nonzero low byte.
                        // Until then it stays at 1.
                        if (ctx.Z = ctx.R0 == 0) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto updatePlayers;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 0x00000002;
                    Write16(ctx.R5, (ushort)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto updatePlayers;
                }
                // R0 can only be 2 or 3 here: 0 was sent to checkIdle, values above 3 were
                // skipped, and values below 2 were handled above.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x0202D68A;
                ctx.R1 = Halfword(ctx.R0, 0x42814281);
                ctx.R0 = 0x000003E7;
                result = ctx.R1 - ctx.R0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                // For an id other than 0x3E7, it waits while player 0 reports a nonzero low byte.
                // When that byte is zero, it clears without calling m4aMPlayStop.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x00000000;
                    ctx.N = (int)(ctx.R0) < 0;
                    ctx.Z = (ctx.R0) == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800C82D;
                    Funcs.IsMusicPlayerPlaying(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C82C))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    if (!(ctx.Z = ctx.R0 == 0)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto updatePlayers;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto clearAfterStop;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // When 0x0202D68A already holds 0x3E7, m4aMPlayStop is called on 0x020008F0 before
                // clearing.
                ctx.R0 = 0x020008F0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800C843;
                Funcs.m4aMPlayStop(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C842))
                    return;

                // Puts 0x0202D688 back to 0 and sets up R1/R2 so that storeSongId writes 0x3E7
                // into 0x0202D68A.
                clearAfterStop:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 1, 2, 1);
                ctx.R1 = 0x0202D688;
                ctx.R0 = 0x00000000;
                Write16(ctx.R1, (ushort)(ctx.R0));
                ctx.R1 = 0x0202D68A;
                ctx.R2 = 0x000003E7;

                // Writes the halfword in R2 to the address in R1. Both callers set the pair just
                // before the jump: 0x0202D68E/0x3E5 or 0x0202D68A/0x3E7.
                storeSongId:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R0 = ctx.R2;
                Write16(ctx.R1, (ushort)(ctx.R0));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto updatePlayers;

                // Runs only when 0x0202D688 is 0. It does nothing while player 0 reports a nonzero
                // low byte.
                checkIdle:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x00000000;
                ctx.N = (int)(ctx.R0) < 0;
                ctx.Z = (ctx.R0) == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800C86B;
                Funcs.IsMusicPlayerPlaying(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C86A))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left by 24 and then logically right by 24 keeps only the low byte. So
                // R0 is 0 whenever the else branch below is taken.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                if (!(ctx.Z = ctx.R0 == 0)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                    // The halfword at 0x0202D68C is the next id to start. 0x3E7 in it selects the
                    // other branch.
                    ctx.R6 = 0x0202D68C;
                    ctx.R2 = Halfword(ctx.R6, 0x4C064C06);
                    ctx.R1 = ctx.R2;
                    ctx.R4 = 0x000003E7;
                    if (!(ctx.Z = ctx.R1 - ctx.R4 == 0)) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
                        // Sets 0x0202D688 to 1 and copies the id into 0x0202D68A before starting
                        // it.
                        ctx.R0 = 0x00000001;
                        Write16(ctx.R5, (ushort)(ctx.R0));
                        ctx.R0 = 0x0202D68A;
                        Write16(ctx.R0, (ushort)(ctx.R2));
                        // Adding zero copies R1 into R0 as the m4aSongNumStart argument, and
                        // updates the flags along the way.
                        result = ctx.R1 + 0x00000000;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < ctx.R1;
                        ctx.V = (int)((ctx.R1 ^ result) & (0x00000000 ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800C88D;
                        Funcs.m4aSongNumStart(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C88C))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        // After the call, 0x3E7 is written into 0x0202D68C, so a later call takes
                        // the other branch. This relies on m4aSongNumStart leaving R4 and R6
                        // unchanged.
                        Write16(ctx.R6, (ushort)(ctx.R4));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto updatePlayers;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 0, 2, 0);
                    // R0 is 0 on this path, so 0x0202D688 is cleared, and R1 writes 0x3E7 into
                    // 0x0202D68A.
                    Write16(ctx.R5, (ushort)(ctx.R0));
                    ctx.R0 = 0x0202D68A;
                    Write16(ctx.R0, (ushort)(ctx.R1));
                }

                // Sets up the loop: R5 is the index from 2, R4 points at the 8-byte entry at
                // 0x03000FE8, R6 is 12 times the index (0x18), R8 holds 0x3E7, and R7 is zero for
                // clearing bytes.
                updatePlayers:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                ctx.R5 = 0x00000002;
                ctx.R4 = 0x03000FE8;
                ctx.R0 = 0x000003E7;
                ctx.R8 = ctx.R0;
                ctx.R6 = 0x00000018;
                ctx.R7 = 0x00000000;
                // The loop checks for scheduler events on each pass, so events are also handled
                // inside this loop.
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // An entry whose halfword at +2 equals R8 (0x3E7) is skipped without reading
                    // its status.
                    ctx.R1 = Halfword(ctx.R4 + 0x00000002, 0xD038D038);
                    if (ctx.Z = ctx.R1 - ctx.R8 == 0) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto nextPlayer;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The halfword at +0 is the entry's status. 1 is checked first, values up to 1
                    // are skipped, 2 goes to playerStateTwo, and anything else is skipped.
                    ctx.R0 = Halfword(ctx.R4, 0xD00AD00A);
                    if (ctx.Z = ctx.R0 - 0x00000001 == 0) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        result = ctx.R0 - 0x00000001;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((ctx.R0 ^ 0x00000001) & (ctx.R0 ^ result)) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto nextPlayer;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        result = ctx.R0 - 0x00000002;
                        ctx.Z = result == 0;
                        ctx.V = (int)((ctx.R0 ^ 0x00000002) & (ctx.R0 ^ result)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto playerStateTwo;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto nextPlayer;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = 0x000003E7;
                    result = ctx.R1 - ctx.R0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ result)) < 0;
                    // Compares the entry's +2 halfword with 0x3E7. A match goes straight to
                    // setting status 2. Otherwise status 2 is set only after the player at index
                    // R5 reports a nonzero low byte.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting left by 16 and then logically right by 16 passes the index in
                        // R5 as a zero-extended 16-bit argument. Example: R5 = 3 gives R0 = 3.
                        ctx.R0 = ctx.R5 << 16;
                        result = ctx.R0 >> 16;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = (ctx.R0 & 0x00008000) != 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800C8DF;
                        Funcs.IsMusicPlayerPlaying(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C8DE))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        if (ctx.Z = ctx.R0 == 0) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto nextPlayer;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // Status 1 becomes status 2 for this entry.
                    ctx.R0 = 0x00000002;
                    Write16(ctx.R4, (ushort)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto nextPlayer;

                    // For status 2, the player at index R5 is queried. A zero low byte resets the
                    // entry. A nonzero one may trigger m4aMPlayVolumeControl.
                    playerStateTwo:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 << 16;
                    result = ctx.R0 >> 16;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = (ctx.R0 & 0x00008000) != 0;
                    ctx.R0 = result;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800C8F9;
                    Funcs.IsMusicPlayerPlaying(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C8F8))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    if (ctx.Z = ctx.R0 == 0) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The byte at +6 is a one-shot flag. When it is zero, the entry is left as
                        // it is.
                        ctx.R0 = Read8(ctx.R4 + 0x00000006, 0xD00FD00F);
                        if (ctx.Z = ctx.R0 == 0) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto nextPlayer;
                        }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                        // The flag is cleared before the call. R0 is then the word read at
                        // 0x09E8665C + R6, which is 12 bytes per index. Example: index 3 gives R6
                        // = 0x24, so the read is at 0x09E86680.
                        Write8(ctx.R4 + 0x00000006, (byte)(ctx.R7));
                        ctx.R0 = 0x09E8665C;
                        result = ctx.R6 + ctx.R0;
                        ctx.C = result < ctx.R6;
                        ctx.V = (int)((ctx.R6 ^ result) & (ctx.R0 ^ result)) < 0;
                        ctx.R0 = result;
                        ctx.R0 = Word(ctx.R0, 0x21FF21FF);
                        // The other m4aMPlayVolumeControl arguments are R1 = 0xFF and R2 = the
                        // entry's halfword at +4.
                        ctx.R2 = Halfword(ctx.R4 + 0x00000004, 0xF0A3F0A3);
                        ctx.R1 = 0x000000FF;
                        ctx.N = (int)(ctx.R1) < 0;
                        ctx.Z = (ctx.R1) == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800C917;
                        Funcs.m4aMPlayVolumeControl(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800C916))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto nextPlayer;
                    }
                    // Resets the entry. R0 is 0 here, so +0 and +4 become 0, +2 gets 0x3E7 from
                    // R8, and +6 gets 0 from R7. This relies on R7 and R8 surviving the earlier
                    // call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 1, 2, 0);
                    Write16(ctx.R4, (ushort)(ctx.R0));
                    ctx.R1 = ctx.R8;
                    Write16(ctx.R4 + 0x00000002, (ushort)(ctx.R1));
                    Write16(ctx.R4 + 0x00000004, (ushort)(ctx.R0));
                    Write8(ctx.R4 + 0x00000006, (byte)(ctx.R7));

                    // Advances the three loop values together: offset R6 by 12, index R5 by 1, and
                    // entry pointer R4 by 8.
                    nextPlayer:
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R6 += 0x0000000C;
                    ctx.R5 += 0x00000001;
                    ctx.R4 += 0x00000008;
                    result = ctx.R5 - 0x00000006;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = ctx.R5 >= 0x00000006;
                    ctx.V = (int)((ctx.R5 ^ 0x00000006) & (ctx.R5 ^ result)) < 0;
                    // Stops once R5 - 6 is positive, so indices 2 through 6 are processed: five
                    // entries, ending with the entry at 0x03001008.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // Pops the extra word first, which is the saved R8, and puts it back into R8
                // through R3.
                ctx.R3 = Read32(ctx.R13 + 0x00000000, 0xBCF0BCF0);
                ctx.R13 += 0x00000004;
                ctx.R8 = ctx.R3;
                // R4–R7 come back from the offsets they were pushed to.
                ctx.R4 = Read32(ctx.R13 + 0x00000000, 0x47004700);
                ctx.R5 = Read32(ctx.R13 + 0x00000004, 0x47004700);
                ctx.R6 = Read32(ctx.R13 + 0x00000008, 0x47004700);
                ctx.R7 = Read32(ctx.R13 + 0x0000000C, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 4);
                ctx.R13 += 0x00000010;
                // The saved R14 is popped into R0, and R0 becomes the return target.
                ctx.R0 = Read32(ctx.R13 + 0x00000000, 0x00000000);
                ctx.R13 += 0x00000004;
                uint returnTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(returnTarget, (returnTarget & 1u) != 0);
                // A target matching the entry link register is a plain return. A different target
                // inside 0x0800C65E..0x0800C939 raises JumpError, and any other target goes
                // through IndirectJump.
                if ((returnTarget & ~1u) != g_saveLr) {
                    if ((returnTarget & ~1u) - 0x0800C65Eu < 0x2DCu) throw Recomp.JumpError("UpdateSound", 0x0800C938, returnTarget);
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
    }
}
