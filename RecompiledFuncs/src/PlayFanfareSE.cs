/*
 * Takes an ID in R0 and a second 16-bit value in R1, working on the shared RecompContext
 * registers, the global Memory and the Scheduler cycle counter. Both arguments are cut to 16 bits,
 * the second is capped at 0x100, and an ID of 0x3E5 returns at once. If IsFanfare accepts the ID,
 * a state halfword picks one of three outcomes while interrupts are disabled: fade the current
 * player, stop it and start the stored ID, or leave it. Some IDs then also set a marker byte. If
 * IsSoundEffect accepts the ID instead, it is started directly and an 8-byte entry is recorded in
 * a table slot chosen by GetMusicPlayerIndex. Each callee is entered with R14 set to its return
 * point, and the method stops early if an unwind can't resume there.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Recompiled body of PlayFanfareSE (0x0800C076)
        /// </summary>
        public static void PlayFanfareSE(RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // return address against it to choose between a plain return and an IndirectJump.
            uint _orig_r14 = ctx.R14 & ~1u;
            // Charges the prologue's cycles, then lets pending scheduler events run once the
            // counter has reached NextEvent, before any register is saved.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint pushSp = ctx.R13;
            // Frame for R4–R7 and R14, five words below the incoming stack pointer; R4 lands
            // lowest, matching the order in which the epilogue reads them back.
            uint pushBase = pushSp - 20;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4, ctx.R5);
            Memory.Write32(pushBase + 8, ctx.R6);
            Memory.Write32(pushBase + 12, ctx.R7);
            Memory.Write32(pushBase + 16, ctx.R14);
            // The five stores form one sequential run, so the amount SequentialSaving returns for
            // them is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushSp - 20;
            // R8 is copied through R7 and stored one word below the first frame; the epilogue pops
            // this word first and moves it back into R8 through R3.
            ctx.R7 = ctx.R8;
            uint pushSp2 = ctx.R13;
            Memory.Write32(pushSp2 - 4, ctx.R7);
            ctx.R13 = pushSp2 - 4;
            // Shifting left then right by 16 keeps only the low 16 bits, e.g. 0x000103E5 becomes
            // 0x03E5. R5 and R8 both keep this ID; R8 is overwritten on the IsFanfare path but
            // still holds the ID on the sound-effect path.
            ctx.R0 = (ctx.R0 << 16);
            ctx.R5 = (ctx.R0 >> 16);
            ctx.R8 = ctx.R5;
            // The same truncation for the second argument, which is kept in R6.
            ctx.R1 = (ctx.R1 << 16);
            ctx.R6 = (ctx.R1 >> 16);
            ctx.R0 = 0x3E5;
            {
                // The block mirrors a CMP: N, Z, C (no borrow) and V (signed overflow) are all
                // written so later branches see the same flag state; here Z set means the ID
                // equals 0x3E5 and the method goes straight to L_Exit.
                uint _d1 = ctx.R5;
                uint d2 = ctx.R0;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R7 = 0x80 << 1 = 0x100, the cap for R6; R7 keeps this value into the sound-effect
            // path, where R6 is compared against it again.
            ctx.R7 = 0x80;
            ctx.R7 = (ctx.R7 << 1);
            {
                uint _d1 = ctx.R6;
                uint d2 = ctx.R7;
                uint d3 = _d1 - d2;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;

                // C && !Z means R6 is unsigned-higher than 0x100, so only then is R6 clamped:
                // 0x180 becomes 0x100, while 0xFF and 0x100 are kept as they are.
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R6 = ctx.R7;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // Adding zero copies the ID into R0 as the call argument and sets flags the way an
                // ADDS would.
                uint _d1 = ctx.R5;
                uint d2 = 0u;
                uint d3 = _d1 + d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = d3 < _d1;
                ctx.V = ((_d1 ^ d3) & (d2 ^ d3)) >> 31 != 0;
                ctx.R0 = d3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point with bit 0 set; after the call, an active unwind that
            // can't resume at that point (bit cleared) makes this method return at once.
            ctx.R14 = 0x800C09D;
            Funcs.IsFanfare(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C09C)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result decides: zero sends the ID on to the sound-effect
            // checks at L_SoundEffect.
            ctx.R0 = (ctx.R0 << 24);
            {
                uint _d1 = ctx.R0;
                ctx.Z = _d1 == 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_SoundEffect;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _d1 = ctx.R5;
                uint d2 = 0u;
                uint d3 = _d1 + d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = d3 < _d1;
                ctx.V = ((_d1 ^ d3) & (d2 ^ d3)) >> 31 != 0;
                ctx.R0 = d3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C0AB;
            Funcs.GetMusicPlayerIndex(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C0AA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 16);
            // The player index is cut to 16 bits; only index 1 continues on this path, and any
            // other value goes to L_NoPlayer.
            ctx.R7 = (ctx.R0 >> 16);
            {
                uint _d1 = ctx.R7;
                uint d2 = 1u;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_NoPlayer;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C0B9;
            // The value DisableInterrupts returns is cut to its low byte and kept in R8, replacing
            // the ID, so L_RestoreInterrupts can pass it to EnableInterrupts later; zero means
            // EnableInterrupts is skipped.
            Funcs.DisableInterrupts(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C0B8)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 1, 3, 1);
            ctx.R0 = (ctx.R0 << 24);
            ctx.R0 = (ctx.R0 >> 24);
            ctx.R8 = ctx.R0;
            ctx.R6 = 0x202D68E;
            // The ID is stored through R6 first; both restart branches later reload it from there
            // for m4aSongNumStart. From here on R6 no longer holds the clamped second argument.
            Memory.Write16(ctx.R6, (ushort)ctx.R5);
            // R4 points to the state halfword that is read here and later rewritten with 1, 2 or
            // 3, depending on the branch taken.
            ctx.R4 = 0x202D690;
            ctx.R0 = Loads.Halfword(ctx.R4, 0x2A002A00u);
            ctx.R2 = ctx.R0;
            {
                uint _d1 = ctx.R2;
                ctx.Z = _d1 == 0;
                // A nonzero state skips this block and is handled from the decrement further down;
                // a zero state goes on to test the two neighbouring halfwords.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                    ctx.R0 = 0x202D68A;
                    ctx.R1 = Loads.Halfword(ctx.R0, 0x42814281u);
                    // When the halfword just read into R1 equals 0x3E7, the inner tests are
                    // skipped and control falls to the stop-and-restart sequence that stores state
                    // 3.
                    ctx.R0 = 0x3E7;
                    {
                        uint _d4 = ctx.R1;
                        uint d5 = ctx.R0;
                        uint d6 = _d4 - d5;
                        ctx.Z = d6 == 0;
                        ctx.C = _d4 >= d5;
                        ctx.V = ((_d4 ^ d5) & (_d4 ^ d6)) >> 31 != 0;

                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                            ctx.R0 = 0x202D688;
                            ctx.R1 = Loads.Halfword(ctx.R0, 0x04000400u);
                            // (R1 - 1) is cut to 16 bits and compared with 1. Values 1 and 2 give
                            // 0 and 1 and take the fade branch; 0 wraps to 0xFFFF and, like 3 or
                            // more, does not.
                            ctx.R0 = (ctx.R1 - 1);
                            ctx.R0 = (ctx.R0 << 16);
                            ctx.R0 = (ctx.R0 >> 16);
                            {
                                uint _d7 = ctx.R0;
                                uint d8 = 1u;
                                uint d9 = _d7 - d8;
                                ctx.Z = d9 == 0;
                                ctx.C = _d7 >= d8;
                                ctx.V = ((_d7 ^ d8) & (_d7 ^ d9)) >> 31 != 0;
                            }
                            if (ctx.C && !ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Fade branch: the state becomes R7 (1), the next halfword gets
                                // 0x10, and the marker byte is cleared from R2 (0 here). Then
                                // m4aMPlayFadeOutTemporarily is called with R1 = 1 on the player
                                // addressed by R0.
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 5, 2, 4, 0);
                                Memory.Write16(ctx.R4, (ushort)ctx.R7);
                                ctx.R1 = 0x202D692;
                                ctx.R0 = 0x10;
                                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                                ctx.R0 = 0x202D694;
                                Memory.Write8(ctx.R0, (byte)ctx.R2);
                                ctx.R0 = 0x20008F0;
                                {
                                    uint _d10 = 1u;
                                    ctx.N = (int)_d10 < 0;
                                    ctx.Z = _d10 == 0;
                                    ctx.R1 = _d10;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x800C0F9;
                                    Funcs.m4aMPlayFadeOutTemporarily(ctx);
                                    if (IsUnwinding && !TryResumeAt(0x800C0F8)) return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_CheckSong;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Takes the same halfword again from R1; exactly 3 stores state 2
                            // without stopping or restarting anything, and any other value falls
                            // to the stop-and-restart code.
                            ctx.R0 = (ctx.R1 << 16);
                            ctx.R0 = (ctx.R0 >> 16);
                            {
                                uint _d11 = ctx.R0;
                                uint d12 = 3u;
                                uint d13 = _d11 - d12;
                                ctx.Z = d13 == 0;
                                ctx.C = _d11 >= d12;
                                ctx.V = ((_d11 ^ d12) & (_d11 ^ d13)) >> 31 != 0;

                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = 0x2;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto L_StoreState;
                                }
                            }
                        }
                    }
                    // Reached when the first halfword is 0x3E7, or the second is 0 or above 3.
                    // State 3 is written, the player is stopped, and the ID saved through R6 is
                    // started.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
                    {
                        uint _d14 = 3u;
                        ctx.N = (int)_d14 < 0;
                        ctx.Z = _d14 == 0;
                        ctx.R0 = _d14;
                    }
                    Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    ctx.R0 = 0x20008F0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800C137;
                    Funcs.m4aMPlayStop(ctx);
                    if (IsUnwinding && !TryResumeAt(0x800C136)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R6, 0xFF36FF36u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800C13D;
                    Funcs.m4aSongNumStart(ctx);
                    if (IsUnwinding && !TryResumeAt(0x800C13C)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckSong;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Nonzero-state path: (state - 1) & 0xFFFF not above 1 means state 1 or 2, which
            // leaves playback alone and goes to L_CheckSong.
            ctx.R0 = (ctx.R0 - 1);
            ctx.R0 = (ctx.R0 << 16);
            ctx.R0 = (ctx.R0 >> 16);
            {
                uint _d1 = ctx.R0;
                uint d2 = 1u;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckSong;
                }
            }
            // Any other nonzero state (3 or higher) stops the player, restarts the saved ID, and
            // falls into L_StoreState with R0 = 3.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x20008F0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C155;
            Funcs.m4aMPlayStop(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C154)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Loads.Halfword(ctx.R6, 0xFF27FF27u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C15B;
            Funcs.m4aSongNumStart(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C15A)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x3;

        L_StoreState:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // Shared store for states 2 and 3; the fade branch writes its own state 1 earlier and
            // jumps past this.
            Memory.Write16(ctx.R4, (ushort)ctx.R0);

        L_CheckSong:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 0x202D68A;
            // The value read here is sorted by signed compares. 26–31, 34–35, 37–38, 117–119, 122
            // and 127 reach L_MarkSong; every other value goes to L_RestoreInterrupts.
            ctx.R0 = Loads.Halfword(ctx.R0, 0xDC0EDC0Eu);
            {
                uint _d1 = ctx.R0;
                uint d2 = 0x26u;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                // Values above 0x26 are handled after this block. Lower ones are walked down here:
                // 0x25–0x26 mark, below 0x1A skip, 0x1A–0x1F mark.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _d1 = ctx.R0;
                    d2 = 0x25u;
                    d3 = _d1 - d2;
                    ctx.N = (int)d3 < 0;
                    ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_MarkSong;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _d1 = ctx.R0;
                    d2 = 0x1Au;
                    d3 = _d1 - d2;
                    ctx.N = (int)d3 < 0;
                    ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_RestoreInterrupts;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _d1 = ctx.R0;
                    d2 = 0x1Fu;
                    d3 = _d1 - d2;
                    ctx.N = (int)d3 < 0;
                    ctx.Z = d3 == 0;
                    ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_MarkSong;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _d1 = ctx.R0;
                    // Only 0x20–0x24 get this far: 0x24 and 0x20–0x21 skip the mark, while
                    // 0x22–0x23 mark.
                    d2 = 0x23u;
                    d3 = _d1 - d2;
                    ctx.N = (int)d3 < 0;
                    ctx.Z = d3 == 0;
                    ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_RestoreInterrupts;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    _d1 = ctx.R0;
                    d2 = 0x22u;
                    d3 = _d1 - d2;
                    ctx.N = (int)d3 < 0;
                    ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                    if (ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_RestoreInterrupts;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_MarkSong;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Exactly 122 falls through both nested blocks straight into L_MarkSong.
                uint cmp = (ctx.R0 - 122);
                ctx.Z = cmp == 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint _d4 = ctx.R0;
                        uint d5 = 122u;
                        uint d6 = _d4 - d5;
                        ctx.N = (int)d6 < 0;
                        ctx.Z = d6 == 0;
                        ctx.V = ((_d4 ^ d5) & (_d4 ^ d6)) >> 31 != 0;
                    }

                    // Values above 122 go to the 127 test below. Between 0x27 and 121, values
                    // 120–121 and anything under 117 skip the mark, leaving 117–119 to mark.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _d7 = ctx.R0;
                            uint d8 = 119u;
                            uint d9 = _d7 - d8;
                            ctx.N = (int)d9 < 0;
                            ctx.Z = d9 == 0;
                            ctx.V = ((_d7 ^ d8) & (_d7 ^ d9)) >> 31 != 0;
                        }

                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_RestoreInterrupts;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint _d10 = ctx.R0;
                            uint d11 = 117u;
                            uint d12 = _d10 - d11;
                            ctx.N = (int)d12 < 0;
                            ctx.V = ((_d10 ^ d11) & (_d10 ^ d12)) >> 31 != 0;
                        }

                        if (ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_RestoreInterrupts;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_MarkSong;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Any value above 122 other than 127 skips the mark; 127 falls through
                        // into L_MarkSong.
                        uint cmp2 = (ctx.R0 - 127);
                        ctx.Z = cmp2 == 0;

                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_RestoreInterrupts;
                        }
                    }
                }
            }

        L_MarkSong:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
            ctx.R1 = 0x202D694;
            ctx.R0 = 0x1;
            // Sets to 1 the same marker byte that the fade branch clears.
            Memory.Write8(ctx.R1, (byte)ctx.R0);

        L_RestoreInterrupts:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R8 holds the saved interrupt value only on the IsFanfare path; zero means
            // EnableInterrupts is not called before exiting.
            ctx.R0 = ctx.R8;
            {
                uint _d1 = ctx.R0;
                uint d2 = 0u;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C1AB;
            Funcs.EnableInterrupts(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C1AA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Exit;

        L_SoundEffect:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _d1 = ctx.R5;
                uint d2 = 0u;
                uint d3 = _d1 + d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = d3 < _d1;
                ctx.V = ((_d1 ^ d3) & (d2 ^ d3)) >> 31 != 0;
                // The ID is passed to IsSoundEffect; a zero low byte in its result ends the call
                // with nothing started.
                ctx.R0 = d3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C1B7;
            Funcs.IsSoundEffect(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C1B6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 24);
            {
                uint _d1 = ctx.R0;
                uint d2 = 0u;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _d1 = ctx.R5;
                uint d2 = 0u;
                uint d3 = _d1 + d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = d3 < _d1;
                ctx.V = ((_d1 ^ d3) & (d2 ^ d3)) >> 31 != 0;
                ctx.R0 = d3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C1C3;
            Funcs.GetMusicPlayerIndex(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C1C2)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
            ctx.R0 = (ctx.R0 << 16);
            ctx.R0 = (ctx.R0 >> 16);
            ctx.R2 = (ctx.R0 << 3);
            ctx.R1 = 0x3000FD8;
            // R4 = table base + index * 8, so index 2 gives base + 0x10; each entry spans 8 bytes
            // and is filled in L_StartSoundEffect.
            ctx.R4 = ctx.R2 + ctx.R1;
            {
                uint _d1 = ctx.R0;
                uint d2 = 1u;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                // Indexes 2 and above start the effect; 0 and 1 fall through to L_NoPlayer.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_StartSoundEffect;
                }
            }

        L_NoPlayer:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint _d1 = ctx.R5;
                uint d2 = 0u;
                uint d3 = _d1 + d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = d3 < _d1;
                ctx.V = ((_d1 ^ d3) & (d2 ^ d3)) >> 31 != 0;
                // Shared by the IsFanfare path when the index is not 1 and by the sound-effect
                // path when the index is 0 or 1; the ID is handed to nullsub_20 before exiting.
                ctx.R0 = d3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C1D7;
            Funcs.nullsub_20(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C1D6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_Exit;

        L_StartSoundEffect:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C1E1;
            Funcs.DisableInterrupts(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C1E0)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = (ctx.R0 << 24);
            {
                uint _d1 = ctx.R0 >> 24;
                ctx.N = (int)_d1 < 0;
                ctx.Z = _d1 == 0;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                // Here the low byte from DisableInterrupts goes into R5, because R8 still holds
                // the ID that is started next.
                ctx.R5 = _d1;
            }
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800C1EB;
            Funcs.m4aSongNumStart(ctx);
            if (IsUnwinding && !TryResumeAt(0x800C1EA)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            ctx.R0 = 0x1;
            // Entry layout: +0 is halfword 1, +2 the ID, +4 the clamped second argument from R6,
            // and +6 a flag byte.
            Memory.Write16(ctx.R4, (ushort)ctx.R0);
            ctx.R0 = ctx.R8;
            Memory.Write16(ctx.R4 + 2, (ushort)ctx.R0);
            {
                // R7 still holds 0x100 from the clamp, so the flag is 0 when the second argument
                // was 0x100 or more and 1 otherwise; e.g. R6 = 0x40 stores 1.
                uint cmp = ctx.R6 - ctx.R7;
                ctx.Z = cmp == 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_StoreVolumeFlag;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x1;

        L_StoreVolumeFlag:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            Memory.Write8(ctx.R4 + 6, (byte)ctx.R0);
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R6);
            {
                // EnableInterrupts runs only when the value saved in R5 is nonzero.
                uint _d1 = ctx.R5;
                uint d2 = 0u;
                uint d3 = _d1 - d2;
                ctx.N = (int)d3 < 0;
                ctx.Z = d3 == 0;
                ctx.C = _d1 >= d2;
                ctx.V = ((_d1 ^ d2) & (_d1 ^ d3)) >> 31 != 0;

                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x800C209;
                    Funcs.EnableInterrupts(ctx);
                    if (IsUnwinding && !TryResumeAt(0x800C208)) return;
                }
            }

        L_Exit:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            uint popSp = ctx.R13;
            // Pops in the reverse order of the prologue: the R8 word first through R3, then R4–R7
            // as a sequential run whose SequentialSaving amount is refunded as on the push.
            ctx.R3 = Memory.Read32(popSp, 0xBCF0BCF0u);
            ctx.R13 = popSp + 4;
            ctx.R8 = ctx.R3;
            uint popSp2 = ctx.R13;
            ctx.R4 = Memory.Read32(popSp2, 0x47004700u);
            ctx.R5 = Memory.Read32(popSp2 + 4, 0x47004700u);
            ctx.R6 = Memory.Read32(popSp2 + 8, 0x47004700u);
            ctx.R7 = Memory.Read32(popSp2 + 12, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popSp2, 4);
            ctx.R13 = popSp2 + 16;
            uint popSp3 = ctx.R13;
            // The saved R14 word is popped into R0, so R0 holds the return address when the method
            // ends.
            ctx.R0 = Memory.Read32(popSp3, 0u);
            ctx.R13 = popSp3 + 4;
            uint popPC = ctx.R0;
            // Charges the branch cost for the popped target and its Thumb bit.
            Scheduler.Cycles += CPUTiming.JumpCycles(popPC, (popPC & 1) != 0);
            // A target equal to the entry R14, with bit 0 cleared on both sides, is a plain return
            // to the caller; any other target is checked below.
            if ((popPC & ~1u) != _orig_r14)
            {
                // Unsigned subtraction makes targets below the start wrap to large values, so only
                // a target inside this routine's 0x19C-byte span throws. E.g. 0x0800C100 gives
                // 0x8A and throws; any target outside goes to IndirectJump.
                if ((popPC & ~1u) - 0x0800C076 < 0x19C)
                    throw JumpError("PlayFanfareSE", 0x800C210, popPC);

                IndirectJump(ctx, popPC);
                return;
            }
        }
    }
}
