/*
 * Two routines end a status on an entity passed in R1, written as register-level steps on a shared
 * RecompContext with cycle accounting on AGBModern.Scheduler. Each one saves callee-saved
 * registers to an emulated stack frame and calls EntityIsValid. If that succeeds, it loads a
 * pointer from entity offset 112, fills placeholder text through SubstitutePlaceholderStringTags,
 * and branches on a status byte, which may log a message through
 * LogMessageByIdWithPopupCheckUser_Async. It then clears the byte and calls UpdateStatusIconFlags.
 * Every call is followed by a Recomp.IsUnwinding check that abandons the routine when it cannot
 * resume. Both finish by restoring registers and returning, or by dispatching through
 * Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using static LibRecomp.Loads;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes the entity in R1 and a mode byte in R2. The mode decides which messages are
            /// skipped in the table-dispatched branches; R0, R1 and R2 are left holding whatever
            /// the last call produced.
            /// </summary>
            public static void EndCurseClassStatus(RecompContext ctx)
            {
                // Captured before any call overwrites R14, so the epilogue can tell whether the
                // popped address is a plain return to the caller.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the fetch cost of the prologue and services any scheduler event that is
                // due before the body runs.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push {r4-r7, lr}
                uint frame = ctx.R13 - 20u;
                // R4 to R7 and the link value go to five consecutive words below the old stack
                // pointer. The epilogue reads them back in the same order.
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R6);
                AGBModern.Memory.Write32(frame + 12u, ctx.R7);
                AGBModern.Memory.Write32(frame + 16u, ctx.R14);
                // The five stores hit consecutive addresses, so the sequential-access saving is
                // refunded from the cycle count.
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = frame;

                // R5 keeps the entity and R6 the mode byte across calls, because both registers
                // were saved and are restored on exit.
                ctx.R5 = ctx.R1;
                // The left shift by 24 followed by a logical right shift by 24 keeps only the low
                // byte. For example, R2 = 300 gives R6 = 44.
                ctx.R2 = ctx.R2 << 24;
                ctx.R6 = ctx.R2 >> 24;
                ctx.R0 = ctx.R5;
                SetMoveFlags(ctx, ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume point plus one; TryResumeAt below is given the
                // address with that low bit cleared.
                ctx.R14 = 134718943u;
                Funcs.EntityIsValid(ctx);
                // When a callee has started unwinding and execution cannot be resumed at this call
                // site, the routine returns at once, leaving its frame and registers as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134718942u))
                    return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 makes the zero test depend only on the low byte of
                // EntityIsValid's result. For example, 0x100 becomes 0 and counts as invalid.
                ctx.R0 = ctx.R0 << 24;
                SetCompareZeroFlags(ctx, ctx.R0);

                // An invalid entity skips all the work and goes straight to the epilogue.
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R7 holds a pointer read from entity offset 112; the status byte at offset
                    // 200 from it drives the rest of the routine.
                    ctx.R7 = Loads.Word(ctx.R5 + 112u, 472456233u);
                    if (!SubstituteTags(ctx, ctx.R5, 134718961u))
                        return;

                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The unsigned compare with 4 sets C when R0 >= 4 and Z when R0 == 4, so the
                    // skip branch is taken only for values above 4.
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 200u, 3629439060u);
                    ctx.Z = ctx.R0 == 4u;
                    ctx.C = ctx.R0 >= 4u;
                    if (ctx.C && !ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Values 0 to 4 index a table of five words. For example, R0 = 3 gives 12
                        // + 134718988 = 134719000, and the word loaded there is the branch target.
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = 134718988u;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = Loads.Word(ctx.R0, 3751337880u);
                        uint target = ctx.R0;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                        // The target's low bit is ignored when matching. A table word that matches
                        // no case raises SwitchError, so the table entries and the case labels
                        // must stay in step.
                        switch (target & ~1u)
                        {
                            case 134719008u:
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Only Z is updated here, so this tests whether the mode byte
                                // equals 1; in that case the message is skipped.
                                ctx.Z = ctx.R6 - 1u == 0u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                if (!ShowMessage(ctx, 135243708u, ctx.R5, 134719023u))
                                    return;
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;

                            case 134719028u:
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R6 - 3u == 0u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else if (!ShowMessage(ctx, 135243740u, ctx.R5, 134719043u))
                                {
                                    return;
                                }
                                // Runs whether or not the message was shown. It loads a base
                                // pointer and writes zero words at offsets 97072 and 97084,
                                // reusing R2 = 0 for both stores.
                                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 5, 3, 3, 1);
                                ctx.R0 = Loads.Word(33797144u, 411113601u);
                                ctx.R2 = 97072u;
                                ctx.R1 = ctx.R0 + ctx.R2;
                                ctx.R2 = 0u;
                                AGBModern.Memory.Write32(ctx.R1, ctx.R2);
                                ctx.R1 = 97084u;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;

                            case 134719080u:
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                                // R4 is set to 0 and reused for the byte store at offset 14332
                                // further down; this is safe because R4 is saved and restored by
                                // the frame.
                                ctx.R0 = ctx.R7 + 200u;
                                ctx.R4 = 0u;
                                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
                                ctx.R0 = ctx.R5;
                                SetMoveFlags(ctx, ctx.R0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134719095u;
                                Funcs.sub_806CEBC(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719094u))
                                    return;

                                // The result of sub_806CEBC is narrowed to its low byte in R1, and
                                // the entity goes back into R0 before sub_806CCB4 is called.
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                ctx.R1 = ctx.R0;
                                ctx.R1 = ctx.R1 << 24;
                                ctx.R1 = ctx.R1 >> 24;
                                ctx.R0 = ctx.R5;
                                SetMoveFlags(ctx, ctx.R0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134719107u;
                                Funcs.sub_806CCB4(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719106u))
                                    return;

                                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
                                ctx.R0 = Loads.Word(33797144u, 411048064u);
                                ctx.R2 = 14332u;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
                                // Mode 2 skips both the tag substitution and the follow-up
                                // message.
                                ctx.Z = ctx.R6 - 2u == 0u;
                                if (ctx.Z)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                    if (!SubstituteTags(ctx, ctx.R5, 134719131u))
                                        return;
                                    if (!ShowMessage(ctx, 135244192u, ctx.R5, 134719141u))
                                        return;
                                }
                                break;

                            case 134719140u:
                                // This target does nothing of its own and falls through to
                                // clearing the status byte.
                                break;

                            default:
                                throw Recomp.SwitchError("EndCurseClassStatus", 134718978u, target);
                        }
                    }

                    // Every path that passed the validity check ends here: the byte at R7 + 200 is
                    // cleared and the status icons are refreshed for the entity.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                    ctx.R1 = ctx.R7 + 200u;
                    ctx.R0 = 0u;
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R5;
                    SetMoveFlags(ctx, ctx.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719155u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719154u))
                        return;
                }

                // pop {r4-r7}, pop {r0}, bx r0
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 to R7 from the frame and then pops the saved link value into R0,
                // giving the same net stack pointer as on entry.
                uint stack = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(stack, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(stack + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(stack + 8u, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(stack + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
                ctx.R13 = stack + 16u;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 3021517848u);
                ctx.R13 += 4u;
                uint jumpTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // A popped address equal to the entry return address means a normal C# return. Any
                // other address is treated as an indirect jump.
                if ((jumpTarget & ~1u) != returnAddress)
                {
                    // The unsigned subtraction wraps for addresses below 134718930, so one compare
                    // checks both ends of the range. For example, 134718929 gives 0xFFFFFFFF,
                    // which is not below 246.
                    if ((jumpTarget & ~1u) - 134718930u < 246u)
                        throw Recomp.JumpError("EndCurseClassStatus", 134719158u, jumpTarget);
                    Recomp.IndirectJump(ctx, jumpTarget);
                }

                // Sets N and Z from the value and clears C and V before each call.
                static void SetMoveFlags(RecompContext c, uint value)
                {
                    c.N = (int)value < 0;
                    c.Z = value == 0u;
                    c.C = false;
                    c.V = false;
                }

                // Flags for comparing a value with zero: subtracting zero never borrows, so C is
                // set and V is cleared.
                static void SetCompareZeroFlags(RecompContext c, uint value)
                {
                    c.N = (int)value < 0;
                    c.Z = value == 0u;
                    c.C = true;
                    c.V = false;
                }

                // Passes a fixed buffer address in R0, the entity in R1 and 0 in R2. It returns
                // false when the caller must abandon its own body because unwinding could not
                // resume at returnTo - 1.
                static bool SubstituteTags(RecompContext c, uint entity, uint returnTo)
                {
                    c.R0 = 33742744u;
                    c.R1 = entity;
                    c.R2 = 0u;
                    SetMoveFlags(c, c.R2);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    c.R14 = returnTo;
                    Funcs.SubstitutePlaceholderStringTags(c);
                    return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnTo - 1u);
                }

                // Loads the message word stored at messageAddress into R1 and the entity into R0
                // before logging. The return value has the same meaning as in SubstituteTags.
                static bool ShowMessage(RecompContext c, uint messageAddress, uint entity, uint returnTo)
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    c.R0 = messageAddress;
                    c.R1 = Loads.Word(c.R0, 4158126039u);
                    c.R0 = entity;
                    SetMoveFlags(c, c.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    c.R14 = returnTo;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(c);
                    return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnTo - 1u);
                }
            }

            /// <summary>
            /// Takes the entity in R1 and keeps it in R4. It saves only R4, R5 and the link value,
            /// so its frame is 12 bytes.
            /// </summary>
            public static void EndLeechSeedClassStatus(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // push {r4, r5, lr}
                uint frame = ctx.R13 - 12u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = frame;

                ctx.R4 = ctx.R1;
                ctx.R0 = ctx.R4;
                SetMoveFlags(ctx, ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134719187u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719186u))
                    return;

                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                SetCompareZeroFlags(ctx, ctx.R0);

                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    // R5 points to the data whose byte at offset 208 is tested and whose bytes at
                    // 208 and 216 are reset at the end.
                    ctx.R5 = Loads.Word(ctx.R4 + 112u, 471931937u);
                    if (!SubstituteTags(ctx, ctx.R4, 134719205u))
                        return;

                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 208u, 3490107398u);
                    // A status byte of 1 shows the first message and then goes on to the reset.
                    ctx.Z = ctx.R0 - 1u == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        if (!ShowMessage(ctx, 135243676u, ctx.R4, 134719239u))
                            return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // This is a signed compare of R0 with 1. For example, R0 = 0 gives a
                        // difference of 0xFFFFFFFF, so N is set, V is clear and N != V, and the
                        // message is skipped.
                        uint difference = ctx.R0 - 1u;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0u;
                        // Overflow occurs only when R0 and 1 differ in sign and the difference's
                        // sign differs from R0's.
                        ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ difference)) < 0;
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Above 1, only the value 2 has a message; larger values skip straight
                            // to the reset.
                            ctx.Z = ctx.R0 - 2u == 0u;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                if (!ShowMessage(ctx, 135244428u, ctx.R4, 134719255u))
                                    return;
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }

                    // The status byte is reset to 0 whichever branch ran.
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                    ctx.R1 = ctx.R5 + 208u;
                    ctx.R0 = 0u;
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    // R1 moves from offset 208 to 216, which receives 255.
                    ctx.R1 = ctx.R1 + 8u;
                    ctx.R0 = 255u;
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R0 = ctx.R4;
                    SetMoveFlags(ctx, ctx.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134719275u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134719274u))
                        return;
                }

                // pop {r4, r5}, pop {r0}, bx r0
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 and R5 and then pops the link value. The epilogue checks it against
                // the entry return address and this routine's own range, which starts at 134719178
                // and spans 106 bytes.
                uint stack = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(stack, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(stack + 4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 2);
                ctx.R13 = stack + 8u;
                ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 2861345420u);
                ctx.R13 += 4u;
                uint jumpTarget = ctx.R0;
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                if ((jumpTarget & ~1u) != returnAddress)
                {
                    // As in the first routine, the wrap-around subtraction checks both bounds of
                    // the routine's range with one compare.
                    if ((jumpTarget & ~1u) - 134719178u < 106u)
                        throw Recomp.JumpError("EndLeechSeedClassStatus", 134719278u, jumpTarget);
                    Recomp.IndirectJump(ctx, jumpTarget);
                }

                static void SetMoveFlags(RecompContext c, uint value)
                {
                    c.N = (int)value < 0;
                    c.Z = value == 0u;
                    c.C = false;
                    c.V = false;
                }

                static void SetCompareZeroFlags(RecompContext c, uint value)
                {
                    c.N = (int)value < 0;
                    c.Z = value == 0u;
                    c.C = true;
                    c.V = false;
                }

                static bool SubstituteTags(RecompContext c, uint entity, uint returnTo)
                {
                    c.R0 = 33742744u;
                    c.R1 = entity;
                    c.R2 = 0u;
                    SetMoveFlags(c, c.R2);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    c.R14 = returnTo;
                    Funcs.SubstitutePlaceholderStringTags(c);
                    return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnTo - 1u);
                }

                static bool ShowMessage(RecompContext c, uint messageAddress, uint entity, uint returnTo)
                {
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    c.R0 = messageAddress;
                    c.R1 = Loads.Word(c.R0, 4158126039u);
                    c.R0 = entity;
                    SetMoveFlags(c, c.R0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    c.R14 = returnTo;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(c);
                    return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnTo - 1u);
                }
            }
        }
    }
}
