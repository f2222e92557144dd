/*
 * Claims the first free entity slot among 64 pointers and sets it up as a trap, returning its
 * pointer in R0, or zero when every slot is in use. R0 and R2 arrive as values cut to their low
 * byte, and R1 is a pointer whose first word is copied into the entity. The scan calls
 * EntityIsValid on each pointer at word[0x203B418] + 0x1371C + index*4, and a zero low byte marks
 * a free slot. R4–R10 and R14 are saved on entry and restored before returning.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void SpawnTrap(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 4, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint stackTop = ctx.R13;
                uint frame = stackTop - 0x14u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 0x4u, ctx.R5);
                Memory.Write32(frame + 0x8u, ctx.R6);
                Memory.Write32(frame + 0xCu, ctx.R7);
                Memory.Write32(frame + 0x10u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = stackTop - 0x14u;
                // R8–R10 are copied into R5–R7 and pushed as a second three-word frame; the method
                // then keeps its arguments in R8–R10 across the EntityIsValid calls.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                stackTop = ctx.R13;
                frame = stackTop - 0xCu;
                Memory.Write32(frame, ctx.R5);
                Memory.Write32(frame + 0x4u, ctx.R6);
                Memory.Write32(frame + 0x8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = stackTop - 0xCu;
                ctx.R10 = ctx.R1;
                // R0 and R2 are cut to their low byte by shifting left then right by 24; for 0x1FF
                // the result is 0xFF.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.R8 = ctx.R0;
                ctx.R2 = ctx.R2 << 24;
                ctx.R2 = ctx.R2 >> 24;
                ctx.R9 = ctx.R2;
                ctx.R5 = 0u;
                // R7 holds 0x203B418 for the whole loop. R6 starts at 0x3908 and rises by 4 per
                // slot, so it tracks the +0x70 offset for the current index.
                ctx.R7 = 0x203B418u;
                ctx.R6 = 0x3908u;

                bool spawned = false;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Loads.Word(ctx.R7, 1242647057u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 0x1371Cu;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0, 4160747519u);
                    uint entity = ctx.R4;
                    uint sum = entity + 0u;
                    ctx.N = (int)sum < 0; ctx.Z = sum == 0u; ctx.C = sum < entity; ctx.V = (int)((entity ^ sum) & (0u ^ sum)) < 0;
                    ctx.R0 = sum;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80456B5u;
                    EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80456B4u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result counts. When it is zero the slot
                    // is taken, and R1, now 0, supplies the zeros stored below.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R1 = ctx.R0 >> 24;
                    ctx.Z = ctx.R1 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 5, 6, 5, 1);
                        ctx.R0 = 2u;
                        // Claims the slot by writing 2 as its first word.
                        Memory.Write32(ctx.R4, ctx.R0);
                        ctx.R0 = Loads.Word(ctx.R7, 1730176800u);
                        // +0x70 gets word[0x203B418] + 0x3908 + index*4; for index 3 that is the
                        // base plus 0x3914. The two argument bytes go to that address and the next
                        // byte, the second after re-reading the pointer from +0x70.
                        ctx.R0 = ctx.R0 + ctx.R6;
                        Memory.Write32(ctx.R4 + 0x70u, ctx.R0);
                        ctx.R2 = ctx.R8;
                        Memory.Write8(ctx.R0, (byte)ctx.R2);
                        ctx.R0 = Loads.Word(ctx.R4 + 0x70u, 1883402306u);
                        ctx.R2 = ctx.R9;
                        Memory.Write8(ctx.R0 + 0x1u, (byte)ctx.R2);
                        Memory.Write32(ctx.R4 + 0x1Cu, ctx.R1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 + 0x22u;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        ctx.R2 = ctx.R10;
                        ctx.R0 = Loads.Word(ctx.R2, 2229372129u);
                        // The word at the R1 argument is copied whole into the entity at +4.
                        Memory.Write32(ctx.R4 + 0x4u, ctx.R0);
                        Memory.Write16(ctx.R4 + 0x26u, (ushort)ctx.R1);
                        uint trap = ctx.R4;
                        uint result = trap + 0u;
                        ctx.N = (int)result < 0; ctx.Z = result == 0u; ctx.C = result < trap; ctx.V = (int)((trap ^ result) & (0u ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        spawned = true;
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R6 = ctx.R6 + 0x4u;
                    ctx.R5 = ctx.R5 + 0x1u;
                    uint index = ctx.R5;
                    uint diff = index - 0x3Fu;
                    ctx.N = (int)diff < 0; ctx.Z = diff == 0u; ctx.C = index >= 0x3Fu; ctx.V = (int)((index ^ 0x3Fu) & (index ^ diff)) < 0;
                    // The index is compared signed with 63 and the loop ends only when it exceeds
                    // 63, so slots 0 to 63 are tried.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                if (!spawned)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // With no free slot, R0 is zero and the flags read as a zero result.
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                }

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
                stackTop = ctx.R13;
                // The first pop returns the saved R8–R10 through R3–R5, and the second restores
                // R4–R7, reversing the two pushes.
                ctx.R3 = Memory.Read32(stackTop, 1184974497u);
                ctx.R4 = Memory.Read32(stackTop + 0x4u, 1184974497u);
                ctx.R5 = Memory.Read32(stackTop + 0x8u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 3);
                ctx.R13 = stackTop + 0xCu;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                stackTop = ctx.R13;
                ctx.R4 = Memory.Read32(stackTop, 1191724808u);
                ctx.R5 = Memory.Read32(stackTop + 0x4u, 1191724808u);
                ctx.R6 = Memory.Read32(stackTop + 0x8u, 1191724808u);
                ctx.R7 = Memory.Read32(stackTop + 0xCu, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 4);
                ctx.R13 = stackTop + 0x10u;
                stackTop = ctx.R13;
                ctx.R1 = Memory.Read32(stackTop, 3052451312u);
                ctx.R13 = stackTop + 0x4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target matching the entry return address returns normally. A target inside
                // this routine throws a jump error, and any other target goes to
                // Recomp.IndirectJump.
                if ((target & ~1u) != returnAddress)
                {
                    if ((target & ~1u) - 0x8045686u < 0x82u)
                        throw Recomp.JumpError("SpawnTrap", 0x8045706u, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
