/*
 * Runs a guest routine on ctx with the same shape as UpdateDungeonPokemonSprite. When the word at
 * 0x0203B0D8 is nonzero and GetSpriteById returns a nonzero address for the caller's R0, it sets
 * the byte at offset 56 of that address to 1. It then stores R2 and R3 as halfwords at offsets 60
 * and 62. It also copies the words at offsets 0 and 12 of the block pointed to by a stack argument
 * into offsets 32 and 36. R4–R6 and R14 are pushed and popped around the work, cycles are charged
 * per step, and control returns through the popped link value.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_800F794(RecompContext ctx) {
            uint nextPC = ctx.R14 & ~1u;
            // Events are checked only once, at entry.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            sp -= 16;
            Memory.Write32(sp + 0, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R6);
            // Four words are pushed, so SP + 16 afterwards is the word that lay just above the
            // saved block on entry.
            Memory.Write32(sp + 12, ctx.R14);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(sp, 4));
            ctx.R13 = sp;
            // R1, R4 and R5 hold the first, third and fourth arguments across the global load into
            // R0.
            ctx.R1 = ctx.R0;
            ctx.R4 = ctx.R2;
            ctx.R5 = ctx.R3;
            // R6 receives the stack word lying just above the four saved words, and it is later
            // used as a pointer.
            ctx.R6 = Loads.Word(ctx.R13 + 16, 0x68000000);
            ctx.R0 = 0x0203B0D8;
            ctx.R0 = Loads.Word(ctx.R0, 0xD00FD00F);
            {
                uint op1 = ctx.R0;
                uint op2 = 0u;
                uint result = op1 - op2;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = op1 >= op2;
                ctx.V = ((int)((op1 ^ op2) & (op1 ^ result))) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding zero moves the first argument into R0 for GetSpriteById.
                    uint op1 = ctx.R1;
                    uint op2 = 0u;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = ((int)((op1 ^ result) & (op2 ^ result))) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x800F7AD;
                Funcs.GetSpriteById(ctx);
                // If an unwind is in progress and cannot resume at 0x800F7AC, the routine returns
                // without popping its frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F7AC)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R0;
                {
                    // A zero result skips all the stores below.
                    uint op1 = ctx.R2;
                    uint op2 = 0u;
                    uint result = op1 - op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = op1 >= op2;
                    ctx.V = ((int)((op1 ^ op2) & (op1 ^ result))) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 0, 6, 0);
                    ctx.R1 = ctx.R2;
                    {
                        // This add updates only C and V, because the move of 1 that follows sets N
                        // and Z.
                        uint op1 = ctx.R1;
                        uint op2 = 56u;
                        uint result = op1 + op2;
                        ctx.C = result < op1;
                        ctx.V = ((int)((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R1 = result;
                    }
                    {
                        uint result = 1u;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                    }
                    // R1 is the returned address + 56, so this stores 1 there.
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    Memory.Write16(ctx.R2 + 60, (ushort)ctx.R4);
                    Memory.Write16(ctx.R2 + 62, (ushort)ctx.R5);
                    // Reads offsets 0 and 12 of the block addressed by the stack argument in R6,
                    // and copies them into returned address + 32 and + 36.
                    ctx.R0 = Loads.Word(ctx.R6, 0x68F068F0);
                    Memory.Write32(ctx.R2 + 32, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R6 + 12, 0xBC70BC70);
                    Memory.Write32(ctx.R2 + 36, ctx.R0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops three registers from 12 bytes, which is one fewer than
                // UpdateDungeonPokemonSprite pops.
                uint base_inc = ctx.R13;
                uint addr = base_inc;
                ctx.R4 = Memory.Read32(addr, 0x47000000);
                ctx.R5 = Memory.Read32(addr + 4, 0x47000000);
                ctx.R6 = Memory.Read32(addr + 8, 0x47000000);
                Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 3));
                ctx.R13 = base_inc + 12;
            }
            {
                uint addr = ctx.R13;
                // The saved R14 becomes the jump target, and SP returns to its entry value.
                ctx.R0 = Memory.Read32(addr, 0xB0D8B0D8);
                ctx.R13 = addr + 4;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) == nextPC) {
                    return;
                }
                // Targets 0x800F796 through 0x800F7CF lie inside this routine and throw. Any other
                // target that is not the return address goes through IndirectJump.
                if ((target & ~1u) - 0x800F796u < 58u) {
                    throw Recomp.JumpError("sub_800F794", 0x800F7CAu, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
