/*
 * Six routines work on a RecompContext that holds a 32-bit register file (R0 argument and result,
 * R13 stack pointer, R14 link) and condition flags N, Z, C and V, and they read and write emulated
 * memory through Memory and Loads. Each one takes a base pointer stored as a word at 0x203B498. It
 * then tests or sets one bit in a flag array reached from that base, or it scans a table at
 * 0x0810AD0C of 4-byte entries keyed by a signed halfword and reads or writes one byte per entry.
 * Every step adds its cost to Scheduler.Cycles, and Recomp.HandleEvents services pending events
 * once the count reaches Scheduler.NextEvent, both on entry and at each loop head. Each routine
 * pushes R14 on entry and pops it at the end as a jump target: a target equal to the saved return
 * address returns to the C# caller, a target inside a fixed address window throws, and any other
 * target goes to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns in R0 the state of a bit chosen by the low byte of R0: 0 when that byte is above
        /// 63, otherwise 1 if the bit is set and 0 if it is clear. The byte selects word
        /// byte&gt;&gt;5 starting at base+60 and bit byte&amp;31, so 40 reads the word at base+64
        /// with mask 0x100.
        /// </summary>
        public static void GetCutsceneFlag(RecompContext ctx)
        {
            // Bit 0 of the link register is cleared so the later comparison with the popped target
            // ignores that bit.
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += (0 + CPUTiming.ROMFetch(3, 1, 1, 0, 0));
            // The check comes after the entry cost is charged, so an event that falls due during
            // the prologue is handled before any register changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R14. The pop at the end reads it back as the jump target, so the push and
                // the pop must stay balanced.
                uint spAddr = ctx.R13;
                Memory.Write32(spAddr - 4, ctx.R14);
                ctx.R13 = spAddr - 4;
            }

            // R1 keeps the byte in bits 24-31 for the later >>29 index, and R3 holds the byte
            // zero-extended.
            ctx.R1 = ctx.R0 << 24;
            ctx.R3 = ctx.R1 >> 24;
            {
                // Unsigned compare with 63. Only C and Z are needed by the branch.
                uint tmpLhs = ctx.R3;
                uint tmpRhs = 0x3Fu;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpLhs >= tmpRhs;
                ctx.V = (((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpRes)) & 0x80000000u) != 0;
            }

            // Not-carry or zero means R3 <= 63 unsigned, so the lookup goes ahead; 64 and above
            // return 0 at once.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0)) + (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                ctx.R0 = 0u;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                goto L0;
            }

            Scheduler.Cycles += (4 + CPUTiming.ROMFetch(9, 1, 2, 2, 2));
            ctx.R0 = 0x203B498;
            ctx.R2 = Loads.Word(ctx.R0, 0x00800080);
            // These are the top three bits of the byte. Since the byte is at most 63 here, the
            // result is 0 or 1 and picks one of two words.
            ctx.R0 = ctx.R1 >> 29;
            ctx.R0 = ctx.R0 << 2;
            // The flag words start 60 bytes past the base, and adding index*4 selects the word.
            ctx.R2 = ctx.R2 + 60u;
            {
                uint tmpA = ctx.R2;
                uint tmpB = ctx.R0;
                uint tmpRes = tmpA + tmpB;
                ctx.C = tmpRes < tmpA;
                ctx.R2 = tmpRes;
            }
            ctx.R0 = 31u;
            ctx.R0 = ctx.R0 & ctx.R3;
            ctx.R1 = 1u;
            // Builds a mask with the single bit byte&31 set.
            ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
            ctx.R0 = Loads.Word(ctx.R2, 0x28000100);
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint tmpLhs = ctx.R0;
                uint tmpRhs = 0u;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.N = ((int)tmpRes) < 0;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpLhs >= tmpRhs;
                ctx.V = (((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpRes)) & 0x80000000u) != 0;
            }

            // When the masked word is zero, R0 already holds 0, so only the nonzero path has to
            // write 1.
            if (ctx.Z)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                ctx.R0 = 1u;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
            }
        L0: ;
            // L0 is the shared exit for both the out-of-range return and the normal lookup.
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));


            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // The pushed R14 comes back in R1, which leaves R0 holding the result.
                ctx.R1 = Memory.Read32(tmpAddr, 0xB498B498);
                ctx.R13 = spAddr + 4;
            }
            {
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the saved return address is a plain return to the caller, and
                // nothing more is done.
                if ((target & ~1u) != returnAddr)
                {
                    // The unsigned subtraction wraps addresses below 0x08098102 to large values,
                    // so this single compare tests 0x08098102 <= target < 0x08098134. Such targets
                    // throw a JumpError instead of being dispatched.
                    if ((target & ~1u) - 0x08098102 < 50)
                    {
                        throw Recomp.JumpError(nameof(GetCutsceneFlag), 0x0809812E, target);
                    }
                    // Any other target goes to the generic dispatcher, which continues execution
                    // there.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Returns 1 in R0 if a bit indexed by the sign-extended low halfword of R0 is set, and 0
        /// otherwise. Index n selects word n/32 (signed division toward zero) starting 4 bytes past
        /// the base, and bit n - 32*(n/32); for example, 70 reads the word at base+12 with mask
        /// 0x40.
        /// </summary>
        public static void GetMonSeenFlag(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint spAddr = ctx.R13;
                Memory.Write32(spAddr - 4, ctx.R14);
                ctx.R13 = spAddr - 4;
            }

            ctx.R0 = ctx.R0 << 16;
            // The arithmetic shift sign-extends the halfword, and R3 keeps it for computing the
            // remainder.
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R3 = ctx.R1;
            ctx.R0 = 0x203B498;
            // R2 is the base pointer for the flag words.
            ctx.R2 = Loads.Word(ctx.R0, 0x29002900);
            ctx.R0 = ctx.R1;
            {
                uint tmpLhs = ctx.R1;
                uint tmpRhs = 0u;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.N = ((int)tmpRes) < 0;
                ctx.V = (((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpRes)) & 0x80000000u) != 0;
            }

            // N == V after comparing with 0 means the value is non-negative.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                // Adding 31 before the arithmetic shift makes the division round toward zero for
                // negative values: -1 gives (-1+31)>>5 = 0 instead of -1.
                ctx.R0 = ctx.R0 + 31u;
            }
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(11, 0, 1, 1, 1));
            ctx.R0 = (uint)((int)ctx.R0 >> 5);
            ctx.R1 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 4u;
            // R2 becomes base + 4 + 4*quotient, the address of the word that holds the bit.
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R0 = ctx.R0 << 5;
            // Computes the remainder n - 32*(n/32); for 70 this is 70 - 64 = 6.
            ctx.R0 = ctx.R3 - ctx.R0;
            ctx.R0 = ctx.R0 << 16;
            {
                // Sign-extends the remainder's low halfword. C takes bit 15 of the pre-shift
                // value, but the compare below resets it before any branch reads it.
                uint result = (uint)((int)ctx.R0 >> 16);
                ctx.C = (ctx.R0 & (1u << 15)) != 0;
                ctx.R0 = result;
            }
            ctx.R1 = 1u;
            ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
            ctx.R0 = Loads.Word(ctx.R2, 0x28000100);
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint tmpLhs = ctx.R0;
                uint tmpRhs = 0u;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.N = ((int)tmpRes) < 0;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpLhs >= tmpRhs;
                ctx.V = (((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpRes)) & 0x80000000u) != 0;
            }

            // A zero mask result leaves R0 at 0, and a nonzero result is normalized to 1.
            if (ctx.Z)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                ctx.R0 = 1u;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));


            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // The return target is popped into R1 so the result stays in R0.
                ctx.R1 = Memory.Read32(tmpAddr, 0);
                ctx.R13 = spAddr + 4;
            }
            {
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddr)
                {
                    if ((target & ~1u) - 0x08098136 < 58)
                    {
                        throw Recomp.JumpError(nameof(GetMonSeenFlag), 0x08098168, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Sets a bit indexed by the full 32-bit R0 in flag words that start 0x54 bytes past the
        /// base. It uses the same signed divide-by-32 split into word and bit as GetMonSeenFlag, so
        /// 33 ORs mask 0x2 into the word at base+0x58. The read-modify-write leaves the other bits
        /// of that word unchanged.
        /// </summary>
        public static void SetTutorialFlag(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint spAddr = ctx.R13;
                Memory.Write32(spAddr - 4, ctx.R14);
                ctx.R13 = spAddr - 4;
            }

            // R3 keeps the index for the remainder step after R0 is reused.
            ctx.R3 = ctx.R0;
            ctx.R0 = 0x203B498;
            ctx.R2 = Loads.Word(ctx.R0, 0x2B002B00);
            ctx.R0 = ctx.R3;
            {
                uint tmpLhs = ctx.R3;
                uint tmpRhs = 0u;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.N = ((int)tmpRes) < 0;
                ctx.V = (((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpRes)) & 0x80000000u) != 0;
            }

            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                // Biasing negative indices by 31 makes the shift divide toward zero.
                ctx.R0 = ctx.R0 + 31u;
            }
            Scheduler.Cycles += (3 + CPUTiming.ROMFetch(7, 1, 2, 2, 1));
            ctx.R0 = (uint)((int)ctx.R0 >> 5);
            ctx.R1 = ctx.R0 << 2;
            ctx.R2 = ctx.R2 + 0x54u;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R0 = ctx.R0 << 5;
            {
                uint tmpA = ctx.R3;
                uint tmpB = ctx.R0;
                // The remainder is 0..31 for non-negative indices. The carry is passed on to
                // LSLCarry, but no branch reads it.
                uint tmpRes = tmpA - tmpB;
                ctx.C = tmpA >= tmpB;
                ctx.V = (((tmpA ^ tmpB) & (tmpA ^ tmpRes)) & 0x80000000u) != 0;
                ctx.R0 = tmpRes;
            }
            ctx.R1 = 1u;
            {
                uint result = Shifter.LSL(ctx.R1, ctx.R0 & 255u);
                ctx.C = Shifter.LSLCarry(ctx.R1, ctx.R0 & 255u, ctx.C);
                ctx.R1 = result;
            }
            // Reads the current word so the OR below adds one bit without clearing any others.
            ctx.R0 = Loads.Word(ctx.R2, 0x60106010);
            {
                uint result = ctx.R0 | ctx.R1;
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
            }
            // Writes the updated word back to the address held in R2.
            Memory.Write32(ctx.R2, ctx.R0);


            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // The return target is popped into R0, so when the routine ends R0 holds that
                // target, not the flag word.
                ctx.R0 = Memory.Read32(tmpAddr, 0);
                ctx.R13 = spAddr + 4;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddr)
                {
                    if ((target & ~1u) - 0x08098172 < 46)
                    {
                        throw Recomp.JumpError(nameof(SetTutorialFlag), 0x08098198, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the bit for the index in R0 is set in the flag words at base+0x54.
        /// It returns 0 when the bit is clear or the index is greater than 30 (signed). For a
        /// non-negative index up to 30 the word is the first one and the mask is 1&lt;&lt;index, so
        /// 5 tests 0x20.
        /// </summary>
        public static void GetTutorialFlag(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += (0 + CPUTiming.ROMFetch(2, 1, 1, 0, 0));
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint spAddr = ctx.R13;
                Memory.Write32(spAddr - 4, ctx.R14);
                ctx.R13 = spAddr - 4;
            }

            ctx.R3 = ctx.R0;
            {
                uint tmpLhs = ctx.R3;
                uint tmpRhs = 0x1Eu;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.N = ((int)tmpRes) < 0;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpLhs >= tmpRhs;
                ctx.V = (((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpRes)) & 0x80000000u) != 0;
            }

            // Signed less-or-equal to 30 continues and larger indices return 0. Negative indices
            // also pass this check.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(2, 0, 0, 0, 0)) + (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                // Gives an early result of 0, with N and Z set the way a move-with-flags would set
                // them.
                ctx.R0 = 0u;
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
                goto L0;
            }
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1));
            ctx.R0 = 0x203B498;
            ctx.R2 = Loads.Word(ctx.R0, 0x2B002B00);
            ctx.R1 = ctx.R3;
            {
                uint tmpLhs = ctx.R3;
                uint tmpRhs = 0u;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.N = ((int)tmpRes) < 0;
                ctx.V = (((tmpLhs ^ tmpRhs) & (tmpLhs ^ tmpRes)) & 0x80000000u) != 0;
            }

            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                // Negative indices are biased by 31 so the shift divides toward zero, as in
                // SetTutorialFlag.
                ctx.R1 = ctx.R1 + 31u;
            }
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(9, 0, 1, 1, 1));
            ctx.R1 = (uint)((int)ctx.R1 >> 5);
            ctx.R0 = ctx.R1 << 2;
            ctx.R2 = ctx.R2 + 0x54u;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R1 = ctx.R1 << 5;
            {
                uint tmpA = ctx.R3;
                uint tmpB = ctx.R1;
                uint tmpRes = tmpA - tmpB;
                ctx.C = tmpA >= tmpB;
                ctx.R1 = tmpRes;
            }
            ctx.R0 = 1u;
            ctx.R0 = Shifter.LSL(ctx.R0, ctx.R1 & 255u);
            // R2 is reused to hold the loaded word, which discards the address.
            ctx.R2 = Loads.Word(ctx.R2, 0x2A002A00);
            ctx.R2 = ctx.R2 & ctx.R0;
            // This AND updates only Z, and the branch reads Z directly.
            ctx.Z = ctx.R2 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            }
            else
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
                // Normalizes any set bit to 1; a zero result already leaves R2 at 0.
                ctx.R2 = 1u;
            }
            Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
            {
                // Moves R2 into R0, with flags set as an add of zero would set them.
                uint tmpA = ctx.R2;
                uint tmpB = 0u;
                uint tmpRes = tmpA + tmpB;
                ctx.N = ((int)tmpRes) < 0;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpRes < tmpA;
                ctx.V = (((tmpA ^ tmpRes) & (tmpB ^ tmpRes)) & 0x80000000u) != 0;
                ctx.R0 = tmpRes;
            }
        L0: ;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));


            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // R1 carries the return target so R0 keeps the result.
                ctx.R1 = Memory.Read32(tmpAddr, 0xB498B498);
                ctx.R13 = spAddr + 4;
            }
            {
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddr)
                {
                    if ((target & ~1u) - 0x080981A2 < 58)
                    {
                        throw Recomp.JumpError(nameof(GetTutorialFlag), 0x080981D6, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Scans 12 table entries at 0x0810AD0C for the sign-extended low halfword of R0; each
        /// entry is 4 bytes with a signed halfword key at its start. On the first match at position
        /// i it returns the byte at base+0x58+i. If no entry matches, it returns 1.
        /// </summary>
        public static void IsExclusivePokemonUnlocked(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 3, 1, 1, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr - 0xc;
                Memory.Write32(tmpAddr, ctx.R4);
                Memory.Write32(tmpAddr + 4, ctx.R5);
                Memory.Write32(tmpAddr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr, 3);
                ctx.R13 = spAddr - 0xc;
            }

            ctx.R0 = ctx.R0 << 16;
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            // R1 is the entry position and R2 the entry address, and the two advance together.
            ctx.R1 = 0u;
            ctx.R4 = 0x203B498;
            ctx.R2 = 0x0810AD0C;
        L0: ;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
            // Events are checked at each loop head, so a full scan still yields to the scheduler.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R5 = 0u;
            // R5 is 0, so the address is just R2.
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R5, 0xD109D109);
            {
                uint tmpLhs = ctx.R0;
                uint tmpRhs = ctx.R3;
                uint tmpRes = tmpLhs - tmpRhs;
                // Only equality matters here, so only Z is computed.
                ctx.Z = tmpRes == 0;
            }

            if (!ctx.Z)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto L1;
            }
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2));
            // The base pointer is read afresh from 0x203B498 only after a match is found.
            ctx.R0 = Loads.Word(ctx.R4, 0x18401840);
            ctx.R0 = ctx.R0 + 0x58u;
            {
                uint tmpA = ctx.R0;
                uint tmpB = ctx.R1;
                uint tmpRes = tmpA + tmpB;
                ctx.N = ((int)tmpRes) < 0;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpRes < tmpA;
                ctx.V = (((tmpA ^ tmpRes) & (tmpB ^ tmpRes)) & 0x80000000u) != 0;
                ctx.R0 = tmpRes;
            }
            ctx.R0 = Memory.Read8(ctx.R0, 0);
            Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
            goto L2;
        L1: ;
            Scheduler.Cycles += (0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            // The next entry is 4 bytes further on, and the position increments with it.
            ctx.R2 = ctx.R2 + 4u;
            ctx.R1 = ctx.R1 + 1u;
            {
                uint tmpA = ctx.R1;
                uint tmpB = 0xBu;
                uint tmpRes = tmpA - tmpB;
                ctx.N = ((int)tmpRes) < 0;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpA >= tmpB;
                ctx.V = (((tmpA ^ tmpB) & (tmpA ^ tmpRes)) & 0x80000000u) != 0;
            }

            // The scan continues while the position is <= 11 (signed), so positions 0 through 11
            // are checked. Reaching 12 falls through to return 1.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto L0;
            }
            Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 0, 0, 0, 0));
            ctx.R0 = 1u;
            ctx.N = ((int)ctx.R0) < 0;
            ctx.Z = ctx.R0 == 0;
        L2: ;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));


            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // Restores R4 and R5, then pops the return target separately.
                ctx.R4 = Memory.Read32(tmpAddr, 0x47084708);
                ctx.R5 = Memory.Read32(tmpAddr + 4, 0x47084708);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr, 2);
                ctx.R13 = spAddr + 8;
            }

            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // The return target is popped into R1 so R0 keeps the result.
                ctx.R1 = Memory.Read32(tmpAddr, 0xB570B570);
                ctx.R13 = spAddr + 4;
            }
            {
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddr)
                {
                    if ((target & ~1u) - 0x080981DE < 54)
                    {
                        throw Recomp.JumpError(nameof(IsExclusivePokemonUnlocked), 0x08098212, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Walks the same 12-entry table as IsExclusivePokemonUnlocked. For every entry whose
        /// signed halfword key equals the sign-extended low halfword of R0, it writes byte 1 at
        /// base+0x58 plus that entry's position. It does not stop at the first match, so duplicate
        /// keys each mark their own byte.
        /// </summary>
        public static void UnlockExclusivePokemon(RecompContext ctx)
        {
            uint returnAddr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(4, 3, 2, 0, 2));
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint spAddr = ctx.R13;
                // Saves R4, R5, R6 and R14 in 16 bytes, because R4-R6 serve as working registers.
                uint tmpAddr = spAddr - 0x10;
                Memory.Write32(tmpAddr, ctx.R4);
                Memory.Write32(tmpAddr + 4, ctx.R5);
                Memory.Write32(tmpAddr + 8, ctx.R6);
                Memory.Write32(tmpAddr + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr, 4);
                ctx.R13 = spAddr - 0x10;
            }

            ctx.R0 = ctx.R0 << 16;
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = 0u;
            ctx.R5 = 0x203B498;
            // R4 holds the byte value written on each match.
            ctx.R4 = 1u;
            ctx.R2 = 0x0810AD0C;
        L0: ;
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1));
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R6 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 0xD103D103);
            {
                uint tmpLhs = ctx.R0;
                uint tmpRhs = ctx.R3;
                uint tmpRes = tmpLhs - tmpRhs;
                ctx.Z = tmpRes == 0;
            }

            if (!ctx.Z)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto L1;
            }
            Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1));
            // The base pointer is read afresh on each match.
            ctx.R0 = Loads.Word(ctx.R5, 0x18401840);
            ctx.R0 = ctx.R0 + 0x58u;
            ctx.R0 = ctx.R0 + ctx.R1;
            // Execution falls through to L1, so the scan continues after the write.
            Memory.Write8(ctx.R0, (byte)ctx.R4);
        L1: ;
            Scheduler.Cycles += (0 + CPUTiming.ROMFetch(4, 0, 0, 0, 0));
            ctx.R2 = ctx.R2 + 4u;
            ctx.R1 = ctx.R1 + 1u;
            {
                uint tmpA = ctx.R1;
                uint tmpB = 0xBu;
                uint tmpRes = tmpA - tmpB;
                ctx.N = ((int)tmpRes) < 0;
                ctx.Z = tmpRes == 0;
                ctx.C = tmpA >= tmpB;
                ctx.V = (((tmpA ^ tmpB) & (tmpA ^ tmpRes)) & 0x80000000u) != 0;
            }

            // Same bound as the lookup: positions 0 through 11.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(1, 1, 0, 0, 0));
                goto L0;
            }
            Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));


            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // Restores R4 to R6 from the three saved words, then pops the return target
                // separately.
                ctx.R4 = Memory.Read32(tmpAddr, 0x47004700);
                ctx.R5 = Memory.Read32(tmpAddr + 4, 0x47004700);
                ctx.R6 = Memory.Read32(tmpAddr + 8, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr, 3);
                ctx.R13 = spAddr + 12;
            }

            {
                uint spAddr = ctx.R13;
                uint tmpAddr = spAddr;
                // R0 receives the return target, so the routine leaves no result of its own in R0.
                ctx.R0 = Memory.Read32(tmpAddr, 0xB498B498);
                ctx.R13 = spAddr + 4;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddr)
                {
                    if ((target & ~1u) - 0x08098216 < 50)
                    {
                        throw Recomp.JumpError(nameof(UnlockExclusivePokemon), 0x0809823E, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
