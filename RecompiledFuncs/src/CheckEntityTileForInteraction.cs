/*
 * Runs a guest ARM Thumb routine against the register context. It saves r4–r6 and lr on the guest
 * stack, keeps the R0 argument in R4, loads the word at R0+112 into R6, and asks EntityIsValid
 * whether to go on. If so, EvaluateTile fetches the tile into R5 and may accept early through
 * IqSkillIsEnabled and the tile's low two bits. Otherwise it dispatches on GetEntityType through a
 * six-entry jump table to EvaluateTrap or EvaluateItem. The nested helpers share R4, R5 and R6 as
 * working state and return null when a callee starts an unwind that cannot resume here, so the
 * routine leaves at once. Cycle costs are added step by step, and the 1 or 0 result is written to
 * R0 before the frame is restored and control returns through the saved lr.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Checks whether the tile under an entity holds a trap or item it reacts to.<br/>
        /// The result (1 or 0) is left in R0.
        /// </summary>
        public static void CheckEntityTileForInteraction(RecompContext ctx)
        {
            // The caller's return address with bit 0 cleared; the final bx compares against it to
            // decide between a plain C# return and IndirectJump.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
            // Pending scheduler events are serviced as soon as the cycle count reaches NextEvent,
            // here before the push touches guest memory.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Push r4, r5, r6, lr
            uint binding_0_local = ctx.R13;
            {
                // The frame is 16 bytes, with r4 at the lowest address and lr at the highest,
                // matching the order in which the pops read them back.
                uint cse_addr = binding_0_local - 16u;
                Memory.Write32(cse_addr, ctx.R4);
                Memory.Write32(cse_addr + 4u, ctx.R5);
                Memory.Write32(cse_addr + 8u, ctx.R6);
                Memory.Write32(cse_addr + 12u, ctx.R14);
                // Sequential stores cost less than separate ones, so the saving for four words is
                // taken back off the count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(cse_addr, 4);
            }
            // SP is lowered only after all four stores, so the written block runs from the new SP
            // up to the old one.
            ctx.R13 = binding_0_local - 16u;

            // R4 keeps the incoming R0 until EvaluateTile replaces it, since R0 is overwritten by
            // every callee.
            ctx.R4 = MoveWithFlags(ctx, ctx.R0);
            // R6 holds the word at R4+112; EvaluateTrap and EvaluateItem read bytes at offsets 6,
            // 7 and 96 from it.
            ctx.R6 = Loads.Word(ctx.R4 + 112u, 4234148959u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set to mark Thumb state; the resume address checked
            // below is the same location with that bit cleared.
            ctx.R14 = 0x08075823u;
            Funcs.EntityIsValid(ctx);
            // If the callee is unwinding and this frame cannot resume at the return point, the
            // routine leaves without popping its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075822u)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value counts: 0x100 shifts to 0 and is treated as
            // false, while 0x01 becomes 0x01000000.
            ctx.R0 = ctx.R0 << 24;
            CompareFlags(ctx, ctx.R0, 0u);

            bool interacts;
            // Z set means the validity check failed, so the result is 0 without looking at the
            // tile.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                interacts = false;
            }
            else
            {
                bool? tileResult = EvaluateTile(ctx);
                // A null result means a nested call started an unwind, so nothing further runs
                // here.
                if (tileResult == null) return;
                interacts = tileResult.Value;
            }

            // Both result paths write R0 and set N and Z as a move of that immediate would; C and
            // V keep whatever the last flag-setting step left.
            if (interacts)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
            }

            // Pop r4, r5, r6
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores r4–r6 from the three lowest frame words, in the same order they were
                // pushed.
                uint cse_addr = ctx.R13;
                ctx.R4 = Memory.Read32(cse_addr, 1191724808u);
                ctx.R5 = Memory.Read32(cse_addr + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(cse_addr + 8u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(cse_addr, 3);
                ctx.R13 = cse_addr + 12u;
            }
            // Pop r1
            {
                // The saved lr is popped into R1 rather than PC, so the return goes through bx and
                // follows bit 0 of the address.
                uint t = ctx.R13;
                ctx.R1 = Memory.Read32(t, 0u);
                ctx.R13 = t + 4u;
            }
            // bx r1
            {
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // When the popped address is the caller's own return address the method simply
                // returns; otherwise control was redirected on the guest stack.
                if ((target & ~1u) != returnAddress)
                {
                    // Unsigned subtraction makes this a range test: a target from 0x0807581A to
                    // 0x080758FD gives less than 0xE4 and is reported as a jump error, while one
                    // outside, such as 0x08000000, wraps to a huge value and goes to IndirectJump.
                    if ((target & ~1u) - 0x0807581Au < 0xE4u)
                        throw Recomp.JumpError("CheckEntityTileForInteraction", 0x080758FCu, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }

            // Sets flags as a register move does here, with N from bit 31, Z on zero, and C and V
            // cleared, then returns the value unchanged for assignment.
            static uint MoveWithFlags(RecompContext ctx, uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = false;
                ctx.V = false;
                return value;
            }

            // Sets Z, C and V for left minus right but never writes N; the callers here only test
            // Z and C. C set means no borrow, so left >= right unsigned.
            static void CompareFlags(RecompContext ctx, uint left, uint right)
            {
                uint difference = left - right;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                // Overflow occurs when the operands differ in sign and the result's sign differs
                // from left: 0x80000000 - 1 gives 0x7FFFFFFF and sets V.
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            // Returns true or false for the tile decision, or null when an unwind aborts a call.
            // Along the way it sets R5 to the tile pointer and R4 to the word at tile+20, which
            // the later helpers read.
            static bool? EvaluateTile(RecompContext ctx)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0807582Fu;
                Funcs.GetTileAtEntitySafe(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807582Eu)) return null;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R5 keeps the tile pointer from GetTileAtEntitySafe because R0 is reused for the
                // next call's argument.
                ctx.R5 = ctx.R0;
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                ctx.R1 = 13u;
                // Loading the non-zero constant 13 leaves N and Z clear.
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08075839u;
                Funcs.IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075838u)) return null;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                // A zero low byte skips the skill branch. Otherwise a tile halfword with both low
                // bits clear accepts at once: 0x0004 & 3 = 0 returns true, while 0x0005 falls
                // through.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Halfword(ctx.R5, 1074282504u);
                    ctx.R0 = 3u & ctx.R1;
                    CompareFlags(ctx, ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return true;
                    }
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R4 is replaced by the word at tile+20, and a zero there means nothing to check.
                // The caller's R4 comes back from the frame at the pop.
                ctx.R4 = Loads.Word(ctx.R5 + 20u, 3495153747u);
                CompareFlags(ctx, ctx.R4, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08075855u;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075854u)) return null;

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareFlags(ctx, ctx.R0, 5u);
                // C set with Z clear means unsigned higher than 5, so types 6 and up return false
                // and only types 0 to 5 index the table.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }

                // Jump table on the entity type
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Each table entry is four bytes, so type 3 reads the entry at 0x08075868 + 12 =
                // 0x08075874.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x08075868u;
                uint tableEntry = ctx.R0 + ctx.R1;
                ctx.C = tableEntry < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ tableEntry) & (ctx.R1 ^ tableEntry)) < 0;
                ctx.R0 = tableEntry;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint caseTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded target is dropped before matching, and any target other than
                // the three known cases throws a switch error.
                switch (caseTarget & ~1u)
                {
                    case 0x080758F6u:
                        return false;
                    case 0x08075880u:
                        return EvaluateTrap(ctx);
                    case 0x080758BEu:
                        return EvaluateItem(ctx);
                    default:
                        throw Recomp.SwitchError("CheckEntityTileForInteraction", 0x08075860u, caseTarget);
                }
            }

            // Chooses by the byte at offset 1 of GetTrapInfo's result. Value 0 accepts when the
            // byte at R4+32 is non-zero and the byte at R6+6 is zero, value 1 when R6+6 is
            // non-zero, and value 2 when R6+6 is zero. Any other value rejects.
            static bool? EvaluateTrap(RecompContext ctx)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08075887u;
                Funcs.GetTrapInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08075886u)) return null;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R1 starts at 0, so every path that reaches CheckTrapFlag without setting it
                // rejects.
                ctx.R1 = 0u;
                ctx.R0 = Memory.Read8(ctx.R0 + 1u, 3507015944u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4 + 32u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3490697231u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return CheckTrapFlag(ctx);
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R6 + 6u, 3507278092u);
                    CompareFlags(ctx, ctx.R0, 0u);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return CheckTrapFlag(ctx);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Z is set only when the byte equals 1; the subtraction result itself is not kept.
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R6 + 6u, 3490107398u);
                    CompareFlags(ctx, ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return CheckTrapFlag(ctx);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return true;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 2u == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R6 + 6u, 3506491648u);
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Only this path sets R1, so value 2 with a zero byte at R6+6 is the one
                        // way CheckTrapFlag returns true.
                        ctx.R1 = 1u;
                    }
                }
                return CheckTrapFlag(ctx);
            }

            // Returns whether R1 is non-zero, charging a different fetch cost on each branch.
            static bool CheckTrapFlag(RecompContext ctx)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                CompareFlags(ctx, ctx.R1, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Rejects when the byte at R6+7 is non-zero, when bit 0 of the byte at R6+96 is set,
            // or when the tile's low two bits are both clear while the byte at R6+6 is non-zero.
            // Otherwise it calls GetItemInfo and accepts when bit 1 of the byte at the returned
            // address is clear.
            static bool? EvaluateItem(RecompContext ctx)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R6 + 7u, 3508064536u);
                CompareFlags(ctx, ctx.R0, 0u);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R6 + 96u;
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                ctx.R0 = 1u & ctx.R1;
                CompareFlags(ctx, ctx.R0, 0u);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return false;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Halfword(ctx.R5, 1074282504u);
                ctx.R0 = 3u & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R6 + 6u, 3507081481u);
                    CompareFlags(ctx, ctx.R0, 0u);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        return false;
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080758E9u;
                Funcs.GetItemInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080758E8u)) return null;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Only bit 1 is tested, so a byte of 0x02 rejects and 0x05 accepts.
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                ctx.R0 = 2u & ctx.R1;
                CompareFlags(ctx, ctx.R0, 0u);
                if (ctx.Z) return true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return false;
            }
        }
    }
}
