/*
 * Six routines that run Thumb code on a RecompContext. Arguments arrive in R0–R3, results leave in
 * R0, and R13 is the stack pointer into emulated Memory. Each routine adds its cost to
 * Scheduler.Cycles and calls Recomp.HandleEvents once the next event is due. sub_806A458 walks the
 * 3×3 neighborhood of an object's position through GetTileMut and GetEntityType and returns 1 when
 * two or more cells match; sub_806A4DC fills a stack structure with CreateLevel1Pokemon and
 * returns GetMonSummaryScreenEvoStringId's result for it; the other four reduce a 16-bit value in
 * R0 to 0 or 1. Every routine ends by popping its saved link register and then either returning,
 * throwing JumpError or calling Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
using RecompiledFuncs;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes an object pointer in R0 and returns 1 in R0 when at least two of the nine cells
        /// around the object's coordinates hold a matching entry. The coordinates are the signed
        /// halfwords at +4 and +6. A cell matches when GetEntityType gives 1 and the byte reached
        /// through +112 then +6 differs from the object's own. Returns 0 when sub_80696A8 returns 0
        /// or fewer than two cells match.
        /// </summary>
        public static void sub_806A458(RecompContext ctx)
        {
            // The incoming return address with the Thumb bit cleared; the epilogue compares the
            // popped target with it to decide whether a plain C# return is enough.
            var returnAddress = ctx.R14 & ~1u;
            // Charges the whole straight-line block up to the first call before any work, then
            // lets the scheduler run if that crossed the next event.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and the link register as one 20-byte block, lowest register at the
            // lowest address, matching the pop order at the end.
            uint frame = ctx.R13 - 20;
            Memory.Write32(frame + 0, ctx.R4);
            Memory.Write32(frame + 4, ctx.R5);
            Memory.Write32(frame + 8, ctx.R6);
            Memory.Write32(frame + 12, ctx.R7);
            Memory.Write32(frame + 16, ctx.R14);
            // Gives back part of the store cost for the five-word burst, as computed by
            // CPUTiming.SequentialSaving from the frame address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;
            // A Thumb push only takes R0–R7 and the link register, so R8–R10 are moved into R5–R7
            // and pushed as a second 12-byte block; the epilogue undoes this in reverse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            frame = ctx.R13 - 12;
            Memory.Write32(frame + 0, ctx.R5);
            Memory.Write32(frame + 4, ctx.R6);
            Memory.Write32(frame + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;
            // R6 keeps the object pointer for the whole routine, and R9 becomes the match counter,
            // starting at 0.
            ctx.R6 = ctx.R0;
            ctx.R0 = 0;
            ctx.R9 = ctx.R0;
            // R10 holds the reference byte: offset 6 of the structure whose address is the word at
            // object+112. Each matching neighbor's byte is compared with it.
            ctx.R0 = Loads.Word(ctx.R6 + 112, 1182942850u);
            ctx.R0 = Memory.Read8(ctx.R0 + 6, 472914992u);
            ctx.R10 = ctx.R0;
            {
                // Adding zero is a flag-setting move of the object pointer into R0, the argument
                // for sub_80696A8.
                uint lhs = ctx.R6;
                uint rhs = 0;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address of this call site with bit 0 set to mark Thumb state; TryResumeAt is
            // asked about the same offset without the bit.
            ctx.R14 = 0x806A458 + 28 + 1;
            Funcs.sub_80696A8(ctx);
            // If the callee left the runtime unwinding and resuming at this call site is refused,
            // the routine leaves at once without running its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806A458 + 28))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Compares sub_80696A8's result with zero; zero skips the whole scan and returns
                // 0.
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R7 is the offset added to the halfword at +6 and starts at −1 (0 − 1 wraps to
                // 0xFFFFFFFF). R8 keeps R7 + 1 for the outer loop step.
                ctx.R7 = 1;
                ctx.R7 = 0u - ctx.R7;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // R5 is the offset added to the halfword at +4 and restarts at −1 for every
                    // value of R7.
                    ctx.R5 = 1;
                    ctx.R5 = 0u - ctx.R5;
                    ctx.R1 = ctx.R7 + 1;
                    ctx.R8 = ctx.R1;
                    while (true)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        ctx.R2 = 4;
                        // Signed halfword loads, so the offsets can move a coordinate below it;
                        // e.g., coordinate 10 with R5 = −1 gives R0 = 9, and coordinate 0 gives
                        // −1.
                        ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 570827270u);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R2 = 6;
                        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4158650335u);
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R7;
                            uint result = lhs + rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < lhs;
                            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                            ctx.R1 = result;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806A458 + 64 + 1;
                        // GetTileMut gets the two shifted coordinates in R0 and R1 and returns an
                        // address in R0; it is kept in R4 so its word at +16 can be read twice.
                        Funcs.GetTileMut(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806A458 + 64))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R4 = ctx.R0;
                        // A zero word at +16 skips the cell without calling GetEntityType; a
                        // nonzero word stays in R0 as that call's argument.
                        ctx.R0 = Loads.Word(ctx.R4 + 16, 3490369546u);
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806A458 + 76 + 1;
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806A458 + 76))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Only a GetEntityType result of exactly 1 goes on to the byte
                            // comparison; any other value skips the cell.
                            ctx.Z = (ctx.R0 - 1) == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                                // Reloads the word at +16 because R0 now holds the GetEntityType
                                // result, then follows the same +112 then +6 chain used for R10. A
                                // different byte adds 1 to R9; an equal byte leaves it.
                                ctx.R0 = Loads.Word(ctx.R4 + 16, 2038462848u);
                                ctx.R0 = Loads.Word(ctx.R0 + 112, 1162888528u);
                                ctx.R0 = Memory.Read8(ctx.R0 + 6, 3489779713u);
                                ctx.Z = (ctx.R0 - ctx.R10) == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = 1;
                                    ctx.R9 = ctx.R9 + ctx.R0;
                                }
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Advances R5 and leaves the inner loop once it is greater than 1 (the
                        // signed greater-than test !Z && N == V), so R5 takes −1, 0 and 1: three
                        // cells per row.
                        ctx.R5 = ctx.R5 + 1;
                        {
                            uint lhs = ctx.R5;
                            uint rhs = 1;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V)
                            break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Steps R7 from the copy in R8 with the same signed greater-than-1 test, so R7
                    // also takes −1, 0 and 1. That makes nine cells in all, the center (0, 0)
                    // included.
                    ctx.R7 = ctx.R8;
                    {
                        uint lhs = ctx.R7;
                        uint rhs = 1;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The result defaults to 0 and becomes 1 only when R9 is greater than 1; e.g., R9
                // = 1 sets Z and returns 0, while R9 = 2 returns 1.
                ctx.R0 = 0;
                ctx.R1 = ctx.R9;
                {
                    uint lhs = ctx.R1;
                    uint rhs = 1;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                }
            }
            // Pops in reverse order: first the three words that came from R8–R10 (through R3–R5),
            // then R4–R7, then the saved link register.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            uint stack = ctx.R13;
            ctx.R3 = Memory.Read32(stack + 0, 1184974497u);
            ctx.R4 = Memory.Read32(stack + 4, 1184974497u);
            ctx.R5 = Memory.Read32(stack + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack + 0, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16;
            // The saved link register is popped into R1, not PC, so the result in R0 survives and
            // control goes through the jump check below.
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                // A target equal to the entry return address ends with a plain return. A target
                // inside this routine's own body (unsigned difference from start+2 below 128)
                // throws JumpError, and any other target goes to Recomp.IndirectJump. Addresses
                // below start+2 wrap to large differences and are not treated as inside.
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - (0x806A458 + 2u) < 128u)
                        throw Recomp.JumpError("sub_806A458", 0x806A458 + 128, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Takes a record pointer in R0, builds an 88-byte structure at SP+8 through
        /// CreateLevel1Pokemon, and overwrites five of its fields from the record. It returns in R0
        /// whatever GetMonSummaryScreenEvoStringId returns for that structure.
        /// </summary>
        public static void sub_806A4DC(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 6, 7, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Saves R4 and the link register, then reserves 100 bytes. SP+0 and SP+4 hold stacked
            // arguments, SP+8 to SP+95 hold the structure, and SP+96 holds a word passed by
            // address.
            uint frame = ctx.R13 - 8;
            Memory.Write32(frame + 0, ctx.R4);
            Memory.Write32(frame + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame;
            ctx.R13 = ctx.R13 - 100;
            {
                // Flag-setting add of zero copies the record pointer into R4, which is preserved
                // across both calls.
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint result = lhs + rhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R4 = result;
            }
            // 4294967040 clears bits 0–7, 4294902015 clears bits 8–15, and 128 << 1 = 256 sets bit
            // 8. The word at SP+96 ends with low halfword 0x0100 and its upper halfword unchanged;
            // e.g., 0x12345678 becomes 0x12340100.
            ctx.R1 = 4294967040u;
            ctx.R0 = Loads.Word(ctx.R13 + 96, 1225935122u);
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 4294902015u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 128;
            {
                uint shifted = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000u) != 0;
                ctx.R1 = shifted;
            }
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write32((ctx.R13 + 96), ctx.R0);
            ctx.R0 = 2;
            // R1 is the signed halfword at record+2, and R2 and R3 are set to 0 below.
            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 2415955968u);
            // Arguments beyond R0–R3 go on the stack: SP+0 gets the address of the word at SP+96
            // and SP+4 gets 0, while R0 points CreateLevel1Pokemon at the structure at SP+8.
            ctx.R0 = ctx.R13 + 96;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = 0;
            Memory.Write32((ctx.R13 + 4), ctx.R0);
            ctx.R0 = ctx.R13 + 8;
            ctx.R2 = 0;
            ctx.R3 = 0;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806A4DC + 46 + 1;
            Funcs.CreateLevel1Pokemon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806A4DC + 46))
                return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 0, 1, 9, 1);
            // After the call, copies into the structure: the halfword at record+2 to +8, the byte
            // at +9 to +3, the halfword at +12 to +20, the byte at +20 to +24 and the byte at +22
            // to +26. The Write16 and Write8 casts keep only the low 16 or 8 bits.
            ctx.R1 = ctx.R13 + 8;
            ctx.R0 = Loads.Halfword(ctx.R4 + 2, 2053143136u);
            Memory.Write16((ctx.R1 + 8), (ushort)ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R4 + 9, 2308999584u);
            Memory.Write8((ctx.R1 + 3), (byte)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R4 + 12, 2099281184u);
            Memory.Write16((ctx.R1 + 20), (ushort)ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R4 + 20, 2107669920u);
            Memory.Write8((ctx.R1 + 24), (byte)ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R4 + 22, 470293512u);
            Memory.Write8((ctx.R1 + 26), (byte)ctx.R0);
            {
                // Flag-setting add of zero moves the structure address into R0 as the only
                // argument.
                uint lhs = ctx.R1;
                uint rhs = 0;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806A4DC + 74 + 1;
            Funcs.GetMonSummaryScreenEvoStringId(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806A4DC + 74))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 100 bytes and pops R4. R0 still holds the
            // GetMonSummaryScreenEvoStringId result, so that value is this routine's result.
            ctx.R13 = ctx.R13 + 100;
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191724808u);
            ctx.R13 = ctx.R13 + 4;
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                // Same return check as the other routines, with a range of 90 bytes from start+2
                // treated as inside this routine.
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - (0x806A4DC + 2u) < 90u)
                        throw Recomp.JumpError("sub_806A4DC", 0x806A4DC + 80, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Returns 1 in R0 when the low halfword of R0, read as signed, equals 21930 or 23205 or is
        /// negative, and 0 otherwise.
        /// </summary>
        public static void sub_806A538(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32((ctx.R13 + 0), ctx.R14);
            // Shifting left 16 and then right 16 arithmetically sign-extends the low halfword;
            // e.g., 0x0001FFFF becomes 0xFFFFFFFF (−1). R2 keeps a copy for the sign test.
            ctx.R0 <<= 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = ctx.R1;
            ctx.R0 = 21930;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // returnsOne starts true so that both equality matches reach the 1 result; only the
            // non-negative test clears it.
            bool returnsOne = true;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 23205;
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R0;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // Compares with zero: N == V means signed ≥ 0 and gives 0, while a
                        // negative value such as −1 keeps returnsOne and gives 1. For example, 100
                        // matches neither constant and is ≥ 0, so it returns 0.
                        uint lhs = ctx.R2;
                        uint rhs = 0;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnsOne = false;
                    }
                }
            }
            if (returnsOne)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved link register into R1 and applies the return check, with a range of
            // 40 bytes from start+2.
            ctx.R1 = Memory.Read32((ctx.R13 + 0), 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - (0x806A538 + 2u) < 40u)
                        throw Recomp.JumpError("sub_806A538", 0x806A538 + 40, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Like sub_806A538 without the sign test: returns 1 only when the sign-extended halfword
        /// is 21930 or 23205, else 0; e.g., −1 returns 0 here.
        /// </summary>
        public static void sub_806A564(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32((ctx.R13 + 0), ctx.R14);
            // Sign-extends the low halfword, so bits 16–31 of R0 are ignored; e.g., 65536 + 21930
            // still matches 21930.
            ctx.R0 <<= 16;
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = 21930;
            {
                uint lhs = ctx.R1;
                uint rhs = ctx.R0;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // matched starts true so either equality leaves it set. The no-match path loads 0
            // itself and clears matched so the 1 is not loaded.
            bool matched = true;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 23205;
                {
                    uint lhs = ctx.R1;
                    uint rhs = ctx.R0;
                    uint result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    matched = false;
                }
            }
            if (matched)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R1 = Memory.Read32((ctx.R13 + 0), 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - (0x806A564 + 2u) < 36u)
                        throw Recomp.JumpError("sub_806A564", 0x806A564 + 36, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Returns 1 when the low halfword of R0, read unsigned, is at most 412, and 0 otherwise.
        /// </summary>
        public static void sub_806A58C(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32((ctx.R13 + 0), ctx.R14);
            // Both sides move into the upper halfword: 206 << 17 equals 412 << 16, so the unsigned
            // compare with R0 << 16 ignores bits 16–31 of R0.
            ctx.R0 <<= 16;
            ctx.R1 = 206;
            ctx.R1 = ctx.R1 << 17;
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // !C || Z is unsigned lower-or-same. For example, 412 sets Z and returns 1, 413 sets C
            // without Z and returns 0, and 0xFFFF returns 0.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R1 = Memory.Read32((ctx.R13 + 0), 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - (0x806A58C + 2u) < 20u)
                        throw Recomp.JumpError("sub_806A58C", 0x806A58C + 20, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }

        /// <summary>
        /// Returns 1 when bit 15 of R0 is set, that is, when the low halfword is negative as a
        /// signed 16-bit value, and 0 otherwise.
        /// </summary>
        public static void sub_806A5A4(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32((ctx.R13 + 0), ctx.R14);
            // After the shift, bit 15 is the sign bit. Comparing with zero never sets V, so N != V
            // reduces to N; e.g., 0x8000 returns 1 and 0x7FFF returns 0.
            ctx.R0 <<= 16;
            {
                uint lhs = ctx.R0;
                uint rhs = 0;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved link register into R1 and applies the return check, with a range of
            // 16 bytes from start+2.
            ctx.R1 = Memory.Read32((ctx.R13 + 0), 0u);
            ctx.R13 = ctx.R13 + 4;
            {
                var target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - (0x806A5A4 + 2u) < 16u)
                        throw Recomp.JumpError("sub_806A5A4", 0x806A5A4 + 16, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
