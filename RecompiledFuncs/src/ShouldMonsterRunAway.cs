/*
 * Emulates three guest routines on one shared RecompContext, keeping the guest stack, condition
 * flags and cycle counter in step as each runs. ShouldMonsterRunAway takes an entity in R0 and
 * returns 1 or 0 in R0. It decides using EntityIsValid, two bytes and two signed halfwords of a
 * block reached through the word at entity+112, AbilityIsActive with 43, and IsTacticSet with 10
 * and then 6. ShouldMonsterRunAwayAndShowEffect calls it and, on a nonzero result, passes the
 * entity and the low byte of its own R1 to CheckRunAwayVisualFlag before returning 1.
 * CheckRunAwayVisualFlag repeats the byte, ability and halfword checks, calls SetVisualFlags and
 * may then call ShowVisualFlags. Every outgoing call sets R14 to an address with bit 0 set and
 * leaves the frame if an unwind cannot resume there, and every exit pops the saved target and
 * either returns or hands off through Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Returns 0 in R0 when EntityIsValid fails. Otherwise it returns 1 when the byte at
            /// block+250 is nonzero, or when the byte at block+7 is zero and one of three tests
            /// passes: AbilityIsActive(43) with halfword@14 &lt; halfword@16 / 2, IsTacticSet(10),
            /// or IsTacticSet(6) with halfword@14 &lt;= halfword@16 / 2. Any other path returns 0.
            /// Here block is the word loaded from entity+112, and only the low byte of each
            /// callee's R0 result is tested.
            /// </summary>
            public static void ShouldMonsterRunAway(RecompContext ctx)
            {
                // The caller's return address with the Thumb bit cleared; the epilogue compares
                // the popped target with it to choose between a plain C# return and an indirect
                // jump.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                // Charges the entry fetch cost, then lets pending scheduler events run before the
                // body whenever the counter has reached NextEvent.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R4, R5 and R14 below the current stack pointer with R4 lowest and lowers
                // R13 by 12, the layout the two-step pop at exit expects.
                var __savedR13 = ctx.R13;
                var __stackBase = __savedR13 - 12u;
                Memory.Write32(__stackBase, ctx.R4);
                Memory.Write32(__stackBase + 4u, ctx.R5);
                Memory.Write32(__stackBase + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__stackBase, 3);
                ctx.R13 = __savedR13 - 12u;
                {
                    // Copies the entity argument into R5 so it can be reused after the calls
                    // below; adding zero keeps the value, always leaves C and V false, and sets N
                    // and Z from the value.
                    var __x = ctx.R0;
                    var __y = 0u;
                    var __result = __x + __y;
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0u;
                    ctx.C = __result < __x;
                    ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                    ctx.R5 = __result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address 0x0807149C with bit 0 set to mark Thumb state; EntityIsValid
                // receives the entity still in R0.
                ctx.R14 = 0x0807149Du;
                Funcs.EntityIsValid(ctx);
                // If an unwind is in progress and this frame cannot resume here, the method
                // returns at once without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807149Cu))
                {
                    return;
                }

                // Holds the outcome of every branch below; only the final block turns it into R0 =
                // 1 or 0, so all paths share one epilogue.
                var returnsTrue = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the callee's result, so a result
                // of 0x100 counts as zero and 0x101 as nonzero.
                ctx.R0 = ctx.R0 << 24;
                {
                    // Comparison with zero: the branch reads only Z, while C always ends true and
                    // V false.
                    var __x = ctx.R0;
                    var __y = 0u;
                    var __result = __x - __y;
                    ctx.Z = __result == 0u;
                    ctx.C = __x >= __y;
                    ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                }
                // A zero low byte from EntityIsValid goes straight to returning 0.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R4 gets the word at entity+112 and serves as the base for all later byte and
                    // halfword reads; using R4 and R5 after the calls relies on callees preserving
                    // them, as the ARM calling convention requires for R4–R11.
                    ctx.R4 = Loads.Word(ctx.R5 + 112u, 821702906u);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 250u;
                    // Byte at R4+250: any nonzero value decides 1 with no further checks.
                    ctx.R0 = Memory.Read8(ctx.R0, 3509440813u);
                    {
                        var __x = ctx.R0;
                        var __y = 0u;
                        var __result = __x - __y;
                        ctx.Z = __result == 0u;
                        ctx.C = __x >= __y;
                        ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                    }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        returnsTrue = true;
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // Byte at R4+7: a nonzero value ends the checks with 0, because that
                        // branch only adds cycles; zero moves on to the ability test.
                        ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3509375276u);
                        {
                            var __x = ctx.R0;
                            var __y = 0u;
                            var __result = __x - __y;
                            ctx.Z = __result == 0u;
                            ctx.C = __x >= __y;
                            ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                        }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                // Sets up the AbilityIsActive arguments: R0 is the entity and R1
                                // is 43.
                                var __x = ctx.R5;
                                var __y = 0u;
                                var __result = __x + __y;
                                ctx.C = __result < __x;
                                ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                                ctx.R0 = __result;
                            }
                            ctx.R1 = 43u;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080714BDu;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080714BCu))
                            {
                                return;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // A nonzero low byte runs the halfword comparison; zero goes straight
                            // to the tactic checks with checkTactics still true.
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0u;
                            // Cleared only when the halfword test has already decided 1, so the
                            // IsTacticSet calls are skipped in that case.
                            var checkTactics = true;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                                ctx.R2 = 0u;
                                ctx.R1 = 16u;
                                // R0 is the signed halfword at R4+16, halved with rounding toward
                                // zero: adding the sign bit before the arithmetic shift turns -5
                                // into -4 >> 1 = -2, and 41 into 20. R1 is the signed halfword at
                                // R4+14.
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 406853696u);
                                ctx.R1 = ctx.R0 >> 31;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R3 = 14u;
                                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1115767425u);
                                ctx.R0 = (uint)((int)ctx.R0 >> 1);
                                {
                                    var __x = ctx.R1;
                                    var __y = ctx.R0;
                                    var __result = __x - __y;
                                    ctx.N = (int)__result < 0;
                                    ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                                }
                                // Signed compare of R1 with R0: N equal to V means halfword@14 >=
                                // half of halfword@16, which leaves R2 at 0. With 100 at offset
                                // 16, a value of 49 at offset 14 sets R2 = 1, but 50 does not.
                                if (ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R2 = 1u;
                                }

                                // R2 acts as a flag: 1 decides the result and suppresses the
                                // tactic checks.
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    var __x = ctx.R2;
                                    var __y = 0u;
                                    var __result = __x - __y;
                                    ctx.Z = __result == 0u;
                                    ctx.C = __x >= __y;
                                    ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Returning 1 from the ability path must also skip the
                                    // IsTacticSet queries, hence both assignments.
                                    returnsTrue = true;
                                    checkTactics = false;
                                }
                            }

                            if (checkTactics)
                            {
                                // IsTacticSet receives the entity in R0 and 10 in R1; a nonzero
                                // low byte returns 1.
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                {
                                    var __x = ctx.R5;
                                    var __y = 0u;
                                    var __result = __x + __y;
                                    ctx.C = __result < __x;
                                    ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                                    ctx.R0 = __result;
                                }
                                ctx.R1 = 10u;
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.Z = ctx.R1 == 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080714E5u;
                                Funcs.IsTacticSet(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080714E4u))
                                {
                                    return;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                {
                                    var __x = ctx.R0;
                                    var __y = 0u;
                                    var __result = __x - __y;
                                    ctx.Z = __result == 0u;
                                    ctx.C = __x >= __y;
                                    ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                                }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    returnsTrue = true;
                                }
                                else
                                {
                                    // Second tactic query, with 6. A zero low byte returns 0;
                                    // nonzero leads to another halfword comparison.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    {
                                        var __x = ctx.R5;
                                        var __y = 0u;
                                        var __result = __x + __y;
                                        ctx.C = __result < __x;
                                        ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                                        ctx.R0 = __result;
                                    }
                                    ctx.R1 = 6u;
                                    ctx.N = (int)ctx.R1 < 0;
                                    ctx.Z = ctx.R1 == 0u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x080714F3u;
                                    Funcs.IsTacticSet(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080714F2u))
                                    {
                                        return;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    {
                                        var __x = ctx.R0;
                                        var __y = 0u;
                                        var __result = __x - __y;
                                        ctx.Z = __result == 0u;
                                        ctx.C = __x >= __y;
                                        ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                                    }
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                                        ctx.R1 = 16u;
                                        // Same halving of halfword@16 and read of halfword@14 as
                                        // above, except that R2 holds the offset 14 rather than a
                                        // result flag.
                                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 406853696u);
                                        ctx.R1 = ctx.R0 >> 31;
                                        ctx.R0 = ctx.R0 + ctx.R1;
                                        ctx.R2 = 14u;
                                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 1115767425u);
                                        ctx.R0 = (uint)((int)ctx.R0 >> 1);
                                        {
                                            var __x = ctx.R1;
                                            var __y = ctx.R0;
                                            var __result = __x - __y;
                                            ctx.N = (int)__result < 0;
                                            ctx.Z = __result == 0u;
                                            ctx.C = __x >= __y;
                                            ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                                        }
                                        // Unlike the earlier test, !Z && N == V is signed
                                        // greater-than, so only halfword@14 > half of halfword@16
                                        // gives 0. With 100 at offset 16, a value of 50 now
                                        // returns 1, where the earlier test would not.
                                        if (!ctx.Z && ctx.N == ctx.V)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            returnsTrue = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Writes R0 = 1 or 0 with N and Z set as a flag-setting move would; the two arms
                // charge different fetch costs.
                if (returnsTrue)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                }

                // Pops R4 and R5 from the frame, then the saved R14 into R1, releasing all 12
                // bytes; R0 keeps the result.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                __stackBase = ctx.R13;
                ctx.R4 = Memory.Read32(__stackBase, 1191724808u);
                ctx.R5 = Memory.Read32(__stackBase + 4u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__stackBase, 2);
                ctx.R13 = ctx.R13 + 8u;
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 = ctx.R13 + 4u;
                var __jumpTarget = ctx.R1;
                // Charges the jump cost, passing whether bit 0 of the target selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1u) != 0u);
                // A popped target equal to the entry return address is a normal return to the
                // calling C# method. Any other target inside this method's own span,
                // 0x08071496–0x08071515, raises a jump error; targets elsewhere are dispatched
                // through Recomp.IndirectJump.
                if ((__jumpTarget & 0xFFFFFFFEu) != returnAddress)
                {
                    if ((__jumpTarget & 0xFFFFFFFEu) is >= 0x08071496u and <= 0x08071515u)
                    {
                        throw Recomp.JumpError("ShouldMonsterRunAway", 0x08071514u, __jumpTarget);
                    }

                    Recomp.IndirectJump(ctx, __jumpTarget);
                }
            }

            /// <summary>
            /// Takes an entity in R0 and keeps the low byte of R1. When ShouldMonsterRunAway
            /// returns a nonzero low byte, it calls CheckRunAwayVisualFlag(entity, byte) and
            /// returns 1; otherwise it returns 0 without that call. The 1 does not depend on
            /// anything CheckRunAwayVisualFlag leaves in R0.
            /// </summary>
            public static void ShouldMonsterRunAwayAndShowEffect(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Same three-register push as ShouldMonsterRunAway; R4 and R5 keep the entity and
                // the byte across both calls.
                var __savedR13 = ctx.R13;
                var __stackBase = __savedR13 - 12u;
                Memory.Write32(__stackBase, ctx.R4);
                Memory.Write32(__stackBase + 4u, ctx.R5);
                Memory.Write32(__stackBase + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__stackBase, 3);
                ctx.R13 = __savedR13 - 12u;
                {
                    var __x = ctx.R0;
                    var __y = 0u;
                    var __result = __x + __y;
                    ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                    ctx.R4 = __result;
                }
                // Keeps only the low byte of R1 in R5, so 0x1FF becomes 0xFF. Because the shifted
                // R1 has its low 24 bits clear, the carry taken from bit 23 is always false.
                ctx.R1 = ctx.R1 << 24;
                ctx.R5 = ctx.R1 >> 24;
                ctx.N = (int)ctx.R5 < 0;
                ctx.Z = ctx.R5 == 0u;
                ctx.C = (ctx.R1 & 0x00800000u) != 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Calls ShouldMonsterRunAway with the entity still in R0, while R1 holds the byte
                // shifted left by 24.
                ctx.R14 = 0x08071525u;
                Funcs.ShouldMonsterRunAway(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08071524u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of ShouldMonsterRunAway's result decides which branch runs.
                ctx.R0 = ctx.R0 << 24;
                {
                    var __x = ctx.R0;
                    var __y = 0u;
                    var __result = __x - __y;
                    ctx.Z = __result == 0u;
                    ctx.C = __x >= __y;
                    ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // R0 = entity and R1 = the byte from R5 form the CheckRunAwayVisualFlag
                    // arguments; adding zero leaves C and V false.
                    ctx.R0 = ctx.R4;
                    {
                        var __x = ctx.R5;
                        var __y = 0u;
                        var __result = __x + __y;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0u;
                        ctx.C = __result < __x;
                        ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                        ctx.R1 = __result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08071537u;
                    Funcs.CheckRunAwayVisualFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08071536u))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Returns 1 whatever CheckRunAwayVisualFlag left in R0.
                    ctx.R0 = 1u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A zero low byte returns 0 and skips the effect call.
                    ctx.R0 = 0u;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Same epilogue shape as ShouldMonsterRunAway: pop R4 and R5, pop the return
                // target into R1, release 12 bytes, then return or jump.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                __stackBase = ctx.R13;
                ctx.R4 = Memory.Read32(__stackBase, 1191724808u);
                ctx.R5 = Memory.Read32(__stackBase + 4u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__stackBase, 2);
                ctx.R13 = ctx.R13 + 8u;
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 = ctx.R13 + 4u;
                var __jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1u) != 0u);
                if ((__jumpTarget & 0xFFFFFFFEu) != returnAddress)
                {
                    // Targets inside 0x0807151A–0x0807153D, this method's own span, raise a jump
                    // error instead of being dispatched.
                    if ((__jumpTarget & 0xFFFFFFFEu) is >= 0x0807151Au and <= 0x0807153Du)
                    {
                        throw Recomp.JumpError("ShouldMonsterRunAwayAndShowEffect", 0x0807153Cu, __jumpTarget);
                    }

                    Recomp.IndirectJump(ctx, __jumpTarget);
                }
            }

            /// <summary>
            /// Takes an entity in R0 and uses the low byte of R1. When the byte at block+7 is zero
            /// and AbilityIsActive(entity, 43) is nonzero, it calls SetVisualFlags(block, 4, c),
            /// where c is 1 if halfword@14 &lt;= halfword@16 / 2 and 0 otherwise. It then calls
            /// ShowVisualFlags(entity) when both the R1 byte and the low byte of SetVisualFlags'
            /// result are nonzero. Block is the word at entity+112.
            /// </summary>
            public static void CheckRunAwayVisualFlag(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // Pushes R4–R7 and R14 (20 bytes). R5 holds the entity, R6 the block and R7 the
                // byte argument, and all three are read after calls, relying on callees to
                // preserve them.
                var __savedR13 = ctx.R13;
                var __stackBase = __savedR13 - 20u;
                Memory.Write32(__stackBase, ctx.R4);
                Memory.Write32(__stackBase + 4u, ctx.R5);
                Memory.Write32(__stackBase + 8u, ctx.R6);
                Memory.Write32(__stackBase + 12u, ctx.R7);
                Memory.Write32(__stackBase + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__stackBase, 5);
                ctx.R13 = __savedR13 - 20u;
                ctx.R5 = ctx.R0;
                // Low byte of R1 kept in R7 for the check that follows SetVisualFlags.
                ctx.R1 = ctx.R1 << 24;
                ctx.R7 = ctx.R1 >> 24;
                ctx.R4 = Loads.Word(ctx.R5 + 112u, 2044754400u);
                // R6 holds a second copy of the block pointer to pass as SetVisualFlags' first
                // argument, while R4 is the base for the halfword reads.
                ctx.R6 = ctx.R4;
                // A nonzero byte at block+7 skips every call and goes to the epilogue.
                ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3508457758u);
                {
                    var __x = ctx.R0;
                    var __y = 0u;
                    var __result = __x - __y;
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0u;
                    ctx.C = __x >= __y;
                    ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        // AbilityIsActive(entity, 43), the same arguments ShouldMonsterRunAway
                        // uses.
                        var __x = ctx.R5;
                        var __y = 0u;
                        var __result = __x + __y;
                        ctx.C = __result < __x;
                        ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                        ctx.R0 = __result;
                    }
                    ctx.R1 = 43u;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0807155Bu;
                    Funcs.AbilityIsActive(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807155Au))
                    {
                        return;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    {
                        var __x = ctx.R0;
                        var __y = 0u;
                        var __result = __x - __y;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0u;
                        ctx.C = __x >= __y;
                        ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                    }
                    // A zero low byte leaves without touching the visual flags.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 0, 2);
                        // R2 starts at 0 and becomes the third SetVisualFlags argument.
                        ctx.R2 = 0u;
                        ctx.R1 = 16u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 406853696u);
                        ctx.R1 = ctx.R0 >> 31;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R3 = 14u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 1115767425u);
                        ctx.R0 = (uint)((int)ctx.R0 >> 1);
                        {
                            var __x = ctx.R1;
                            var __y = ctx.R0;
                            var __result = __x - __y;
                            ctx.N = (int)__result < 0;
                            ctx.Z = __result == 0u;
                            ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                        }
                        // Signed greater-than keeps R2 at 0, and equal or smaller sets R2 = 1.
                        // With 100 at offset 16 and 50 at offset 14, R2 becomes 1, matching the
                        // second comparison in ShouldMonsterRunAway rather than the first.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 1u;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            // SetVisualFlags receives R0 = block, R1 = 4 and the R2 from the
                            // comparison.
                            var __x = ctx.R6;
                            var __y = 0u;
                            var __result = __x + __y;
                            ctx.C = __result < __x;
                            ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                            ctx.R0 = __result;
                        }
                        ctx.R1 = 4u;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0807157Fu;
                        Funcs.SetVisualFlags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807157Eu))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Truncates SetVisualFlags' result to its low byte for the test after the
                        // R7 check.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        {
                            // A zero byte argument skips ShowVisualFlags whatever SetVisualFlags
                            // returned.
                            var __x = ctx.R7;
                            var __y = 0u;
                            var __result = __x - __y;
                            ctx.N = (int)__result < 0;
                            ctx.Z = __result == 0u;
                            ctx.C = __x >= __y;
                            ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // A zero low byte from SetVisualFlags also skips ShowVisualFlags.
                                var __x = ctx.R0;
                                var __y = 0u;
                                var __result = __x - __y;
                                ctx.N = (int)__result < 0;
                                ctx.Z = __result == 0u;
                                ctx.C = __x >= __y;
                                ctx.V = (int)((__x ^ __y) & (__x ^ __result)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                {
                                    // ShowVisualFlags receives the entity in R0.
                                    var __x = ctx.R5;
                                    var __y = 0u;
                                    var __result = __x + __y;
                                    ctx.N = (int)__result < 0;
                                    ctx.Z = __result == 0u;
                                    ctx.C = __result < __x;
                                    ctx.V = (int)((__x ^ __result) & (__y ^ __result)) < 0;
                                    ctx.R0 = __result;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08071591u;
                                Funcs.ShowVisualFlags(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08071590u))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }

                // Restores R4–R7, then pops the saved return target into R0 rather than R1,
                // releasing 20 bytes. On return R0 therefore holds that address, not a result.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                __stackBase = ctx.R13;
                ctx.R4 = Memory.Read32(__stackBase, 1191200512u);
                ctx.R5 = Memory.Read32(__stackBase + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(__stackBase + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(__stackBase + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__stackBase, 4);
                ctx.R13 = ctx.R13 + 16u;
                ctx.R0 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 = ctx.R13 + 4u;
                var __jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__jumpTarget, (__jumpTarget & 1u) != 0u);
                if ((__jumpTarget & 0xFFFFFFFEu) != returnAddress)
                {
                    // Same return check as the other two methods; targets in this method's own
                    // span, 0x08071542–0x08071595, raise a jump error.
                    if ((__jumpTarget & 0xFFFFFFFEu) is >= 0x08071542u and <= 0x08071595u)
                    {
                        throw Recomp.JumpError("CheckRunAwayVisualFlag", 0x08071594u, __jumpTarget);
                    }

                    Recomp.IndirectJump(ctx, __jumpTarget);
                }
            }
        }
    }
}
