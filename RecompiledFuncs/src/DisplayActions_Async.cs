/*
 * Runs one round of entity movement over twenty entity slots, working on the registers of a
 * RecompContext and on emulated memory. A first pass gives each walking entity its start position
 * and lets each idle entity turn toward a target; if no entity walks, it returns 0 in R0.
 * Otherwise it may run a frame-by-frame animation that moves each walker along a table of 28-byte
 * step records, then settles every entity, runs two passes of arrival effects split by a byte
 * flag, and returns 1. While entities move, the word at the table base + 184 is replaced by the
 * caller's R0 and put back afterwards. Every outside call goes through BranchLink; when that
 * reports unwinding, the method returns at once and skips its epilogue.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// The caller passes in R0 the word that is placed at the table base + 184 while entities
        /// move. The result in R0 is 0 when no entity was walking and 1 otherwise. R4-R10 are saved
        /// on the emulated stack on entry and restored at Exit.
        /// </summary>
        public static void DisplayActions_Async(RecompContext ctx)
        {
            // Bit 0 (the Thumb marker) is cleared, so the pop at Exit can compare its target
            // against this value and tell a plain return from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            // Each block charges its fetch and extra cycles to Scheduler.Cycles before doing its
            // work. PollEvents then runs pending scheduled events once the count reaches
            // Scheduler.NextEvent.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 5, 4, 3, 1);
            PollEvents(ctx);

            // push {r4-r7, lr}
            uint frame = ctx.R13 - 20u;
            // R4-R7 and the link register go into the 20 bytes below the stack pointer, lowest
            // register at the lowest address, in the order the pops at Exit read them back.
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            // Subtracts the amount CPUTiming.SequentialSaving gives for this run of five
            // consecutive word stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;

            // This register set cannot push R8-R10 directly, so they are copied into R5-R7 and
            // pushed. The Exit path pops them into R3-R5 and moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            // push {r5-r7}
            frame = ctx.R13 - 12u;
            Memory.Write32(frame, ctx.R5);
            Memory.Write32(frame + 4u, ctx.R6);
            Memory.Write32(frame + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = frame;

            // Reserves 24 bytes of locals. The first walker position pair is built at sp+0 and
            // later ones at sp+8. sp+16 keeps the word displaced from base+184, and sp+20 holds
            // the current entity pointer across calls.
            ctx.R13 -= 24u;
            // R10 holds the caller's argument until it is swapped in after the first pass. R7
            // records whether any entity is walking, and R9 whether any walker should be
            // displayed; both start at 0.
            ctx.R10 = ctx.R0;
            ctx.R7 = 0u;
            ctx.R0 = 0u;
            ctx.R9 = ctx.R0;
            // Clears a byte flag at this fixed address. The arrival pass sets it to 1 when an
            // entity's position word at +4 has changed during that entity's turn.
            ctx.R0 = 33747757u;
            ctx.R1 = ctx.R9;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // Reads a byte through the pointer stored at this fixed word. Zero stores 1 and
            // nonzero stores 2 into the word at 33747832. CheckFrameCount divides 24 by that word
            // to get the animation length: 24 frames for 1, 12 for 2.
            ctx.R0 = 33797228u;
            ctx.R0 = Loads.Word(ctx.R0, 671098880u);
            ctx.R0 = Memory.Read8(ctx.R0, 3490304009u);
            if (SetZero(ctx, ctx.R0))
            {
                // Both arms charge different fetch costs but leave the same registers ready for
                // the shared store below.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = 33747832u;
                ctx.R0 = 1u;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R1 = 33747832u;
                ctx.R0 = 2u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            Memory.Write32(ctx.R1, ctx.R0);
            // R8 is the slot index for the first pass. It runs from 0 through 19.
            ctx.R2 = 0u;
            ctx.R8 = ctx.R2;

            // Start the movement or turning of every entity.
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 1, 3);
                PollEvents(ctx);
                // The entity pointer is the word at (word at 33797144) + 79308 + 4 * index. For
                // example, slot 3 reads base + 79320.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 10027161u);
                ctx.R3 = ctx.R8;
                ctx.R1 = ctx.R3 << 2;
                ctx.R4 = 79308u;
                ctx.R0 += ctx.R4;
                ctx.R0 += ctx.R1;
                ctx.R5 = Loads.Word(ctx.R0, 4157601743u);
                ctx.R0 = Adds(ctx, ctx.R5, 0u);
                // A true result from BranchLink means the stack is unwinding past this frame. The
                // method then returns immediately and leaves its stack frame and saved registers
                // as they are.
                if (BranchLink(ctx, Funcs.EntityIsValid, 134697572u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the call's result counts. Shifting left by 24 drops the
                // upper bits before the zero test, so a result of 0x100 counts as false.
                ctx.R0 <<= 24;
                if (SetZero(ctx, ctx.R0))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NextEntity;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                // R4 is the entity's info block, the word at entity+112. The signed halfword at
                // info+500 (250 << 1) is the step count. Nonzero sends the entity down the walking
                // path; zero leads to the turning checks.
                ctx.R4 = Loads.Word(ctx.R5 + 112u, 4784201u);
                ctx.R1 = 250u;
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R3 = 0u;
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3509768498u);
                if (SetZero(ctx, ctx.R2))
                {
                    // Not walking: possibly turn towards a target.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The byte at info+327 must be nonzero for a turn to be considered. It is then
                    // cleared (R2 is known to be 0 here), so later calls skip it unless something
                    // sets it again.
                    ctx.R0 = 327u;
                    ctx.R1 = ctx.R4 + ctx.R0;
                    ctx.R0 = Memory.Read8(ctx.R1, 3496202339u);
                    if (SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextEntity;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                    Memory.Write8(ctx.R1, (byte)ctx.R2);
                    // R6 points at info+364 (182 << 1). A zero word there, or a word equal to the
                    // entity's own position word at entity+4, means there is nothing to face and
                    // the slot is skipped.
                    ctx.R1 = 182u;
                    ctx.R1 <<= 1;
                    ctx.R6 = ctx.R4 + ctx.R1;
                    ctx.R1 = Loads.Word(ctx.R6, 3495743580u);
                    if (SetZero(ctx, ctx.R1))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextEntity;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 4u, 3495546969u);
                    if (SetZero(ctx, ctx.R1 - ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextEntity;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx, ctx.R5, 0u);
                    ctx.R1 = Movs(ctx, 1u);
                    // The turn goes ahead when CheckVariousStatuses2(entity, 1) returns zero. It
                    // also goes ahead when that call returns nonzero and
                    // CheckVariousStatuses(entity) then returns zero. Only both nonzero skips the
                    // entity.
                    if (BranchLink(ctx, Funcs.CheckVariousStatuses2, 134697632u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    if (SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = Adds(ctx, ctx.R5, 0u);
                        if (BranchLink(ctx, Funcs.CheckVariousStatuses, 134697644u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        if (!SetZero(ctx, ctx.R0))
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto NextEntity;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 + 4u;
                    ctx.R1 = Adds(ctx, ctx.R6, 0u);
                    // Computes the direction from the entity's position (entity+4) toward the word
                    // at R6 and compares it with the byte at info+70. sub_806CE68 is called only
                    // when they differ.
                    if (BranchLink(ctx, Funcs.GetDirectionTowardsPosition, 134697658u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R1 = ctx.R0;
                    ctx.R0 = ctx.R4;
                    ctx.R0 += 70u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3494039618u);
                    if (SetZero(ctx, ctx.R1 - ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextEntity;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx, ctx.R5, 0u);
                    if (BranchLink(ctx, Funcs.sub_806CE68, 134697676u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NextEntity;
                }
                // Walking: place the entity at its start position.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Sets bit 0x2000 (128 << 6) in the info halfword at offset 0. FinishMovement
                // tests this bit, and the arrival pass clears it with the mask 57343.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(20, 3, 6, 0, 3);
                ctx.R1 = Loads.Halfword(ctx.R4, 26345874u);
                ctx.R2 = 128u;
                ctx.R2 <<= 6;
                ctx.R0 = ctx.R2;
                ctx.R0 |= ctx.R1;
                Memory.Write16(ctx.R4, (ushort)ctx.R0);
                // Each coordinate word c becomes (c * 3) << 11 plus an offset: 3072 (192 << 4) for
                // the word at info+392 and 4096 (128 << 5) for the word at info+396. For c = 5: 15
                // << 11 = 30720, plus 3072 gives 33792. The pair is built at sp+0 and passed by
                // address.
                ctx.R3 = 196u;
                ctx.R3 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R3;
                ctx.R1 = Loads.Word(ctx.R0, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 += ctx.R1;
                ctx.R0 <<= 11;
                ctx.R1 = 192u;
                ctx.R1 <<= 4;
                ctx.R0 += ctx.R1;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R2 = 198u;
                ctx.R2 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R2;
                ctx.R1 = Loads.Word(ctx.R0, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 += ctx.R1;
                ctx.R0 <<= 11;
                ctx.R3 = 128u;
                ctx.R3 <<= 5;
                ctx.R0 += ctx.R3;
                Memory.Write32(ctx.R13 + 4u, ctx.R0);
                ctx.R0 = Adds(ctx, ctx.R5, 0u);
                ctx.R1 = ctx.R13;
                if (BranchLink(ctx, Funcs.UpdateEntityPixelPos, 134697760u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                // sub_806CDFC gets the entity, 0, and the word at info+400, which is the field at
                // +12 of the first step record.
                ctx.R1 = 200u;
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R1;
                ctx.R2 = Loads.Word(ctx.R0, 553656576u);
                ctx.R0 = Adds(ctx, ctx.R5, 0u);
                ctx.R1 = Movs(ctx, 0u);
                if (BranchLink(ctx, Funcs.sub_806CDFC, 134697776u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                // Resets the step index halfword at info+502, so animation starts from step record
                // 0. Setting R7 = 1 marks that at least one entity walks.
                ctx.R2 = 251u;
                ctx.R2 <<= 1;
                ctx.R0 = ctx.R4 + ctx.R2;
                ctx.R3 = 0u;
                Memory.Write16(ctx.R0, (ushort)ctx.R3);
                ctx.R7 = 1u;
                ctx.R0 = Adds(ctx, ctx.R5, 0u);
                // A nonzero low byte from ShouldDisplayEntity sets R9, which is the only thing
                // here that lets the frame animation run.
                if (BranchLink(ctx, Funcs.ShouldDisplayEntity, 134697794u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                if (SetZero(ctx, ctx.R0))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                    ctx.R9 = ctx.R4;
                }
            NextEntity:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R8 advances through 0..19. GreaterThan is a signed test, so the loop ends when
                // R8 reaches 20.
                ctx.R0 = 1u;
                ctx.R8 += ctx.R0;
                ctx.R1 = ctx.R8;
                Compare(ctx, ctx.R1, 19u);
                if (GreaterThan(ctx))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // With no walker, R0 becomes 0 and control jumps to Exit. The word at base+184 has not
            // been touched on this path, so nothing needs restoring.
            Compare(ctx, ctx.R7, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = Movs(ctx, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Exit;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 3, 4, 3, 3);
            // Copies the old word at base+184 to sp+16, then stores the caller's argument from R10
            // there. Both arms after the arrival passes write the saved copy back.
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 834154936u);
            ctx.R1 = ctx.R0;
            ctx.R1 += 184u;
            ctx.R2 = Loads.Word(ctx.R1, 1179862611u);
            Memory.Write32(ctx.R13 + 16u, ctx.R2);
            ctx.R3 = ctx.R10;
            Memory.Write32(ctx.R1, ctx.R3);
            // A nonzero byte at base+1644 skips the frame animation and goes straight to
            // FinishMovement. So does R9 still being 0.
            ctx.R4 = 1644u;
            ctx.R0 += ctx.R4;
            ctx.R0 = Memory.Read8(ctx.R0, 3489714176u);
            if (!SetZero(ctx, ctx.R0))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto FinishMovement;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            Compare(ctx, ctx.R0, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto FinishMovement;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // sub_80526D0 is called once with 53 before the first frame. R5 = 0 starts the frame
            // counter that CheckFrameCount tests.
            ctx.R0 = Movs(ctx, 53u);
            if (BranchLink(ctx, Funcs.sub_80526D0, 134697866u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R5 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CheckFrameCount;

        // Advance the walking animation by one frame.
        AnimateFrame:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            PollEvents(ctx);
            // DungeonRunFrameActions(7) runs once per frame before any entity moves. The counter
            // in R5 is then incremented and parked in R9, because the loop below reuses R5 as a
            // pointer.
            ctx.R0 = Movs(ctx, 7u);
            if (BranchLink(ctx, Funcs.DungeonRunFrameActions, 134697886u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // R8 restarts at slot 0 for each frame.
            ctx.R1 = 0u;
            ctx.R8 = ctx.R1;
            ctx.R5 += 1u;
            ctx.R9 = ctx.R5;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 5, 1, 3);
                PollEvents(ctx);
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 9502865u);
                ctx.R2 = ctx.R8;
                ctx.R1 = ctx.R2 << 2;
                ctx.R3 = 79308u;
                ctx.R0 += ctx.R3;
                ctx.R0 += ctx.R1;
                ctx.R3 = Loads.Word(ctx.R0, 2466616069u);
                ctx.R0 = Adds(ctx, ctx.R3, 0u);
                // The entity pointer is spilled to sp+20 and reloaded from there after each call,
                // because R3 is not kept across calls.
                Memory.Write32(ctx.R13 + 20u, ctx.R3);
                if (BranchLink(ctx, Funcs.EntityIsValid, 134697918u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 <<= 24;
                ctx.R3 = Loads.Word(ctx.R13 + 20u, 3496333413u);
                if (SetZero(ctx, ctx.R0))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NextMovingEntity;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(15, 0, 3, 0, 3);
                // R7 = info and R5 = info+502, the step index. R4 = info + 388 + 28 * index is the
                // current step record, where 28 * index is built as ((i << 3) - i) << 2. For index
                // 2, R4 = info + 444.
                ctx.R0 = Loads.Word(ctx.R3 + 112u, 620438779u);
                ctx.R7 = ctx.R0;
                ctx.R4 = 251u;
                ctx.R4 <<= 1;
                ctx.R5 = ctx.R7 + ctx.R4;
                ctx.R1 = 0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 436804105u);
                ctx.R1 = ctx.R0 << 3;
                ctx.R1 -= ctx.R0;
                ctx.R1 <<= 2;
                ctx.R2 = 194u;
                ctx.R2 <<= 1;
                ctx.R1 += ctx.R2;
                ctx.R4 = ctx.R7 + ctx.R1;
                ctx.R0 = 250u;
                ctx.R0 <<= 1;
                ctx.R6 = ctx.R7 + ctx.R0;
                ctx.R1 = 0u;
                // R6 = info+500 is the step count. An entity whose count is already zero is
                // skipped.
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3494957136u);
                if (SetZero(ctx, ctx.R0))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NextMovingEntity;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // The two words at record+16 and record+20 are passed with the entity to
                // IncreaseEntityPixelPos on every frame.
                ctx.R1 = Loads.Word(ctx.R4 + 16u, 471342104u);
                ctx.R2 = Loads.Word(ctx.R4 + 20u, 4157601743u);
                ctx.R0 = Adds(ctx, ctx.R3, 0u);
                if (BranchLink(ctx, Funcs.IncreaseEntityPixelPos, 134697978u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                // The countdown halfword at record+24 is decremented and stored as 16 bits, then
                // tested sign-extended. A countdown of 4 moves the entity on four frames, reaching
                // 0 on the fourth.
                ctx.R0 = Loads.Halfword(ctx.R4 + 24u, 2199946016u);
                ctx.R0 -= 1u;
                Memory.Write16(ctx.R4 + 24u, (ushort)ctx.R0);
                ctx.R0 <<= 16;
                ctx.R2 = (uint)((int)ctx.R0 >> 16);
                ctx.R3 = Loads.Word(ctx.R13 + 20u, 3510882627u);
                if (!SetZero(ctx, ctx.R2))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NextMovingEntity;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                // When the countdown reaches 0, the step index is incremented and stored. If it
                // now equals the step count, the count at info+500 is zeroed (R2 holds 0), which
                // ends the walk and makes later frames skip the entity.
                ctx.R0 = Loads.Halfword(ctx.R5, 2150137896u);
                ctx.R0 += 1u;
                Memory.Write16(ctx.R5, (ushort)ctx.R0);
                ctx.R0 <<= 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R4 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 3506819333u);
                if (SetZero(ctx, ctx.R0 - ctx.R1))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write16(ctx.R6, (ushort)ctx.R2);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto NextMovingEntity;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Otherwise the new record's position words, info+392 and info+396 plus 28 *
                // index, are converted the same way as the start position. The pair is stored at
                // sp+8 and sp+12.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(23, 3, 8, 0, 4);
                ctx.R0 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 440408640u);
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 -= ctx.R1;
                ctx.R0 <<= 2;
                ctx.R2 = 196u;
                ctx.R2 <<= 1;
                ctx.R1 = ctx.R7 + ctx.R2;
                ctx.R1 += ctx.R0;
                ctx.R1 = Loads.Word(ctx.R1, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 += ctx.R1;
                ctx.R0 <<= 11;
                ctx.R4 = 192u;
                ctx.R4 <<= 4;
                ctx.R0 += ctx.R4;
                Memory.Write32(ctx.R13 + 8u, ctx.R0);
                ctx.R0 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 440408640u);
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 -= ctx.R1;
                ctx.R0 <<= 2;
                // R2 still holds 392 from the first coordinate, so adding 4 selects the second
                // coordinate word at 396.
                ctx.R2 += 4u;
                ctx.R1 = ctx.R7 + ctx.R2;
                ctx.R1 += ctx.R0;
                ctx.R1 = Loads.Word(ctx.R1, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 += ctx.R1;
                ctx.R0 <<= 11;
                ctx.R4 = 128u;
                ctx.R4 <<= 5;
                ctx.R0 += ctx.R4;
                ctx.R1 = ctx.R13 + 8u;
                Memory.Write32(ctx.R1 + 4u, ctx.R0);
                ctx.R0 = Adds(ctx, ctx.R3, 0u);
                Memory.Write32(ctx.R13 + 20u, ctx.R3);
                // The entity pointer is re-spilled first, because R3 is loaded again from sp+20
                // after the call.
                if (BranchLink(ctx, Funcs.UpdateEntityPixelPos, 134698100u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 0, 2, 1, 2);
                // sub_806CDFC receives the entity, 0, and the new record's word at info+400 + 28 *
                // index.
                ctx.R0 = 0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 440408640u);
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 -= ctx.R1;
                ctx.R0 <<= 2;
                ctx.R2 = 200u;
                ctx.R2 <<= 1;
                ctx.R1 = ctx.R7 + ctx.R2;
                ctx.R1 += ctx.R0;
                ctx.R2 = Loads.Word(ctx.R1, 471342104u);
                ctx.R3 = Loads.Word(ctx.R13 + 20u, 553656576u);
                ctx.R0 = Adds(ctx, ctx.R3, 0u);
                ctx.R1 = Movs(ctx, 0u);
                if (BranchLink(ctx, Funcs.sub_806CDFC, 134698130u)) return;
            NextMovingEntity:
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The same 0..19 slot bound as the first pass ends the per-frame loop.
                ctx.R3 = 1u;
                ctx.R8 += ctx.R3;
                ctx.R4 = ctx.R8;
                Compare(ctx, ctx.R4, 19u);
                if (GreaterThan(ctx))
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Restores the frame counter saved in R9 before the loop reused R5.
            ctx.R5 = ctx.R9;

        CheckFrameCount:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // Calls __divsi3 with R0 = 24 and R1 = the word at 33747832. The loop continues while
            // R5 is signed-less than the quotient. With 2, the quotient is 12: R5 goes 0, 1, ...,
            // 12, giving twelve animated frames.
            ctx.R0 = 33747832u;
            ctx.R1 = Loads.Word(ctx.R0, 4030459963u);
            ctx.R0 = Movs(ctx, 24u);
            if (BranchLink(ctx, Funcs.__divsi3, 134698152u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Compare(ctx, ctx.R5, ctx.R0);
            // After Compare, N differing from V means R5 < R0 as signed values.
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto AnimateFrame;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

        // Settle every entity on its final position.
        FinishMovement:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // For every valid slot, this zeroes the step count at info+500 and calls nullsub_97.
            // If bit 0x2000 is set, it also calls UpdateEntityPixelPos with 0 as the second
            // argument.
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            while (true)
            {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 2, 3, 1, 3);
                PollEvents(ctx);
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 9502865u);
                ctx.R2 = ctx.R8;
                ctx.R1 = ctx.R2 << 2;
                ctx.R3 = 79308u;
                ctx.R0 += ctx.R3;
                ctx.R0 += ctx.R1;
                ctx.R5 = Loads.Word(ctx.R0, 4157601743u);
                ctx.R0 = Adds(ctx, ctx.R5, 0u);
                if (BranchLink(ctx, Funcs.EntityIsValid, 134698184u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                if (SetZero(ctx, ctx.R0))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                    ctx.R4 = Loads.Word(ctx.R5 + 112u, 4194368u);
                    ctx.R0 = 250u;
                    ctx.R0 <<= 1;
                    ctx.R1 = ctx.R4 + ctx.R0;
                    ctx.R0 = 0u;
                    Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = Adds(ctx, ctx.R5, 0u);
                    if (BranchLink(ctx, Funcs.nullsub_97, 134698208u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    ctx.R0 = Loads.Halfword(ctx.R4, 26345874u);
                    ctx.R2 = 128u;
                    ctx.R2 <<= 6;
                    ctx.R1 = ctx.R2;
                    ctx.R0 &= ctx.R1;
                    if (SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = Adds(ctx, ctx.R5, 0u);
                        ctx.R1 = Movs(ctx, 0u);
                        if (BranchLink(ctx, Funcs.UpdateEntityPixelPos, 134698230u)) return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R3 = 1u;
                ctx.R8 += ctx.R3;
                ctx.R4 = ctx.R8;
                Compare(ctx, ctx.R4, 19u);
                if (GreaterThan(ctx))
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Called once, after every entity has been settled. R7 = 0 then selects the first
            // arrival pass.
            if (BranchLink(ctx, Funcs.TryWakeSleepingWildPokemon, 134698244u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R7 = 0u;

            // Two passes over the entities that arrived: first one kind, then the other.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                PollEvents(ctx);
                // R7 is the pass number and R8 = R7 + 1 the next one. Each pass starts at slot R5
                // = 0 by jumping into CheckEntityIndex.
                ctx.R5 = 0u;
                ctx.R0 = ctx.R7 + 1u;
                ctx.R8 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto CheckEntityIndex;
            ProcessEntity:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                PollEvents(ctx);
                // Pass 0 handles entities whose byte at info+7 is nonzero, and pass 1 handles
                // those where it is zero. The split uses the byte's value at the time each pass
                // reads it.
                ctx.R2 = Loads.Word(ctx.R4 + 112u, 3506688259u);
                if (!SetZero(ctx, ctx.R7))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R2 + 7u, 3513176422u);
                    if (!SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextArrivedEntity;
                    }
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R2 + 7u, 3496661098u);
                    if (SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextArrivedEntity;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                // R6 keeps the position word at entity+4 from before the turn's effects. It is
                // compared later to decide whether to set the moved flag.
                ctx.R6 = Loads.Word(ctx.R4 + 4u, 595600256u);
                // Tile effects run only when bit 0x2000 of the info halfword is set. The bit is
                // cleared first by ANDing with 57343 (0xDFFF) and storing back.
                ctx.R1 = Loads.Halfword(ctx.R2, 26935707u);
                ctx.R3 = 128u;
                ctx.R3 <<= 6;
                ctx.R0 = ctx.R3;
                ctx.R0 &= ctx.R1;
                if (SetZero(ctx, ctx.R0))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                    ctx.R3 = 57343u;
                    ctx.R0 = ctx.R3;
                    ctx.R0 &= ctx.R1;
                    Memory.Write16(ctx.R2, (ushort)ctx.R0);
                    // If the byte at info+7 is zero, TryInteractWithTile(entity) is called.
                    // Otherwise DiscoverMinimap(entity+4), sub_807EC28(0) and CheckLeaderTile()
                    // run in that order.
                    ctx.R0 = Memory.Read8(ctx.R2 + 7u, 3490369546u);
                    if (SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = Adds(ctx, ctx.R4, 0u);
                        if (BranchLink(ctx, Funcs.TryInteractWithTile, 134698346u)) return;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = Adds(ctx, ctx.R4, 4u);
                        if (BranchLink(ctx, Funcs.DiscoverMinimap, 134698324u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = Movs(ctx, 0u);
                        if (BranchLink(ctx, Funcs.sub_807EC28, 134698330u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (BranchLink(ctx, Funcs.CheckLeaderTile, 134698334u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    // After each group of calls the entity is checked again. If it became invalid,
                    // the slot is skipped. If IsFloorOver returns nonzero, the pass ends at
                    // EndPass.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    if (BranchLink(ctx, Funcs.EntityIsValid, 134698352u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    Compare(ctx, ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextArrivedEntity;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (BranchLink(ctx, Funcs.IsFloorOver, 134698362u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    Compare(ctx, ctx.R0, 0u);
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto EndPass;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // TryForcedLoss_Async(0) then DoEndOfTurnEffects_Async(entity). Both are
                    // followed by the same validity and floor checks.
                    ctx.R0 = Movs(ctx, 0u);
                    if (BranchLink(ctx, Funcs.TryForcedLoss_Async, 134698374u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    if (BranchLink(ctx, Funcs.DoEndOfTurnEffects_Async, 134698380u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    if (BranchLink(ctx, Funcs.EntityIsValid, 134698386u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    Compare(ctx, ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextArrivedEntity;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (BranchLink(ctx, Funcs.IsFloorOver, 134698396u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    if (!SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto EndPass;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    // EnemyEvolution(entity) and PotentiallyCreateMusicBox_Async() run first.
                    // TryTriggerMonsterHouseWithMsg_Async then gets the entity and the byte at
                    // base+14856.
                    if (BranchLink(ctx, Funcs.EnemyEvolution, 134698408u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (BranchLink(ctx, Funcs.PotentiallyCreateMusicBox_Async, 134698412u)) return;
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                    ctx.R1 = 14856u;
                    ctx.R0 += ctx.R1;
                    ctx.R1 = Memory.Read8(ctx.R0, 4026593280u);
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    if (BranchLink(ctx, Funcs.TryTriggerMonsterHouseWithMsg_Async, 134698428u)) return;
                }
                // Runs for every processed entity, whether or not bit 0x2000 was set.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = Adds(ctx, ctx.R4, 0u);
                if (BranchLink(ctx, Funcs.EntityIsValid, 134698434u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                Compare(ctx, ctx.R0, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (BranchLink(ctx, Funcs.IsFloorOver, 134698444u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    if (!SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto EndPass;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // If the position word at entity+4 now differs from the copy in R6, the byte
                    // at 33747757, cleared on entry, is set to 1.
                    ctx.R0 = Loads.Word(ctx.R4 + 4u, 3489845250u);
                    if (SetZero(ctx, ctx.R6 - ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                        ctx.R1 = 33747757u;
                        ctx.R0 = 1u;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    // sub_806A5B8(entity) runs first. Then sub_80706A4(entity, entity+4) is
                    // called, and a nonzero low byte leads to WarpTarget(entity, entity, 0, 0).
                    if (BranchLink(ctx, Funcs.sub_806A5B8, 134698468u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R4 + 4u;
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    if (BranchLink(ctx, Funcs.sub_80706A4, 134698476u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    if (SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R1 = Adds(ctx, ctx.R4, 0u);
                        ctx.R2 = 0u;
                        ctx.R3 = Movs(ctx, 0u);
                        if (BranchLink(ctx, Funcs.WarpTarget, 134698494u)) return;
                    }
                }
            NextArrivedEntity:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                PollEvents(ctx);
                // Advances to the next slot and falls into the bound check that every pass enters
                // through.
                ctx.R5 += 1u;
            CheckEntityIndex:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A slot past 19 ends the pass, and an invalid slot advances. A valid slot goes to
                // ProcessEntity unless IsFloorOver returns nonzero, which also ends the pass.
                Compare(ctx, ctx.R5, 19u);
                if (GreaterThan(ctx))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    ctx.R0 = 33797144u;
                    ctx.R0 = Loads.Word(ctx.R0, 1242843668u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 79308u;
                    ctx.R0 += ctx.R2;
                    ctx.R0 += ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4157601743u);
                    ctx.R0 = Adds(ctx, ctx.R4, 0u);
                    if (BranchLink(ctx, Funcs.EntityIsValid, 134698520u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    Compare(ctx, ctx.R0, 0u);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto NextArrivedEntity;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (BranchLink(ctx, Funcs.IsFloorOver, 134698530u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    if (!SetZero(ctx, ctx.R0))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto ProcessEntity;
                    }
                }
            EndPass:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // R7 takes R8, so the pass number goes 0 then 1, and reaching 2 ends the loop. A
                // pass ended by IsFloorOver still lets the next pass start; that pass stops at its
                // first valid entity while IsFloorOver stays nonzero.
                ctx.R7 = ctx.R8;
                Compare(ctx, ctx.R7, 1u);
                if (GreaterThan(ctx))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // sub_8086AC0 runs once. sub_8085140_Async runs only when IsFloorOver returns zero.
            if (BranchLink(ctx, Funcs.sub_8086AC0, 134698550u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (BranchLink(ctx, Funcs.IsFloorOver, 134698554u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            Compare(ctx, ctx.R0, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (BranchLink(ctx, Funcs.sub_8085140_Async, 134698564u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 2);
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 2600770308u);
                ctx.R0 = Adds(ctx, ctx.R0, 184u);
                // Writes the word saved at sp+16 back to base+184, undoing the swap made after the
                // first pass.
                ctx.R3 = Loads.Word(ctx.R13 + 16u, 3758940172u);
                Memory.Write32(ctx.R0, ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 2);
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 2617547780u);
                ctx.R0 = Adds(ctx, ctx.R0, 184u);
                // Does the same restore as the other arm, but without calling sub_8085140_Async
                // first.
                ctx.R4 = Loads.Word(ctx.R13 + 16u, 536944641u);
                Memory.Write32(ctx.R0, ctx.R4);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Every path that got past the walker check returns 1.
            ctx.R0 = Movs(ctx, 1u);

        Exit:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the 24-byte local area. Both the R0 = 0 and R0 = 1 paths arrive here with
            // the stack pointer as the prologue left it.
            ctx.R13 += 24u;

            // pop {r3-r5}
            uint stack = ctx.R13;
            // The three words pushed from R5-R7 are read into R3-R5 and then moved to R8-R10,
            // undoing the copy made on entry.
            ctx.R3 = Memory.Read32(stack, 1184974497u);
            ctx.R4 = Memory.Read32(stack + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(stack + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 3);
            ctx.R13 = stack + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4-r7}
            stack = ctx.R13;
            ctx.R4 = Memory.Read32(stack, 1191724808u);
            ctx.R5 = Memory.Read32(stack + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(stack + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(stack + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stack, 4);
            ctx.R13 = stack + 16u;

            // pop {r1}; bx r1
            stack = ctx.R13;
            // If the popped link is not the return address captured on entry, a target inside this
            // method's own range (134697486 plus 1138 bytes) throws JumpError. Any other target
            // goes through Recomp.IndirectJump.
            ctx.R1 = Memory.Read32(stack, 3021517848u);
            ctx.R13 = stack + 4u;
            uint jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
            if ((jumpTarget & ~1u) != returnAddress)
            {
                if ((jumpTarget & ~1u) - 134697486u < 1138u)
                {
                    throw Recomp.JumpError("DisplayActions_Async", 134698618u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }

            static void PollEvents(RecompContext c)
            {
                // Events are handled only once the cycle count has reached the next scheduled
                // event, so a call costs nothing otherwise.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(c);
                }
            }

            // Returns true when the call stack is being unwound past this frame.
            static bool BranchLink(RecompContext c, Action<RecompContext> target, uint resumeAddress)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Stores the resume address with bit 0 set as the Thumb return link, then calls
                // the target directly. Recomp.TryResumeAt is consulted only while
                // Recomp.IsUnwinding is set.
                c.R14 = resumeAddress | 1u;
                target(c);
                return Recomp.IsUnwinding && !Recomp.TryResumeAt(resumeAddress);
            }

            static uint Adds(RecompContext c, uint left, uint right)
            {
                // Sets all four flags for an add. C is the unsigned carry (the result wrapped
                // below left), and V is signed overflow. With right = 0 it copies left, sets N and
                // Z from it, and clears C and V. For example, 0x7FFFFFFF + 1 sets N and V but not
                // C.
                uint result = left + right;
                c.N = (int)result < 0;
                c.Z = result == 0u;
                c.C = result < left;
                c.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            static uint Movs(RecompContext c, uint value)
            {
                // Only N and Z change. C and V keep whatever the last Adds or Compare left in
                // them.
                c.N = (int)value < 0;
                c.Z = value == 0u;
                return value;
            }

            static void Compare(RecompContext c, uint left, uint right)
            {
                // Sets flags for left - right. C means no borrow (left >= right unsigned), and V
                // is signed overflow. Comparing 20 with 19 leaves Z, N and V clear, so GreaterThan
                // is true.
                uint result = left - right;
                c.N = (int)result < 0;
                c.Z = result == 0u;
                c.C = left >= right;
                c.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Writes only Z and returns it. N, C and V keep their earlier values.
            static bool SetZero(RecompContext c, uint value) => c.Z = value == 0u;

            // Signed greater-than: Z clear and N equal to V, as left by the last Compare.
            static bool GreaterThan(RecompContext c) => !c.Z && c.N == c.V;
        }
    }
}
