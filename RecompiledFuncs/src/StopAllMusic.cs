/*
 * Three routines run emulated Thumb code against a RecompContext, add each step's cost to the
 * shared Scheduler Cycles counter, and run due events on entry once Cycles reaches NextEvent.
 * StopAllMusic stops the BGM and then the sound ids 998 and 997. StartNewBGM and FadeInNewBGM take
 * a song in R0, and the fade also takes a speed in R1. Both drop songs that IsBGSong rejects, song
 * 999, and some repeats of the song held at 0x0202D68A. They then record the song and start it
 * with interrupts disabled. Every callee is entered with R14 set and followed by an unwinding
 * check.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Pushes the incoming return address, makes three calls, then pops that address into
            /// R0 and returns through it. StopBGM gets R0 as it arrived.
            /// </summary>
            public static void StopAllMusic(RecompContext ctx)
            {
                // Caller's return address with the Thumb bit cleared. At the end it is compared
                // with the popped address to tell a plain return from a changed one.
                uint spLR = ctx.R14 & ~1u;
                // Events due by now run before the body. This is the method's only event check.
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var spA = ctx.R13;
                // Push of R14 four bytes below the old stack pointer. R13 is lowered only after
                // the store.
                Memory.Write32(spA - 4u, ctx.R14);
                ctx.R13 = spA - 4u;
                // R14 holds the Thumb return address, which is 0x0800BDE2 with bit 0 set. The
                // check after the call passes the same address without bit 0. If unwinding is
                // active and cannot resume here, the method returns at once and the remaining
                // calls do not run.
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BDE3u;
                Funcs.StopBGM(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BDE2u)) return;
                // The extra cycle plus fetch covers loading the id 998 into R0 as the
                // StopFanfareSE argument.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); ctx.R0 = 998u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BDE9u;
                Funcs.StopFanfareSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BDE8u)) return;
                // Same pattern with id 997. The two StopFanfareSE calls differ only in this
                // argument.
                Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1); ctx.R0 = 997u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BDEFu;
                Funcs.StopFanfareSE(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BDEEu)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // The saved return address is popped into R0, so R0 does not survive the exit. R13
                // goes back to its entry value.
                var spB = ctx.R13; var spC = spB;
                ctx.R0 = Memory.Read32(spC, 0u);
                ctx.R13 = spB + 4u;
                uint nextR15 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(nextR15, (nextR15 & 1u) != 0);
                // A target equal to spLR needs nothing, because returning from C# reaches the
                // caller. Otherwise, the unsigned subtraction tests whether the target lies in
                // 0x0800BDDE..0x0800BDFB. For example, 0x0800BDE0 - 0x0800BDDE = 2 < 0x1E and
                // throws. Lower addresses wrap to huge values and go to IndirectJump.
                if ((nextR15 & ~1u) != spLR) { if ((nextR15 & ~1u) - 0x0800BDDEu < 0x1Eu) throw Recomp.JumpError("StopAllMusic", 0x0800BDF0u, nextR15); Recomp.IndirectJump(ctx, nextR15); }
            }

            /// <summary>
            /// Pushes R4-R6 and R14, keeps the song in R4 and R6, and walks a chain of checks whose
            /// failure branches all join the shared epilogue. Only the innermost branch writes
            /// music state and may call m4aSongNumStart.
            /// </summary>
            public static void StartNewBGM(RecompContext ctx)
            {
                uint spLR = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var spA = ctx.R13; var spB = spA - 16u;
                Memory.Write32(spB, ctx.R4);
                Memory.Write32(spB + 4u, ctx.R5);
                Memory.Write32(spB + 8u, ctx.R6);
                Memory.Write32(spB + 12u, ctx.R14);
                // Four words are stored ascending from spB, with R4 lowest and R14 highest.
                // SequentialSaving then subtracts a cycle saving computed for four sequential
                // stores from spB.
                Cycles -= CPUTiming.SequentialSaving(spB, 4);
                ctx.R13 = spA - 16u;
                // Shifting left then right by 16 zero-extends the song to a halfword, so 0x12345
                // becomes 0x2345. R6 keeps a copy because R4 is reused later.
                ctx.R0 <<= 16; ctx.R4 = ctx.R0 >> 16; ctx.R6 = ctx.R4;
                // Flags are set as a flag-setting move leaves them, with C and V cleared. IsBGSong
                // receives the 16-bit song.
                ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BE0Bu;
                Funcs.IsBGSong(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BE0Au)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the IsBGSong result counts. Shifting by 24 drops the rest,
                // so 0x100 counts as false and skips to the epilogue.
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1); ctx.R0 = 999u;
                    // Compares the song with 999 by subtraction, setting all four flags. An exact
                    // match skips to the epilogue.
                    uint diff = ctx.R4 - ctx.R0;
                    ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = ctx.R4 >= ctx.R0; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ diff)) < 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        // R5 keeps the address 0x0202D68A for the later store of the new song. The
                        // halfword read there is compared with the requested song.
                        ctx.R5 = 0x0202D68Au; ctx.R0 = Loads.Halfword(ctx.R5, 0xD106D106u);
                        ctx.Z = ctx.R4 - ctx.R0 == 0u;
                        bool proceed = true;
                        // A different song proceeds directly. The same song proceeds only if the
                        // check below allows it.
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                            ctx.R0 = 0x0202D688u; ctx.R0 = Loads.Halfword(ctx.R0, 0x04000400u);
                            ctx.R0 -= 1u; ctx.R0 <<= 16; ctx.R0 >>= 16;
                            // The halfword at 0x0202D688, minus 1 and wrapped to 16 bits, is
                            // compared with 1 and branches on lower-or-same. Values 1 and 2 give 0
                            // and 1 and stop here. A value of 0 wraps to 0xFFFF and 3 gives 2, so
                            // both proceed.
                            uint count = ctx.R0 - 1u;
                            ctx.N = (int)count < 0; ctx.Z = count == 0u; ctx.C = ctx.R0 >= 1u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ count)) < 0;
                            if (!ctx.C || ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                proceed = false;
                            }
                        }
                        if (proceed) {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BE33u;
                            // GetMusicPlayerIndex gets the song in R0. Only the low halfword of
                            // its result is tested.
                            Funcs.GetMusicPlayerIndex(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BE32u)) return;
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 <<= 16;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
                            // A nonzero index hands the song to nullsub_20 and leaves without
                            // touching the music variables.
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BE3Fu;
                                Funcs.nullsub_20(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BE3Eu)) return;
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BE51u;
                                // A zero index reaches here with R0 = 0. The low byte of the
                                // DisableInterrupts result goes into R4, which is free because the
                                // song copy is in R6. That byte decides at the end whether
                                // EnableInterrupts runs.
                                Funcs.DisableInterrupts(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BE50u)) return;
                                Cycles += 3 + CPUTiming.ROMFetch(5, 4, 2, 3, 0);
                                ctx.R0 <<= 24;
                                ctx.R4 = ctx.R0 >> 24;
                                // Records the song at 0x0202D68A through R5 and sets the byte at
                                // 0x0202D694 to 1, both while interrupts are off.
                                Memory.Write16(ctx.R5, (ushort)ctx.R6);
                                ctx.R1 = 0x0202D694u; ctx.R0 = 1u; Memory.Write8(ctx.R1, (byte)(uint)(ctx.R0 & 0xFFu));
                                ctx.R0 = 0x0202D690u; ctx.R0 = Loads.Halfword(ctx.R0, 0xD105D105u);
                                // A nonzero halfword at 0x0202D690 skips starting the song. The
                                // song number and flag byte written above stay in place.
                                ctx.Z = ctx.R0 == 0u;
                                if (!ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                                    // Sets the halfword at 0x0202D688 to 1 before m4aSongNumStart,
                                    // which gets the song from R6 in R0. By the repeat test above,
                                    // a later request for this same song then stops at that test.
                                    ctx.R1 = 0x0202D688u; ctx.R0 = 1u; Memory.Write16(ctx.R1, (ushort)(uint)(ctx.R0 & 0xFFFFu));
                                    ctx.R0 = ctx.R6; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BE71u;
                                    Funcs.m4aSongNumStart(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BE70u)) return;
                                }
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // EnableInterrupts runs only when the saved DisableInterrupts byte
                                // is nonzero.
                                ctx.N = (int)ctx.R4 < 0; ctx.Z = ctx.R4 == 0u; ctx.C = true; ctx.V = false;
                                if (ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BE79u;
                                    Funcs.EnableInterrupts(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BE78u)) return;
                                }
                            }
                        }
                    }
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var spD = ctx.R13; var spE = spD;
                // Restores R4-R6 in push order. The saved R14 word is popped separately into R0
                // below.
                ctx.R4 = Memory.Read32(spE, 0x47004700u);
                ctx.R5 = Memory.Read32(spE + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(spE + 8u, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(spE, 3);
                ctx.R13 = spD + 12u;
                var spF = ctx.R13; var spG = spF;
                ctx.R0 = Memory.Read32(spG, 0u);
                ctx.R13 = spF + 4u;
                uint nextR15_1 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(nextR15_1, (nextR15_1 & 1u) != 0);
                // Returns normally when the popped address equals spLR. Otherwise a target inside
                // 0x0800BDFE..0x0800BE8B throws, and any other target goes to IndirectJump.
                if ((nextR15_1 & ~1u) != spLR) { if ((nextR15_1 & ~1u) - 0x0800BDFEu < 0x8Eu) throw Recomp.JumpError("StartNewBGM", 0x0800BE7Cu, nextR15_1); Recomp.IndirectJump(ctx, nextR15_1); }
            }

            /// <summary>
            /// Follows the StartNewBGM checks, but pushes R4-R7 and R14, takes a fade speed in R1,
            /// and has no GetMusicPlayerIndex step. On the starting path it also drives the player
            /// at 0x020008F0 through init, volume, stop and fade-in calls.
            /// </summary>
            public static void FadeInNewBGM(RecompContext ctx)
            {
                uint spLR = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                var spA = ctx.R13; var spB = spA - 20u;
                Memory.Write32(spB, ctx.R4);
                Memory.Write32(spB + 4u, ctx.R5);
                Memory.Write32(spB + 8u, ctx.R6);
                Memory.Write32(spB + 12u, ctx.R7);
                Memory.Write32(spB + 16u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(spB, 5);
                ctx.R13 = spA - 20u;
                // R6 gets the 16-bit song. R4 keeps the speed in its upper halfword and R5 keeps
                // the speed zero-extended. R4 is used below to divide the speed.
                ctx.R0 <<= 16; ctx.R6 = ctx.R0 >> 16;
                ctx.R4 = ctx.R1 << 16; ctx.R5 = ctx.R4 >> 16;
                ctx.R0 = ctx.R6; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BE9Du;
                Funcs.IsBGSong(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BE9Cu)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1); ctx.R0 = 999u;
                    uint diff = ctx.R6 - ctx.R0;
                    ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = ctx.R6 >= ctx.R0; ctx.V = (int)((ctx.R6 ^ ctx.R0) & (ctx.R6 ^ diff)) < 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Same repeat test as StartNewBGM, but the address goes through R0 so that
                        // R5 still holds the speed.
                        Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1); ctx.R0 = 0x0202D68Au; ctx.R0 = Loads.Halfword(ctx.R0, 0xD106D106u); ctx.Z = ctx.R6 - ctx.R0 == 0u;
                        bool proceed = true;
                        if (!ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1); ctx.R0 = 0x0202D688u; ctx.R0 = Loads.Halfword(ctx.R0, 0x04000400u);
                            ctx.R0 -= 1u; ctx.R0 <<= 16; ctx.R0 >>= 16;
                            uint count = ctx.R0 - 1u;
                            ctx.N = (int)count < 0; ctx.Z = count == 0u; ctx.C = ctx.R0 >= 1u; ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ count)) < 0;
                            if (!ctx.C || ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                proceed = false;
                            }
                        }
                        if (proceed) {
                            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // R0 = 128 << 1 = 256. Speeds above 256 become 16. Speeds up to 256
                            // become speed / 16 via R4 >> 20, with 0 raised to 1. For example, 128
                            // gives 8, 256 gives 16, 10 gives 0 and so 1, and 300 gives 16.
                            ctx.R0 = 128u;
                            ctx.R0 <<= 1;
                            uint speedDiff = ctx.R5 - ctx.R0;
                            ctx.Z = speedDiff == 0u; ctx.C = ctx.R5 >= ctx.R0; ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ speedDiff)) < 0;
                            if (!ctx.C || ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R5 = ctx.R4 >> 20;
                                ctx.N = (int)ctx.R5 < 0; ctx.Z = ctx.R5 == 0u; ctx.C = true; ctx.V = false;
                                if (!ctx.Z) {
                                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R0 = 1u;
                                    ctx.N = false; ctx.Z = false; ctx.R5 = 1u;
                                }
                            } else {
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.N = false; ctx.Z = false; ctx.R5 = 16u;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BEE5u;
                            Funcs.DisableInterrupts(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BEE4u)) return;
                            Cycles += 4 + CPUTiming.ROMFetch(6, 4, 2, 4, 1);
                            ctx.R0 <<= 24;
                            // R7 keeps the low byte of the DisableInterrupts result, because R4
                            // and R5 are still in use on this path.
                            ctx.R7 = ctx.R0 >> 24;
                            // Records the song at 0x0202D68A and sets the byte at 0x0202D694 to 1,
                            // whatever the check below decides.
                            ctx.R0 = 0x0202D68Au; Memory.Write16(ctx.R0, (ushort)ctx.R6);
                            ctx.R1 = 0x0202D694u; ctx.R0 = 1u; Memory.Write8(ctx.R1, (byte)(uint)(ctx.R0 & 0xFFu));
                            ctx.R0 = 0x0202D690u; ctx.R0 = Loads.Halfword(ctx.R0, 0xD115D115u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                                // Setting 0x0202D688 to 1 makes the repeat test reject this song
                                // later. The song is then started from R6.
                                ctx.R0 = 0x0202D688u; ctx.R1 = 1u; Memory.Write16(ctx.R0, (ushort)(uint)(ctx.R1 & 0xFFFFu));
                                ctx.R0 = ctx.R6; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BF07u;
                                Funcs.m4aSongNumStart(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BF06u)) return;
                                // R4 is reused for the player address 0x020008F0, which is passed
                                // in R0 to m4aMPlayImmInit, m4aMPlayVolumeControl and
                                // m4aMPlayFadeIn. The speed already lives in R5.
                                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1); ctx.R4 = 0x020008F0u;
                                ctx.R0 = ctx.R4; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BF0Fu;
                                Funcs.m4aMPlayImmInit(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BF0Eu)) return;
                                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4; ctx.C = false; ctx.V = false;
                                // The volume call gets 255 in R1 and 0 in R2.
                                ctx.R1 = 255u;
                                ctx.R2 = 0u; ctx.N = false; ctx.Z = true;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BF19u;
                                Funcs.m4aMPlayVolumeControl(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BF18u)) return;
                                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R6; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BF1Fu;
                                // m4aSongNumStop receives the song from R6, between the volume
                                // call and the fade-in.
                                Funcs.m4aSongNumStop(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BF1Eu)) return;
                                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4;
                                // m4aMPlayFadeIn gets the player in R0 and the computed speed, 1
                                // to 16, in R1.
                                ctx.R1 = ctx.R5; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0u; ctx.C = false; ctx.V = false;
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BF27u;
                                Funcs.m4aMPlayFadeIn(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BF26u)) return;
                            }
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // EnableInterrupts runs only if the byte saved in R7 is nonzero.
                            ctx.N = (int)ctx.R7 < 0; ctx.Z = ctx.R7 == 0u; ctx.C = true; ctx.V = false;
                            if (ctx.Z) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x0800BF2Fu;
                                Funcs.EnableInterrupts(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800BF2Eu)) return;
                            }
                        }
                    }
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var spC = ctx.R13; var spD = spC;
                // Restores R4-R7 in push order. The return address is then popped into R0.
                ctx.R4 = Memory.Read32(spD, 0x47004700u);
                ctx.R5 = Memory.Read32(spD + 4u, 0x47004700u);
                ctx.R6 = Memory.Read32(spD + 8u, 0x47004700u);
                ctx.R7 = Memory.Read32(spD + 12u, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(spD, 4);
                ctx.R13 = spC + 16u;
                var spE = ctx.R13; var spF = spE;
                ctx.R0 = Memory.Read32(spF, 0xD68AD68Au);
                ctx.R13 = spE + 4u;
                uint nextR15_2 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(nextR15_2, (nextR15_2 & 1u) != 0);
                // Return check as in the other two methods, with the in-body range
                // 0x0800BE8E..0x0800BF47.
                if ((nextR15_2 & ~1u) != spLR) { if ((nextR15_2 & ~1u) - 0x0800BE8Eu < 0xBAu) throw Recomp.JumpError("FadeInNewBGM", 0x0800BF32u, nextR15_2); Recomp.IndirectJump(ctx, nextR15_2); }
            }
        }
    }
}
