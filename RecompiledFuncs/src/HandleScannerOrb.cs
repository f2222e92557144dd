/*
 * Runs two handlers that apply a scanner orb and a stairs orb to an entity. Each emulates
 * instructions on the register and flag fields of a RecompContext and adds cycle costs to
 * Scheduler.Cycles. Both handlers share one shape: EnterPushingR4R5Lr saves R4, R5 and R14 on the
 * emulated stack, and R0 and R1 are copied into R5 and R4. Every callee goes through
 * CallAndResume, so an unwinding callee can stop the handler early. Each handler sets a per-entity
 * byte to 1 on first use and shows a different message once it is set. PopR4R5AndReturn ends every
 * run that completes.
 */
using AGBModern;
using LibRecomp;
using System;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes R0 and R1 as arguments. R1 is the entity that is checked and passed to most
            /// callees, and R0 is only forwarded as the first argument of the message calls. If the
            /// entity is not valid, nothing else happens. Otherwise the byte at offset 241 of the
            /// structure pointed to by the word at entity+112 chooses between a repeat message and
            /// the first-use sequence.
            /// </summary>
            public static void HandleScannerOrb(LibRecomp.RecompContext ctx)
            {
                // Must come first: it saves the R4, R5 and link value that PopR4R5AndReturn
                // restores, and returns R14 with bit 0 cleared for the return check.
                uint returnAddress = EnterPushingR4R5Lr(ctx);
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                // Adding zero copies the entity into R0 as the argument while setting N and Z from
                // it, as a flag-setting move does.
                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                // False means the callee began unwinding and resuming at this call site failed, so
                // the handler returns at once without popping its frame.
                if (!CallAndResume(ctx, Funcs.EntityIsValid, 134708713u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts as the boolean: shifting left by 24 drops
                // the other bits, so a returned 0x100 becomes 0 and is treated as false.
                ctx.R0 = ctx.R0 << 24;
                CompareWithFlags(ctx, ctx.R0, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R1 keeps the flag byte's address so the first-use branch can write 1 to the
                    // same place.
                    ctx.R0 = Loads.Word(ctx.R4 + 112u, 837890545u);
                    ctx.R1 = ctx.R0;
                    ctx.R1 = ctx.R1 + 241u;
                    ctx.R0 = Memory.Read8(ctx.R1, 3490238472u);
                    ctx.Z = ctx.R0 == 0u;
                    // Nonzero means the flag is already set, so only a message is shown, with R2
                    // taken from the word at a fixed address.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135245552u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.TryDisplayDungeonLoggableMessage3_Async, 134708743u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = 1u;
                        // Stores 1 before the message calls, so the next use takes the repeat
                        // branch above.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.nullsub_75, 134708759u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // Arguments are R0 = a fixed value, R1 = the entity and R2 = 0; no result
                        // of the nullsub call is kept.
                        ctx.R0 = 33742744u;
                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                        ctx.R2 = MoveWithFlags(ctx, 0u);
                        if (!CallAndResume(ctx, Funcs.SubstitutePlaceholderStringTags, 134708769u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135245472u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.TryDisplayDungeonLoggableMessage3_Async, 134708781u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Sets R0 to 0 and updates N and Z only, leaving C and V from the previous
                        // add.
                        ctx.R0 = MoveWithFlags(ctx, 0u);
                        if (!CallAndResume(ctx, Funcs.UpdateCamera, 134708787u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (!CallAndResume(ctx, Funcs.UpdateMinimap, 134708791u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.UpdateStatusIconFlags, 134708797u))
                        {
                            return;
                        }
                    }
                }
                // Reached on every path that did not return early, including the invalid-entity
                // path. Start 134708702 and size 110 make the guarded range 134708702 through
                // 134708811.
                PopR4R5AndReturn(ctx, returnAddress, "HandleScannerOrb", 134708702u, 110u, 134708800u);
            }

            /// <summary>
            /// Same frame and arguments as HandleScannerOrb, with an extra floor check. A nonzero
            /// low byte from GetFloorType selects one fixed message address without touching any
            /// flag. Otherwise the byte at offset 242 decides between the repeat message and the
            /// first-use sequence.
            /// </summary>
            public static void HandleStairsOrb(LibRecomp.RecompContext ctx)
            {
                uint returnAddress = EnterPushingR4R5Lr(ctx);
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                if (!CallAndResume(ctx, Funcs.EntityIsValid, 134708825u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                CompareWithFlags(ctx, ctx.R0, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (!CallAndResume(ctx, Funcs.GetFloorType, 134708835u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    // Joins the branches: it is set only when the floor check is zero and the flag
                    // byte is zero. Every other case leaves a message address in R0 for the shared
                    // display call below.
                    bool firstUse = false;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 135245628u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = Loads.Word(ctx.R4 + 112u, 837956082u);
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 + 242u;
                        ctx.R0 = Memory.Read8(ctx.R1, 3490304009u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            firstUse = true;
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                            ctx.R0 = 135245596u;
                        }
                    }
                    // R0 holds one of two fixed addresses chosen above, and R2 receives the word
                    // stored there.
                    if (!firstUse)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.TryDisplayDungeonLoggableMessage3_Async, 134708873u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = 1u;
                        // R1 still holds the address of the offset-242 byte from the branch that
                        // set firstUse, so this sets that flag for later uses.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.nullsub_76, 134708891u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742744u;
                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                        ctx.R2 = MoveWithFlags(ctx, 0u);
                        if (!CallAndResume(ctx, Funcs.SubstitutePlaceholderStringTags, 134708901u))
                        {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135245512u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.TryDisplayDungeonLoggableMessage3_Async, 134708913u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = MoveWithFlags(ctx, 0u);
                        if (!CallAndResume(ctx, Funcs.UpdateCamera, 134708919u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (!CallAndResume(ctx, Funcs.UpdateMinimap, 134708923u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = AddWithFlags(ctx, ctx.R4, 0u);
                        if (!CallAndResume(ctx, Funcs.UpdateStatusIconFlags, 134708929u))
                        {
                            return;
                        }
                    }
                }
                // Start 134708814 and size 130 make the guarded range 134708814 through 134708943.
                PopR4R5AndReturn(ctx, returnAddress, "HandleStairsOrb", 134708814u, 130u, 134708932u);
            }

            /// <summary>
            /// Pushes R4, R5 and R14 as one descending block. Afterwards R13 is 12 lower, with R4
            /// at R13, R5 at R13+4 and R14 at R13+8, which is the layout PopR4R5AndReturn reads
            /// back.
            /// </summary>
            private static uint EnterPushingR4R5Lr(LibRecomp.RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events run after the entry fetch cost is charged and before
                // any stack write.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint stack = ctx.R13 - 12u;
                Memory.Write32(stack, ctx.R4);
                Memory.Write32(stack + 4u, ctx.R5);
                Memory.Write32(stack + 8u, ctx.R14);
                // Subtracts the saving for the three consecutive word accesses, computed from the
                // stack address.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
                ctx.R13 = stack;
                return returnAddress;
            }

            /// <summary>
            /// Restores R4 and R5, then pops the saved link word into R0 and jumps to it. If the
            /// target with bit 0 cleared equals returnAddress, the method simply returns to its C#
            /// caller. A target inside [start, start+size) throws a jump error naming errorAddress,
            /// and any other target goes to Recomp.IndirectJump.
            /// </summary>
            private static void PopR4R5AndReturn(LibRecomp.RecompContext ctx, uint returnAddress, string name, uint start, uint size, uint errorAddress)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint stack = ctx.R13;
                ctx.R4 = Memory.Read32(stack, 1191200512u);
                ctx.R5 = Memory.Read32(stack + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 2);
                ctx.R13 = stack + 8u;
                stack = ctx.R13;
                // R0 is overwritten with the saved link word, so after this method R0 holds that
                // word rather than any earlier result.
                ctx.R0 = Memory.Read32(stack, 0u);
                ctx.R13 = stack + 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress)
                {
                    // Unsigned subtraction turns this into one range check: a target below start
                    // wraps to a huge value and fails it.
                    if ((target & ~1u) - start < size)
                    {
                        throw Recomp.JumpError(name, errorAddress, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Stores returnAddress in R14 as the callee's link value, runs the callee directly and
            /// reports whether the caller may continue. With no unwinding in progress it returns
            /// true. Otherwise it asks Recomp to resume at returnAddress minus 1, which for the odd
            /// addresses used here is the address with bit 0 cleared.
            /// </summary>
            private static bool CallAndResume(LibRecomp.RecompContext ctx, Action<LibRecomp.RecompContext> target, uint returnAddress)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress;
                target(ctx);
                return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
            }

            /// <summary>
            /// A full 32-bit add setting N, Z, C and V. C is the unsigned carry, detected by the
            /// sum wrapping below left. V is set when both operands share a sign that the result
            /// lacks. With right 0, C and V are always false.
            /// </summary>
            private static uint AddWithFlags(LibRecomp.RecompContext ctx, uint left, uint right)
            {
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            /// <summary>
            /// Subtracts only to set flags and discards the result. C means no borrow, that is left
            /// &gt;= right. V is set when the operands differ in sign and the result's sign differs
            /// from left's. Against 0, C is always true and V always false, so only N and Z vary.
            /// </summary>
            private static void CompareWithFlags(LibRecomp.RecompContext ctx, uint left, uint right)
            {
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            /// <summary>
            /// Leaves C and V untouched, as a flag-setting move does.
            /// </summary>
            private static uint MoveWithFlags(LibRecomp.RecompContext ctx, uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }
        }
    }
}
