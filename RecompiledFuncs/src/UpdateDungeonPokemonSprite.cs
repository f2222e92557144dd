/*
 * Runs a guest routine on the register context ctx. If the word at 0x0203B0D8 is nonzero, it
 * passes the caller's R0 to GetSpriteById. If that returns a nonzero address, it writes the
 * caller's R1 as a halfword at offset 8, R2 as a word at offset 12 and R3 as a byte at offset 16,
 * then clears the byte at offset 56. R4–R7 and R14 are pushed at entry and popped at exit, and
 * every step charges Scheduler.Cycles. Control leaves through the popped return address.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void UpdateDungeonPokemonSprite(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, kept so the final jump can tell a
            // plain return from any other target.
            uint nextPC = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 2, 1, 1);
            // Pending events run only here at entry, once the charged cycles reach
            // Scheduler.NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Five words are pushed, with R4 at the lowest address and R14 at the highest, so the
            // epilogue can pop them in the same order.
            uint sp = ctx.R13;
            sp -= 20;
            Memory.Write32(sp + 0, ctx.R4);
            Memory.Write32(sp + 4, ctx.R5);
            Memory.Write32(sp + 8, ctx.R6);
            Memory.Write32(sp + 12, ctx.R7);
            Memory.Write32(sp + 16, ctx.R14);
            Scheduler.Cycles -= (CPUTiming.SequentialSaving(sp, 5));
            ctx.R13 = sp;
            // R4 and R7 keep the first and third arguments, because R0 is about to be reused for
            // the global load.
            ctx.R4 = ctx.R0;
            ctx.R7 = ctx.R2;
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword: R1 =
            // 0x0001FFFF gives 0xFFFF0000, then R5 = 0xFFFFFFFF.
            ctx.R1 <<= 16;
            ctx.R5 = (uint)((int)ctx.R1 >> 16);
            // A logical shift pair keeps only the low byte, zero-extended: R3 = 0x1234 gives R6 =
            // 0x34.
            ctx.R3 <<= 24;
            ctx.R6 = ctx.R3 >> 24;
            ctx.R0 = 0x0203B0D8;
            ctx.R0 = Loads.Word(ctx.R0, 0xD00AD00A);
            {
                // Compares the loaded word with zero, and only Z is read next; a zero word skips
                // all the work and goes straight to the epilogue.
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
                    // Adding zero copies the saved first argument back into R0 as the argument for
                    // GetSpriteById.
                    uint op1 = ctx.R4;
                    uint op2 = 0u;
                    uint result = op1 + op2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = ((int)((op1 ^ result) & (op2 ^ result))) < 0;
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value has bit 0 set, and if an unwind is in progress that cannot resume
                // at 0x800F778, the routine returns at once with its stack frame still pushed.
                ctx.R14 = 0x800F779;
                Funcs.GetSpriteById(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800F778)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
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
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 1, 2, 0);
                    ctx.R1 = 0u;
                    // R0 holds the address returned by GetSpriteById, and the stores use the
                    // values narrowed at entry.
                    Memory.Write16(ctx.R0 + 8, (ushort)ctx.R5);
                    Memory.Write32(ctx.R0 + 12, ctx.R7);
                    Memory.Write8(ctx.R0 + 16, (byte)ctx.R6);
                    {
                        uint op1 = ctx.R0;
                        uint op2 = 56u;
                        uint result = op1 + op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < op1;
                        ctx.V = ((int)((op1 ^ result) & (op2 ^ result))) < 0;
                        ctx.R0 = result;
                    }
                    // R1 was set to zero above, so this clears the byte at returned address + 56.
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops the four saved registers from the words pushed at entry and raises SP by
                // 16.
                uint base_inc = ctx.R13;
                uint addr = base_inc;
                ctx.R4 = Memory.Read32(addr, 0x47000000);
                ctx.R5 = Memory.Read32(addr + 4, 0x47000000);
                ctx.R6 = Memory.Read32(addr + 8, 0x47000000);
                ctx.R7 = Memory.Read32(addr + 12, 0x47000000);
                Scheduler.Cycles -= (CPUTiming.SequentialSaving(addr, 4));
                ctx.R13 = base_inc + 16;
            }
            {
                uint addr = ctx.R13;
                // The fifth pushed word, the saved R14, becomes the jump target, and SP returns to
                // its entry value.
                ctx.R0 = Memory.Read32(addr, 0);
                ctx.R13 = addr + 4;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) == nextPC) {
                    return;
                }
                // Targets 0x800F75E through 0x800F793 fall inside this routine and throw. For
                // example, 0x800F781 masks to 0x800F780, which is 34 above the base, so it is
                // below 54 and throws.
                if ((target & ~1u) - 0x800F75Eu < 54u) {
                    throw Recomp.JumpError("UpdateDungeonPokemonSprite", 0x800F78Cu, target);
                }
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
