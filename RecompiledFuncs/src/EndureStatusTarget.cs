/*
 * Two routines run ARM code translated to C# that applies a status to a target entity, working on
 * the RecompContext register file and the emulated memory, and adding each step's cost to
 * AGBModern.Scheduler.Cycles. Each one saves r4–r6 and lr on the emulated stack and checks the
 * target with EntityIsValid. For a valid target it loads a pointer from target+112 and compares
 * the status byte at pointer+196 with its own value, 9 or 11. It then either writes that value
 * with a new turn count at +197, or leaves the status alone and shows a different message, and it
 * ends by calling UpdateStatusIconFlags. After each call, a pending unwind either resumes at that
 * call's address or makes the method return at once.
 */
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes the caller's R0, kept in R6 and passed on as the first argument of the message
            /// call, and the target entity in R1, kept in R4. The method returns to the C# caller
            /// only when the popped return address matches the lr it was entered with.
            /// </summary>
            public static void EndureStatusTarget(RecompContext ctx)
            {
                // Bit 0 is cleared so that the exit check compares plain addresses and ignores the
                // state bit that lr may carry.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events are handled before the body runs, once the accumulated
                // cycles reach NextEvent.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4, r5, r6, lr}
                uint frame = ctx.R13 - 16u;
                // Frame layout is r4 at frame, r5 at +4, r6 at +8 and lr at +12. The epilogue
                // reads these slots back at the same offsets, and R13 is moved only after all four
                // writes.
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R6);
                AGBModern.Memory.Write32(frame + 12u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame;

                // R4–R6 were saved above, so they can hold the target and the caller's R0 across
                // the calls below.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                uint target = ctx.R4;
                ctx.N = (int)target < 0;
                ctx.Z = target == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = target;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register gets an odd resume value, and the TryResumeAt check below uses
                // the same address with bit 0 cleared, which is one less.
                ctx.R14 = 134716465u;
                Funcs.EntityIsValid(ctx);
                // If an unwind is in progress and cannot resume here, the method returns at once,
                // with its stack frame still pushed and r4–r6 not restored.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716464u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The shift keeps only the low byte of EntityIsValid's result. For example, 0x100
                // becomes 0 and counts as invalid, while 0x01 becomes 0x01000000 and counts as
                // valid.
                ctx.R0 = ctx.R0 << 24;
                uint isValid = ctx.R0;
                ctx.N = (int)isValid < 0;
                ctx.Z = isValid == 0u;
                ctx.C = true;
                ctx.V = false;

                // Z set means the low byte was zero, so every entity update is skipped and the
                // method goes straight to the epilogue.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R5 becomes the word at target+112, the base for the bytes at +196 and +197.
                    // It survives the calls below because r5 was saved in the frame.
                    ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                    // Arguments for SubstitutePlaceholderStringTags are a fixed constant in R0,
                    // the target in R1 and zero in R2.
                    ctx.R0 = 33742744u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = ctx.R4;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R2 = 0u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134716483u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716482u))
                    {
                        return;
                    }

                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R5 + 196u;
                    // Only Z is recomputed here, from comparing the byte at R5+196 with 9. N, C
                    // and V keep the values set before the previous call.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3491483675u);
                    ctx.Z = ctx.R0 == 9u;

                    // A mismatch takes the apply path. A byte already equal to 9 takes the
                    // report-only path in the else branch.
                    if (!ctx.Z)
                    {
                        // status not yet set: apply it with a fresh turn count
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                        ctx.R0 = 9u;
                        // R1 still points at R5+196, so this stores the status byte before the
                        // turn count is computed.
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // CalculateStatusTurns is called with the target in R0, a fixed constant
                        // in R1 and zero in R2, and returns its count in R0.
                        ctx.R1 = 135220984u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R4;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R2 = 0u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716507u;
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716506u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // The stored turn byte is the result plus one, cut to 8 bits: a result of
                        // 3 stores 4, and a result of 255 stores 0.
                        ctx.R0 = ctx.R0 + 1u;
                        ctx.R1 = ctx.R5 + 197u;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        uint entity = ctx.R4;
                        ctx.N = (int)entity < 0;
                        ctx.Z = entity == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = entity;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716521u;
                        // nullsub_65 gets the target in R0 and is followed by the same unwind
                        // check as the other calls.
                        Funcs.nullsub_65(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716520u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // R2 takes the word stored at a fixed address, R0 takes back the caller's
                        // original R0 from R6, and R1 is the target.
                        ctx.R0 = 135248880u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint messageTarget = ctx.R4;
                        ctx.N = (int)messageTarget < 0;
                        ctx.Z = messageTarget == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = messageTarget;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716533u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716532u))
                        {
                            return;
                        }

                        // These charges are the last cost of the apply path before it joins the
                        // shared icon update.
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // status already set: only report it
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // This branch makes the same message call as the apply path, but reads R2
                        // from a different fixed address and does not touch +196 or +197.
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135248916u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint messageTarget = ctx.R4;
                        ctx.N = (int)messageTarget < 0;
                        ctx.Z = messageTarget == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = messageTarget;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716561u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716560u))
                        {
                            return;
                        }
                    }

                    // Both branches meet here. UpdateStatusIconFlags runs with the target in R0,
                    // but only on the valid-entity path.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint iconTarget = ctx.R4;
                    ctx.N = (int)iconTarget < 0;
                    ctx.Z = iconTarget == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = iconTarget;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134716567u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716566u))
                    {
                        return;
                    }
                }

                // pop {r4, r5, r6}; pop {r0}; bx r0
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // The epilogue reads r4, r5 and r6 from +0, +4 and +8, then moves R13 up by 12 and
                // by 4 more for the lr slot. Those 16 bytes undo the push exactly.
                uint saved = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(saved + 8u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
                ctx.R13 = saved + 12u;
                uint linkSlot = ctx.R13;
                // The saved lr is loaded into R0, not R14, so on exit R0 holds the return address,
                // and any earlier R0 value is overwritten.
                ctx.R0 = AGBModern.Memory.Read32(linkSlot, 3155475476u);
                ctx.R13 = linkSlot + 4u;
                uint jumpTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // A matching address means an ordinary return to the C# caller, with no jump.
                if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
                {
                    // The unsigned subtraction wraps for addresses below 134716454, so the test is
                    // true only for 134716454 through 134716575. A target in that range throws
                    // JumpError, and any other target goes to IndirectJump.
                    if ((jumpTarget & 0xFFFFFFFEu) - 134716454u < 122u)
                    {
                        throw Recomp.JumpError("EndureStatusTarget", 134716570u, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }

            /// <summary>
            /// Follows the same steps as EndureStatusTarget, but compares and writes 11, calls
            /// nullsub_66, and uses its own resume addresses, turn constant and message word
            /// addresses. Any edit to the shared layout has to be made in both methods to keep them
            /// in step.
            /// </summary>
            public static void MirrorMoveStatusTarget(RecompContext ctx)
            {
                // Bit 0 is cleared so that the final comparison ignores the state bit in lr.
                uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4, r5, r6, lr}
                uint frame = ctx.R13 - 16u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R6);
                AGBModern.Memory.Write32(frame + 12u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame;

                // R6 keeps the caller's R0 for the message call, and R4 holds the target for every
                // later call.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                uint target = ctx.R4;
                ctx.N = (int)target < 0;
                ctx.Z = target == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = target;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134716589u;
                Funcs.EntityIsValid(ctx);
                // As in the other method, a failed resume leaves the frame pushed and returns
                // immediately.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716588u))
                {
                    return;
                }

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the validity result matters: 0x200 becomes 0 here and is
                // treated as invalid.
                ctx.R0 = ctx.R0 << 24;
                uint isValid = ctx.R0;
                ctx.N = (int)isValid < 0;
                ctx.Z = isValid == 0u;
                ctx.C = true;
                ctx.V = false;

                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R5 is the pointer loaded from target+112, and the +196 and +197 fields below
                    // are reached through it.
                    ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                    ctx.R0 = 33742744u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = ctx.R4;
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R2 = 0u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134716607u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716606u))
                    {
                        return;
                    }

                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R5 + 196u;
                    // The byte at R5+196 is compared with 11, and only Z is updated.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3491483675u);
                    ctx.Z = ctx.R0 == 11u;

                    if (!ctx.Z)
                    {
                        // status not yet set: apply it with a fresh turn count
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                        ctx.R0 = 11u;
                        // The status byte is written before CalculateStatusTurns runs, with R1
                        // still pointing at +196.
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // This constant passed in R1 differs from the one EndureStatusTarget
                        // passes.
                        ctx.R1 = 135221016u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R4;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R2 = 0u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716631u;
                        Funcs.CalculateStatusTurns(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716630u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        // The count plus one is stored as a byte, so a result of 255 wraps to 0 at
                        // +197.
                        ctx.R0 = ctx.R0 + 1u;
                        ctx.R1 = ctx.R5 + 197u;
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        uint entity = ctx.R4;
                        ctx.N = (int)entity < 0;
                        ctx.Z = entity == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = entity;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716645u;
                        Funcs.nullsub_66(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716644u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // R2 takes the word at this fixed address as the message argument,
                        // alongside the caller's R0 and the target in R1.
                        ctx.R0 = 135248952u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint messageTarget = ctx.R4;
                        ctx.N = (int)messageTarget < 0;
                        ctx.Z = messageTarget == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = messageTarget;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716657u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716656u))
                        {
                            return;
                        }

                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // status already set: only report it
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // The report-only path reads R2 from a different fixed address than the
                        // apply path.
                        ctx.R0 = 135248988u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint messageTarget = ctx.R4;
                        ctx.N = (int)messageTarget < 0;
                        ctx.Z = messageTarget == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = messageTarget;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134716685u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716684u))
                        {
                            return;
                        }
                    }

                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint iconTarget = ctx.R4;
                    ctx.N = (int)iconTarget < 0;
                    ctx.Z = iconTarget == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = iconTarget;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134716691u;
                    // The icon flags are updated after either branch, but only for a valid target.
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134716690u))
                    {
                        return;
                    }
                }

                // pop {r4, r5, r6}; pop {r0}; bx r0
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint saved = ctx.R13;
                // The epilogue pops r4–r6 from the slots the prologue wrote, and then the saved
                // lr.
                ctx.R4 = AGBModern.Memory.Read32(saved, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(saved + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(saved + 8u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
                ctx.R13 = saved + 12u;
                uint linkSlot = ctx.R13;
                // The saved lr is popped into R0, so R0 no longer holds any result on exit.
                ctx.R0 = AGBModern.Memory.Read32(linkSlot, 3160194140u);
                ctx.R13 = linkSlot + 4u;
                uint jumpTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
                {
                    // The wrapping unsigned test is true only for 134716578 through 134716699.
                    // Those addresses throw JumpError, and any other mismatched address is
                    // dispatched through IndirectJump.
                    if ((jumpTarget & 0xFFFFFFFEu) - 134716578u < 122u)
                    {
                        throw Recomp.JumpError("MirrorMoveStatusTarget", 134716694u, jumpTarget);
                    }
                    Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
