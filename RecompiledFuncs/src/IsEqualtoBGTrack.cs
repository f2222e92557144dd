/*
 * Each method here emulates one guest routine on a RecompContext register file: it charges cycles
 * to the Scheduler, runs pending events once the cycle count reaches the next event, and keeps the
 * guest stack in emulated Memory through R13. Routines that call others push R14 (and R4 where it
 * must survive the call), set R14 to a resume address with bit 0 set, call another Funcs method,
 * and stop early when an unwind in progress cannot resume there. Most routines here take 16-bit
 * arguments, zero-extend them, and pass them to the PlayFanfareSE, StopFanfareSE, FadeOutFanfareSE
 * and IsFanfareSEPlaying routines. Every routine ends the same way: the popped or linked target is
 * compared with the entry R14, and a mismatch is dispatched through IndirectJump, or raised as
 * JumpError when it lands inside the routine's own address window.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 or 0 in R0 by comparing the low 16 bits of R0 with the value GetCurrentBGSong
        /// leaves in R0. For any argument except 0x3E7 the result is 1 only when the two are equal.
        /// For 0x3E7 the result is 1 whenever the current song is not 0x3E7. So with current 5,
        /// argument 5 gives 1, argument 0x3E7 gives 1, and argument 6 gives 0.
        /// </summary>
        public static void IsEqualtoBGTrack(RecompContext ctx) {
            // Bit 0 is cleared so the popped target can be compared with the entry link as a plain
            // address at the end.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Events are checked only once, at entry, after the prologue fetch cost has been
            // charged.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            // R4 and R14 are pushed as an 8-byte frame: R4 at the lower word and R14 above it,
            // matching the two pops at the end.
            uint frame = sp - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            // The two stores are consecutive, so the cycles that CPUTiming.SequentialSaving
            // reports for them are taken back from the total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            // Shifting left then right by 16 zero-extends the argument. C takes bit 15, the last
            // bit moved out by the right shift.
            ctx.R0 <<= 16;
            uint track = ctx.R0 >> 16;
            ctx.N = (int)track < 0; ctx.Z = track == 0; ctx.C = (ctx.R0 & 0x8000u) != 0;
            // The argument is held in R4 because the callee may overwrite R0 to R3. R4's caller
            // value was saved in the frame and is restored before returning.
            ctx.R4 = track;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link is set to the resume address plus 1, while TryResumeAt receives the same
            // address without bit 0.
            ctx.R14 = 0x0801194Bu;
            Funcs.GetCurrentBGSong(ctx);
            // During an unwind the routine returns right away unless execution can resume at the
            // instruction after the call.
            if (IsUnwinding && !TryResumeAt(0x0801194Au)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // The song number returned in R0 is cut to 16 bits, so a result of 0x12345 is compared
            // as 0x2345.
            ctx.R0 <<= 16;
            ctx.R1 = ctx.R0 >> 16;
            ctx.R0 = 0x3E7u;
            // Only Z is updated here. It selects the special path when the argument is exactly
            // 0x3E7.
            ctx.Z = ctx.R4 - ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R0 starts at 0 and becomes 1 only when the current song equals the argument.
                ctx.R0 = 0;
                uint current = ctx.R1;
                uint wanted = ctx.R4;
                uint difference = current - wanted;
                // All four flags are computed as for a full subtraction, though only Z chooses the
                // branch.
                ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.C = current >= wanted; ctx.V = (int)((current ^ wanted) & (current ^ difference)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint one = 1;
                    ctx.N = (int)one < 0; ctx.Z = one == 0;
                    ctx.R0 = one;
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // XOR with 0x3E7 leaves zero only when the current song is 0x3E7. For 5, the
                // result is 0x3E2.
                ctx.R1 = ctx.R1 ^ ctx.R4;
                uint value = ctx.R1;
                uint zero = 0;
                // For any nonzero x, either x or its negation has bit 31 set. Negate-then-OR
                // therefore gives bit 31 set exactly when x is nonzero: 0x3E2 gives 1, and 0 gives
                // 0.
                uint negated = zero - value;
                ctx.V = (int)((zero ^ value) & (zero ^ negated)) < 0;
                ctx.R0 = negated;
                ctx.R0 = ctx.R0 | ctx.R1;
                uint shifted = ctx.R0 >> 31;
                // C takes bit 30 of the OR result, the last bit a 31-place right shift moves out.
                ctx.N = (int)shifted < 0; ctx.Z = shifted == 0; ctx.C = (ctx.R0 & 0x40000000u) != 0;
                ctx.R0 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R4 is popped first, then the saved link is popped into R1, so the 0 or 1 result in
            // R0 is not overwritten.
            ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
            ctx.R13 += 4;
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A target equal to the entry link means a normal return to the C# caller, and nothing
            // more is done.
            if ((target & ~1u) != returnAddress) {
                // The unsigned subtraction wraps below 0x08011942, so only targets from 0x08011942
                // up to 0x08011971 throw. That window holds this routine's own resume addresses.
                if ((target & ~1u) - 0x08011942u < 0x30u) {
                    throw JumpError("IsEqualtoBGTrack", 0x08011970u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Zero-extends R0 and R1 to 16 bits each and passes them unchanged to PlayFanfareSE,
        /// pushing only the link because no register has to survive the call.
        /// </summary>
        public static void PlaySoundWithVolume(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            // R0 is zero-extended without flag updates. R1 is extended by the next two lines with
            // N, Z and C set from the shift.
            ctx.R0 <<= 16; ctx.R0 >>= 16;
            ctx.R1 <<= 16;
            uint volume = ctx.R1 >> 16;
            ctx.N = (int)volume < 0; ctx.Z = volume == 0; ctx.C = (ctx.R1 & 0x8000u) != 0;
            ctx.R1 = volume;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011983u;
            Funcs.PlayFanfareSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011982u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The popped link goes into R0, so whatever PlayFanfareSE left in R0 is not kept as a
            // result.
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                // The JumpError window here is 0x10 bytes from 0x08011976 and includes the resume
                // address 0x08011982.
                if ((target & ~1u) - 0x08011976u < 0x10u) {
                    throw JumpError("PlaySoundWithVolume", 0x08011984u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Like PlaySoundWithVolume, but R1 is always the fixed value 0x100 instead of a caller
        /// argument.
        /// </summary>
        public static void PlaySound(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R0 <<= 16; ctx.R0 >>= 16;
            ctx.R1 = 0x80u;
            // 0x80 shifted left by one gives 0x100. C takes bit 31 of 0x80, which is clear.
            uint volume = ctx.R1 << 1;
            ctx.N = (int)volume < 0; ctx.Z = volume == 0; ctx.C = (ctx.R1 & 0x80000000u) != 0;
            ctx.R1 = volume;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011997u;
            Funcs.PlayFanfareSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011996u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x0801198Au < 0x10u) {
                    throw JumpError("PlaySound", 0x08011998u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Zero-extends the sound number in R0 to 16 bits and calls StopFanfareSE with it, using
        /// the same single-word frame as PlaySound.
        /// </summary>
        public static void StopSound(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R0 <<= 16;
            uint sound = ctx.R0 >> 16;
            ctx.N = (int)sound < 0; ctx.Z = sound == 0; ctx.C = (ctx.R0 & 0x8000u) != 0;
            ctx.R0 = sound;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080119A7u;
            // R1 is not set here, so StopFanfareSE sees whatever the caller left in R1.
            Funcs.StopFanfareSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x080119A6u)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x0801199Eu < 0xCu) {
                    throw JumpError("StopSound", 0x080119A8u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Passes a 16-bit value in R0 and a 16-bit speed in R1 to FadeOutFanfareSE. Both are
        /// zero-extended first.
        /// </summary>
        public static void FadeOutSound(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R0 <<= 16; ctx.R0 >>= 16;
            ctx.R1 <<= 16;
            uint speed = ctx.R1 >> 16;
            ctx.N = (int)speed < 0; ctx.Z = speed == 0; ctx.C = (ctx.R1 & 0x8000u) != 0;
            ctx.R1 = speed;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080119BBu;
            Funcs.FadeOutFanfareSE(ctx);
            if (IsUnwinding && !TryResumeAt(0x080119BAu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x080119AEu < 0x10u) {
                    throw JumpError("FadeOutSound", 0x080119BCu, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Zero-extends the sound number, asks IsFanfareSEPlaying, and returns that answer cut to
        /// its low byte in R0.
        /// </summary>
        public static void IsSoundPlaying(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R0 <<= 16;
            uint sound = ctx.R0 >> 16;
            ctx.N = (int)sound < 0; ctx.Z = sound == 0; ctx.C = (ctx.R0 & 0x8000u) != 0;
            ctx.R0 = sound;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080119CBu;
            Funcs.IsFanfareSEPlaying(ctx);
            if (IsUnwinding && !TryResumeAt(0x080119CAu)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Only the low 8 bits of the answer are kept, so 0x1FF becomes 0xFF and 0x100 becomes
            // 0.
            ctx.R0 <<= 24;
            uint playing = ctx.R0 >> 24;
            ctx.N = (int)playing < 0; ctx.Z = playing == 0; ctx.C = (ctx.R0 & 0x800000u) != 0;
            ctx.R0 = playing;
            // The link is popped into R1 rather than R0 so the byte result survives the return.
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x080119C2u < 0x10u) {
                    throw JumpError("IsSoundPlaying", 0x080119D0u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Plays the sound whose number comes from a halfword table indexed by R0, then sets the
        /// halfword at 0x0202DE20 to 4. Nothing is played while that halfword is greater than zero.
        /// </summary>
        public static void PlayMenuSoundEffect(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            // The index is moved to R2 before R0 is reused for the loaded halfword.
            ctx.R2 = ctx.R0;
            // R4 keeps the address across the PlayFanfareSE call, so the 4 can be stored there
            // afterwards. That is why R4 is pushed.
            ctx.R4 = 0x0202DE20u;
            ctx.R1 = 0u;
            // The halfword is read sign-extended, so 0xFFFF counts as -1 and allows playback like
            // 0.
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0xDC09DC09u);
            uint cooldown = ctx.R0;
            uint zero = 0;
            uint difference = cooldown - zero;
            ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.C = cooldown >= zero; ctx.V = (int)((cooldown ^ zero) & (cooldown ^ difference)) < 0;
            // Not zero with N equal to V means a signed value greater than zero. A value of 2
            // skips playback, while 0 or -1 takes the else branch.
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R1 = 0x080D4144u;
                // Each table entry is two bytes: index 3 reads the halfword at 0x080D4144 + 6 =
                // 0x080D414A.
                ctx.R0 = ctx.R2 << 1;
                uint offset = ctx.R0;
                uint table = ctx.R1;
                uint entry = offset + table;
                ctx.V = (int)((offset ^ entry) & (table ^ entry)) < 0;
                ctx.R0 = entry;
                // The sound number read from the table is zero-extended to 32 bits.
                ctx.R0 = Halfword(ctx.R0, 0x00490049u);
                ctx.R1 = 0x80u;
                uint volume = ctx.R1 << 1;
                ctx.N = (int)volume < 0; ctx.Z = volume == 0; ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 = volume;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080119F3u;
                Funcs.PlayFanfareSE(ctx);
                if (IsUnwinding && !TryResumeAt(0x080119F2u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The 4 is written only after PlayFanfareSE returns and only when a sound was
                // requested. This code does nothing else with the halfword.
                uint newCooldown = 4;
                ctx.N = (int)newCooldown < 0; ctx.Z = newCooldown == 0;
                ctx.R0 = newCooldown;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R4 is restored from the frame before the link is popped into R0. This undoes the
            // push done at entry.
            ctx.R4 = Memory.Read32(ctx.R13, 0x47004700u);
            ctx.R13 += 4;
            ctx.R0 = Memory.Read32(ctx.R13, 0xDE20DE20u);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                // Targets from 0x080119D6 up to 0x08011A03 raise JumpError, a window that covers
                // the resume address 0x080119F2.
                if ((target & ~1u) - 0x080119D6u < 0x2Eu) {
                    throw JumpError("PlayMenuSoundEffect", 0x080119FAu, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Uses the halfword at 0x0202DE22 the same way PlayMenuSoundEffect uses 0x0202DE20. When
        /// it is not above zero, the routine stores 3 there and plays sound 0x131 with R1 set to
        /// 0x100.
        /// </summary>
        public static void PlayDialogueTextSound(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            ctx.R1 = 0x0202DE22u;
            ctx.R2 = 0u;
            // The read is signed, so a negative value also allows playback.
            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xDC06DC06u);
            uint cooldown = ctx.R0;
            uint zero = 0;
            uint difference = cooldown - zero;
            ctx.N = (int)difference < 0; ctx.Z = difference == 0; ctx.C = cooldown >= zero; ctx.V = (int)((cooldown ^ zero) & (cooldown ^ difference)) < 0;
            if (!ctx.Z && (ctx.N == ctx.V)) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                ctx.R0 = 3u;
                // The store must happen before R1 is reused for the volume, because R1 still holds
                // the halfword's address at this point.
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 0x131u;
                ctx.R1 = 0x80u;
                uint volume = ctx.R1 << 1;
                ctx.N = (int)volume < 0; ctx.Z = volume == 0; ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 = volume;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08011A1Fu;
                Funcs.PlayFanfareSE(ctx);
                if (IsUnwinding && !TryResumeAt(0x08011A1Eu)) {
                    return;
                }
            }
            // Both branches join here, so the skipped path returns with the loaded halfword still
            // in R0 until the link pop overwrites it.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x08011A06u < 0x26u) {
                    throw JumpError("PlayDialogueTextSound", 0x08011A20u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Stores all 32 bits of R0 at 0x0202DE1C and returns through R14 directly, with no stack
        /// frame because it makes no calls.
        /// </summary>
        public static void sub_8011A2C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            ctx.R1 = 0x0202DE1Cu;
            Memory.Write32(ctx.R1, ctx.R0);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                // The JumpError window is 0xA bytes from 0x08011A2E.
                if ((target & ~1u) - 0x08011A2Eu < 0xAu) {
                    throw JumpError("sub_8011A2C", 0x08011A30u, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls nullsub_26, 27, 29, 30, 31, 32 and 28 in that order, each with its own resume
        /// address, then stores 1 at 0x0203B14C. An unwind that cannot resume stops the sequence
        /// before the store.
        /// </summary>
        public static void NDS_DebugInit(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011A3Fu;
            Funcs.nullsub_26(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011A3Eu)) {
                return;
            }
            // Each step between calls charges a two-instruction fetch plus the one-instruction
            // fetch for the next call.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011A43u;
            Funcs.nullsub_27(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011A42u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011A47u;
            Funcs.nullsub_29(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011A46u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011A4Bu;
            Funcs.nullsub_30(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011A4Au)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011A4Fu;
            Funcs.nullsub_31(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011A4Eu)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011A53u;
            Funcs.nullsub_32(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011A52u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08011A57u;
            Funcs.nullsub_28(ctx);
            if (IsUnwinding && !TryResumeAt(0x08011A56u)) {
                return;
            }
            // The final block costs two extra cycles for the store and pop on top of its fetches.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 1, 1);
            ctx.R1 = 0x0203B14Cu;
            uint enabled = 1;
            ctx.N = (int)enabled < 0; ctx.Z = enabled == 0;
            ctx.R0 = enabled;
            // The word is written only after every call in the sequence has returned normally.
            Memory.Write32(ctx.R1, ctx.R0);
            // The link is popped straight into R0, leaving the stored 1 only in memory.
            ctx.R0 = Memory.Read32(ctx.R13, 0xB14CB14Cu);
            ctx.R13 += 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) - 0x08011A3Au < 0x2Au) {
                    throw JumpError("NDS_DebugInit", 0x08011A5Eu, target);
                }
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Charges a one-instruction fetch, checks events, and returns through R14.
        /// </summary>
        public static void nullsub_25(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // Unlike the other routines, a mismatched target here goes straight to IndirectJump
            // with no JumpError window check.
            if ((target & ~1u) != returnAddress) {
                IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Same steps as nullsub_25: one fetch, an event check, and a return through the link. It
        /// is the first routine NDS_DebugInit calls.
        /// </summary>
        public static void nullsub_26(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                HandleEvents(ctx);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                IndirectJump(ctx, target);
            }
        }

    }
}
