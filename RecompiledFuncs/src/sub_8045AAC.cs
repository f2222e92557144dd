/*
 * Maintains and queries entity lists reached through a base pointer stored at one fixed address,
 * wraps two sight checks, and fills a message argument according to an entity's type, all by
 * working on the shared RecompContext registers and emulated memory. Each method saves the
 * incoming R14 as its expected caller, pushes registers onto the emulated stack at R13, calls
 * other Funcs through ThumbOps.Call, then pops a return address and hands it to ThumbOps.Return.
 * Cycle costs are added to Scheduler.Cycles as it goes, and PollEvents runs pending events once
 * NextEvent is reached. sub_8045ACC and GetTeamMemberEntityIndex both use the four-word array at
 * base + 79228.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Passes R0 + 4 to IsPositionActuallyInSight and returns that call's result cut to its low
        /// byte, so a result of 0x101 comes back as 1.
        /// </summary>
        public static void sub_8045AAC(RecompContext ctx)
        {
            // Return later compares the popped address against this value to decide whether a
            // plain C# return is enough.
            uint caller = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            ThumbOps.PollEvents(ctx);
            // Pushes R14 because the Call below overwrites it with its own return address.
            ctx.R13 -= 4u;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R0 = ThumbOps.Add(ctx, ctx.R0, 4u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // A false result means an unwind is passing through this method, so it returns at once
            // without popping its frame.
            if (!ThumbOps.Call(ctx, Funcs.IsPositionActuallyInSight, 134503093u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // Keeps only bits 0–7 of the callee's R0.
            ThumbOps.ZeroExtendByte(ctx);
            // The pushed R14 is popped into R1 so that R0 still holds the byte result.
            ctx.R1 = Memory.Read32(ctx.R13, 3036722432u);
            ctx.R13 += 4u;
            ThumbOps.Return(ctx, ctx.R1, caller, "sub_8045AAC", 134503086u, 14u, 134503098u);
        }

        /// <summary>
        /// Same steps as sub_8045AAC, but the check is IsPositionInSight.
        /// </summary>
        public static void CanTargetPosition(RecompContext ctx)
        {
            uint caller = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            ThumbOps.PollEvents(ctx);
            ctx.R13 -= 4u;
            Memory.Write32(ctx.R13, ctx.R14);
            ctx.R0 = ThumbOps.Add(ctx, ctx.R0, 4u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            if (!ThumbOps.Call(ctx, Funcs.IsPositionInSight, 134503109u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ThumbOps.ZeroExtendByte(ctx);
            ctx.R1 = Memory.Read32(ctx.R13, 3052451312u);
            ctx.R13 += 4u;
            ThumbOps.Return(ctx, ctx.R1, caller, "CanTargetPosition", 134503102u, 14u, 134503114u);
        }

        /// <summary>
        /// Rebuilds a list of up to 20 words at base + 79308 from the valid entries of two source
        /// arrays, then zeroes the rest of the list.
        /// </summary>
        public static void sub_8045ACC(RecompContext ctx)
        {
            uint caller = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
            ThumbOps.PollEvents(ctx);
            // A 20-byte frame holds R4–R7 at offsets 0–12 and R14 at 16; the epilogue reads them
            // back in this layout.
            uint frame = ctx.R13 - 20u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R7);
            Memory.Write32(frame + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = frame;

            // Team members first.
            ctx.R6 = 0u;
            // R6 counts entries written to the output list and carries on through both loops and
            // the tail clear; R5 indexes the current source array.
            ctx.R5 = 0u;
            // The base pointer is re-read from this address on every pass because R0–R2 are reused
            // for address math and the call result.
            ctx.R7 = 33797144u;
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                ThumbOps.PollEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R7, 1243499038u);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79228u;
                // Source address is base + 79228 + 4 * R5; for R5 = 2 that is base + 79236.
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 4160747519u);
                ctx.R0 = ThumbOps.Add(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each candidate word in R4 is passed to EntityIsValid; R4 keeps it so it can be
                // stored afterwards.
                if (!ThumbOps.Call(ctx, Funcs.EntityIsValid, 134503143u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result counts: shifting left by 24 drops
                // the rest, so 0x100 is treated as false.
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R7, 1243171353u);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R2 = 79308u;
                    ctx.R0 += ctx.R2;
                    ctx.R0 += ctx.R1;
                    // Appends the entity at base + 79308 + 4 * R6; the third valid entity (R6 = 2)
                    // lands at base + 79316.
                    Memory.Write32(ctx.R0, ctx.R4);
                    ctx.R6 += 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 += 1u;
                // The loop stops once R5 exceeds 3, so slots 0–3 are scanned.
                if (ThumbOps.IsGreaterKeepCarry(ctx, ctx.R5, 3u))
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Then the remaining entities.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
            ctx.R5 = 0u;
            ctx.R7 = 33797144u;
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                ThumbOps.PollEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R7, 1242843668u);
                ctx.R1 = ctx.R5 << 2;
                // The second source starts at base + 79244, which is 79228 + 16, directly after
                // the four words just scanned; R6 is not reset, so these entries follow the first
                // loop's entries.
                ctx.R2 = 79244u;
                ctx.R0 += ctx.R2;
                ctx.R0 += ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 4160747519u);
                ctx.R0 = ThumbOps.Add(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, Funcs.EntityIsValid, 134503191u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R7, 1242384909u);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R2 = 79308u;
                    ctx.R0 += ctx.R2;
                    ctx.R0 += ctx.R1;
                    Memory.Write32(ctx.R0, ctx.R4);
                    ctx.R6 += 1u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 += 1u;
                // Slots 0–15 are scanned, the last at base + 79304, the word just before the
                // output list.
                if (ThumbOps.IsGreaterKeepCarry(ctx, ctx.R5, 15u))
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Clear the unused tail of the list.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // At most 4 + 16 = 20 entries can be written (indices 0–19), so R6 is never above 20
            // here; if all 20 are filled, nothing is cleared. With 5 valid entities, slots 5
            // through 19 are zeroed, which is 15 stores.
            if (ThumbOps.IsGreater(ctx, ctx.R6, 19u))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                ctx.R4 = 33797144u;
                ctx.R3 = 79308u;
                ctx.R2 = 0u;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ThumbOps.PollEvents(ctx);
                    // R2 stays 0 and R3 stays 79308 through the loop; only the base word and R6
                    // change per pass.
                    ctx.R0 = Loads.Word(ctx.R4, 415242432u);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R0 += ctx.R3;
                    ctx.R0 += ctx.R1;
                    Memory.Write32(ctx.R0, ctx.R2);
                    ctx.R6 += 1u;
                    if (ThumbOps.IsGreater(ctx, ctx.R6, 19u))
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            // Restores the caller's R4–R7 from the frame in the order they were pushed.
            ctx.R4 = Memory.Read32(saved, 1191200512u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(saved + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(saved + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 4);
            ctx.R13 = saved + 16u;
            // The saved R14 is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(ctx.R13, 3021517848u);
            ctx.R13 += 4u;
            ThumbOps.Return(ctx, ctx.R0, caller, "sub_8045ACC", 134503118u, 146u, 134503246u);
        }

        /// <summary>
        /// Searches the four words at base + 79228 for an exact match of R0 and returns the slot
        /// number, or -1 when none matches.
        /// </summary>
        public static void GetTeamMemberEntityIndex(RecompContext ctx)
        {
            uint caller = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 2, 2, 1);
            ThumbOps.PollEvents(ctx);
            uint frame = ctx.R13 - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = frame;
            // R3 holds the value being searched for; R2 is both the slot counter and the result
            // once a match is found.
            ctx.R3 = ctx.R0;
            ctx.R2 = 0u;
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 419502337u);
            ctx.R4 = 79228u;
            // R1 walks the array 4 bytes at a time, beginning at base + 79228.
            ctx.R1 = ctx.R0 + ctx.R4;

            bool found = false;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ThumbOps.PollEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R1, 3506819333u);
                // Matching compares full 32-bit values; if R0 equals the word at base + 79236, the
                // loop stops with R2 = 2 and 2 is returned.
                ctx.Z = ctx.R3 - ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = ThumbOps.Add(ctx, ctx.R2, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 += 4u;
                ctx.R2 += 1u;
                // The first match wins; after slot 3, R2 becomes 4, the loop ends and found stays
                // false.
                if (ThumbOps.IsGreaterKeepCarry(ctx, ctx.R2, 3u))
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            if (!found)
            {
                // Not in the team: -1.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1u;
                // 0 - 1 wraps to 0xFFFFFFFF, setting N and clearing C.
                ctx.R0 = ThumbOps.Subtract(ctx, 0u, ctx.R0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
            ctx.R13 += 4u;
            // The return address goes into R1 so that R0 keeps the index.
            ctx.R1 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4u;
            ThumbOps.Return(ctx, ctx.R1, caller, "GetTeamMemberEntityIndex", 134503266u, 48u, 134503312u);
        }

        /// <summary>
        /// Uses R1 as an entity and R0 as the destination passed to every writer, picks a writer by
        /// GetEntityType's result, and returns once that writer finishes. Every local function
        /// returns false only when one of its calls reports an unwind.
        /// </summary>
        public static void SubstitutePlaceholderStringTags(RecompContext ctx)
        {
            uint caller = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            ThumbOps.PollEvents(ctx);
            uint frame = ctx.R13 - 16u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R6);
            Memory.Write32(frame + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
            ctx.R13 = frame;
            // R5, R4 and R6 keep the three arguments across GetEntityType; the local functions
            // read them from these registers.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R0 = ThumbOps.Add(ctx, ctx.R4, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            if (!ThumbOps.Call(ctx, Funcs.GetEntityType, 134503331u))
            {
                return;
            }

            bool resumed;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Dispatch by type: 2 goes to the trap writer; above 2, only 3 picks the item writer;
            // below 2, only 1 picks the monster writer; 0 and values above 3 use the fallback.
            ctx.Z = ctx.R0 - 2u == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                resumed = SubstituteTrapTag(ctx);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 2u == 0u;
                ctx.C = ctx.R0 >= 2u;
                // C set with Z clear means R0 > 2 unsigned, so a type of 0xFFFFFFFF takes this
                // branch and then the fallback.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 3u == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        resumed = SubstituteItemTag(ctx);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        resumed = SubstituteFallbackTag(ctx);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 1u == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        resumed = SubstituteMonsterTag(ctx);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        resumed = SubstituteFallbackTag(ctx);
                    }
                }
            }
            // Skips the epilogue when an unwind is passing through.
            if (!resumed)
            {
                return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint saved = ctx.R13;
            ctx.R4 = Memory.Read32(saved, 1191200512u);
            ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(saved + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
            ctx.R13 = saved + 12u;
            // The saved R14 is popped into R0 and used as the jump target.
            ctx.R0 = Memory.Read32(ctx.R13, 0u);
            ctx.R13 += 4u;
            ThumbOps.Return(ctx, ctx.R0, caller, "SubstitutePlaceholderStringTags", 134503318u, 98u, 134503408u);

            // Calls SetMessageArgument_2 with R5 first, the word at offset 112 of the entity in R4
            // second, and the third argument from R6 third.
            static bool SubstituteMonsterTag(RecompContext ctx)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4 + 112u, 473046066u);
                ctx.R0 = ctx.R5;
                ctx.R2 = ThumbOps.Add(ctx, ctx.R6, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, Funcs.SetMessageArgument_2, 134503361u))
                {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Calls GetItemData_1 on the entity, then calls sub_8045BF8 with R5 first and
            // GetItemData_1's R0 result second.
            static bool SubstituteItemTag(RecompContext ctx)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ThumbOps.Add(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, Funcs.GetItemData_1, 134503369u))
                {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                ctx.R0 = ThumbOps.Add(ctx, ctx.R5, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // An unwind from either call makes this function return false.
                if (!ThumbOps.Call(ctx, Funcs.sub_8045BF8, 134503377u))
                {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Looks up trap data for the entity, then names the trap into R5.
            static bool SubstituteTrapTag(RecompContext ctx)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ThumbOps.Add(ctx, ctx.R4, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, Funcs.GetTrapData_1, 134503385u))
                {
                    return false;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The byte at offset 0 of the address returned by GetTrapData_1 becomes the second
                // argument to GetTrapName.
                ctx.R1 = Memory.Read8(ctx.R0, 4030394426u);
                ctx.R0 = ThumbOps.Add(ctx, ctx.R5, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (!ThumbOps.Call(ctx, Funcs.GetTrapName, 134503393u))
                {
                    return false;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                return true;
            }

            // Copies the string at a pointer stored at address 135259892 into R5 by calling
            // strcpy.
            static bool SubstituteFallbackTag(RecompContext ctx)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 135259892u;
                ctx.R1 = Loads.Word(ctx.R0, 4033671276u);
                ctx.R0 = ThumbOps.Add(ctx, ctx.R5, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // No code follows the call, so Call's result is returned directly.
                return ThumbOps.Call(ctx, Funcs.strcpy, 134503405u);
            }
        }
    }
}

/// <summary>
/// Shared helpers that update ARM condition flags (N, Z, C, V) on the context, poll the event
/// scheduler, and perform calls and returns between methods.
/// </summary>
file static class ThumbOps
{
    public static bool IsNegative(uint value) => (value & 0x80000000u) != 0u;

    /// <summary>
    /// Called at method entry and on every loop pass, so events are still handled during long
    /// loops.
    /// </summary>
    public static void PollEvents(RecompContext ctx)
    {
        if (Scheduler.Cycles >= Scheduler.NextEvent)
        {
            Recomp.HandleEvents(ctx);
        }
    }

    public static uint Add(RecompContext ctx, uint left, uint right)
    {
        uint result = left + right;
        ctx.N = IsNegative(result);
        ctx.Z = result == 0u;
        // C is the unsigned carry out: 0xFFFFFFFF + 1 gives 0 with Z and C set. V marks signed
        // overflow: 0x7FFFFFFF + 1 gives 0x80000000 with N and V set.
        ctx.C = result < left;
        ctx.V = IsNegative((left ^ result) & (right ^ result));
        return result;
    }

    public static uint Subtract(RecompContext ctx, uint left, uint right)
    {
        uint result = left - right;
        ctx.N = IsNegative(result);
        ctx.Z = result == 0u;
        // C means no borrow, set when left >= right unsigned, following the ARM convention for
        // subtraction.
        ctx.C = left >= right;
        ctx.V = IsNegative((left ^ right) & (left ^ result));
        return result;
    }

    // Signed "left > right" with all four flags updated.
    public static bool IsGreater(RecompContext ctx, uint left, uint right)
    {
        // N == V gives the signed result even when the subtraction overflows; for 20 vs 19 the
        // result is 1, so it returns true, while 19 vs 19 sets Z and returns false.
        Subtract(ctx, left, right);
        return !ctx.Z && ctx.N == ctx.V;
    }

    // Signed "left > right" leaving the carry flag as it was.
    public static bool IsGreaterKeepCarry(RecompContext ctx, uint left, uint right)
    {
        // Same test as IsGreater, but C is left as it was.
        uint result = left - right;
        ctx.N = IsNegative(result);
        ctx.Z = result == 0u;
        ctx.V = IsNegative((left ^ right) & (left ^ result));
        return !ctx.Z && ctx.N == ctx.V;
    }

    public static void ZeroExtendByte(RecompContext ctx)
    {
        uint shifted = ctx.R0 << 24;
        uint result = shifted >> 24;
        ctx.N = IsNegative(result);
        ctx.Z = result == 0u;
        // Bits 0–23 of shifted are always zero, so this always clears C.
        ctx.C = (shifted & 0x800000u) != 0u;
        ctx.R0 = result;
    }

    /// <summary>
    /// Runs target on the same context and reports whether this method may continue after the call.
    /// </summary>
    public static bool Call(RecompContext ctx, Action<RecompContext> target, uint returnAddress)
    {
        // Setting R14 here makes the callee's saved caller equal this address, so its Return
        // finishes with a plain C# return.
        ctx.R14 = returnAddress;
        target(ctx);
        // Without an unwind the result is always true; during one, Recomp.TryResumeAt gets
        // returnAddress with bit 0 cleared (the addresses passed here are odd) and decides whether
        // execution continues in this method.
        return !Recomp.IsUnwinding || Recomp.TryResumeAt(returnAddress - 1u);
    }

    /// <summary>
    /// Adds jump cycles using bit 0 of target as the flag, then returns to the caller, rejects a
    /// jump into this method's own body, or hands the target to Recomp.IndirectJump.
    /// </summary>
    public static void Return(RecompContext ctx, uint target, uint caller, string function, uint bodyStart, uint bodyLength, uint site)
    {
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        uint address = target & 0xFFFFFFFEu;
        // When the popped address is the one captured at entry, the C# call stack already matches,
        // so returning is enough.
        if (address == caller)
        {
            return;
        }
        // The unsigned subtraction checks both bounds in one comparison, since addresses below
        // bodyStart wrap to large values; for sub_8045AAC, targets from 134503086 to 134503099
        // throw.
        if (address - bodyStart < bodyLength)
        {
            throw Recomp.JumpError(function, site, target);
        }
        // Any other target is passed to Recomp.IndirectJump with the context.
        Recomp.IndirectJump(ctx, target);
    }
}
