/*
 * Picks and records a movement target for the entity whose pointer arrives in R0. It works on
 * guest ARM register state held in ctx and adds its cost to the shared Cycles counter. Wander
 * saves registers, keeps the argument in R6 and the word at R6+112 in R7, then uses the low byte
 * returned by GetEntityRoom to choose WanderInCorridor (byte 255) or WanderInRoom (any other
 * byte). The helpers may write a state byte at R7+120 and two 16-bit values at R7+136 and R7+138,
 * choosing among eight offsets in the table at 135218248 with DungeonRandInt and
 * CanAIMonsterMoveInDirection. A helper returns false only when an unwinding call cannot resume;
 * Wander then returns at once, skipping its register restore.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Entry contract: R0 holds the entity pointer, R13 the stack pointer and R14 the return
        /// address. On a normal exit R0 is 1, R4 to R10 and R13 are restored, and control goes to
        /// the popped link value.
        /// </summary>
        public static void Wander(RecompContext ctx)
        {
            // Bit 0 is cleared so the final comparison with the popped return target ignores the
            // Thumb bit.
            uint returnAddress = ctx.R14 & ~1U;
            Cycles += 1 + ROMFetch(3, 2, 4, 0, 1);
            // Any scheduler events that fall due by this point are handled before the body runs.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4 to R7 and LR, 20 bytes. The saved LR is the word popped into R1 at the
            // end.
            ctx.R13 = (uint)((int)(ctx.R13) + -20);
            Write32((uint)((int)(ctx.R13) + 0), ctx.R4);
            Write32((uint)((int)(ctx.R13) + 4), ctx.R5);
            Write32((uint)((int)(ctx.R13) + 8), ctx.R6);
            Write32((uint)((int)(ctx.R13) + 12), ctx.R7);
            Write32((uint)((int)(ctx.R13) + 16), ctx.R14);
            Cycles -= SequentialSaving((uint)((int)(ctx.R13) + 0), 5);
            // R8 to R10 go through R5 to R7 because a Thumb push can only store R0 to R7 and LR.
            // The epilogue reverses this through R3 to R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = (uint)((int)(ctx.R13) + -12);
            Write32((uint)((int)(ctx.R13) + 0), ctx.R5);
            Write32((uint)((int)(ctx.R13) + 4), ctx.R6);
            Write32((uint)((int)(ctx.R13) + 8), ctx.R7);
            Cycles -= SequentialSaving((uint)((int)(ctx.R13) + 0), 3);
            // Reserves 16 bytes of locals. WanderInCorridor uses [sp+4] as a flag, [sp+8] as a
            // saved pointer and [sp+12] as a saved loop counter. Both helpers pass sp or sp+1 as
            // R2.
            ctx.R13 = (uint)((int)(ctx.R13) + -16);
            {
                var tmp = ctx.R0;
                // Adding zero copies R0 into R6 and sets flags. With a zero addend, C and V always
                // come out false.
                ctx.V = ((int)((tmp ^ (tmp + unchecked((uint)((int)0)))) & (0 ^ (tmp + unchecked((uint)((int)0)))))) < 0;
                ctx.C = (tmp + (unchecked((uint)(int)0))) < tmp;
                ctx.R6 = (tmp + unchecked((uint)((int)0)));
                ctx.N = (int)(ctx.R6) < 0;
                ctx.Z = ctx.R6 == 0;
            }
            // R7 is the base for the offsets 70, 120, 136, 138 and 276 that both helpers read and
            // write.
            ctx.R7 = Word(ctx.R6 + 112U, 4226087908U);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value is odd (Thumb bit set). TryResumeAt is given the same address minus
            // 1.
            ctx.R14 = 134723893U;
            Funcs.GetEntityRoom(ctx);
            // If unwinding is in progress and this return site cannot be resumed, Wander exits
            // before restoring any registers.
            if (IsUnwinding && !TryResumeAt(134723892U)) { return; }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Shifting left and then right by 24 keeps only the low byte. For example, a result of
            // 0x1FF becomes 0xFF and selects the corridor path.
            ctx.R0 = (ctx.R0 << (int)(24));
            ctx.R3 = (ctx.R0 >> (int)(24));
            ctx.Z = (ctx.R3 - 255U) == 0;
            // Both helpers read R3, R6 and R7. WanderInRoom uses R3 as the byte index.
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                if (!WanderInRoom(ctx)) { return; }
            }
            else
            {
                if (!WanderInCorridor(ctx)) { return; }
            }
            // Reached only when the chosen helper returned true.
            Cycles += 3 + ROMFetch(4, 0, 2, 1, 2);
            ctx.R0 = (1);
            ctx.N = ((int)(ctx.R0)) < 0;
            ctx.Z = (ctx.R0) == 0;
            // Drops the 16 bytes of locals, then pops the three words saved from R8 to R10.
            ctx.R13 = (uint)((int)(ctx.R13) + 16);
            {
                var addr = ctx.R13;
                ctx.R3 = Read32(addr, 1184974497U);
                ctx.R4 = Read32(addr + 4, 1184974497U);
                ctx.R5 = Read32(addr + 8, 1184974497U);
                Cycles -= SequentialSaving(addr, 3);
            }
            ctx.R13 = (uint)((int)(ctx.R13) + 12);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                var addr = ctx.R13;
                // Pops R4 to R7, leaving the stack pointer at the saved LR word.
                ctx.R4 = Read32(addr, 1191724808U);
                ctx.R5 = Read32(addr + 4, 1191724808U);
                ctx.R6 = Read32(addr + 8, 1191724808U);
                ctx.R7 = Read32(addr + 12, 1191724808U);
                Cycles -= SequentialSaving(addr, 4);
            }
            ctx.R13 = (uint)((int)(ctx.R13) + 16);
            {
                var addr = ctx.R13;
                // The saved LR is popped into R1, and R13 advances past it.
                ctx.R1 = Read32(addr, 0U);
                ctx.R13 += 4;
                uint addr2 = ctx.R1;
                Cycles += JumpCycles(addr2, (addr2 & 1) != 0);
                // If the popped target equals the entry return address, the method simply returns.
                // A target inside the 598-byte range starting at 134723874 raises JumpError. Any
                // other target goes through IndirectJump.
                if ((addr2 & ~1U) != returnAddress)
                {
                    if ((addr2 & ~1U) - 134723874U < 598U)
                        throw JumpError("Wander", 134724464U, addr2);
                    else
                        IndirectJump(ctx, addr2);
                }
            }
        }

        /// <summary>
        /// Expects R6 to hold the entity pointer, R7 the base word and the stack frame set up by
        /// Wander. Returns true after writing the state byte at base+120 and both 16-bit values at
        /// base+136 and base+138. Returns false only on an unwinding abort.
        /// </summary>
        private static bool WanderInCorridor(RecompContext ctx)
        {
            Cycles += 1 + ROMFetch(10, 1, 2, 0, 1);
            ctx.R0 = (0);
            // [sp+4] is zero unless the byte at base+70 is re-randomised below. While it is
            // nonzero, the loop skips the candidate equal to R8.
            Write32(ctx.R13 + 4, ctx.R0);
            ctx.R4 = ctx.R7;
            ctx.R4 = (uint)((int)(ctx.R4) + 70);
            // R8 becomes (byte + 4) & 7. For example, a stored byte of 6 gives 10 & 7 = 2.
            ctx.R0 = Read8(ctx.R4, 1182811776U);
            ctx.R0 = (uint)((int)(ctx.R0) + 4);
            ctx.R8 = ctx.R0;
            ctx.R0 = (7);
            ctx.R1 = ctx.R8;
            ctx.R1 = (ctx.R1) & (ctx.R0);
            ctx.R8 = ctx.R1;
            // Precompute inputs from left to right
            uint tmp0 = ctx.R6;
            // Copies R6 into R0 as the argument, and sets flags from the add of zero.
            uint tmp1 = (uint)((int)(0));
            {
                var tmp = tmp0 + tmp1;
                ctx.V = ((int)((tmp0 ^ tmp) & (tmp1 ^ tmp))) < 0;
                ctx.C = tmp < tmp0;
                ctx.R0 = (tmp);
                ctx.N = (int)(tmp) < 0;
                ctx.Z = tmp == 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134723929U;
            Funcs.IsAtJunction(ctx);
            if (IsUnwinding && !TryResumeAt(134723928U)) { return false; }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of the result is tested, because the shift drops everything above
            // it.
            ctx.R0 = (ctx.R0 << (int)(24));
            // R9 keeps the address base+70 because R4 is reused as the candidate index in the
            // loop.
            ctx.R9 = ctx.R4;
            // Precompute inputs from left to right
            uint tmp2 = ctx.R0;
            uint tmp3 = (uint)((int)(0));
            {
                var tmp = tmp2 - tmp3;
                ctx.V = ((int)((tmp2 ^ tmp3) & (tmp2 ^ tmp))) < 0;
                ctx.C = tmp2 >= tmp3;
                ctx.Z = (tmp) == 0;
            }
            // A zero low byte leaves the byte at base+70 and the [sp+4] flag unchanged.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // A nonzero byte calls DungeonRandInt with 8 in R0. The result replaces the byte
                // at base+70, and [sp+4] is set to 1.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Precompute inputs from left to right
                uint tmp4 = (uint)((int)(8));
                {
                    var tmp = tmp4;
                    ctx.N = (int)(tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.R0 = (tmp);
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134723943U;
                Funcs.DungeonRandInt(ctx);
                if (IsUnwinding && !TryResumeAt(134723942U)) { return false; }
                Cycles += ROMFetch(0, 2, 1, 0, 0);
                Write8(ctx.R4, (byte)(ctx.R0));
                ctx.R2 = (1);
                Write32(ctx.R13 + 4, ctx.R2);
            }
            // Loop setup: R3 counts attempts from 0, R10 = base+120, [sp+8] = base+136, and R7
            // becomes base+138.
            Cycles += 1 + ROMFetch(7, 2, 1, 0, 1);
            ctx.R3 = (0);
            ctx.R4 = (120);
            ctx.R4 = (uint)((int)(ctx.R4) + (int)(ctx.R7));
            ctx.R10 = ctx.R4;
            ctx.R0 = ctx.R7;
            ctx.R0 = (uint)((int)(ctx.R0) + 136);
            Write32(ctx.R13 + 8, ctx.R0);
            // From here on, R7 points at base+138, so the final Write16(ctx.R7) targets that
            // field.
            ctx.R7 = (uint)((int)(ctx.R7) + 138);
            // R5 steps through 32-bit words starting at 135220484, one word per attempt.
            ctx.R5 = (135220484U);
            bool canMove = false;
            while (true)
            {
                // Cycles are charged and due events are handled on every pass, including passes
                // that skip a candidate.
                Cycles += 3 + ROMFetch(4, 0, 2, 1, 2);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R1 = ctx.R9;
                ctx.R0 = Read8(ctx.R1, 407115844U);
                ctx.R1 = Word(ctx.R5, 537337863U);
                // Candidate = (byte at base+70 + table word) & 7. For example, byte 6 plus word 3
                // gives 9 & 7 = 1.
                ctx.R4 = (uint)((int)(ctx.R0) + (int)(ctx.R1));
                ctx.R0 = (7);
                ctx.R4 = (ctx.R4) & (ctx.R0);
                // With the flag at [sp+4] clear, every candidate is tested. With it set, a
                // candidate equal to R8 is skipped without a call.
                ctx.R2 = Word(ctx.R13 + 4, 3489779713U);
                ctx.Z = (ctx.R2) == 0;
                bool skipDirection = false;
                if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = (uint)((int)(ctx.R4) - (int)(ctx.R8)) == 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        skipDirection = true;
                    }
                }
                if (!skipDirection)
                {
                    Cycles += ROMFetch(3, 1, 2, 0, 0);
                    // Call arguments: R0 = entity pointer, R1 = candidate index, R2 = the stack
                    // address sp.
                    ctx.R0 = ctx.R6;
                    // Precompute inputs from left to right
                    uint tmp6 = (uint)(ctx.R4);
                    uint tmp7 = (uint)((int)(0));
                    {
                        var tmp = tmp6 + tmp7;
                        ctx.V = ((int)((tmp6 ^ tmp) & (tmp7 ^ tmp))) < 0;
                        ctx.C = tmp < tmp6;
                        ctx.R1 = (tmp);
                        ctx.N = (int)(tmp) < 0;
                        ctx.Z = tmp == 0;
                    }
                    ctx.R2 = ctx.R13;
                    // R3 is stored at [sp+12] before the call and reloaded afterwards, so the
                    // attempt count survives whatever the callee does to R3.
                    Write32(ctx.R13 + 12, ctx.R3);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134724001U;
                    Funcs.CanAIMonsterMoveInDirection(ctx);
                    if (IsUnwinding && !TryResumeAt(134724000U)) { return false; }
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = (ctx.R0 << (int)(24));
                    ctx.R3 = Word(ctx.R13 + 12, 3489714176U);
                    ctx.Z = (ctx.R0) == 0;
                    // A nonzero low byte accepts the candidate and leaves the loop with it in R4.
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        canMove = true;
                        break;
                    }
                }
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                // The exit is a signed greater-than test, so R3 runs from 0 through 7: eight
                // candidates and eight table words.
                ctx.R5 = (uint)((int)(ctx.R5) + 4);
                ctx.R3 = (uint)((int)(ctx.R3) + 1);
                {
                    var tmp = ctx.R3;
                    ctx.V = ((int)((tmp ^ 7U) & (tmp ^ (tmp - 7U)))) < 0;
                    ctx.C = tmp >= 7U;
                    ctx.Z = (tmp - 7U) == 0;
                    ctx.N = ((int)(tmp - 7U)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // On acceptance, the state byte 3 is written, and the offsets come from the table
            // entry for R4.
            if (canMove)
            {
                Cycles += 5 + ROMFetch(4, 2, 2, 4, 2);
                ctx.R0 = (3);
                ctx.R2 = ctx.R10;
                Write8(ctx.R2, (byte)(ctx.R0));
                ctx.R0 = (135218248U);
                // Each entry in the table at 135218248 is 4 bytes: two halfwords at entry and
                // entry+2.
                ctx.R1 = (ctx.R4 << (int)(2));
                ctx.R1 = (uint)((int)(ctx.R1) + (int)(ctx.R0));
                // The first halfword plus the halfword at R6+4 is stored at base+136 through the
                // pointer saved at [sp+8].
                ctx.R0 = Halfword(ctx.R1, 415242432U);
                ctx.R3 = Halfword(ctx.R6 + 4, 2617416706U);
                ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R3));
                ctx.R4 = Word(ctx.R13 + 8, 2286454856U);
                Write16(ctx.R4, (ushort)(ctx.R0));
                // The second halfword stays in R0 for the shared tail, which adds the halfword at
                // R6+6.
                ctx.R0 = Halfword(ctx.R1 + 2, 427825536U);
            }
            else
            {
                // No candidate was accepted: a DungeonRandInt(8) result picks the table entry, and
                // the state byte becomes 6.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Precompute inputs from left to right
                uint tmp8 = (uint)((int)(8));
                {
                    var tmp = tmp8;
                    ctx.N = (int)(tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.R0 = (tmp);
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134724025U;
                Funcs.DungeonRandInt(ctx);
                if (IsUnwinding && !TryResumeAt(134724024U)) { return false; }
                Cycles += 5 + ROMFetch(4, 2, 3, 4, 2);
                ctx.R1 = (6);
                ctx.R3 = ctx.R10;
                Write8(ctx.R3, (byte)(ctx.R1));
                ctx.R1 = (135218248U);
                // The entry address is 135218248 plus 4 times the value DungeonRandInt returned.
                ctx.R0 = (ctx.R0 << (int)(2));
                ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R1));
                ctx.R1 = Halfword(ctx.R0, 420026633U);
                ctx.R4 = Halfword(ctx.R6 + 4, 2583861762U);
                ctx.R1 = (uint)((int)(ctx.R1) + (int)(ctx.R4));
                ctx.R2 = Word(ctx.R13 + 8, 2285930560U);
                Write16(ctx.R2, (ushort)(ctx.R1));
                // As in the accepted path, R0 carries the entry's second halfword into the shared
                // tail.
                ctx.R0 = Halfword(ctx.R0 + 2, 0U);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(0, 1, 1, 0, 1);
            // Shared tail: adds the halfword at R6+6 and writes the sum to base+138. Only the low
            // 16 bits are stored, so 0xFFFF + 5 = 0x10004 lands as 4.
            ctx.R6 = Halfword(ctx.R6 + 6, 2151186488U);
            // Precompute inputs from left to right
            uint tmp9 = ctx.R0;
            uint tmp10 = ctx.R6;
            {
                var tmp = tmp9 + tmp10;
                ctx.V = ((int)((tmp9 ^ tmp) & (tmp10 ^ tmp))) < 0;
                ctx.C = tmp < tmp9;
                ctx.R0 = (tmp);
            }
            Write16(ctx.R7, (ushort)(ctx.R0));
            return true;
        }

        /// <summary>
        /// Expects R3 to hold the non-255 byte from GetEntityRoom, and R6 and R7 as in Wander.
        /// Returns true on every path except an unwinding abort. Some paths write nothing.
        /// </summary>
        private static bool WanderInRoom(RecompContext ctx)
        {
            Cycles += 6 + ROMFetch(12, 3, 5, 1, 5);
            // R2 becomes a base pointer read from the fixed address 33797144. Both indexed lookups
            // below are relative to it.
            ctx.R0 = (33797144U);
            ctx.R2 = Word(ctx.R0, 1276398612U);
            ctx.R1 = (ctx.R3 << (int)(1));
            ctx.R4 = (67652U);
            ctx.R0 = (uint)((int)(ctx.R2) + (int)(ctx.R4));
            ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R1));
            ctx.R4 = (0U);
            // R8 is the signed halfword at base + 67652 + 2 * R3. For example, R3 = 2 reads base +
            // 67656.
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R4, 30933464U);
            ctx.R8 = ctx.R1;
            // R9 = base + 67716 + 128 * R3. For example, R3 = 2 gives base + 67972. Each index
            // owns a 128-byte block of 4-byte entries.
            ctx.R0 = (ctx.R3 << (int)(7));
            ctx.R1 = (67716U);
            ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R1));
            ctx.R2 = (uint)((int)(ctx.R2) + (int)(ctx.R0));
            ctx.R9 = ctx.R2;
            ctx.R2 = (138);
            ctx.R2 = (ctx.R2 << (int)(1));
            // 138 shifted left by 1 is 276, so this reads the word at R7+276.
            ctx.R0 = (uint)((int)(ctx.R7) + (int)(ctx.R2));
            ctx.R0 = Word(ctx.R0, 3491614749U);
            // Precompute inputs from left to right
            uint tmp9 = ctx.R0;
            uint tmp10 = (0);
            {
                var tmp = tmp9 - tmp10;
                ctx.V = ((int)((tmp9 ^ tmp10) & (tmp9 ^ tmp))) < 0;
                ctx.C = tmp9 >= tmp10;
                ctx.Z = (tmp) == 0;
            }
            // A zero word continues to the state checks. A nonzero word chooses a random offset
            // immediately.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // This path writes state 6 at R7+120 and adds table entry halfwords to the
                // halfwords at R6+4 and R6+6. The sums go to R7+136 and R7+138.
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Precompute inputs from left to right
                uint tmp11 = (uint)((int)(8));
                {
                    var tmp = tmp11;
                    ctx.N = (int)(tmp) < 0;
                    ctx.Z = tmp == 0;
                    ctx.R0 = (tmp);
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134724107U;
                Funcs.DungeonRandInt(ctx);
                if (IsUnwinding && !TryResumeAt(134724106U)) { return false; }
                Cycles += 5 + ROMFetch(8, 4, 4, 4, 1);
                ctx.R2 = ctx.R7;
                ctx.R2 = (uint)((int)(ctx.R2) + 120);
                ctx.R1 = (6);
                Write8(ctx.R2, (byte)(ctx.R1));
                ctx.R1 = (135218248U);
                ctx.R0 = (ctx.R0 << (int)(2));
                ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R1));
                ctx.R1 = Halfword(ctx.R0, 415832265U);
                ctx.R3 = Halfword(ctx.R6 + 4, 839922192U);
                ctx.R1 = (uint)((int)(ctx.R1) + (int)(ctx.R3));
                // R2 was R7+120, so adding 16 gives R7+136.
                ctx.R2 = (uint)((int)(ctx.R2) + 16);
                Write16(ctx.R2, (ushort)(ctx.R1));
                ctx.R0 = Halfword(ctx.R0 + 2, 427825536U);
                ctx.R6 = Halfword(ctx.R6 + 6, 473504825U);
                ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R6));
                // Precompute inputs from left to right
                uint tmp12 = ctx.R7;
                uint tmp13 = (138);
                {
                    var tmp = tmp12 + tmp13;
                    ctx.V = ((int)((tmp12 ^ tmp) & (tmp13 ^ tmp))) < 0;
                    ctx.C = tmp < tmp12;
                    ctx.R1 = (tmp);
                }
                Write16(ctx.R1, (ushort)(ctx.R0));
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            // R10 keeps R7+120 for the remaining writes. R1 reads the current state byte there.
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R7;
            ctx.R0 = (uint)((int)(ctx.R0) + 120);
            ctx.R1 = Read8(ctx.R0, 688138500U);
            ctx.R10 = ctx.R0;
            {
                var tmp = ctx.R1;
                ctx.V = ((int)((tmp ^ 4U) & (tmp ^ (tmp - 4U)))) < 0;
                ctx.C = tmp >= 4U;
                ctx.Z = (tmp - 4U) == 0;
            }
            // State 4 skips both the random pick and the block search, and goes straight to the
            // tile test.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R8 holds the signed halfword read above. Zero sends control to a random offset.
                // A nonzero value starts the block search.
                ctx.R4 = ctx.R8;
                {
                    var tmp = ctx.R4;
                    ctx.V = ((int)((tmp ^ 0U) & (tmp ^ (tmp - 0U)))) < 0;
                    ctx.C = tmp >= 0U;
                    ctx.Z = (tmp - 0U) == 0;
                }
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Precompute inputs from left to right
                    uint tmp14 = (uint)((int)(8));
                    {
                        var tmp = tmp14;
                        ctx.N = (int)(tmp) < 0;
                        ctx.Z = tmp == 0;
                        ctx.R0 = (tmp);
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134724185U;
                    Funcs.DungeonRandInt(ctx);
                    if (IsUnwinding && !TryResumeAt(134724184U)) { return false; }
                    Cycles += 5 + ROMFetch(8, 4, 4, 4, 1);
                    // Same writes as the earlier random path: state 6, then position plus offset
                    // at R7+136 and R7+138.
                    ctx.R4 = ctx.R0;
                    ctx.R0 = (6);
                    ctx.R1 = ctx.R10;
                    Write8(ctx.R1, (byte)(ctx.R0));
                    ctx.R0 = (135218248U);
                    ctx.R2 = (ctx.R4 << (int)(2));
                    ctx.R2 = (uint)((int)(ctx.R2) + (int)(ctx.R0));
                    ctx.R0 = Halfword(ctx.R2, 415242432U);
                    ctx.R3 = Halfword(ctx.R6 + 4, 473504825U);
                    ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R3));
                    ctx.R1 = ctx.R7;
                    ctx.R1 = (uint)((int)(ctx.R1) + 136);
                    Write16(ctx.R1, (ushort)(ctx.R0));
                    ctx.R0 = Halfword(ctx.R2 + 2, 427825536U);
                    ctx.R6 = Halfword(ctx.R6 + 6, 822227202U);
                    ctx.R0 = (uint)((int)(ctx.R0) + (int)(ctx.R6));
                    // Precompute inputs from left to right
                    uint tmp15 = (uint)(ctx.R1);
                    uint tmp16 = (2);
                    {
                        var tmp = tmp15 + tmp16;
                        ctx.V = ((int)((tmp15 ^ tmp) & (tmp16 ^ tmp))) < 0;
                        ctx.C = tmp < tmp15;
                        ctx.R1 = (tmp);
                    }
                    Write16(ctx.R1, (ushort)(ctx.R0));
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                // Precompute inputs from left to right
                uint tmp17 = (uint)((int)(0));
                {
                    var tmp = tmp17;
                    ctx.N = (int)(tmp) < 0;
                    ctx.Z = tmp == 0;
                    // R5 counts search attempts.
                    ctx.R5 = (tmp);
                }
                while (true)
                {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) HandleEvents(ctx);
                    // R8 is passed as the DungeonRandInt argument, so the pick depends on the
                    // halfword read for this index.
                    ctx.R0 = ctx.R8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134724237U;
                    Funcs.DungeonRandInt(ctx);
                    if (IsUnwinding && !TryResumeAt(134724236U)) { return false; }
                    Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                    ctx.R4 = ctx.R0;
                    // The 32-bit word at R6+4 spans the two halfwords read at R6+4 and R6+6. It is
                    // compared with the chosen 4-byte entry in R9's block.
                    ctx.R0 = Word(ctx.R6 + 4, 1179403852U);
                    ctx.R1 = (ctx.R4 << (int)(2));
                    ctx.R4 = ctx.R9;
                    ctx.R2 = (uint)((int)(ctx.R1) + (int)(ctx.R4));
                    ctx.R1 = Word(ctx.R2, 3510489405U);
                    ctx.Z = (uint)((int)(ctx.R0) - (int)(ctx.R1)) == 0;
                    // A differing entry is taken as is: state 4, with its two halfwords copied
                    // directly, not added, to R7+136 and R7+138.
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 2 + ROMFetch(3, 3, 3, 2, 0);
                        ctx.R0 = (4);
                        ctx.R3 = ctx.R10;
                        Write8(ctx.R3, (byte)(ctx.R0));
                        ctx.R1 = Halfword(ctx.R2, 814231688U);
                        ctx.R0 = ctx.R7;
                        ctx.R0 = (uint)((int)(ctx.R0) + 136);
                        Write16(ctx.R0, (ushort)(ctx.R1));
                        ctx.R1 = Halfword(ctx.R2 + 2, 2147581953U);
                        // Precompute inputs from left to right
                        uint tmp26 = ctx.R0;
                        uint tmp27 = (2);
                        {
                            var tmp = tmp26 + tmp27;
                            ctx.V = ((int)((tmp26 ^ tmp) & (tmp27 ^ tmp))) < 0;
                            ctx.C = tmp < tmp26;
                            ctx.R0 = (tmp);
                        }
                        Write16(ctx.R0, (ushort)(ctx.R1));
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // The signed greater-than exit allows R5 = 0 through 9: ten picks. If every
                    // picked entry matches, control falls through to the tile test.
                    ctx.R5 = (uint)((int)(ctx.R5) + 1);
                    {
                        var tmp = ctx.R5;
                        ctx.V = ((int)((tmp ^ 9U) & (tmp ^ (tmp - 9U)))) < 0;
                        ctx.C = tmp >= 9U;
                        ctx.Z = (tmp - 9U) == 0;
                        ctx.N = ((int)(tmp - 9U)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Reached with state 4, or after ten matching picks. GetTile receives the signed
            // halfwords at R6+4 and R6+6 in R0 and R1.
            Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = (4);
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 1588682417U);
            // Precompute inputs from left to right
            uint tmp18 = (uint)((int)(6));
            {
                var tmp = tmp18;
                ctx.N = (int)(tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.R2 = (tmp);
            }
            ctx.R1 = SignedHalfword(ctx.R6 + ctx.R2, 4249877839U);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134724271U;
            Funcs.GetTile(ctx);
            if (IsUnwinding && !TryResumeAt(134724270U)) { return false; }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // Only bit 3 (value 8) of the halfword at the returned pointer is tested.
            ctx.R1 = Halfword(ctx.R0, 1074282504U);
            ctx.R0 = (8);
            ctx.R0 = (ctx.R0) & (ctx.R1);
            {
                var tmp = ctx.R0;
                ctx.V = ((int)((tmp ^ 0U) & (tmp ^ (tmp - 0U)))) < 0;
                ctx.C = tmp >= 0U;
                ctx.Z = (tmp - 0U) == 0;
            }
            // With the bit clear, the method returns true and writes nothing.
            if (ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                return true;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Precompute inputs from left to right
            uint tmp19 = (uint)((int)(8));
            {
                var tmp = tmp19;
                ctx.N = (int)(tmp) < 0;
                ctx.Z = tmp == 0;
                ctx.R0 = (tmp);
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134724287U;
            // The DungeonRandInt(8) result is the starting index. R9 counts tries from 0.
            Funcs.DungeonRandInt(ctx);
            if (IsUnwinding && !TryResumeAt(134724286U)) { return false; }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            ctx.R3 = (0);
            ctx.R9 = ctx.R3;
            while (true)
            {
                Cycles += 5 + ROMFetch(12, 1, 4, 1, 4);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = (7);
                // Masking with 7 makes the index wrap, so a start of 6 tries 6, 7, 0, 1, 2, 3, 4,
                // 5.
                ctx.R4 = (ctx.R4) & (ctx.R0);
                ctx.R0 = (4);
                // The halfwords are read signed here, so an entry of -1 moves a coordinate of 10
                // to 9.
                ctx.R2 = SignedHalfword(ctx.R6 + ctx.R0, 10551457U);
                ctx.R0 = (135218248U);
                ctx.R1 = (ctx.R4 << (int)(2));
                ctx.R1 = (uint)((int)(ctx.R1) + (int)(ctx.R0));
                ctx.R3 = (0U);
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 1183860368U);
                ctx.R2 = (uint)((int)(ctx.R2) + (int)(ctx.R0));
                ctx.R8 = ctx.R2;
                ctx.R0 = (6);
                ctx.R2 = SignedHalfword(ctx.R6 + ctx.R0, 1590189768U);
                ctx.R3 = (2U);
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 1178617408U);
                // R8 and R5 hold the candidate pair. Both are passed to GetTile, and both are
                // written on success.
                ctx.R5 = (uint)((int)(ctx.R2) + (int)(ctx.R0));
                ctx.R0 = ctx.R8;
                // Precompute inputs from left to right
                uint tmp20 = (uint)(ctx.R5);
                uint tmp21 = (uint)((int)(0));
                {
                    var tmp = tmp20 + tmp21;
                    ctx.V = ((int)((tmp20 ^ tmp) & (tmp21 ^ tmp))) < 0;
                    ctx.C = tmp < tmp20;
                    ctx.R1 = (tmp);
                    ctx.N = (int)(tmp) < 0;
                    ctx.Z = tmp == 0;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134724333U;
                Funcs.GetTile(ctx);
                if (IsUnwinding && !TryResumeAt(134724332U)) { return false; }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Only a candidate whose tile byte at offset 9 equals 255 is checked with
                // CanAIMonsterMoveInDirection.
                ctx.R0 = Read8(ctx.R0 + 9, 3507015944U);
                ctx.Z = (ctx.R0 - 255U) == 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    // This call passes sp+1 as R2, where WanderInCorridor passes sp.
                    ctx.R2 = ctx.R13;
                    // Precompute inputs from left to right
                    uint tmp22 = (uint)(ctx.R2);
                    uint tmp23 = (uint)((int)(1));
                    {
                        var tmp = tmp22 + tmp23;
                        ctx.V = ((int)((tmp22 ^ tmp) & (tmp23 ^ tmp))) < 0;
                        ctx.C = tmp < tmp22;
                        ctx.R2 = (tmp);
                        ctx.N = (int)(tmp) < 0;
                        ctx.Z = tmp == 0;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134724351U;
                    Funcs.CanAIMonsterMoveInDirection(ctx);
                    if (IsUnwinding && !TryResumeAt(134724350U)) { return false; }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0 << (int)(24));
                    ctx.Z = (ctx.R0) == 0;
                    // A nonzero low byte accepts the candidate: state 3, then R8 and R5 written as
                    // 16-bit values at R7+136 and R7+138.
                    if (!ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(4, 3, 3, 0, 0);
                        ctx.R0 = (3);
                        ctx.R4 = ctx.R10;
                        Write8(ctx.R4, (byte)(ctx.R0));
                        ctx.R0 = ctx.R7;
                        ctx.R0 = (uint)((int)(ctx.R0) + 136);
                        ctx.R1 = ctx.R8;
                        Write16(ctx.R0, (ushort)(ctx.R1));
                        // Precompute inputs from left to right
                        uint tmp28 = ctx.R0;
                        uint tmp29 = (2);
                        {
                            var tmp = tmp28 + tmp29;
                            ctx.V = ((int)((tmp28 ^ tmp) & (tmp29 ^ tmp))) < 0;
                            ctx.C = tmp < tmp28;
                            ctx.R0 = (tmp);
                        }
                        Write16(ctx.R0, (ushort)(ctx.R5));
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    }
                }
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = (1);
                // R9 is the try count and R4 the index. The exit test allows eight tries, R9 = 0
                // through 7.
                ctx.R9 = (uint)((int)(ctx.R9) + (int)(ctx.R0));
                ctx.R4 = (uint)((int)(ctx.R4) + 1);
                ctx.R1 = ctx.R9;
                // Precompute inputs from left to right
                uint tmp24 = ctx.R1;
                uint tmp25 = (7);
                {
                    var tmp = tmp24 - tmp25;
                    ctx.V = ((int)((tmp24 ^ tmp25) & (tmp24 ^ tmp))) < 0;
                    ctx.C = tmp24 >= tmp25;
                    ctx.Z = (tmp) == 0;
                    ctx.N = (int)(tmp) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // All eight tries failed, so the method returns true with the state byte and both
            // fields unchanged.
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            return true;
        }
    }
}
