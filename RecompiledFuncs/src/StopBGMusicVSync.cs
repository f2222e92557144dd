/*
 * Emulates five Thumb routines on a shared RecompContext: the register file R0–R14, the N/Z/C/V
 * flags, and a global cycle counter in Scheduler. Each step adds its cost to that counter, and
 * HandleEvents runs once the counter reaches NextEvent. StopBGMusicVSync and StartBGMusicVSync
 * work as a pair. The stop path records in the byte at 0x0202D694 whether the halfword at
 * 0x0202D688 was 1 or 2, then sets that halfword to 4. On seeing 4, the start path sets it back to
 * 1 and either continues the player at 0x020008F0 or starts the number held at 0x0202D68A.
 * IsValidSong combines IsBGSong, IsFanfare, IsSoundEffect and GetMusicPlayerIndex into a 0 or 1
 * answer in R0.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Pushes R4, R5 and R14 as three words below R13. It later pops R4 and R5 together and the
        /// saved R14 separately, so the stack adjustments (−12, then +8 and +4) must stay balanced.
        /// ra holds the entry return address with bit 0 cleared, for the comparison at the end.
        /// </summary>
        public static void StopBGMusicVSync(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            // Events due before the body runs are handled first, so callees start from an
            // up-to-date scheduler.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint ptr2 = sp - 12u;
            Memory.Write32(ptr2, ctx.R4);
            Memory.Write32(ptr2 + 4u, ctx.R5);
            Memory.Write32(ptr2 + 8u, ctx.R14);
            // The three stores are charged as one sequential burst: the saving that
            // CPUTiming.SequentialSaving reports for three words at ptr2 is taken back off the
            // counter.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr2, 3);
            ctx.R13 = sp - 12u;
            // The first FadeOutFanfareSE call gets 997 in R0 and 16 in R1; the second gets 998 and
            // 16. The N and Z updates mirror a flag-setting move.
            ctx.R0 = 997u;
            uint imm1 = 0x00000010u;
            ctx.N = (int)imm1 < 0;
            ctx.Z = imm1 == 0u;
            ctx.R1 = imm1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set to mark Thumb state. TryResumeAt is given
            // the same address without that bit.
            ctx.R14 = 0x0800C947u;
            FadeOutFanfareSE(ctx);
            // After each call, when IsUnwinding is set and TryResumeAt fails for this return
            // point, the method leaves at once and skips every later step.
            if (IsUnwinding && !TryResumeAt(0x0800C946u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 998u;
            uint imm2 = 0x00000010u;
            ctx.N = (int)imm2 < 0;
            ctx.Z = imm2 == 0u;
            ctx.R1 = imm2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800C94Fu;
            FadeOutFanfareSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800C94Eu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800C953u;
            DisableInterrupts(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800C952u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // Only the low byte of DisableInterrupts' result is kept in R5; for example,
            // 0x00000101 becomes 0x01. R5 decides later whether EnableInterrupts runs, so nothing
            // may overwrite it before that test.
            ctx.R0 = ctx.R0 << 24;
            ctx.R5 = ctx.R0 >> 24;
            ctx.R0 = 0x0202D690u;
            // A nonzero halfword at 0x0202D690 skips all state handling. Inside the block R3 is
            // therefore always 0, which is the value written when the state was 2.
            ctx.R3 = Halfword(ctx.R0, 0xD126D126u);
            uint val2 = ctx.R3;
            uint val3 = 0u;
            uint v = val2 - val3;
            ctx.N = (int)v < 0;
            ctx.Z = v == 0u;
            ctx.C = val2 >= val3;
            ctx.V = (int)((val2 ^ val3) & (val2 ^ v)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R0 = 0x0202D68Au;
                ctx.R1 = Halfword(ctx.R0, 0x42814281u);
                ctx.R0 = 999u;
                uint val5 = ctx.R1;
                uint val6 = ctx.R0;
                uint v2 = val5 - val6;
                ctx.N = (int)v2 < 0;
                ctx.Z = v2 == 0u;
                ctx.C = val5 >= val6;
                ctx.V = (int)((val5 ^ val6) & (val5 ^ v2)) < 0;
                // A halfword of 999 at 0x0202D68A also skips the state handling.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                    ctx.R1 = 0x0202D688u;
                    ctx.R2 = Halfword(ctx.R1, 0x04000400u);
                    // R0 = (R2 − 1) & 0xFFFF. The test C && !Z means R0 > 1 unsigned, so only R2
                    // of 1 or 2 goes on. R2 = 0 wraps to 0xFFFF and is skipped, as is any value of
                    // 3 or more.
                    ctx.R0 = ctx.R2 - 1u;
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    // R4 keeps the address 0x0202D688 for the store of 4 after the inner branches.
                    ctx.R4 = ctx.R1;
                    uint val8 = ctx.R0;
                    uint val9 = 1u;
                    uint v3 = val8 - val9;
                    ctx.N = (int)v3 < 0;
                    ctx.Z = v3 == 0u;
                    ctx.C = val8 >= val9;
                    ctx.V = (int)((val8 ^ val9) & (val8 ^ v3)) < 0;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R2;
                        uint val10 = ctx.R1;
                        uint val11 = 2u;
                        uint v4 = val10 - val11;
                        // This compare sets no N flag, unlike the others; the branch reads Z only.
                        ctx.Z = v4 == 0u;
                        ctx.C = val10 >= val11;
                        ctx.V = (int)((val10 ^ val11) & (val10 ^ v4)) < 0;
                        // Worked case: R2 = 2 gives Z set, so the else branch stores R3 (0) into
                        // the byte. R2 = 1 reaches the inner test, where R1 − 1 = 0, and stores R1
                        // (1).
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint val13 = ctx.R1;
                            uint val14 = 1u;
                            uint v5 = val13 - val14;
                            ctx.Z = v5 == 0u;
                            ctx.C = val13 >= val14;
                            ctx.V = (int)((val13 ^ val14) & (val13 ^ v5)) < 0;
                            // With R2 limited to 1 or 2 by the earlier test, this skip path is not
                            // reached from the block above.
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                                ctx.R0 = 0x0202D694u;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                            }
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                            ctx.R0 = 0x0202D694u;
                            Memory.Write8(ctx.R0, (byte)ctx.R3);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        uint v6 = 0x00000004u;
                        ctx.N = (int)v6 < 0;
                        ctx.Z = v6 == 0u;
                        ctx.R0 = v6;
                        // Both entered cases leave the halfword at 0x0202D688 equal to 4;
                        // StartBGMusicVSync acts only on exactly this value.
                        Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // m4aMPlayStop gets the same R0 value, 0x020008F0, that StartBGMusicVSync passes to
            // m4aMPlayContinue.
            ctx.R0 = 0x020008F0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800C9B3u;
            m4aMPlayStop(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800C9B2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800C9B7u;
            m4aSoundVSyncOff(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800C9B6u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint val16 = ctx.R5;
            uint val17 = 0u;
            uint v7 = val16 - val17;
            ctx.N = (int)v7 < 0;
            ctx.Z = v7 == 0u;
            ctx.C = val16 >= val17;
            ctx.V = (int)((val16 ^ val17) & (val16 ^ v7)) < 0;
            // Interrupts are re-enabled only if the byte saved from DisableInterrupts was nonzero,
            // so a zero result leaves them as they were.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800C9BFu;
                EnableInterrupts(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800C9BEu)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t0 = ctx.R13;
            uint ptr6 = t0;
            // Restores the caller's R4 and R5 from the two lowest saved words.
            ctx.R4 = Memory.Read32(ptr6, 0x47004700u);
            ctx.R5 = Memory.Read32(ptr6 + 4u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr6, 2);
            ctx.R13 = t0 + 8u;
            uint t1 = ctx.R13;
            uint ptr7 = t1;
            // The saved R14 is popped into R0, so on return R0 holds the return address rather
            // than any result.
            ctx.R0 = Memory.Read32(ptr7, 0xD694D694u);
            ctx.R13 = t1 + 4u;
            uint rval7 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(rval7, (rval7 & 1u) != 0u);
            // A target equal to ra needs nothing more, since the C# return resumes the caller. A
            // target inside this routine's own span, 0x0800C93E up to 0x0800C9CB, throws
            // JumpError. The unsigned subtraction wraps for lower targets, so one compare covers
            // both bounds. Any other target goes to IndirectJump.
            if ((rval7 & ~1u) != ra) {
                if ((rval7 & ~1u) - 0x0800C93Eu < 0x0000008Eu) throw JumpError("StopBGMusicVSync", 0x0800C9C2u, rval7);
                IndirectJump(ctx, rval7);
            }
        }
        
        /// <summary>
        /// Pushes R4 and R14 (8 bytes). It disables interrupts, turns VSync sound on, and may
        /// restore the state left by StopBGMusicVSync before it re-enables interrupts and returns.
        /// </summary>
        public static void StartBGMusicVSync(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint ptr2 = sp - 8u;
            Memory.Write32(ptr2, ctx.R4);
            Memory.Write32(ptr2 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr2, 2);
            ctx.R13 = sp - 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800C9D3u;
            DisableInterrupts(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800C9D2u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R4 keeps the low byte of DisableInterrupts' result. C becomes bit 23 of the shifted
            // value, the last bit shifted out by the right shift.
            ctx.R0 = ctx.R0 << 24;
            uint val2 = ctx.R0 >> 24;
            ctx.N = (int)val2 < 0;
            ctx.Z = val2 == 0u;
            ctx.C = (ctx.R0 & 0x00800000u) != 0u;
            ctx.R4 = val2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800C9DBu;
            m4aSoundVSyncOn(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800C9DAu)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 0x0202D690u;
            // The guard matches the stop path: a nonzero halfword at 0x0202D690 skips all
            // restoring.
            ctx.R0 = Halfword(ctx.R0, 0xD11FD11Fu);
            uint val5 = ctx.R0;
            ctx.Z = val5 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 2, 1);
                ctx.R2 = 0x0202D68Au;
                ctx.R1 = Halfword(ctx.R2, 0x42814281u);
                ctx.R0 = 999u;
                // Only Z is updated here; N, C and V keep their earlier values.
                uint v = ctx.R1 - ctx.R0;
                ctx.Z = v == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R1 = 0x0202D688u;
                    ctx.R0 = Halfword(ctx.R1, 0xD116D116u);
                    uint v1 = ctx.R0 - 4u;
                    ctx.Z = v1 == 0u;
                    // Only state 4, as set by StopBGMusicVSync, goes on; any other value leaves
                    // the state alone.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                        ctx.R0 = 1u;
                        // The state becomes 1 before the saved byte is checked, so it ends at 1 on
                        // both paths.
                        Memory.Write16(ctx.R1, (ushort)ctx.R0);
                        ctx.R0 = 0x0202D694u;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD00DD00Du);
                        uint val13 = ctx.R0;
                        uint val14 = 0u;
                        uint v2 = val13 - val14;
                        ctx.N = (int)v2 < 0;
                        ctx.Z = v2 == 0u;
                        ctx.C = val13 >= val14;
                        ctx.V = (int)((val13 ^ val14) & (val13 ^ v2)) < 0;
                        // Worked case: the stop path saw state 2 and stored 0, so this path calls
                        // m4aMPlayContinue. It saw state 1 and stored 1, so m4aSongNumStart runs
                        // with the halfword at 0x0202D68A.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            ctx.R0 = 0x020008F0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0800CA23u;
                            m4aMPlayContinue(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0800CA22u)) return;
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                            ctx.R0 = Halfword(ctx.R2, 0xFAD1FAD1u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0800CA07u;
                            m4aSongNumStart(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0800CA06u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint val15 = ctx.R4;
            uint val16 = 0u;
            uint v3 = val15 - val16;
            ctx.N = (int)v3 < 0;
            ctx.Z = v3 == 0u;
            ctx.C = val15 >= val16;
            ctx.V = (int)((val15 ^ val16) & (val15 ^ v3)) < 0;
            // A zero R4 skips EnableInterrupts, mirroring the R5 test in the stop path.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800CA2Bu;
                EnableInterrupts(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800CA2Au)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t0 = ctx.R13;
            uint ptr5 = t0;
            // Pops R4, then pops the return address into R0, so R0 does not carry a result out.
            ctx.R4 = Memory.Read32(ptr5, 0x47004700u);
            ctx.R13 = t0 + 4u;
            uint t1 = ctx.R13;
            uint ptr6 = t1;
            ctx.R0 = Memory.Read32(ptr6, 0x08F008F0u);
            ctx.R13 = t1 + 4u;
            uint rval0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(rval0, (rval0 & 1u) != 0u);
            if ((rval0 & ~1u) != ra) {
                // The self-range here runs from 0x0800C9CE up to 0x0800CA33; a target in it throws
                // JumpError instead of jumping.
                if ((rval0 & ~1u) - 0x0800C9CEu < 0x00000066u) throw JumpError("StartBGMusicVSync", 0x0800CA2Eu, rval0);
                IndirectJump(ctx, rval0);
            }
        }
        
        /// <summary>
        /// Returns straight away after charging one fetch and letting due events run. It jumps
        /// indirectly only if R14 no longer matches its entry value after HandleEvents.
        /// </summary>
        public static void nullsub_179(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint rval0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(rval0, (rval0 & 1u) != 0u);
            if ((rval0 & ~1u) != ra) IndirectJump(ctx, rval0);
        }
        
        /// <summary>
        /// Returns 1 in R0 in three cases: IsBGSong is nonzero and GetMusicPlayerIndex gives 0;
        /// IsFanfare is nonzero and it gives exactly 1; or IsSoundEffect is nonzero and it gives
        /// more than 1. Otherwise it returns 0. R4 holds the input across every call.
        /// </summary>
        public static void IsValidSong(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint ptr2 = sp - 8u;
            Memory.Write32(ptr2, ctx.R4);
            Memory.Write32(ptr2 + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr2, 2);
            ctx.R13 = sp - 8u;
            // This copies R0 into R4 with a flag-setting add of 0; adding zero can set neither C
            // nor V.
            uint val2 = ctx.R0;
            uint val3 = 0u;
            uint v = val2 + val3;
            ctx.N = (int)v < 0;
            ctx.Z = v == 0u;
            ctx.C = v < val2;
            ctx.V = (int)((val2 ^ v) & (val3 ^ v)) < 0;
            ctx.R4 = v;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800CA41u;
            IsBGSong(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800CA40u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of each predicate's result counts, since the shift by 24 drops the
            // rest.
            ctx.R0 = ctx.R0 << 24;
            uint val4 = ctx.R0;
            uint val5 = 0u;
            uint v2 = val4 - val5;
            ctx.Z = v2 == 0u;
            ctx.V = (int)((val4 ^ val5) & (val4 ^ v2)) < 0;
            bool resolved = false;
            bool valid = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The low 16 bits of the input are passed to GetMusicPlayerIndex.
                ctx.R0 = ctx.R4 << 16;
                uint val7 = ctx.R0 >> 16;
                ctx.N = (int)val7 < 0;
                ctx.Z = val7 == 0u;
                ctx.C = (ctx.R0 & 0x00008000u) != 0u;
                ctx.R0 = val7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800CA4Fu;
                GetMusicPlayerIndex(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800CA4Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 16;
                uint val9 = ctx.R0;
                uint val10 = 0u;
                uint v3 = val9 - val10;
                ctx.Z = v3 == 0u;
                ctx.C = val9 >= val10;
                ctx.V = (int)((val9 ^ val10) & (val9 ^ v3)) < 0;
                // resolved is set only here, after a zero halfword result. When IsBGSong gives
                // nonzero but the value here is nonzero, control still falls through to the
                // fanfare test.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resolved = true;
                    valid = true;
                }
            }
            if (!resolved) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint val11 = ctx.R4;
                uint val12 = 0u;
                uint v4 = val11 + val12;
                ctx.N = (int)v4 < 0;
                ctx.Z = v4 == 0u;
                ctx.C = v4 < val11;
                ctx.V = (int)((val11 ^ v4) & (val12 ^ v4)) < 0;
                ctx.R0 = v4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0800CA5Bu;
                IsFanfare(ctx);
                if (IsUnwinding && !TryResumeAt(0x0800CA5Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint val13 = ctx.R0;
                uint val14 = 0u;
                uint v5 = val13 - val14;
                ctx.Z = v5 == 0u;
                ctx.V = (int)((val13 ^ val14) & (val13 ^ v5)) < 0;
                // A zero IsFanfare result moves on to the sound-effect test; a nonzero result
                // takes the else branch at the bottom.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint val20 = ctx.R4;
                    uint val21 = 0u;
                    uint v7 = val20 + val21;
                    ctx.N = (int)v7 < 0;
                    ctx.Z = v7 == 0u;
                    ctx.C = v7 < val20;
                    ctx.V = (int)((val20 ^ v7) & (val21 ^ v7)) < 0;
                    ctx.R0 = v7;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800CA7Bu;
                    IsSoundEffect(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0800CA7Au)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint val22 = ctx.R0;
                    uint val23 = 0u;
                    uint v8 = val22 - val23;
                    ctx.Z = v8 == 0u;
                    ctx.C = val22 >= val23;
                    ctx.V = (int)((val22 ^ val23) & (val22 ^ v8)) < 0;
                    // A zero IsSoundEffect result leaves valid false, giving 0.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4 << 16;
                        uint val24 = ctx.R0 >> 16;
                        ctx.N = (int)val24 < 0;
                        ctx.Z = val24 == 0u;
                        ctx.C = (ctx.R0 & 0x00008000u) != 0u;
                        ctx.R0 = val24;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0800CA89u;
                        GetMusicPlayerIndex(ctx);
                        if (IsUnwinding && !TryResumeAt(0x0800CA88u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        uint val25 = ctx.R0;
                        uint val26 = 1u;
                        uint v9 = val25 - val26;
                        ctx.Z = v9 == 0u;
                        ctx.C = val25 >= val26;
                        ctx.V = (int)((val25 ^ val26) & (val25 ^ v9)) < 0;
                        // C && !Z means the low halfword is above 1. For example, 2 gives valid,
                        // while 0 or 1 does not.
                        if (ctx.C && !ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            valid = true;
                        }
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4 << 16;
                    uint val16 = ctx.R0 >> 16;
                    ctx.N = (int)val16 < 0;
                    ctx.Z = val16 == 0u;
                    ctx.C = (ctx.R0 & 0x00008000u) != 0u;
                    ctx.R0 = val16;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0800CA69u;
                    GetMusicPlayerIndex(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0800CA68u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    ctx.R0 = ctx.R0 >> 16;
                    uint val18 = ctx.R0;
                    uint val19 = 1u;
                    uint v6 = val18 - val19;
                    ctx.Z = v6 == 0u;
                    ctx.C = val18 >= val19;
                    ctx.V = (int)((val18 ^ val19) & (val18 ^ v6)) < 0;
                    // For a fanfare, only a value of exactly 1 makes it valid; 0 or 2 gives 0.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        valid = true;
                    }
                }
            }
            if (valid) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The true path runs the event check again before it writes 1 to R0.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                uint one = 1u;
                ctx.N = (int)one < 0;
                ctx.Z = one == 0u;
                ctx.R0 = one;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint zero = 0u;
                ctx.N = (int)zero < 0;
                ctx.Z = zero == 0u;
                ctx.R0 = zero;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t0 = ctx.R13;
            uint ptr9 = t0;
            // Pops R4, then pops the return address into R1, so the 0 or 1 in R0 reaches the
            // caller.
            ctx.R4 = Memory.Read32(ptr9, 0x47084708u);
            ctx.R13 = t0 + 4u;
            uint t1 = ctx.R13;
            uint ptr10 = t1;
            ctx.R1 = Memory.Read32(ptr10, 0x47704770u);
            ctx.R13 = t1 + 4u;
            uint rval10 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(rval10, (rval10 & 1u) != 0u);
            if ((rval10 & ~1u) != ra) {
                // The self-range here runs from 0x0800CA3A up to 0x0800CA97; a target in it throws
                // JumpError instead of jumping.
                if ((rval10 & ~1u) - 0x0800CA3Au < 0x0000005Eu) throw JumpError("IsValidSong", 0x0800CA96u, rval10);
                IndirectJump(ctx, rval10);
            }
        }
        
        /// <summary>
        /// Like nullsub_179, it charges one fetch, handles due events and returns through R14. It
        /// jumps only when R14 has changed from its entry value.
        /// </summary>
        public static void nullsub_19(RecompContext ctx) {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            uint rval0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(rval0, (rval0 & 1u) != 0u);
            if ((rval0 & ~1u) != ra) IndirectJump(ctx, rval0);
        }
    }
}
