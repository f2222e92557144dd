/*
 * Runs a trap-triggering routine on an emulated ARM Thumb register context and charges ROM-fetch
 * cycle costs to Scheduler.Cycles as it goes. It saves r4-r10 and lr on the emulated stack and
 * looks up the tile for the position read through the incoming r1. It goes on only when that tile
 * holds an object of type 2, and then fetches that object's trap info. After that it may show a
 * message for the entity on the tile, applies visibility and log updates, and dispatches on the
 * trap id through a 28-entry address table to a per-trap handler, ending with evolution and
 * summon-flag checks. Every call goes through CallFunction, and a failed resume makes the routine
 * return at once; normal exits go through ReturnFromTrap.
 */
namespace RecompiledFuncs;

using LibRecomp;
using System;
using AGBModern;
public static partial class Funcs
{
    public static partial class Original
    {
        public static void TryTriggerTrap(RecompContext ctx)
        {
            // Captures the caller's link register with the Thumb bit cleared, so an lr of
            // 134700001 gives 134700000. ReturnFromTrap compares the popped return address against
            // this value to decide whether a plain C# return is enough.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Charges the entry cost first, then services pending scheduler events when the cycle
            // count has reached NextEvent, before any memory is touched.
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 3, 6, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }

            // push { r4-r7, lr }
            uint stackPointer = ctx.R13 - 20u;
            // Stores r4 at the lowest address and lr at the highest, which is the exact order
            // ReturnFromTrap reads them back. R13 is only lowered after all five writes.
            Memory.Write32(stackPointer, ctx.R4);
            Memory.Write32(stackPointer + 4u, ctx.R5);
            Memory.Write32(stackPointer + 8u, ctx.R6);
            Memory.Write32(stackPointer + 12u, ctx.R7);
            Memory.Write32(stackPointer + 16u, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackPointer, 5);
            ctx.R13 = stackPointer;

            // push { r8-r10 }
            ctx.R7 = ctx.R10;
            // The high registers r8-r10 are saved by copying them into r5-r7 and pushing those,
            // with r10 going to r7. This is only correct because r5-r7's own values were already
            // pushed above.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stackPointer = ctx.R13 - 12u;
            Memory.Write32(stackPointer, ctx.R5);
            Memory.Write32(stackPointer + 4u, ctx.R6);
            Memory.Write32(stackPointer + 8u, ctx.R7);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackPointer, 3);
            ctx.R13 = stackPointer;
            // Reserves a 16-byte local frame: [sp] holds the incoming r2, [sp+4] the tile pointer,
            // [sp+8] the summon flag and [sp+12] the saved byte from R10+32.
            ctx.R13 = ctx.R13 - 16u;

