/*
 * Runs a save routine and a restore routine over a 16-byte scratch area on the emulated stack, and
 * a comparison helper, all working on the shared RecompContext registers, Memory and the Scheduler
 * cycle counter. SaveAdventureData and RestoreAdventureData push the return address in R14 and
 * reserve the area. They call an init routine with R0 set to the area address, R1 set to the
 * caller's R0 and R2 set to the caller's R1. They then call four section routines and
 * FinishBitSerializer, each handed the same area in R0, and return the word at area+8 in R0.
 * AreStatusesTheSame returns 1 in R0 when two word pairs match and 0 otherwise. Every method pops
 * its return address and either returns to the C# caller or dispatches through
 * Recomp.IndirectJump.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Builds the writer state in the scratch area and runs the five write steps in a fixed
            /// order: InitBitWriter, then the options, play-time, adventure and exclusive-Pokemon
            /// writers, then FinishBitSerializer. Each step reads the area address from R0, so
            /// reordering the calls changes the order in which sections are serialized.
            /// </summary>
            public static void SaveAdventureData(RecompContext ctx) {
                // The incoming return address with the low bit cleared is kept so the exit can
                // tell whether the popped address is a plain return to the caller.
                uint R14_copy = (ctx.R14 & 0xFFFFFFFEU);
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // Pending scheduler events are serviced only here on entry, once the entry cost
                // has pushed the cycle count to or past NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                    // Pushes R14 one word below the current stack pointer; the exit pops this word
                    // from R13+16.
                    uint GOTO_temp_1 = ctx.R13;
                    Memory.Write32(GOTO_temp_1 - 4U, ctx.R14);
                    ctx.R13 = (GOTO_temp_1 - 4U);
                    // Reserves 16 bytes, so the frame is 20 bytes and R13 now points at the
                    // scratch area passed to every callee.
                    ctx.R13 = (ctx.R13 - 16U);
                    // R3 and R2 take copies of the incoming arguments before R0 is overwritten
                    // with the area address.
                    ctx.R3 = ctx.R0;
                    ctx.R2 = ctx.R1;
                    ctx.R0 = ctx.R13;
                    {
                        // Adding zero moves the caller's R0 into R1 and sets flags from it: for
                        // 0x80000000, N=1 and Z=0, and because result never differs from left, C
                        // and V always end up 0.
                        uint left = ctx.R3;
                        uint right = 0U;
                        uint result = left + right;
                        ctx.N = ((int)result < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (result < left);
                        ctx.V = ((((left ^ result) & (right ^ result)) & 0x80000000) != 0);
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The odd return address marks the continuation point; the value passed to
                    // TryResumeAt below is this address minus one (0x8097D71 gives 134839664,
                    // which is 0x8097D70).
                    ctx.R14 = unchecked((uint)(0x8097D71U));
                Funcs.InitBitWriter(ctx);
                // If the callee started unwinding and this frame is not where it should resume,
                // the method returns at once and skips every later step.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839664)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 is set again before each call so every routine receives the area address
                    // whatever the previous call left in R0.
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097D77U));
                Funcs.WriteGameOptionsBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839670)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097D7DU));
                Funcs.WritePlayTimeBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839676)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097D83U));
                Funcs.WriteAdventureBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839682)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097D89U));
                Funcs.WriteExclusivePokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839688)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097D8FU));
                Funcs.FinishBitSerializer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839694)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
                // The result returned in R0 is the word the callees left at area+8.
                ctx.R0 = Loads.Word(ctx.R13 + 8U, 3154295810U);
                // Releases the scratch area; R13 now points at the saved return address.
                ctx.R13 = (ctx.R13 + 16U);
                {
                    uint GOTO_temp_2 = ctx.R13;
                    uint GOTO_temp_3 = GOTO_temp_2;
                    // Pops the saved return address into R1 and restores R13 to its value on
                    // entry.
                    ctx.R1 = Memory.Read32(GOTO_temp_3, 0U);
                    ctx.R13 = (GOTO_temp_2 + 4U);
                }
                {
                    uint calculated_address = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(calculated_address, (calculated_address & 1) != 0);
                    // A popped address that matches the entry R14 (low bits ignored) is an
                    // ordinary return, so control goes back to the C# caller.
                    if ((calculated_address & 0xFFFFFFFEU) != R14_copy) {
                        // A mismatch that lands inside this method's own address range (0x8097D62
                        // up to but not including 0x8097D96) cannot be dispatched, so it throws
                        // instead of jumping.
                        if ((calculated_address & 0xFFFFFFFEU) >= 0x8097D62U && (calculated_address & 0xFFFFFFFEU) < 0x8097D96U) {
                            throw Recomp.JumpError("SaveAdventureData", 0x8097D94U, calculated_address);
                        }
                        Recomp.IndirectJump(ctx, calculated_address);
                        return;
                    }
                    return;
                }
            }
            /// <summary>
            /// Mirrors SaveAdventureData step for step with the reader routines, so the sections
            /// are read back in the same order they are written. The scratch area, argument
            /// shuffle, result at area+8 and exit checks all match the save path, using this
            /// method's own addresses.
            /// </summary>
            public static void RestoreAdventureData(RecompContext ctx) {
                uint R14_copy = (ctx.R14 & 0xFFFFFFFEU);
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                    uint GOTO_temp_4 = ctx.R13;
                    Memory.Write32(GOTO_temp_4 - 4U, ctx.R14);
                    ctx.R13 = (GOTO_temp_4 - 4U);
                    ctx.R13 = (ctx.R13 - 16U);
                    ctx.R3 = ctx.R0;
                    ctx.R2 = ctx.R1;
                    ctx.R0 = ctx.R13;
                    {
                        uint left = ctx.R3;
                        uint right = 0U;
                        uint result = left + right;
                        ctx.N = ((int)result < 0);
                        ctx.Z = (result == 0);
                        ctx.C = (result < left);
                        ctx.V = ((((left ^ result) & (right ^ result)) & 0x80000000) != 0);
                        ctx.R1 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097DA9U));
                Funcs.InitBitReader(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839720)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097DAFU));
                Funcs.ReadGameOptionsBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839726)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097DB5U));
                Funcs.ReadPlayTimeBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839732)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097DBBU));
                Funcs.ReadAdventureBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839738)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097DC1U));
                Funcs.ReadExclusivePokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839744)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = unchecked((uint)(0x8097DC7U));
                Funcs.FinishBitSerializer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134839750)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
                // As in the save path, the value left at area+8 becomes R0.
                ctx.R0 = Loads.Word(ctx.R13 + 8U, 3154295810U);
                ctx.R13 = (ctx.R13 + 16U);
                {
                    uint GOTO_temp_5 = ctx.R13;
                    uint GOTO_temp_6 = GOTO_temp_5;
                    ctx.R1 = Memory.Read32(GOTO_temp_6, 0U);
                    ctx.R13 = (GOTO_temp_5 + 4U);
                }
                {
                    uint calculated_address = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(calculated_address, (calculated_address & 1) != 0);
                    if ((calculated_address & 0xFFFFFFFEU) != R14_copy) {
                        // The guarded range here is 0x8097D9A up to but not including 0x8097DCE,
                        // which covers this method's own addresses.
                        if ((calculated_address & 0xFFFFFFFEU) >= 0x8097D9AU && (calculated_address & 0xFFFFFFFEU) < 0x8097DCEU) {
                            throw Recomp.JumpError("RestoreAdventureData", 0x8097DCCU, calculated_address);
                        }
                        Recomp.IndirectJump(ctx, calculated_address);
                        return;
                    }
                    return;
                }
            }
            /// <summary>
            /// Compares two pairs of words given by pointers in R0 and R1 and returns 1 in R0 only
            /// when both the first and the second words match. For example, {5, 7} against {5, 7}
            /// gives 1, while {5, 7} against {5, 8} gives 0.
            /// </summary>
            public static void AreStatusesTheSame(RecompContext ctx) {
                uint R14_copy = (ctx.R14 & 0xFFFFFFFEU);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                    uint GOTO_temp_7 = ctx.R13;
                    Memory.Write32(GOTO_temp_7 - 4U, ctx.R14);
                    ctx.R13 = (GOTO_temp_7 - 4U);
                    ctx.R2 = ctx.R0;
                    ctx.R3 = ctx.R1;
                    // The first words of both records are loaded; only Z from the subtraction
                    // below decides the path.
                    ctx.R1 = Loads.Word(ctx.R2, 1115767425U);
                    ctx.R0 = Loads.Word(ctx.R3, 3506819333U);
                    {
                        uint left = ctx.R1;
                        uint right = ctx.R0;
                        uint result = left - right;
                        ctx.Z = (result == 0);
                        ctx.C = (left >= right);
                        ctx.V = ((((left ^ right) & (left ^ result)) & 0x80000000) != 0);
                    }
                bool matched = false;
                // A first-word mismatch skips the second load and falls through to the zero
                // result, charging only the branch cost.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // The second words at offset 4 are compared only after the first words are
                    // equal.
                    ctx.R1 = Loads.Word(ctx.R2 + 4U, 1115767425U);
                    ctx.R0 = Loads.Word(ctx.R3 + 4U, 3506557185U);
                    {
                        uint left = ctx.R1;
                        uint right = ctx.R0;
                        uint result = left - right;
                        ctx.Z = (result == 0);
                        ctx.C = (left >= right);
                        ctx.V = ((((left ^ right) & (left ^ result)) & 0x80000000) != 0);
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Both comparisons were equal, so R0 becomes 1 and matched is set so the
                        // zero assignment below is skipped.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint temp = 1U;
                            ctx.N = ((int)temp < 0);
                            ctx.Z = (temp == 0);
                            ctx.R0 = temp;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        matched = true;
                    }
                }
                // Reached from either mismatch branch; R0 is cleared, so the result is 0 with Z
                // set.
                if (!matched) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        uint temp = 0U;
                        ctx.N = ((int)temp < 0);
                        ctx.Z = (temp == 0);
                        ctx.R0 = temp;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint GOTO_temp_8 = ctx.R13;
                    uint GOTO_temp_9 = GOTO_temp_8;
                    ctx.R1 = Memory.Read32(GOTO_temp_9, 3052451312U);
                    ctx.R13 = (GOTO_temp_8 + 4U);
                }
                {
                    uint calculated_address = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(calculated_address, (calculated_address & 1) != 0);
                    // The exit follows the same rules as the other methods: a return matching the
                    // entry R14 goes back to the caller, an address inside 0x8097DD2 up to but not
                    // including 0x8097DF0 throws, and any other address is dispatched.
                    if ((calculated_address & 0xFFFFFFFEU) != R14_copy) {
                        if ((calculated_address & 0xFFFFFFFEU) >= 0x8097DD2U && (calculated_address & 0xFFFFFFFEU) < 0x8097DF0U) {
                            throw Recomp.JumpError("AreStatusesTheSame", 0x8097DEEU, calculated_address);
                        }
                        Recomp.IndirectJump(ctx, calculated_address);
                        return;
                    }
                    return;
                }
            }
        }
    }
}
