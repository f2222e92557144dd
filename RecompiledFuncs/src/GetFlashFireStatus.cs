/*
 * Emulates two routines that work on a shared register context. Both take an entity and ask
 * EntityIsValid whether it counts, then read or update a signed 16-bit counter. That counter sits
 * at offset 0x28 of the block whose address is stored at offset 0x70 of the entity.
 * GetFlashFireStatus also requires AbilityIsActive and returns 0, 1 or 2 in R0. ActivateFlashFire
 * raises the counter toward 2 and calls SubstitutePlaceholderStringTags, then sub_8041C58 when the
 * counter changes, then UpdateStatusIconFlags. Each method charges its timing to Scheduler.Cycles,
 * keeps an emulated stack in memory through R13, passes arguments in R0 to R2 and loads R14 before
 * each nested call.
 */
using AGBModern;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes the entity in R0 and leaves a status in R0. The status is 0 when EntityIsValid
            /// or AbilityIsActive reports false; otherwise it is 1 when the shared counter is above
            /// 1 and 2 when it is 1 or less. R4 is preserved for the caller by the push and pop
            /// around the body.
            /// </summary>
            public static unsafe void GetFlashFireStatus(LibRecomp.RecompContext ctx)
            {
                #pragma warning disable CS0219
                // Bit 0 of the link value is cleared so that the later comparison with the popped
                // return target ignores it.
                uint returnAddr = (ctx.R14) & ~1u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Pending scheduled events run here, before any register is touched, once the
                // fetch cost has pushed the cycle count to the next event's deadline.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                {
                    // Pushes R4 and R14 in 8 bytes, R4 at the lower address, so the pops at the
                    // end read them back in the same order.
                    uint __sp = (ctx.R13);
                    __sp -= 8;
                    Memory.Write32(__sp + 0x0, ctx.R4);
                    Memory.Write32(__sp + 0x4, ctx.R14);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__sp, 2);;
                    ctx.R13 = __sp;
                }
                {
                    // Adding zero copies the entity from R0 into R4, where it survives the nested
                    // calls; the flags set here are overwritten by the next compare before any
                    // branch reads them.
                    uint source = (ctx.R0);
                    uint addend = 0U;
                    uint sum = source + addend;
                    ctx.N = (int) sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < source;
                    ctx.V = (int) ((source ^ sum) & (addend ^ sum)) < 0;
                    ctx.R4 = sum;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the value the callee treats as its return address; the resume address
                // passed to TryResumeAt below is that value with bit 0 cleared.
                ctx.R14 = 134705733;
                Funcs.EntityIsValid(ctx);
                // If the callee left the runtime unwinding and TryResumeAt refuses to resume here,
                // the method returns at once, skipping the stack pops below.
                if (LibRecomp.Recomp.IsUnwinding) { if (!LibRecomp.Recomp.TryResumeAt(134705732)) { return; } }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the returned value, so the zero
                // test below counts, for example, 0x100 as false.
                ctx.R0 = (ctx.R0) << (24 & 0x1F);
                {
                    uint lhs = (ctx.R0);
                    uint rhs = 0U;
                    uint difference = (lhs) - (rhs);
                    ctx.Z = difference == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int) (((lhs) ^ (rhs)) & ((lhs) ^ (difference))) < 0;
                }
                // Set only when both checks pass; it selects between the constant 0 and the
                // counter read below.
                bool abilityActive = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        uint source = (ctx.R4);
                        uint addend = 0U;
                        uint sum = source + addend;
                        ctx.C = sum < source;
                        ctx.V = (int) ((source ^ sum) & (addend ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    {
                        // 72 goes to AbilityIsActive as its second argument in R1, next to the
                        // entity in R0.
                        uint value = (72U);
                        ctx.N = (int) value < 0;
                        ctx.Z = value == 0;
                        ctx.R1 = value;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134705747;
                    Funcs.AbilityIsActive(ctx);
                    if (LibRecomp.Recomp.IsUnwinding) { if (!LibRecomp.Recomp.TryResumeAt(134705746)) { return; } }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R0) << (24 & 0x1F);
                    {
                        uint lhs = (ctx.R0);
                        uint rhs = 0U;
                        uint difference = (lhs) - (rhs);
                        ctx.Z = difference == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int) (((lhs) ^ (rhs)) & ((lhs) ^ (difference))) < 0;
                    }
                    // Only a nonzero low byte from AbilityIsActive sets abilityActive; a zero byte
                    // falls through to the 0 result.
                    if (ctx.Z == false)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        abilityActive = true;
                    }
                }
                if (abilityActive == false)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint value = (0U);
                        ctx.N = (int) value < 0;
                        ctx.Z = value == 0;
                        ctx.R0 = value;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // Loads the pointer stored at entity+0x70, then the signed halfword at offset
                    // 0x28 of that block; ActivateFlashFire writes the same halfword.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R4) + 0x70U, 1581276736);
                    ctx.R1 = 0x28U;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword((ctx.R0) + (ctx.R1), 3691109377);
                    {
                        uint lhs = (ctx.R0);
                        uint rhs = (1U);
                        uint difference = lhs - rhs;
                        ctx.N = (int) difference < 0;
                        ctx.Z = difference == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int) ((lhs ^ rhs) & (lhs ^ difference)) < 0;
                    }
                    // Signed greater-than test of the counter against 1: a counter of 2 yields 1,
                    // while 1, 0 or any negative value yields 2.
                    if (ctx.Z == false && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        {
                            uint value = (1U);
                            ctx.N = (int) value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint value = (2U);
                            ctx.N = (int) value < 0;
                            ctx.Z = value == 0;
                            ctx.R0 = value;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint __sp = (ctx.R13);
                    // R4 is restored first from the lower slot, then the saved link value is
                    // popped into R1 to serve as the return target.
                    ctx.R4 = Memory.Read32(__sp + 0x0, 1191724808);
                    ctx.R13 = __sp + 0x4;
                }
                {
                    uint __sp = (ctx.R13);
                    ctx.R1 = Memory.Read32(__sp + 0x0, 0);
                    ctx.R13 = __sp + 0x4;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // When the popped target matches the entry return address, the method simply
                // returns to its C# caller. Otherwise, unsigned subtraction makes the check below
                // true only for targets from 134705726 through 134705777, which throw a JumpError.
                // Any other target is handed to IndirectJump.
                if ((ctx.R1 & ~1u) != (returnAddr)) {
                    if ((ctx.R1 & ~1u) - 134705726u < 52u) {
                        throw LibRecomp.Recomp.JumpError("GetFlashFireStatus", 134705776, ctx.R1);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
                }
            }

            /// <summary>
            /// Takes the entity in R1 and works on it only when EntityIsValid accepts it; it
            /// preserves R4 and R5 with a 12-byte push of R4, R5 and R14.
            /// </summary>
            public static unsafe void ActivateFlashFire(LibRecomp.RecompContext ctx)
            {
                #pragma warning disable CS0219
                uint returnAddr = (ctx.R14) & ~1u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }

                {
                    uint __sp = (ctx.R13);
                    __sp -= 12;
                    Memory.Write32(__sp + 0x0, ctx.R4);
                    Memory.Write32(__sp + 0x4, ctx.R5);
                    Memory.Write32(__sp + 0x8, ctx.R14);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__sp, 3);;
                    ctx.R13 = __sp;
                }
                // The entity is kept in R5, which survives every nested call, and copied into R0
                // before each one.
                ctx.R5 = (ctx.R1);
                {
                    uint source = (ctx.R5);
                    uint addend = 0U;
                    uint sum = source + addend;
                    ctx.N = (int) sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < source;
                    ctx.V = (int) ((source ^ sum) & (addend ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134705791;
                Funcs.EntityIsValid(ctx);
                if (LibRecomp.Recomp.IsUnwinding) { if (!LibRecomp.Recomp.TryResumeAt(134705790)) { return; } }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (ctx.R0) << (24 & 0x1F);
                {
                    uint lhs = (ctx.R0);
                    uint rhs = 0U;
                    uint difference = (lhs) - (rhs);
                    ctx.N = (int) difference < 0;
                    ctx.Z = difference == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int) (((lhs) ^ (rhs)) & ((lhs) ^ (difference))) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                    // R4 holds the counter block pointer from entity+0x70 for the rest of the
                    // valid branch.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + 0x70U, 1208764428);
                    ctx.R4 = (ctx.R0);
                    // SubstitutePlaceholderStringTags receives this constant in R0, the entity in
                    // R1 and zero in R2.
                    ctx.R0 = 33742744U;
                    {
                        uint source = (ctx.R5);
                        uint addend = 0U;
                        uint sum = source + addend;
                        ctx.C = sum < source;
                        ctx.V = (int) ((source ^ sum) & (addend ^ sum)) < 0;
                        ctx.R1 = sum;
                    }
                    {
                        uint value = 0U;
                        ctx.N = (int) value < 0;
                        ctx.Z = value == 0;
                        ctx.R2 = value;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134705811;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding) { if (!LibRecomp.Recomp.TryResumeAt(134705810)) { return; } }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = 0x28U;
                    // Computes the new counter from the current signed value h. R1 is h+1, and the
                    // compare with 1 tests h itself. So h of 0 or below gives h+1 (0 becomes 1, -1
                    // becomes 0), and h of 1 or more gives 2, which keeps this step from raising
                    // the counter past 2.
                    ctx.R1 = LibRecomp.Loads.SignedHalfword((ctx.R4) + (ctx.R0), 687941889);
                    ctx.R1 = (ctx.R1) + 1U;
                    {
                        uint lhs = (ctx.R1);
                        uint rhs = (1U);
                        uint difference = lhs - rhs;
                        ctx.N = (int) difference < 0;
                        ctx.Z = difference == 0;
                        ctx.V = (int) ((lhs ^ rhs) & (lhs ^ difference)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 2U;
                    }
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 0x28U;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword((ctx.R4) + (ctx.R2), 3489910787);
                    {
                        uint difference = (ctx.R0) - (ctx.R1);
                        ctx.Z = difference == 0;
                    }
                    // When the new value equals the stored one, as when the counter is already 2,
                    // the write and the sub_8041C58 call are skipped.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // Only the low 16 bits of R1 are stored back at offset 0x28, after which
                        // sub_8041C58 gets the entity in R0.
                        Memory.Write16((ctx.R4) + 0x28U, (ushort) (ctx.R1));
                        {
                            uint source = (ctx.R5);
                            uint addend = 0U;
                            uint sum = source + addend;
                            ctx.N = (int) sum < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < source;
                            ctx.V = (int) ((source ^ sum) & (addend ^ sum)) < 0;
                            ctx.R0 = sum;
                        }
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134705839;
                        Funcs.sub_8041C58(ctx);
                        if (LibRecomp.Recomp.IsUnwinding) { if (!LibRecomp.Recomp.TryResumeAt(134705838)) { return; } }
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // UpdateStatusIconFlags runs on every valid-entity path, whether or not
                        // the counter changed.
                        uint source = (ctx.R5);
                        uint addend = 0U;
                        uint sum = source + addend;
                        ctx.N = (int) sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < source;
                        ctx.V = (int) ((source ^ sum) & (addend ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134705845;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding) { if (!LibRecomp.Recomp.TryResumeAt(134705844)) { return; } }
                }
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint __sp = (ctx.R13);
                    // Restores R4 and R5 together; the saved link value is then popped into R0, so
                    // R0 no longer holds any callee result when the method ends.
                    ctx.R4 = Memory.Read32(__sp + 0x0, 1191200512);
                    ctx.R5 = Memory.Read32(__sp + 0x4, 1191200512);
                    Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__sp, 2);;
                    ctx.R13 = __sp + 0x8;
                }
                {
                    uint __sp = (ctx.R13);
                    ctx.R0 = Memory.Read32(__sp + 0x0, 0);
                    ctx.R13 = __sp + 0x4;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Same return check as in GetFlashFireStatus, with a 74-byte window starting at
                // 134705782 whose targets throw instead of being passed to IndirectJump.
                if ((ctx.R0 & ~1u) != (returnAddr)) {
                    if ((ctx.R0 & ~1u) - 134705782u < 74u) {
                        throw LibRecomp.Recomp.JumpError("ActivateFlashFire", 134705848, ctx.R0);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

        }
    }
}
