/*
 * Six routines that drive guest CPU state held in a RecompContext, keeping registers, condition
 * flags and stack memory in step with the emulated program while charging cycle costs to the
 * Scheduler and servicing due events. They share one pattern: push callee-saved registers and the
 * link register onto the stack at R13, pass arguments in R0–R2 to other Funcs routines with R14
 * set to a return address whose low bit is set, and stop early if a callee leaves the runtime
 * unwinding. On exit each pops the saved return address into R0 and either returns to the C#
 * caller, when it matches the entry R14, or hands control to Recomp.IndirectJump. Two of them run
 * loops that call DungeonRunFrameActions once per pass.
 */
using System;
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes an entity pointer in R0 and keeps it in R5 throughout. It plays sound 421 and
        /// calls sub_806CDD4 with zeros. It then runs two loops that each write a growing value to
        /// the 32-bit word at (word at entity+112)+372 and call DungeonRunFrameActions with 70.
        /// Finally it passes the entity to sub_8086A3C.
        /// </summary>
        public static void sub_808C8E0(RecompContext ctx)
        {
            // The entry link register with bit 0 cleared. The epilogue compares the popped return
            // address against this to choose between a plain C# return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The prologue's cycles are charged first, then pending scheduler events run once the
            // running count reaches NextEvent, so events are serviced before the stack is touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            // Builds a 12-byte frame below the stack top holding R4, R5 and R14 at offsets 0, 4
            // and 8. The epilogue reads them back in the same layout, so these offsets must stay
            // paired with it.
            uint frame = stackTop - 12u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            // The three stores hit consecutive words, so the sequential-access saving reported by
            // CPUTiming is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stackTop - 12u;

            uint entity = ctx.R0;
            // Flags come from a flag-setting move of R0 into R5: N and Z reflect the entity value,
            // and C and V are cleared.
            ctx.N = (int)entity < 0;
            ctx.Z = entity == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R5 = entity;
            ctx.R0 = 421u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address just past the call with bit 0 set. If the runtime is unwinding
            // after the call and cannot resume at that address with bit 0 cleared, the method
            // returns at once and leaves the rest undone.
            ctx.R14 = 0x0808C8EBu;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C8EAu))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            // sub_806CDD4 gets the entity in R0 and zero in R1 and R2. Z is set because the zero
            // loads set flags.
            ctx.R0 = ctx.R5;
            ctx.R1 = 0u;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C8F5u;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C8F4u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // First loop: R4 counts 0 through 15. Each pass stores R4 shifted left by 8 (0x000 up
            // to 0xF00) and then calls DungeonRunFrameActions, so the loop makes 16 calls.
            ctx.R4 = 0u;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // The target address is re-read from entity+112 on every pass, so a change to that
                // pointer made during DungeonRunFrameActions takes effect on the next store.
                ctx.R0 = Word(ctx.R5 + 112u, 4784201u);
                ctx.R1 = 372u;
                uint basePointer = ctx.R0;
                uint offset = ctx.R1;
                uint target = basePointer + offset;
                // Overflow for the add is set when both operands share a sign that the sum does
                // not.
                ctx.V = (int)((basePointer ^ target) & (offset ^ target)) < 0;
                ctx.R0 = target;
                // C is the last bit shifted out by the left shift of 8, which is bit 24 of R4.
                ctx.C = (ctx.R4 & 0x01000000u) != 0u;
                ctx.R1 = ctx.R4 << 8;
                Write32(ctx.R0, ctx.R1);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 70u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C909u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C908u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                uint counter = ctx.R4;
                uint difference = counter - 15u;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.V = (int)((counter ^ 15u) & (counter ^ difference)) < 0;
                // Signed greater-than test on R4 − 15: the loop ends only once R4 exceeds 15. For
                // R4 = 15 the difference is 0, Z is set and the loop repeats. For R4 = 16 the
                // difference is 1, Z is clear and N equals V, so it exits.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                // Cost of the backward branch, charged only when the loop repeats.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Second loop: R4 starts at 16 and rises by 4 until it passes 199, so the stored
            // values run from 16<<8 through 196<<8 over 46 calls. After storing 196 the counter
            // reaches 200; since 200 − 199 = 1 is positive, the loop exits.
            ctx.R4 = 16u;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                ctx.R0 = Word(ctx.R5 + 112u, 4784201u);
                ctx.R1 = 372u;
                uint scrollBase = ctx.R0;
                uint scrollOffset = ctx.R1;
                uint scrollTarget = scrollBase + scrollOffset;
                ctx.V = (int)((scrollBase ^ scrollTarget) & (scrollOffset ^ scrollTarget)) < 0;
                ctx.R0 = scrollTarget;
                ctx.C = (ctx.R4 & 0x01000000u) != 0u;
                ctx.R1 = ctx.R4 << 8;
                Write32(ctx.R0, ctx.R1);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 70u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808C923u;
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C922u))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 4u;
                uint position = ctx.R4;
                uint remaining = position - 199u;
                ctx.N = (int)remaining < 0;
                ctx.Z = remaining == 0u;
                ctx.V = (int)((position ^ 199u) & (position ^ remaining)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The entity kept in R5 is handed to sub_8086A3C. Flags come from the flag-setting
            // move into R0.
            uint savedEntity = ctx.R5;
            ctx.N = (int)savedEntity < 0;
            ctx.Z = savedEntity == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = savedEntity;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C92Fu;
            Funcs.sub_8086A3C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C92Eu))
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5 from the frame; the second argument of each Read32 is passed as it
            // stands.
            uint restoreFrame = ctx.R13;
            ctx.R4 = Read32(restoreFrame, 1191200512u);
            ctx.R5 = Read32(restoreFrame + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreFrame, 2);
            ctx.R13 = restoreFrame + 8u;
            uint returnSlot = ctx.R13;
            // The saved R14 is popped into R0 rather than the program counter and then used as the
            // jump target.
            ctx.R0 = Read32(returnSlot, 27591077u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            // JumpCycles is told whether bit 0 of the target is set, which on ARM selects Thumb
            // state.
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            // A target equal to the entry return address means an ordinary return, so nothing more
            // is done.
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // Unsigned subtraction makes this one range test. Targets from 0x0808C8E2 up to
                // 0x0808C937 (0x0808C8E2 + 86 = 0x0808C938) lie inside this routine and raise a
                // JumpError. Any lower address wraps to a large value and falls through to
                // IndirectJump.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0808C8E2u < 86u)
                {
                    throw Recomp.JumpError("sub_808C8E0", 0x0808C932u, jumpTarget);
                }

                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Pushes R14 and passes 0x0808C9B1, the start of sub_808C9B0 below with bit 0 set, to
        /// sub_80855E4 in R0. It then pops the return address into R0 and returns or jumps as the
        /// other routines do.
        /// </summary>
        public static void sub_808C938(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R0 = 0x0808C9B1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C941u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C940u))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 3383871921u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets from 0x0808C93A up to 0x0808C947 count as inside this routine and raise
                // a JumpError.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0808C93Au < 14u)
                {
                    throw Recomp.JumpError("sub_808C938", 0x0808C942u, jumpTarget);
                }

                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Takes an entity in R0 and a value in R1; only the low byte of R1 is compared with 55. On
        /// any other value the routine only restores registers and returns. On 55 it scans 16 word
        /// slots. When none holds a valid entity other than the one passed in, it writes 1 to the
        /// byte at offset 2 of the structure the word at 0x0203B418 points to.
        /// </summary>
        public static void HandleMazeBossFaint(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            // A 16-byte frame holds R4, R5, R6 and R14, since R6 keeps the entity across the
            // EntityIsValid calls.
            uint frame = stackTop - 16u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R6);
            Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = stackTop - 16u;

            ctx.R6 = ctx.R0;
            // Shifting left then right by 24 with unsigned shifts keeps only the low byte. For
            // example, 0x137 becomes 0x37, which is 55 and takes the scan path.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            uint monsterId = ctx.R1;
            uint idDifference = monsterId - 55u;
            ctx.N = (int)idDifference < 0;
            ctx.Z = idDifference == 0u;
            ctx.C = monsterId >= 55u;
            ctx.V = (int)((monsterId ^ 55u) & (monsterId ^ idDifference)) < 0;
            // Only Z decides the branch; the other flags are set to match a compare.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R5 records whether a valid other entity was found, and R4 is the slot index.
                ctx.R5 = 0u;
                ctx.R4 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint index = ctx.R4;
                    uint indexDifference = index - 15u;
                    ctx.N = (int)indexDifference < 0;
                    ctx.Z = indexDifference == 0u;
                    ctx.V = (int)((index ^ 15u) & (index ^ indexDifference)) < 0;
                    // Exits once the index exceeds 15, so slots 0 through 15 are examined. Leaving
                    // here with R5 still 0 means every slot was either the entity itself or failed
                    // EntityIsValid.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }

                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 1, 3);
                    ctx.R0 = 0x0203B418u;
                    // Slot address is the word at 0x0203B418, plus 0x1358C, plus index × 4. For
                    // example, index 3 reads the word 12 bytes past base + 0x1358C.
                    ctx.R0 = Word(ctx.R0, 1242253835u);
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R2 = 0x1358Cu;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Word(ctx.R0, 3505639667u);
                    uint candidate = ctx.R0;
                    uint boss = ctx.R6;
                    uint candidateDifference = candidate - boss;
                    ctx.N = (int)candidateDifference < 0;
                    ctx.Z = candidateDifference == 0u;
                    ctx.C = candidate >= boss;
                    ctx.V = (int)((candidate ^ boss) & (candidate ^ candidateDifference)) < 0;
                    // A slot holding the same pointer as R6 is skipped without calling
                    // EntityIsValid.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0808C977u;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C976u))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of the EntityIsValid result counts, because shifting
                        // left by 24 drops the upper bits. A nonzero low byte sets R5 to 1 and
                        // ends the scan early.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 1u;
                            break;
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Events are checked on each backward branch, so a long scan cannot run past
                    // NextEvent unchecked.
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    ctx.R4 = ctx.R4 + 1u;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint anyValid = ctx.R5;
                ctx.N = (int)anyValid < 0;
                ctx.Z = anyValid == 0u;
                ctx.C = true;
                ctx.V = false;
                // The flags match a compare of R5 against zero: C set, V clear.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Reached only when no slot passed the check.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 0x0203B418u;
                    ctx.R1 = Word(ctx.R0, 1887989896u);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1u;
                    // Only the low byte of R0, the value 1, is stored.
                    Write8(ctx.R1 + 2u, (byte)ctx.R0);
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint restoreFrame = ctx.R13;
            // Restores R4, R5 and R6 from the 16-byte frame before the return address is popped.
            ctx.R4 = Read32(restoreFrame, 1191200512u);
            ctx.R5 = Read32(restoreFrame + 4u, 1191200512u);
            ctx.R6 = Read32(restoreFrame + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreFrame, 3);
            ctx.R13 = restoreFrame + 12u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 3021517848u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // The bound 0x0808C94A + 78 = 0x0808C998 is the start of the next routine. It
                // closes the in-routine range that raises a JumpError.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0808C94Au < 78u)
                {
                    throw Recomp.JumpError("HandleMazeBossFaint", 0x0808C98Eu, jumpTarget);
                }

                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Pushes R14, then calls DisplayDungeonDialogue_Async with 0x08106720 in R0. Next it calls
        /// DungeonWaitFrames_Async with 10 in R0 and 70 in R1, each call guarded by the unwinding
        /// check, before returning.
        /// </summary>
        public static void sub_808C998(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R0 = 0x08106720u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9A1u;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9A0u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 70u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9A9u;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9A8u))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 1730176800u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets from 0x0808C99A up to 0x0808C9AF count as inside this routine and raise
                // a JumpError.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0808C99Au < 22u)
                {
                    throw Recomp.JumpError("sub_808C998", 0x0808C9AAu, jumpTarget);
                }

                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Takes an entity in R0 and stores the byte 4 at offset 70 of the structure whose address
        /// is the word at entity+112. It then calls sub_806CE68 with the entity still in R0 and 4
        /// in R1.
        /// </summary>
        public static void sub_808C9B0(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R1 = Word(ctx.R0 + 112u, 570696196u);
            uint info = ctx.R1;
            uint stateAddress = info + 70u;
            // Carry of the add is detected as unsigned wrap-around: the sum is smaller than the
            // base only when the addition passed 2^32.
            ctx.C = stateAddress < info;
            ctx.V = (int)((info ^ stateAddress) & (70u ^ stateAddress)) < 0;
            ctx.R1 = stateAddress;
            ctx.R2 = 4u;
            // Only the low byte of R2 is written.
            Write8(ctx.R1, (byte)ctx.R2);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9C1u;
            Funcs.sub_806CE68(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9C0u))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 3039868208u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets from 0x0808C9B2 up to 0x0808C9C3 count as inside this routine and raise
                // a JumpError.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0808C9B2u < 18u)
                {
                    throw Recomp.JumpError("sub_808C9B0", 0x0808C9C2u, jumpTarget);
                }

                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }

        /// <summary>
        /// Stores the result of CutsceneGetLeader in R5 and the entity GetEntityFromMonsterBehavior
        /// returns for 7 in R4. Both are callee-saved, so they survive the later calls that use
        /// them. It then calls, in order: DungeonStartNewBGM(114), sub_80854D4, sub_8085930(4),
        /// sub_80855E4 with a routine address, SetFacingDirection(R4, 0), sub_8085860 with two
        /// halfwords read from the R5 entity, and CopyMonsterNameToBuffer(0x0202E038, 333).
        /// </summary>
        public static void sub_808C9C4(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            uint stackTop = ctx.R13;
            uint frame = stackTop - 12u;
            Write32(frame, ctx.R4);
            Write32(frame + 4u, ctx.R5);
            Write32(frame + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = stackTop - 12u;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9CBu;
            // No argument is loaded here, so R0 still holds whatever the caller passed.
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9CAu))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R5 = ctx.R0;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 7u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9D3u;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9D2u))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R4 = ctx.R0;
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 114u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9DBu;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9DAu))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9DFu;
            // No argument is loaded before this call, so R0 keeps the value DungeonStartNewBGM
            // left.
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9DEu))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9E5u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9E4u))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // 0x08086A3D is the address of sub_8086A3C with bit 0 set, passed as a routine
            // pointer.
            ctx.R0 = 0x08086A3Du;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9EBu;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9EAu))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = ctx.R4;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808C9F3u;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808C9F2u))
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4u;
            // Reads signed 16-bit values at offsets 4 and 6 of the R5 entity into R0 and R1.
            // SignedHalfword sign-extends, so a stored 0xFFFE becomes −2.
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            ctx.R2 = 6u;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R2, 4160288760u);
            uint leaderY = ctx.R1;
            // R1 becomes the offset-6 value minus 3. For example, 10 gives 7, while 2 gives
            // 0xFFFFFFFF (−1 as signed) with C clear because 2 < 3.
            uint targetY = leaderY - 3u;
            ctx.N = (int)targetY < 0;
            ctx.Z = targetY == 0u;
            ctx.C = leaderY >= 3u;
            ctx.V = (int)((leaderY ^ 3u) & (leaderY ^ targetY)) < 0;
            ctx.R1 = targetY;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808CA01u;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA00u))
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            ctx.R0 = 0x0202E038u;
            ctx.R1 = 333u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808CA09u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808CA08u))
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint restoreFrame = ctx.R13;
            // Restores R4 and R5; the return address is popped separately into R0 below.
            ctx.R4 = Read32(restoreFrame, 1191200512u);
            ctx.R5 = Read32(restoreFrame + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(restoreFrame, 2);
            ctx.R13 = restoreFrame + 8u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets from 0x0808C9C6 up to 0x0808CA1B raise a JumpError, and everything else
                // goes through IndirectJump.
                if ((jumpTarget & 0xFFFFFFFEu) - 0x0808C9C6u < 86u)
                {
                    throw Recomp.JumpError("sub_808C9C4", 0x0808CA0Cu, jumpTarget);
                }

                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
