/*
 * Moves the entity passed in R1 to a new position on behalf of the entity in R0, working directly
 * on the emulated registers, flags and stack held in ctx. R2 selects how the destination is
 * chosen, and R3 is a pointer used by some of those modes. The method first saves R4–R10 and the
 * link register on the emulated stack. It then either stops after a message, when an ability or
 * boss-fight check blocks the move, or animates the entity out, sets its new coordinates, and
 * animates it back in. Each routine is reached through the local Call helper, and every normal
 * exit goes through ReturnToCaller, which undoes the stack frame.
 */
namespace RecompiledFuncs;

using System;

using static LibRecomp.Loads;
using static AGBModern.Memory;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void WarpTarget(LibRecomp.RecompContext ctx)
        {
            // Bit 0 of the link value is the Thumb state bit, so it is masked off. ReturnToCaller
            // compares the popped return target against this value to decide between a plain C#
            // return and an indirect jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Cycle accounting is done before any other work. Pending scheduler events are
            // serviced as soon as the counter reaches NextEvent.
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(10, 5, 4, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                HandleEvents(ctx);
            }

            uint stack = ctx.R13;
            // The frame is pushed in three steps. First R4–R7 and the link value go into 20 bytes.
            // Then R8–R10 are copied through R5–R7 and pushed in 12 bytes. Finally 12 bytes of
            // locals are reserved. ReturnToCaller pops in exactly the reverse order, so these
            // offsets must stay in step with it.
            uint lowSave = stack - 20u;
            AGBModern.Memory.Write32(lowSave, ctx.R4);
            AGBModern.Memory.Write32(lowSave + 4u, ctx.R5);
            AGBModern.Memory.Write32(lowSave + 8u, ctx.R6);
            AGBModern.Memory.Write32(lowSave + 12u, ctx.R7);
            AGBModern.Memory.Write32(lowSave + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= SequentialSaving(lowSave, 5);
            ctx.R13 = lowSave;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint highSave = ctx.R13 - 12u;
            AGBModern.Memory.Write32(highSave, ctx.R5);
            AGBModern.Memory.Write32(highSave + 4u, ctx.R6);
            AGBModern.Memory.Write32(highSave + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= SequentialSaving(highSave, 3);
            ctx.R13 = highSave;
            // The locals are: [sp] holds a position word read as two signed halfwords, [sp+4]
            // holds the incoming R3, and [sp+8] holds a flag that triggers the message near the
            // end.
            ctx.R13 = ctx.R13 - 12u;

            // The incoming arguments are kept in callee-saved registers for the whole method: R8
            // is the acting entity, R5 is the moved entity, and R9 is the mode.
            ctx.R8 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R9 = ctx.R2;
            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R3);
            // R10 holds the word at offset 112 of the moved entity. Later steps read the bytes at
            // R10+70 and R10+7 through it.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 112u, 553656576u);
            ctx.R10 = ctx.R0;
            ctx.R1 = 0u;
            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R1);
            ctx.R0 = 33742744u;
            ctx.R1 = Adds(ctx.R5, 0u);
            ctx.R2 = Movs(0u);
            // Every Call returns false when unwinding is in progress and TryResumeAt fails. The
            // method then returns at once and leaves the emulated stack frame as it is.
            if (!Call(Funcs.SubstitutePlaceholderStringTags, 134730094u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = Adds(ctx.R5, 0u);
            ctx.R1 = Movs(14u);
            if (!Call(Funcs.AbilityIsActive, 134730102u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so only that byte decides
            // the branch. For example, a return of 0x100 becomes 0 and counts as false.
            ctx.R0 = ctx.R0 << 24;
            CompareZero(ctx.R0);

            bool warpBlocked;
            // A non-zero byte from AbilityIsActive(entity, 14) means the move is blocked. R0 is
            // then set to the fixed address of the word that is passed on as the message.
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135252712u;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                warpBlocked = true;
            }
            else
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // This check is reached only when the ability check returned a zero byte. A
                // non-zero byte from IsCurrentFixedRoomBossFight also blocks the move, using a
                // different message address.
                if (!Call(Funcs.IsCurrentFixedRoomBossFight, 134730124u)) return;

                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    warpBlocked = false;
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                    ctx.R0 = 135252348u;
                    warpBlocked = true;
                }
            }

            // Both blocked cases load the message word from R0 and show it for the pair (R8, R5).
            // They then return without changing the entity.
            if (warpBlocked)
            {
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R8;
                ctx.R1 = Adds(ctx.R5, 0u);
                if (!Call(Funcs.TryDisplayDungeonLoggableMessage3_Async, 134730142u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ReturnToCaller();
                return;
            }

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = ctx.R9;
            // Only mode 1 runs this extra test. It reads the word at offset 57884 of a global
            // block and compares it with the word at R5+4. If the two are equal, a message is
            // shown, PetrifiedStatusTarget is called, and the method returns early.
            ctx.Z = ctx.R2 - 1u == 0u;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 5 + ROMFetch(3, 2, 2, 3, 2);
                ctx.R0 = 33797144u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 415242432u);
                ctx.R3 = 57884u;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1115767425u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 4u, 3507540240u);
                ctx.Z = ctx.R1 - ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 135252384u;
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = Adds(ctx.R5, 0u);
                    if (!Call(Funcs.TryDisplayDungeonLoggableMessage3_Async, 134730182u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = Adds(ctx.R5, 0u);
                    if (!Call(Funcs.PetrifiedStatusTarget, 134730190u)) return;
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ReturnToCaller();
                    return;
                }
            }

            // This is the normal path. It shows the starting message, then calls
            // TrySendImmobilizeSleepEndMsg and sub_80421AC before any animation.
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 135251332u;
            ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 472456233u);
            ctx.R0 = ctx.R8;
            ctx.R1 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.TryDisplayDungeonLoggableMessage3_Async, 134730216u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            ctx.R1 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.TrySendImmobilizeSleepEndMsg, 134730224u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.R1 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.sub_80421AC, 134730232u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.ShouldDisplayEntity, 134730238u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // When ShouldDisplayEntity returns a non-zero byte, an outgoing animation runs. R6
                // points at the byte at R10+70, R4 takes that byte's current value, and R7 is the
                // mask 7 used by AnimateStep.
                AGBModern.Scheduler.Cycles += 3 + ROMFetch(7, 2, 2, 2, 1);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 70u;
                ctx.R4 = AGBModern.Memory.Read8(ctx.R0, 578822784u);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R5 + 28u, 17957138u);
                ctx.R2 = 128u;
                ctx.R2 = ctx.R2 << 4;
                ctx.R1 = ctx.R1 + ctx.R2;
                // The word at R5+28 is raised by 2048 per step until it exceeds 40959 as a signed
                // value. Starting from 0, the first add gives 2048, and after 19 AnimateStep calls
                // plus adds it reaches 40960, which ends the loop. If the first add already
                // exceeds 40959, no animation step runs.
                AGBModern.Memory.Write32(ctx.R5 + 28u, ctx.R1);
                ctx.R2 = 40959u;
                ctx.R6 = ctx.R0;
                CompareSigned(ctx.R1, ctx.R2);
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 7u;
                    while (true)
                    {
                        if (!AnimateStep(134730300u, 134730306u)) return;
                        AGBModern.Scheduler.Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R5 + 28u, 18546971u);
                        ctx.R3 = 128u;
                        ctx.R3 = ctx.R3 << 4;
                        ctx.R1 = ctx.R1 + ctx.R3;
                        AGBModern.Memory.Write32(ctx.R5 + 28u, ctx.R1);
                        ctx.R0 = 40959u;
                        CompareSigned(ctx.R1, ctx.R0);
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            // The mode is mapped to a position case. R9 = 1 gives case 1, 2 gives case 2, and 3
            // gives case 3. Because of the unsigned comparison chain, 0 and any value of 4 or more
            // fall through to case 0.
            ctx.Z = ctx.R0 - 1u == 0u;

            // 0: fallback position, 1: stored tile, 2: given position, 3: given position pointer
            uint positionCase = 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                positionCase = 1u;
            }
            else
            {
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Compare(ctx.R0, 1u);
                if (!ctx.C)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx.R0, 2u);
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        positionCase = 2u;
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        Compare(ctx.R0, 3u);
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            positionCase = 3u;
                        }
                    }
                }
            }

            if (positionCase == 3u)
            {
                AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 0, 2, 1);
                // In case 3, the R3 argument saved at [sp+4] is treated as a pointer, and the word
                // it points to becomes the destination without any further check.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4u, 2415955968u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 1181238888u);
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
            }
            else
            {
                uint readHint;
                if (positionCase == 0u)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    // In case 0, sub_8083660 is given the address of the [sp] slot and is expected
                    // to leave the destination there.
                    if (!Call(Funcs.sub_8083660, 134730346u)) return;
                    readHint = 553722113u;
                }
                else if (positionCase == 1u)
                {
                    AGBModern.Scheduler.Cycles += 3 + ROMFetch(5, 2, 1, 2, 1);
                    ctx.R0 = 33797144u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 411637897u);
                    ctx.R2 = 57884u;
                    // In case 1, sub_808384C is given the [sp] slot and the address of the same
                    // global word that the mode-1 test above compared.
                    ctx.R1 = Adds(ctx.R1, ctx.R2);
                    ctx.R0 = ctx.R13;
                    if (!Call(Funcs.sub_808384C, 134730390u)) return;
                    readHint = 587277057u;
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4u, 4207606474u);
                    // In case 2, sub_808384C is given the [sp] slot and the R3 argument itself.
                    if (!Call(Funcs.sub_808384C, 134730424u)) return;
                    readHint = 536944641u;
                }

                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                // A zero low byte from the helper counts as failure. The entity's current word at
                // R5+4 is then used as the destination, and [sp+8] is set to 1 so that the extra
                // message is shown later.
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + ROMFetch(0, 1, 2, 1, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 4u, readHint);
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    if (positionCase == 0u)
                    {
                        ctx.R1 = 1u;
                    }
                    else if (positionCase == 1u)
                    {
                        ctx.R3 = 1u;
                    }
                    else
                    {
                        ctx.R0 = 1u;
                    }
                    AGBModern.Memory.Write32(ctx.R13 + 8u, 1u);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }

            AGBModern.Scheduler.Cycles += 2 + ROMFetch(5, 0, 2, 0, 2);
            ctx.R0 = ctx.R13;
            ctx.R2 = 0u;
            // The destination word is split into two signed halfwords. The halfword at [sp]
            // becomes R1 and the halfword at [sp+2] becomes R2, and both are passed with the
            // entity and 1 to sub_80694C0.
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 1589796546u);
            ctx.R3 = 2u;
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R3, 587277057u);
            ctx.R0 = Adds(ctx.R5, 0u);
            ctx.R3 = Movs(1u);
            if (!Call(Funcs.sub_80694C0, 134730464u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = Adds(ctx.R5, 0u);
            ctx.R1 = Movs(0u);
            // After the coordinates change, the routines for pixel position, sub_807BB78 and the
            // camera run in this order, before the entity is shown again.
            if (!Call(Funcs.UpdateEntityPixelPos, 134730472u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.sub_807BB78, 134730478u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Movs(1u);
            if (!Call(Funcs.UpdateCamera, 134730484u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.ShouldDisplayEntity, 134730490u)) return;

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // The incoming animation reuses AnimateStep with the same R4, R6 and R7 setup. The
                // word at R5+28 starts at 156<<8 = 39936.
                AGBModern.Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                ctx.R1 = ctx.R10;
                ctx.R1 = ctx.R1 + 70u;
                ctx.R4 = AGBModern.Memory.Read8(ctx.R1, 33554944u);
                ctx.R0 = 156u;
                ctx.R0 = ctx.R0 << 8;
                AGBModern.Memory.Write32(ctx.R5 + 28u, ctx.R0);
                ctx.R6 = ctx.R1;
                ctx.R7 = 7u;
                while (true)
                {
                    // Each step subtracts 1024 (0xFFFFFC00 added), and the loop ends once the
                    // value is zero or negative. From 39936 this takes 39 AnimateStep calls and
                    // ends at exactly 0.
                    if (!AnimateStep(134730542u, 134730548u)) return;
                    AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5 + 28u, 406853696u);
                    ctx.R1 = 4294966272u;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    AGBModern.Memory.Write32(ctx.R5 + 28u, ctx.R0);
                    CompareZero(ctx.R0);
                    if (ctx.Z || ctx.N != ctx.V)
                    {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }

            AGBModern.Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            ctx.R4 = 0u;
            // The word at R5+28 is cleared whether or not an animation ran. R4 stays 0 from here,
            // and the later byte write at offset 1 stores that value.
            AGBModern.Memory.Write32(ctx.R5 + 28u, ctx.R4);
            ctx.R0 = Movs(34u);
            if (!Call(Funcs.DungeonRunFrameActions, 134730570u)) return;

            AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // The flag at [sp+8] is non-zero only when case 0, 1 or 2 fell back to the entity's
            // current position.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 8u, 3490041861u);
            ctx.Z = ctx.R2 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135252756u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R8;
                ctx.R1 = Adds(ctx.R5, 0u);
                if (!Call(Funcs.TryDisplayDungeonLoggableMessage3_Async, 134730588u)) return;
            }

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R3 = ctx.R9;
            // In mode 1, PetrifiedStatusTarget is called again, this time after the move, on the
            // normal path.
            ctx.Z = ctx.R3 - 1u == 0u;
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R1 = Adds(ctx.R5, 0u);
                if (!Call(Funcs.PetrifiedStatusTarget, 134730602u)) return;
            }

            AGBModern.Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            // When the byte at R10+7 is non-zero, DiscoverMinimap is called on R5+4. Two global
            // fields are then written: the byte at offset 1 of one pointed-to block, and the word
            // at offset 1472 (184<<3) of another.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R1 + 7u, 3490697231u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = Adds(ctx.R5, 4u);
                if (!Call(Funcs.DiscoverMinimap, 134730616u)) return;

                AGBModern.Scheduler.Cycles += 3 + ROMFetch(7, 2, 2, 3, 1);
                ctx.R1 = 33797144u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 1745381384u);
                AGBModern.Memory.Write8(ctx.R0 + 1u, (byte)ctx.R4);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 13762770u);
                ctx.R2 = 184u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = 1u;
                // This reproduces a flag-setting negate of 1. It gives 0xFFFFFFFF, sets C to false
                // and V to false, and leaves N and Z unchanged.
                uint negated = 0u - ctx.R1;
                ctx.C = 0u >= ctx.R1;
                ctx.V = (int)((0u ^ ctx.R1) & (0u ^ negated)) < 0;
                ctx.R1 = negated;
                AGBModern.Memory.Write32(ctx.R0, ctx.R1);
                ctx.R0 = Movs(0u);
                if (!Call(Funcs.sub_807EC28, 134730642u)) return;
            }

            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.sub_806A5B8, 134730648u)) return;

            AGBModern.Scheduler.Cycles += 4 + ROMFetch(4, 2, 2, 2, 2);
            // The byte at offset 14856 of the global block is passed as R1 to
            // TryTriggerMonsterHouseWithMsg_Async, after sub_806A5B8 has run on the entity.
            ctx.R0 = 33797144u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 415242432u);
            ctx.R3 = 14856u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 4160288760u);
            ctx.R0 = Adds(ctx.R5, 0u);
            if (!Call(Funcs.TryTriggerMonsterHouseWithMsg_Async, 134730664u)) return;

            ReturnToCaller();
            return;

            // This mirrors a flag-setting add. C is the unsigned carry out, and V is set when both
            // operands have the same sign and the sum has the other sign. Adds(x, 0) copies x and
            // always clears C and V.
            uint Adds(uint left, uint right)
            {
                uint sum = left + right;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < left;
                ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                return sum;
            }

            // Only N and Z are updated. C and V keep their earlier values.
            uint Movs(uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                return value;
            }

            // This mirrors a compare. C means no borrow, so C is false only when left < right.
            // That is why, at the first mode test, !C selects R9 = 0.
            void Compare(uint left, uint right)
            {
                uint difference = left - right;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            // This sets N and Z from the value and forces C to true and V to false. After a shift,
            // the following branches test only Z.
            void CompareZero(uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = true;
                ctx.V = false;
            }

            // This is the same as Compare except that C is not updated. The loops that follow test
            // only Z, N and V, with !Z && N == V meaning signed greater than.
            void CompareSigned(uint left, uint right)
            {
                uint difference = left - right;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            // R14 is set to the resume address with the Thumb bit, so a callee that returns
            // through its link value lands back here. After an unwind, the caller continues only
            // if TryResumeAt accepts this address.
            bool Call(Action<LibRecomp.RecompContext> target, uint resumeAddress)
            {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress | 1u;
                target(ctx);
                return !(IsUnwinding && !TryResumeAt(resumeAddress));
            }

            // This is one animation frame. It services due events, then reads a global word. Only
            // when its low two bits are 0, which is one value in four, does R4 advance as (R4+1)&7
            // (for example 7 becomes 0). That byte is then stored at R6 and passed to sub_806CE68.
            // DungeonRunFrameActions(34) runs on every call.
            bool AnimateStep(uint spriteResume, uint frameResume)
            {
                AGBModern.Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
                {
                    HandleEvents(ctx);
                }
                ctx.R0 = 33746380u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1074282504u);
                ctx.R1 = 3u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += ROMFetch(7, 1, 1, 0, 0);
                    ctx.R4 = ctx.R4 + 1u;
                    ctx.R4 = ctx.R4 & ctx.R7;
                    ctx.R0 = ctx.R4 & ctx.R7;
                    AGBModern.Memory.Write8(ctx.R6, (byte)ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = Adds(ctx.R4, 0u);
                    if (!Call(Funcs.sub_806CE68, spriteResume)) return false;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = Movs(34u);
                return Call(Funcs.DungeonRunFrameActions, frameResume);
            }

            void ReturnToCaller()
            {
                // The 12 bytes of locals are dropped, and the three saved high registers are
                // popped through R3–R5 into R8–R10. Then R4–R7 are popped, and finally the saved
                // link value is popped into R0.
                AGBModern.Scheduler.Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 12u;
                uint savedHigh = ctx.R13;
                ctx.R3 = AGBModern.Memory.Read32(savedHigh, 1184974497u);
                ctx.R4 = AGBModern.Memory.Read32(savedHigh + 4u, 1184974497u);
                ctx.R5 = AGBModern.Memory.Read32(savedHigh + 8u, 1184974497u);
                AGBModern.Scheduler.Cycles -= SequentialSaving(savedHigh, 3);
                ctx.R13 = savedHigh + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint savedLow = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(savedLow, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(savedLow + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(savedLow + 8u, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(savedLow + 12u, 1191200512u);
                AGBModern.Scheduler.Cycles -= SequentialSaving(savedLow, 4);
                ctx.R13 = savedLow + 16u;
                uint linkSlot = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(linkSlot, 3989630412u);
                ctx.R13 = linkSlot + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0u);
                // If the popped target matches the entry return address, the method returns
                // normally. Otherwise it jumps indirectly to the target. A target that falls
                // inside the fixed 642-byte range containing every resume address used here raises
                // JumpError instead.
                if ((target & 0xFFFFFFFEu) != returnAddress)
                {
                    if ((target & 0xFFFFFFFEu) - 134730058u < 642u)
                    {
                        throw JumpError("WarpTarget", 134730678u, target);
                    }
                    IndirectJump(ctx, target);
                }
            }
        }
    }
}
