/*
 * Runs a Thumb routine on the register file in RecompContext, charging cycles to Scheduler and
 * calling HandleEvents once Cycles reaches NextEvent. Given an entity in R0, it saves R4–R8 and
 * the return address, reserves a 4-byte stack slot and calls EntityIsValid. The local RunBody then
 * reads the tile under the entity and, by its low two bits, either ends frozen or burn status
 * behind several guards, or passes a fixed-point field with 5 to FixedPoint_Subtract and logs a
 * message when the value drops across 19 or 9. When RunBody returns true, the epilogue restores
 * registers and branches to the popped return address.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_806A5B8(RecompContext ctx)
        {
            // Captures the caller's return address with the Thumb bit cleared before R14 is
            // overwritten by the calls below; the final branch compares against it to tell a plain
            // return from an indirect jump.
            uint pc = ctx.R14 & 0xFFFFFFFE;
            // Charges the prologue's fetch cost first, so pending scheduler events run before any
            // memory is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }
            // push {r4, r5, r6, r7, lr}
            var sp = ctx.R13;
            sp -= 20;
            Memory.Write32(sp + 0, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R6);
            Memory.Write32(sp + 12, ctx.R7);
            Memory.Write32(sp + 16, ctx.R14);
            // Five consecutive stores share one sequential-access saving, credited back against
            // the cycles already charged.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 -= 20;
            // R8 is used below to hold a message id, so it is saved here by way of R7. The second
            // 4-byte decrement reserves the scratch slot at R13 that FixedPoint_Subtract writes
            // its result into.
            ctx.R7 = ctx.R8;
            sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R7);
            ctx.R13 -= 4;
            ctx.R13 -= 4;
            // adds r6, r0, #0
            ctx.R6 = AddWithFlags(ctx, ctx.R0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to an odd address (Thumb bit set). If the callee is unwinding,
            // execution must resume at the matching even address, for example 134653383 pairs with
            // 134653382; otherwise this routine returns at once and skips its own epilogue.
            ctx.R14 = 134653383;
            EntityIsValid(ctx);
            if (IsUnwinding && !TryResumeAt(134653382))
            {
                return;
            }
            // A false result means an unwind inside the body could not resume here, so the stack
            // frame is abandoned rather than popped.
            if (!RunBody())
            {
                return;
            }
            // Epilogue in reverse order of the prologue: drop the scratch slot, restore R8 through
            // R3, then restore R4–R7.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // add r13, #4
            ctx.R13 += 4;
            // pop {r3}
            sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp + 0, 3169893616u);
            ctx.R13 = sp + 4;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // pop {r4, r5, r6, r7}
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp + (0 * 4), 1191200512u);
            ctx.R5 = Memory.Read32(sp + (1 * 4), 1191200512u);
            ctx.R6 = Memory.Read32(sp + (2 * 4), 1191200512u);
            ctx.R7 = Memory.Read32(sp + (3 * 4), 1191200512u);
            // The four sequential loads earn the same kind of cycle credit as the prologue's
            // stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 += 16;
            // pop {r0}
            sp = ctx.R13;
            // The saved R14 is popped into R0 rather than PC, so the return goes through the bx
            // below.
            ctx.R0 = Memory.Read32(sp + 0, 0u);
            ctx.R13 += 4;
            // bx r0
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // Returning to the captured caller address needs no action. A target inside the fixed
            // range from 134653370 up to 134653672 throws JumpError, and any other target is
            // dispatched through IndirectJump.
            if ((ctx.R0 & 0xFFFFFFFE) != pc)
            {
                if ((ctx.R0 & 0xFFFFFFFE) >= 134653370 && (ctx.R0 & 0xFFFFFFFE) < 134653672) throw JumpError("sub_806A5B8", 0x806A6DC, ctx.R0);
                IndirectJump(ctx, ctx.R0);
            }

            // Holds the routine's branches as one local function capturing ctx. It returns true on
            // every normal exit, including early outs, so the caller runs the epilogue, and false
            // only when an unwind fails to resume.
            bool RunBody()
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsls r0, r0, #24
                ctx.R0 <<= 24;
                // cmp r0, #0
                CompareWithFlags(ctx, ctx.R0, 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddWithFlags(ctx, ctx.R6, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134653397;
                GetTileAtEntitySafe(ctx);
                if (IsUnwinding && !TryResumeAt(134653396))
                {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The value GetTileAtEntitySafe leaves in R0 is used as an address, and the
                // halfword read there is the tile value.
                ctx.R0 = Halfword(ctx.R0, 1073823745u);
                // movs r1, #3
                ctx.R1 = 3;
                // ands r1, r0
                ctx.R1 &= ctx.R0;
                // Only Z is updated here, since just equality with 2 is tested.
                ctx.Z = ctx.R1 - 2u == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 3, 3, 4, 3);
                    // R4 is the word at entity+112; all later status fields are read at offsets
                    // from it.
                    ctx.R4 = Word(ctx.R6 + 112, 1209550872u);
                    ctx.R1 = 135310528;
                    ctx.R0 = 33797144;
                    ctx.R0 = Word(ctx.R0, 411048064u);
                    ctx.R2 = 14862;
                    ctx.R0 += ctx.R2;
                    ctx.R2 = 0;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 2013296640u);
                    ctx.R0 += ctx.R1;
                    ctx.R0 = Memory.Read8(ctx.R0, 3509375276u);
                    ctx.Z = ctx.R0 - 1u == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 += 176;
                        // Full subtract flags are computed, but only Z is tested: a byte equal to
                        // 1 at R4+176 leads to EndFrozenClassStatus with the entity in both R0 and
                        // R1.
                        ctx.R0 = Memory.Read8(ctx.R0, 3506688259u);
                        uint diff = ctx.R0 - 1u;
                        ctx.Z = diff == 0;
                        ctx.C = ctx.R0 >= 1u;
                        ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ diff)) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R6;
                            ctx.R1 = AddWithFlags(ctx, ctx.R6, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134653449;
                            EndFrozenClassStatus(ctx);
                            if (IsUnwinding && !TryResumeAt(134653448))
                            {
                                return false;
                            }
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        // N and Z are forced to fixed values, so the flag state entering
                        // GetMovementType does not depend on the status check above.
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R1 = 2;
                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 4202887810u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134653457;
                        GetMovementType(ctx);
                        if (IsUnwinding && !TryResumeAt(134653456))
                        {
                            return false;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting left then right by 24 zero-extends the low byte of
                        // GetMovementType's result before comparing it with 4.
                        ctx.R0 <<= 24;
                        ctx.R0 >>= 24;
                        // cmp r0, #4
                        CompareWithFlags(ctx, ctx.R0, 4);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return true;
                        }
                        // The signed halfword at R4+2 is checked against 275 and then 146; a match
                        // with either skips the burn call.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R2 = 2;
                        ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 1115767425u);
                        ctx.R0 = 275;
                        CompareWithFlags(ctx, ctx.R1, ctx.R0);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return true;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r1, #0x92
                        CompareWithFlags(ctx, ctx.R1, 146);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return true;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 += 172;
                        ctx.R0 = Memory.Read8(ctx.R0, 3494957136u);
                        CompareWithFlags(ctx, ctx.R0, 1);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            return true;
                        }
                        // Reached only when the movement type is not 4, the halfword is neither
                        // 275 nor 146, and the byte at R4+172 is not 1. The flags are set to
                        // constants rather than computed, and the call receives R0=R1=entity, R2=1
                        // and R3=0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = ctx.R6;
                        ctx.R2 = 1;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R3 = 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134653501;
                        BurnedStatusTarget(ctx);
                        if (IsUnwinding && !TryResumeAt(134653500))
                        {
                            return false;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 += 172;
                    ctx.R0 = Memory.Read8(ctx.R0, 3510358331u);
                    CompareWithFlags(ctx, ctx.R0, 1);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = AddWithFlags(ctx, ctx.R6, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134653539;
                    EndBurnClassStatus(ctx);
                    if (IsUnwinding && !TryResumeAt(134653538))
                    {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1, #0
                CompareWithFlags(ctx, ctx.R1, 0);
                // Tile bits equal to 0 reach the fixed-point path; 1 or 3 exit here.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R7 is the word at entity+112, and a zero byte at R7+7 ends the body.
                ctx.R7 = Word(ctx.R6 + 112, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R7 + 7, 3492859952u);
                CompareWithFlags(ctx, ctx.R0, 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                // 158 shifted left by 1 gives 316, so R4 points at R7+316 and R5 keeps the field's
                // old value.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                // movs r0, #0x9e
                ctx.R0 = 158;
                // lsls r0, r0, #1
                ctx.R0 <<= 1;
                ctx.R4 = ctx.R7 + ctx.R0;
                ctx.R5 = Word(ctx.R4, 472456233u);
                // mov r0, r13
                ctx.R0 = ctx.R13;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = ctx.R5;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134653571;
                FixedPoint_Subtract(ctx);
                if (IsUnwinding && !TryResumeAt(134653570))
                {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                ctx.R0 = Word(ctx.R13, 553656576u);
                Memory.Write32(ctx.R4, ctx.R0);
                // movs r1, #0
                ctx.R1 = 0;
                // mov r8, r1
                ctx.R8 = ctx.R1;
                // Converts the old value first. If it is 19 or less (signed), there is nothing to
                // cross; otherwise the new value is converted, and a new value of 19 or less loads
                // the message id from 135255444. For example, old 20 and new 19 sets R8.
                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134653585;
                FixedPointToInt(ctx);
                if (IsUnwinding && !TryResumeAt(134653584))
                {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #0x13
                CompareWithFlags(ctx, ctx.R0, 19);
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Word(ctx.R4, 4275830491u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134653595;
                    FixedPointToInt(ctx);
                    if (IsUnwinding && !TryResumeAt(134653594))
                    {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // C is left untouched because only Z, N and V feed the signed test that
                    // follows.
                    CompareWithoutCarry(ctx, ctx.R0, 19);
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                        ctx.R0 = 135255444;
                        ctx.R0 = Word(ctx.R0, 472390696u);
                        ctx.R8 = ctx.R0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddWithFlags(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134653611;
                FixedPointToInt(ctx);
                if (IsUnwinding && !TryResumeAt(134653610))
                {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #9
                CompareWithoutCarry(ctx, ctx.R0, 9);
                if (ctx.Z || (ctx.N != ctx.V))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    // movs r2, #0x9e
                    ctx.R2 = 158;
                    // lsls r2, r2, #1
                    ctx.R2 <<= 1;
                    ctx.R0 = AddWithFlags(ctx, ctx.R7, ctx.R2);
                    ctx.R0 = Word(ctx.R0, 4274781899u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134653627;
                    FixedPointToInt(ctx);
                    if (IsUnwinding && !TryResumeAt(134653626))
                    {
                        return false;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    CompareWithoutCarry(ctx, ctx.R0, 9);
                    if (!ctx.Z && (ctx.N == ctx.V))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                        // The id for the 9 crossing comes from the word at 135255480, replacing
                        // any id set for 19.
                        ctx.R0 = 135255480;
                        ctx.R0 = Word(ctx.R0, 1178617408u);
                        ctx.R8 = ctx.R0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A message is sent only when one of the crossings above set R8, passing the
                // entity in R0 and the id in R1.
                ctx.R0 = ctx.R8;
                CompareWithFlags(ctx, ctx.R0, 0);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = AddWithFlags(ctx, ctx.R6, 0);
                // mov r1, r8
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134653651;
                LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (IsUnwinding && !TryResumeAt(134653650))
                {
                    return false;
                }
                return true;
            }

            // Adds the two values and sets Thumb flags. C records unsigned wraparound as a result
            // smaller than left; for example, 0xFFFFFFFF + 1 gives 0 with Z and C set. V is set
            // when both operands share a sign that the result lacks. With right = 0 it behaves as
            // a flag-setting move.
            static uint AddWithFlags(RecompContext c, uint left, uint right)
            {
                uint result = left + right;
                c.N = (int)result < 0;
                c.Z = result == 0;
                c.C = result < left;
                c.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // Subtracts right from left for flags only. C means no borrow (left >= right
            // unsigned), and V means the operands' signs differ and the result's sign differs from
            // left. For example, 5 against 7 gives 0xFFFFFFFE, so N=1, Z=0, C=0 and V=0; N != V
            // then reports signed less-than.
            static void CompareWithFlags(RecompContext c, uint left, uint right)
            {
                uint result = left - right;
                c.N = (int)result < 0;
                c.Z = result == 0;
                c.C = left >= right;
                c.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Matches CompareWithFlags but leaves C as it was; it suits callers that test only Z,
            // N and V, as the three signed less-or-equal checks above do.
            static void CompareWithoutCarry(RecompContext c, uint left, uint right)
            {
                uint result = left - right;
                c.N = (int)result < 0;
                c.Z = result == 0;
                c.V = (int)((left ^ right) & (left ^ result)) < 0;
            }
        }
    }
}
