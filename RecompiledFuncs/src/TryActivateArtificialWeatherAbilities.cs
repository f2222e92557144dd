/*
 * Two routines run on an emulated register context (R0–R14 plus N, Z, C, V flags), charging cycles
 * to the Scheduler and reading and writing guest memory. TryActivateArtificialWeatherAbilities
 * checks a byte flag and, if it is set, clears it. It then walks a 20-entry table of entity
 * pointers, asking EntityIsValid and AbilityIsActive about each one, and sets byte flags under a
 * shared base pointer. GetMonsterApparentID maps an ID argument in a narrow range to another
 * halfword, using AbilityIsActive and a table indexed by GetApparentWeather. Each routine pushes
 * its callee-saved registers and return address on the R13 stack and pops them before returning.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Versioning;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    //Static class for original recompiled function bodies 
    public static partial class Original
    {
        /// <summary>
        /// Takes no meaningful arguments; the work happens through memory writes. On exit R4–R7 are
        /// restored, and R0 holds the popped return address rather than a result.
        /// </summary>
        public static void TryActivateArtificialWeatherAbilities(RecompContext ctx)
        {
            // The caller's return address with the Thumb bit cleared. The epilogue compares the
            // popped address against it to decide between a plain C# return and an indirect jump.
            uint reg_LR = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            // A pending scheduler event is serviced before any guest state is touched, so event
            // handlers see the registers as they were at entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5, R6, R7 and R14 as a 20-byte block, lowest register at the lowest
                // address. The epilogue's pops read them back in the same layout. SequentialSaving
                // refunds cycles because the five stores are consecutive.
                uint addr = ctx.R13;
                ctx.R13 = addr - 20;
                Memory.Write32(addr - 20, ctx.R4);
                Memory.Write32(addr - 16, ctx.R5);
                Memory.Write32(addr - 12, ctx.R6);
                Memory.Write32(addr - 8, ctx.R7);
                Memory.Write32(addr - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 20, 5);
            }
            // R3 keeps this fixed address for the whole routine and is later copied to R5. The
            // word stored there is re-read whenever a base pointer is needed.
            ctx.R3 = 0x0203B418u;
            ctx.R2 = Loads.Word(ctx.R3, 0x28002800u);
            // The byte at offset 12 of the pointed-to block acts as a gate. If it is zero, the
            // whole loop is skipped and the routine goes straight to the epilogue.
            ctx.R0 = Memory.Read8(ctx.R2 + 12, 0xD055D055u);
            {
                // A compare against 0 as flags. Only Z is consulted by the branch below.
                uint a = ctx.R0;
                uint b = 0u;
                uint res = a - b;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0u;
                ctx.C = (a >= b);
                ctx.V = unchecked((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
                // Clears the gate byte first, so a second call does nothing until something sets
                // the byte again.
                ctx.R1 = 0u;
                Memory.Write8(ctx.R2 + 12, (byte)ctx.R1);
                // The flag byte at base+0xE279 is reset to 0 here. It is set back to 1 only if
                // some entity passes the ability-8 or ability-45 check in the loop.
                ctx.R0 = Loads.Word(ctx.R3, 0x18801880u);
                ctx.R2 = 0xE279u;
                ctx.R0 = ctx.R0 + ctx.R2;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // R7 is the loop index, R5 keeps the fixed address across calls (the callees may
                // change R0–R3), and R6 holds the constant 1 stored into every flag byte.
                ctx.R7 = 0u;
                ctx.R5 = ctx.R3;
                ctx.R6 = 1u;
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Entry address = base + 0x135CC + index*4. For example, index 5 reads the
                    // word at base + 0x135E0. The base is re-read from R5 on every pass, not
                    // cached.
                    ctx.R0 = Loads.Word(ctx.R5, 0x4A0C4A0Cu);
                    ctx.R1 = ctx.R7 << 2;
                    ctx.R2 = 0x135CCu;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // R4 keeps the entity pointer across the calls below; R0 and R1 are reloaded
                    // from it before each call.
                    ctx.R4 = Loads.Word(ctx.R0, 0xF7DBF7DBu);
                    {
                        // A flag-setting move of R4 into R0, which passes the entity as the first
                        // argument. These flags are overwritten before anything reads them.
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint res = a + b;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0u;
                        ctx.C = res < a;
                        ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                        ctx.R0 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is loaded with the address just after the call site, Thumb bit set, so
                    // the callee's own return check matches this routine as the caller.
                    ctx.R14 = 0x08069EBDu;
                    Funcs.EntityIsValid(ctx);
                    // If an unwind is in progress and it cannot resume at this call site, control
                    // leaves immediately without restoring the stack or registers.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069EBCu)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the boolean result counts. Shifting it into the top
                    // byte makes Z true exactly when that byte is zero.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // Entity is valid: query abilities 4, 28 and 49 in that order. Only the
                        // first one found active sets its flag (E273, E271 or E270 respectively),
                        // so at most one of those three bytes is written per entity.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint a = ctx.R4;
                            uint b = 0u;
                            uint res = a + b;
                            ctx.N = unchecked((int)res < 0);
                            ctx.Z = res == 0u;
                            ctx.C = res < a;
                            ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                            ctx.R0 = res;
                        }
                        {
                            // R1 is the second argument, the ability number passed to
                            // AbilityIsActive.
                            uint res = 4u;
                            ctx.N = unchecked((int)res < 0);
                            ctx.Z = res == 0u;
                            ctx.R1 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08069ECBu;
                        Funcs.AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069ECAu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                            // Ability 4 is active: the store goes to base+0xE273, with the base
                            // reloaded from the word at R5 because the call may have changed
                            // R0–R3.
                            ctx.R0 = Loads.Word(ctx.R5, 0xE01FE01Fu);
                            ctx.R1 = 0xE273u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 + ctx.R1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                            Memory.Write8(ctx.R0, (byte)ctx.R6);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                uint a = ctx.R4;
                                uint b = 0u;
                                uint res = a + b;
                                ctx.N = unchecked((int)res < 0);
                                ctx.Z = res == 0u;
                                ctx.C = res < a;
                                ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                                ctx.R0 = res;
                            }
                            {
                                uint res = 28u;
                                ctx.N = unchecked((int)res < 0);
                                ctx.Z = res == 0u;
                                ctx.R1 = res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08069EF1u;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069EF0u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0u;
                            // Ability 28 is active: write 1 to base+0xE271. The ability-49 check
                            // is skipped.
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                                ctx.R0 = Loads.Word(ctx.R5, 0x18801880u);
                                ctx.R2 = 0xE271u;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                Memory.Write8(ctx.R0, (byte)ctx.R6);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                {
                                    uint a = ctx.R4;
                                    uint b = 0u;
                                    uint res = a + b;
                                    ctx.N = unchecked((int)res < 0);
                                    ctx.Z = res == 0u;
                                    ctx.C = res < a;
                                    ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                                    ctx.R0 = res;
                                }
                                {
                                    uint res = 49u;
                                    ctx.N = unchecked((int)res < 0);
                                    ctx.Z = res == 0u;
                                    ctx.R1 = res;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08069F0Du;
                                Funcs.AbilityIsActive(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069F0Cu)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0u;
                                // Ability 49 not active: nothing is written, and control falls
                                // through to the ability-8 check.
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                                    ctx.R0 = Loads.Word(ctx.R5, 0x18401840u);
                                    ctx.R1 = 0xE270u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write8(ctx.R0, (byte)ctx.R6);
                                }
                            }
                        }
                        // Runs for every valid entity, whatever the outcome of the 4/28/49 chain.
                        // Abilities 8 and 45 both lead to the same flag byte.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        {
                            uint a = ctx.R4;
                            uint b = 0u;
                            uint res = a + b;
                            ctx.N = unchecked((int)res < 0);
                            ctx.Z = res == 0u;
                            ctx.C = res < a;
                            ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                            ctx.R0 = res;
                        }
                        {
                            uint res = 8u;
                            ctx.N = unchecked((int)res < 0);
                            ctx.Z = res == 0u;
                            ctx.R1 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08069F23u;
                        Funcs.AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069F22u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        // The same activate outcome is reached by either ability. If ability 8 is
                        // active, ability 45 is never queried.
                        bool activate = !ctx.Z;
                        if (activate)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                uint a = ctx.R4;
                                uint b = 0u;
                                uint res = a + b;
                                ctx.N = unchecked((int)res < 0);
                                ctx.Z = res == 0u;
                                ctx.C = res < a;
                                ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                                ctx.R0 = res;
                            }
                            {
                                uint res = 45u;
                                ctx.N = unchecked((int)res < 0);
                                ctx.Z = res == 0u;
                                ctx.R1 = res;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08069F31u;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069F30u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0u;
                            // Ability 45 decides the outcome only when ability 8 was inactive.
                            activate = !ctx.Z;
                            if (!activate)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // Writes 1 to base+0xE279, the byte cleared before the loop. Several
                        // entities may write it; the result is the same.
                        if (activate)
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                            ctx.R0 = Loads.Word(ctx.R5, 0x18801880u);
                            ctx.R2 = 0xE279u;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            Memory.Write8(ctx.R0, (byte)ctx.R6);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The index is incremented before the compare, and the loop exits when it is
                    // signed-greater than 19. Indices 0 through 19 are visited: after index 19 it
                    // becomes 20, and 20 > 19 breaks.
                    ctx.R7 = ctx.R7 + 1;
                    {
                        uint a = ctx.R7;
                        uint b = 19u;
                        uint res = a - b;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0u;
                        ctx.C = (a >= b);
                        ctx.V = unchecked((int)((a ^ b) & (a ^ res)) < 0);
                    }
                    // !Z && N == V is the signed greater-than condition of the preceding compare.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Both the gate-closed path and the loop exit end here. R4–R7 are popped from the same
            // stack layout the prologue pushed.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr + 0, 0x47004700u);
                ctx.R5 = Memory.Read32(addr + 4, 0x47004700u);
                ctx.R6 = Memory.Read32(addr + 8, 0x47004700u);
                ctx.R7 = Memory.Read32(addr + 12, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            {
                uint addr = ctx.R13;
                // The saved R14 is popped into R0, so any value in R0 is discarded. The stack
                // pointer ends where it was at entry.
                ctx.R0 = Memory.Read32(addr, 0u);
                ctx.R13 = addr + 4;
                uint lr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1) != 0);
                // If the popped address matches the caller's, a normal C# return suffices;
                // otherwise control must be transferred explicitly.
                if ((lr & ~1u) != reg_LR)
                {
                    // A popped address inside this routine's own 198-byte range, starting at
                    // 0x08069E8E, is reported as a jump error. Any other address is dispatched
                    // through IndirectJump.
                    if (((lr & ~1u) - 0x08069E8Eu) < 198u)
                    {
                        throw Recomp.JumpError("TryActivateArtificialWeatherAbilities", 0x08069F48u, lr);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, lr);
                    }
                }
            }
        }
        /// <summary>
        /// R0 is the entity argument and R1 the ID argument. The result is returned in R0: the
        /// sign-extended ID unchanged, 376, or a signed halfword read from a table.
        /// </summary>
        public static void GetMonsterApparentID(RecompContext ctx)
        {
            uint reg_LR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5 and R14 (12 bytes). Both R4 and R5 are needed across the calls
                // below.
                uint addr = ctx.R13;
                ctx.R13 = addr - 12;
                Memory.Write32(addr - 12, ctx.R4);
                Memory.Write32(addr - 8, ctx.R5);
                Memory.Write32(addr - 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
            }
            // R5 keeps the entity so it can be passed again to GetApparentWeather after
            // AbilityIsActive has overwritten R0.
            ctx.R5 = ctx.R0;
            // R0 gets the low 16 bits of R1, sign-extended, as the default result. R1 becomes (ID
            // − 0x178) as an unsigned 16-bit value. For example, ID 377 gives 1, and ID 375 wraps
            // to 0xFFFF.
            ctx.R1 = ctx.R1 << 16;
            ctx.R0 = (uint)(((int)ctx.R1 >> 16));
            ctx.R2 = 0xFE880000u;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 >> 16;
            {
                uint a = ctx.R1;
                uint b = 3u;
                uint res = a - b;
                ctx.N = unchecked((int)res < 0);
                ctx.Z = res == 0u;
                ctx.C = (a >= b);
                ctx.V = unchecked((int)((a ^ b) & (a ^ res)) < 0);
            }
            // C && !Z is unsigned greater-than 3. Only IDs 0x178 through 0x17B (376–379) go on;
            // every other ID returns unchanged.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    uint a = ctx.R5;
                    uint b = 0u;
                    uint res = a + b;
                    ctx.C = res < a;
                    ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                    ctx.R0 = res;
                }
                {
                    // Ability 37 is queried for the entity saved in R5.
                    uint res = 37u;
                    ctx.N = unchecked((int)res < 0);
                    ctx.Z = res == 0u;
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08069F6Fu;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069F6Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint a = ctx.R0;
                    uint b = 0u;
                    uint res = a - b;
                    ctx.Z = res == 0u;
                    ctx.V = unchecked((int)((a ^ b) & (a ^ res)) < 0);
                }
                // Ability 37 not active: the result is 188 << 1 = 376. That value is returned for
                // all four IDs in the range, so R4 is not loaded on this path.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 188u;
                    {
                        uint res = ctx.R0 << 1;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0u;
                        ctx.C = ((ctx.R0 & 0x80000000u) != 0u);
                        ctx.R0 = res;
                    }
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // R4 holds a ROM table address. Each 4-byte row is indexed by the weather
                    // value, and the halfword at offset 2 of the row is returned.
                    ctx.R4 = 0x080F520Cu;
                    {
                        uint a = ctx.R5;
                        uint b = 0u;
                        uint res = a + b;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0u;
                        ctx.C = res < a;
                        ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                        ctx.R0 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08069F7Du;
                    Funcs.GetApparentWeather(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08069F7Cu)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // Keeps only the low byte of the weather result and multiplies it by 4. For
                    // example, weather 3 gives 12, so the read address is 0x080F520C + 12 + 2 =
                    // 0x080F521A.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 22;
                    {
                        uint a = ctx.R0;
                        uint b = ctx.R4;
                        uint res = a + b;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0u;
                        ctx.C = res < a;
                        ctx.V = unchecked((int)((a ^ res) & (b ^ res)) < 0);
                        ctx.R0 = res;
                    }
                    {
                        uint res = 2u;
                        ctx.N = unchecked((int)res < 0);
                        ctx.Z = res == 0u;
                        ctx.R1 = res;
                    }
                    // A signed halfword load, so table entries above 0x7FFF come back as negative
                    // 32-bit values in R0.
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4 and R5. R0 is left untouched because it holds the result.
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr + 0, 0x47084708u);
                ctx.R5 = Memory.Read32(addr + 4, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = addr + 8;
            }
            {
                uint addr = ctx.R13;
                // The return address is popped into R1 rather than R0, so the computed ID in R0
                // reaches the caller intact.
                ctx.R1 = Memory.Read32(addr, 0u);
                ctx.R13 = addr + 4;
                uint lr = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1) != 0);
                if ((lr & ~1u) != reg_LR)
                {
                    // The guarded range is this routine's own 68 bytes starting at 0x08069F56. A
                    // popped address inside it raises a jump error, and anything else goes through
                    // IndirectJump.
                    if (((lr & ~1u) - 0x08069F56u) < 68u)
                    {
                        throw Recomp.JumpError("GetMonsterApparentID", 0x08069F98u, lr);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, lr);
                    }
                }
            }
        }
    }
}