            ctx.V = false;
            // R5 and R9 keep the incoming r0 and r1 across every later call; most handlers get R5
            // as their first argument, and R9 goes to sub_803F428 and others.
            ctx.R5 = ctx.R0;
            ctx.R9 = ctx.R1;
            // The incoming r2 is kept at [sp] and read back after the optional message, where zero
            // ends the routine early.
            Memory.Write32(ctx.R13, ctx.R2);
            // The left and right shifts by 24 keep only the low byte of r3 in R6, so 258 gives 2.
            // The carry takes bit 23 of the left-shifted value, which is the bit shifted out last
            // by the right shift.
            ctx.R3 = ctx.R3 << 24;
            uint shifted = ctx.R3 >> 24;
            ctx.C = (ctx.R3 & 0x800000u) != 0u;
            ctx.R6 = shifted;
            ctx.R2 = 0u;
            // The two signed halfwords at the incoming r1 and r1+2 become GetTileMut's arguments.
            // The first read must come before R1 is overwritten by the second.
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 1590255305u);
            ctx.N = false;
            ctx.Z = false;
            ctx.R3 = 2u;
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R3, 4218026857u);
            if (!CallFunction(ctx, Funcs.GetTileMut, 134741694u))
                return;

            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 1, 0);
            // The tile pointer returned by GetTileMut is kept at [sp+4]; it is read again for the
            // entity word at +16 and as the third argument of HandlePitfallTrap.
            Memory.Write32(ctx.R13 + 4u, ctx.R0);
            // The word at tile+20 goes into R10 and stays there for the rest of the routine; when
            // it is zero, the routine restores registers and returns without any trap work.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 20u, 553656576u);
            ctx.R10 = ctx.R0;
            ctx.R1 = 0u;
            // Clears the summon flag at [sp+8]; only MarkTrapSummoned sets it, and the end of the
            // routine calls sub_807FE04 only when it is nonzero.
            Memory.Write32(ctx.R13 + 8u, ctx.R1);
            Compare(ctx, ctx.R0, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ReturnFromTrap(ctx, returnAddress);
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // GetEntityType receives R0, which still equals R10 from the load above.
            if (!CallFunction(ctx, Funcs.GetEntityType, 134741714u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Any type other than 2 makes the routine return.
            Compare(ctx, ctx.R0, 2u);
            if (!ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ReturnFromTrap(ctx, returnAddress);
                return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            // GetTrapInfo's result is kept in R8; its first byte serves as the trap id for the
            // name lookup, the message table and the dispatch table, and its second byte chooses
            // the sub_806F480 call.
            if (!CallFunction(ctx, Funcs.GetTrapInfo, 134741726u))
                return;

            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 3, 0, 2);
            ctx.R8 = ctx.R0;
            ctx.R0 = 33742744u;
            ctx.R2 = ctx.R8;
            // GetTrapName gets the fixed value 33742744 in r0 and the trap id byte in r1.
            ctx.R1 = Memory.Read8(ctx.R2, 4291690445u);
            if (!CallFunction(ctx, Funcs.GetTrapName, 134741738u))
                return;

            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 4u, 738208768u);
            // R4 receives the word at tile+16 and ends up as the target entity or zero; many later
            // steps are skipped when it is zero.
            ctx.R4 = LibRecomp.Loads.Word(ctx.R3 + 16u, 3490041861u);
            ctx.Z = ctx.R4 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                if (!CallFunction(ctx, Funcs.GetEntityType, 134741752u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 is kept only when GetEntityType returns 1 and is cleared for any other type,
                // so later steps treat such an entity as absent.
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0u;
                }
            }

            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            ctx.R1 = ctx.R10;
            ctx.R1 = ctx.R1 + 32u;
            // Saves the old byte at R10+32 in [sp+12] and then writes 1 there. The saved value is
            // checked later to choose the roll test.
            ctx.R0 = Memory.Read8(ctx.R1, 536944641u);
            Memory.Write32(ctx.R13 + 12u, ctx.R0);
            ctx.R0 = 1u;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // When R4 is zero, the whole message block up to the second sub_803F428 call is
            // skipped.
            Compare(ctx, ctx.R4, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                if (!CallFunction(ctx, Funcs.sub_806A1E8, 134741780u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R6 still holds the low byte of the incoming r3 here; zero skips the message
                // block.
                Compare(ctx, ctx.R6, 0u);
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = Memory.Read8(ctx.R1, 3493515322u);
                    // Trap id 17 skips the random roll and the message.
                    Compare(ctx, ctx.R0, 17u);
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        // DungeonRandInt is asked for a roll with bound 100, and the result is
                        // kept in R7 for the threshold tests below.
                        ctx.R0 = 100u;
                        if (!CallFunction(ctx, Funcs.DungeonRandInt, 134741798u))
                            return;

                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R7 = ctx.R0;
                        // R6 now switches role from the r3 byte to the message value, starting at
                        // zero so that no message is shown unless one of the loads below sets it.
                        ctx.R6 = 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R4;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R1 = 28u;
                        // HasHeldItem is called with the entity in r0 and 28 in r1; only the low
                        // byte of its result is tested below.
                        if (!CallFunction(ctx, Funcs.HasHeldItem, 134741810u))
                            return;

                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                            ctx.R0 = 135256924u;
                            // A nonzero held-item result loads R6 from the word at 135256924.
                            ctx.R6 = LibRecomp.Loads.Word(ctx.R0, 704719361u);
                        }

                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The byte saved from R10+32 is compared with 1. When it equals 1, or the
                        // byte read below is nonzero, the loose negative-roll test is used;
                        // otherwise checkThreshold selects the roll-14 test.
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 12u, 3490107398u);
                        ctx.Z = ctx.R2 - 1u == 0u;
                        bool checkThreshold = false;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                            ctx.R0 = 33797144u;
                            // Reads the byte at offset 98831 from the pointer stored at 33797144.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 415242432u);
                            ctx.R3 = 98831u;
                            ctx.R0 = ctx.R0 + ctx.R3;
                            ctx.R0 = Memory.Read8(ctx.R0, 3490435083u);
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                checkThreshold = true;
                            }
                        }

                        bool loadFallback;
                        if (!checkThreshold)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // On this path the fallback load happens only when the roll is
                            // negative as a signed value, so any roll of zero or more keeps R6
                            // unchanged.
                            ctx.N = (int)ctx.R7 < 0;
                            ctx.V = false;
                            if (ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                loadFallback = false;
                            }
                            else
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                loadFallback = true;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint roll = ctx.R7;
                            // Computes signed roll-14 with ARM flags. The fallback is skipped only
                            // when the roll is greater than 14: a roll of 15 gives a difference of
                            // 1 and no fallback, while 14 gives zero and takes it.
                            uint difference = roll - 14u;
                            ctx.N = (int)difference < 0;
                            ctx.Z = difference == 0u;
                            ctx.V = (int)((roll ^ 14u) & (roll ^ difference)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                loadFallback = false;
                            }
                            else
                            {
                                loadFallback = true;
                            }
                        }

                        if (loadFallback)
                        {
                            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                            ctx.R0 = 135256956u;
                            // The fallback replaces R6 with the word at 135256956, overriding any
                            // held-item value.
                            ctx.R6 = LibRecomp.Loads.Word(ctx.R0, 3490762768u);
                        }

                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // A zero R6 means there is no message, so sub_803F428 and the message call
                        // here are skipped.
                        Compare(ctx, ctx.R6, 0u);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R9;
                            if (!CallFunction(ctx, Funcs.sub_803F428, 134741882u))
                                return;
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            Compare(ctx, ctx.R0, 0u);
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // UpdateTrapsVisibility runs only when the low byte of
                                // sub_803F428's result is nonzero.
                                if (!CallFunction(ctx, Funcs.UpdateTrapsVisibility, 134741892u))
                                    return;
                            }

                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R1 = ctx.R4;
                            ctx.R2 = MoveWithFlags(ctx, ctx.R6);
                            // The message call receives the incoming r0 (R5), the entity (R4) and
                            // the message value (R6), which also sets the flags.
                            if (!CallFunction(ctx, Funcs.TryDisplayDungeonLoggableMessage3_Async, 134741902u))
                                return;

                            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // When the r2 value saved at [sp] is zero, the routine ends right
                            // after the message and skips trap effects, evolution and the
                            // summon-flag check.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 3506491648u);
                            Compare(ctx, ctx.R0, 0u);
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ReturnFromTrap(ctx, returnAddress);
                                return;
                            }
                        }
                    }
                }
            }

            // Every path that skips the message block, or passes through it with a nonzero [sp],
            // continues here by calling sub_803F428 with the incoming r1.
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            if (!CallFunction(ctx, Funcs.sub_803F428, 134741916u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // 174 shifted left once is 348, which becomes sub_80421C0's second argument; the
                // carry takes bit 31 of 174, which is clear.
                ctx.R1 = 174u;
                uint doubled = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000u) != 0u;
                ctx.R1 = doubled;
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                if (!CallFunction(ctx, Funcs.sub_80421C0, 134741932u))
                    return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (!CallFunction(ctx, Funcs.UpdateTrapsVisibility, 134741936u))
                    return;

                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                // sub_804225C gets the incoming r0, the incoming r1 and the trap id byte as r2.
                ctx.R2 = Memory.Read8(ctx.R1, 1179207241u);
                ctx.R0 = MoveWithFlags(ctx, ctx.R5);
                ctx.R1 = ctx.R9;
                if (!CallFunction(ctx, Funcs.sub_804225C, 134741948u))
                    return;

                Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 33797144u;
                // Reads the byte at offset 98826 from the same pointer at 33797144. A nonzero byte
                // logs the single message id at 135256052; zero logs a per-trap id instead.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411048064u);
                ctx.R2 = 98826u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3490631694u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 135256052u;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4157798354u);
                    ctx.R0 = MoveWithFlags(ctx, ctx.R5);
                    if (!CallFunction(ctx, Funcs.LogMessageByIdWithPopupCheckUser_Async, 134741972u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                    // Indexes the word table at 135256056 by trap id times 4, so trap id 3 reads
                    // the word at 135256068.
                    ctx.R0 = 135256056u;
                    ctx.R3 = ctx.R8;
                    ctx.R1 = Memory.Read8(ctx.R3, 403249161u);
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 4157798354u);
                    ctx.R0 = MoveWithFlags(ctx, ctx.R5);
                    if (!CallFunction(ctx, Funcs.LogMessageByIdWithPopupCheckUser_Async, 134742010u))
                        return;
                }
            }

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // With no entity in R4, the sub_806F480 step is skipped.
            ctx.Z = ctx.R4 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                // The second trap-info byte chooses the call: 2 calls sub_806F480(R4, 1), 1 calls
                // sub_806F480(R4, 0), and any other value calls nothing.
                ctx.R0 = Memory.Read8(ctx.R1 + 1u, 3506884870u);
                ctx.Z = ctx.R0 - 2u == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = ctx.R4;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 1u;
                    if (!CallFunction(ctx, Funcs.sub_806F480, 134742030u))
                        return;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 1u == 0u;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R0 = ctx.R4;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R1 = 0u;
                        if (!CallFunction(ctx, Funcs.sub_806F480, 134742048u))
                            return;
                    }
                }
            }

            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R2, 3640711424u);
            // The unsigned test admits trap ids 0 through 27, with 27 passing through Z. 28 or
            // more skips dispatch, and so does any larger value, because the comparison is
            // unsigned.
            ctx.Z = ctx.R0 - 27u == 0u;
            ctx.C = ctx.R0 >= 27u;
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // trap effect jump table
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The table entry address is 134742072 plus id times 4, so id 5 loads the word at
                // 134742092.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134742072u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3670072u);
                uint tableTarget = ctx.R0;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The loaded target has its Thumb bit cleared before matching, so each case label
                // is an even address.
                switch (tableTarget & 0xFFFFFFFEu)
                {
                    case 134742184u:
                        if (!RunTrapHandler(ctx, Funcs.HandleTripTrap, ctx.R5, 134742192u))
                            return;
                        break;
                    case 134742194u:
                        if (!RunTrapHandler(ctx, Funcs.HandleMudTrap, ctx.R5, 134742202u))
                            return;
                        break;
                    case 134742204u:
                        if (!RunTrapHandler(ctx, Funcs.HandleStickyTrap, ctx.R5, 134742212u))
                            return;
                        break;
                    case 134742214u:
                        if (!RunTrapHandler(ctx, Funcs.HandleGrimyTrap, ctx.R5, 134742222u))
                            return;
                        break;
                    case 134742224u:
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = MoveWithFlags(ctx, ctx.R5);
                        ctx.R1 = ctx.R9;
                        if (!CallFunction(ctx, Funcs.HandleSummonTrap, 134742232u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // The summon and Pokémon trap cases set the flag at [sp+8] so that
                        // sub_807FE04 runs at the end.
                        MarkTrapSummoned(ctx);
                        break;
                    case 134742234u:
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                        // HandlePitfallTrap is the only handler here that takes three arguments:
                        // the incoming r0, the entity, and the tile pointer from [sp+4].
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 4u, 4195416592u);
                        if (!CallFunction(ctx, Funcs.HandlePitfallTrap, 134742244u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134742246u:
                        if (!RunTrapHandler(ctx, Funcs.HandleWarpTrap, ctx.R5, 134742254u))
                            return;
                        break;
                    case 134742256u:
                        // The whirlwind handler takes R10, the tile's trap object, as its first
                        // argument instead of the incoming r0.
                        if (!RunTrapHandler(ctx, Funcs.HandleWhirlwindTrap, ctx.R10, 134742264u))
                            return;
                        break;
                    case 134742266u:
                        if (!RunTrapHandler(ctx, Funcs.HandleSpinTrap, ctx.R5, 134742274u))
                            return;
                        break;
                    case 134742276u:
                        if (!RunTrapHandler(ctx, Funcs.HandleSlumberTrap, ctx.R5, 134742284u))
                            return;
                        break;
                    case 134742286u:
                        if (!RunTrapHandler(ctx, Funcs.HandleSlowTrap, ctx.R5, 134742294u))
                            return;
                        break;
                    case 134742296u:
                        if (!RunTrapHandler(ctx, Funcs.HandleSealTrap, ctx.R5, 134742304u))
                            return;
                        break;
                    case 134742306u:
                        if (!RunTrapHandler(ctx, Funcs.HandlePoisonTrap, ctx.R5, 134742314u))
                            return;
                        break;
                    case 134742316u:
                        if (!RunTrapHandler(ctx, Funcs.HandleSelfdestructTrap, ctx.R5, 134742324u))
                            return;
                        break;
                    case 134742326u:
                        if (!RunTrapHandler(ctx, Funcs.HandleExplosionTrap, ctx.R5, 134742334u))
                            return;
                        break;
                    case 134742336u:
                        if (!RunTrapHandler(ctx, Funcs.HandlePPZeroTrap, ctx.R5, 134742344u))
                            return;
                        break;
                    case 134742346u:
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The damage cases do nothing when there is no entity in R4.
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        if (!DealTrapDamage(ctx, 135221126u, 531u, 15u, 134742366u))
                            return;
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 134742376u:
                        if (!RunTrapHandler(ctx, Funcs.HandleWonderTile, ctx.R5, 134742384u))
                            return;
                        break;
                    case 134742386u:
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = MoveWithFlags(ctx, ctx.R5);
                        ctx.R1 = ctx.R9;
                        if (!CallFunction(ctx, Funcs.HandlePokemonTrap, 134742394u))
                            return;
                        MarkTrapSummoned(ctx);
                        break;
                    case 134742400u:
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R4 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else if (!DealTrapDamage(ctx, 135221124u, 518u, 10u, 134742420u))
                        {
                            return;
                        }
                        break;
                    // This table target does no work and goes straight on to the evolution check.
                    case 134742420u:
                        break;
                    default:
                        // Any table entry that matches no known target raises SwitchError instead
                        // of continuing.
                        throw LibRecomp.Recomp.SwitchError("TryTriggerTrap", 134742066u, tableTarget);
                }
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = MoveWithFlags(ctx, ctx.R4);
            // EntityIsValid is called even when R4 is zero; only a nonzero low byte of its result
            // leads to EnemyEvolution.
            if (!CallFunction(ctx, Funcs.EntityIsValid, 134742426u))
                return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveWithFlags(ctx, ctx.R4);
                if (!CallFunction(ctx, Funcs.EnemyEvolution, 134742438u))
                    return;
            }

            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A nonzero summon flag makes the routine call sub_807FE04 with the incoming r1 and 1.
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 8u, 3489910787u);
            Compare(ctx, ctx.R3, 0u);
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 1u;
                if (!CallFunction(ctx, Funcs.sub_807FE04, 134742452u))
                    return;
            }

            ReturnFromTrap(ctx, returnAddress);

            // Sets lr to the resume address with the Thumb bit set and runs the target. It returns
            // true unless the runtime is unwinding and TryResumeAt rejects this address; on false,
            // each caller returns at once and leaves the stack frame in place.
            static bool CallFunction(RecompContext ctx, Action<RecompContext> target, uint resumeAddress)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = resumeAddress | 1u;
                target(ctx);
                return !LibRecomp.Recomp.IsUnwinding || LibRecomp.Recomp.TryResumeAt(resumeAddress);
            }

            // Sets N, Z, C and V the way ARM CMP does, where C means no borrow. Compare(2, 2) sets
            // Z and C; Compare(0, 1) gives 0xFFFFFFFF with N set and C and V clear.
            static void Compare(RecompContext ctx, uint left, uint right)
            {
                uint difference = left - right;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            // Returns the value unchanged while setting N and Z from it and clearing C and V.
            static uint MoveWithFlags(RecompContext ctx, uint value)
            {
                ctx.N = (int)value < 0;
                ctx.Z = value == 0u;
                ctx.C = false;
                ctx.V = false;
                return value;
            }

            // Shared call shape for most trap handlers: r0 gets the given first argument, r1 gets
            // the entity from R4 (setting the flags), and the same two return fetch costs are
            // charged after the call.
            static bool RunTrapHandler(RecompContext ctx, Action<RecompContext> handler, uint firstArgument, uint resumeAddress)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = firstArgument;
                ctx.R1 = MoveWithFlags(ctx, ctx.R4);
                if (!CallFunction(ctx, handler, resumeAddress))
                    return false;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Stores 1 at [sp+8], the flag that the end of TryTriggerTrap checks before calling
            // sub_807FE04.
            static void MarkTrapSummoned(RecompContext ctx)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                ctx.R3 = 1u;
                Memory.Write32(ctx.R13 + 8u, ctx.R3);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Loads the signed halfword at damageAddress as the damage value in r1 and passes the
            // entity in r0, argument2 in r2 and argument3 in r3 to DealDamageToEntity_Async. Its
            // result is passed back from CallFunction.
            static bool DealTrapDamage(RecompContext ctx, uint damageAddress, uint argument3, uint argument2, uint resumeAddress)
            {
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 1, 2);
                ctx.R0 = damageAddress;
                ctx.R2 = 0u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 471866400u);
                ctx.R3 = argument3;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R4;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = argument2;
                return CallFunction(ctx, Funcs.DealDamageToEntity_Async, resumeAddress);
            }

            static void ReturnFromTrap(RecompContext ctx, uint expectedReturn)
            {
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the 16-byte local frame first, so that R13 points at the saved r8-r10
                // copies.
                ctx.R13 = ctx.R13 + 16u;

                // pop { r3-r5 } into r8-r10
                uint stackTop = ctx.R13;
                // The three words pushed from r5-r7 are read into r3-r5 and then moved into
                // r8-r10, which reverses the copy made on entry.
                ctx.R3 = Memory.Read32(stackTop, 1184974497u);
                ctx.R4 = Memory.Read32(stackTop + 4u, 1184974497u);
                ctx.R5 = Memory.Read32(stackTop + 8u, 1184974497u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackTop, 3);
                ctx.R13 = stackTop + 12u;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;

                // pop { r4-r7 }
                stackTop = ctx.R13;
                // Restores r4-r7 from the first push, reading them in the same order they were
                // written.
                ctx.R4 = Memory.Read32(stackTop, 1191200512u);
                ctx.R5 = Memory.Read32(stackTop + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(stackTop + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(stackTop + 12u, 1191200512u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(stackTop, 4);
                ctx.R13 = stackTop + 16u;

                // pop { r0 }; bx r0
                stackTop = ctx.R13;
                // The saved lr is popped into r0 and used as the jump target.
                ctx.R0 = Memory.Read32(stackTop, 1334071172u);
                ctx.R13 = stackTop + 4u;
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1u) != 0u);
                // When the popped address, with its Thumb bit cleared, equals the one captured on
                // entry, returning from this C# method already lands at the caller.
                if ((jumpTarget & 0xFFFFFFFEu) != expectedReturn)
                {
                    // A mismatched target inside the 814-byte window starting at 134741662, which
                    // holds every resume address used here, raises JumpError. Any other target is
                    // passed on to IndirectJump.
                    if ((jumpTarget & 0xFFFFFFFEu) - 134741662u < 814u)
                    {
                        throw LibRecomp.Recomp.JumpError("TryTriggerTrap", 134742466u, jumpTarget);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, jumpTarget);
                }
            }
        }
    }
}
