/*
 * Searches a fixed table of coordinate offsets around a base position for the first tile that
 * passes a set of checks, and decrements a byte counter unless it holds 0 or 127. sub_808384C
 * reads signed (dx, dy) halfword pairs at 0x80F4468 and adds each pair to the base pair that R1
 * points at. It asks GetTile for the tile at that spot. On the first match it writes the
 * coordinates through R0 and returns 1, and otherwise it returns 0. Both methods keep guest
 * registers in ctx, charge estimated cycles to Scheduler.Cycles, and return by comparing the
 * popped return address with the caller's R14.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R0 to point at a two-halfword output slot and R1 at the base x,y halfwords. R8
        /// and R9 serve as the loop counter and the base pointer, so they are saved first and
        /// restored before return.
        /// </summary>
        public static void sub_808384C(RecompContext ctx)
        {
            // This is the caller's return address with the Thumb bit cleared. The popped address
            // is compared with it at the end to tell a plain return from a jump elsewhere.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            {
                // Pushes R4-R7 and LR as five words, lowest register at the lowest address, then
                // lowers SP by 20.
                uint _addr = (uint)(sp - 20);
                Memory.Write32(_addr, ctx.R4);
                Memory.Write32(_addr + 4, ctx.R5);
                Memory.Write32(_addr + 8, ctx.R6);
                Memory.Write32(_addr + 12, ctx.R7);
                Memory.Write32(_addr + 16, ctx.R14);
                // A multi-word transfer costs less than separate accesses, so the sequential
                // saving is taken back out of the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                ctx.R13 = (uint)(sp - 20);
            }
            // High registers can't be pushed directly, so R8 and R9 are copied into R6 and R7 and
            // pushed as a second block of two words.
            ctx.R7 = ctx.R9; // mov r9, r7
            ctx.R6 = ctx.R8; // mov r8, r6
            sp = ctx.R13;
            {
                uint _addr = (uint)(sp - 8);
                Memory.Write32(_addr, ctx.R6);
                Memory.Write32(_addr + 4, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = (uint)(sp - 8);
            }
            // Reserves one stack word where the output pointer is parked across each GetTile call.
            ctx.R13 -= 4;
            // After these moves R3 is the output pointer, R9 the base coordinate pointer and R8
            // the entry counter starting at 0.
            ctx.R3 = ctx.R0; // mov r3, r0
            ctx.R9 = ctx.R1; // mov r9, r1
            ctx.R0 = 0; // movs r0, #0
            ctx.R8 = ctx.R0; // mov r8, r0
            // Table entries are four bytes, with signed dx at offset 0 and signed dy at offset 2.
            // A dx of 99 ends the list.
            ctx.R0 = 0x80F4468u; // ldr r0, =0x080F4468
            ctx.R2 = 0;
            // If the very first dx is 99, the loop is skipped and the function returns 0.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3493318711u); // ldrsh r1, [r0, r2]
            {
                uint lhs = ctx.R1;
                uint rhs = 99u;
                uint result = (uint)(lhs - rhs);
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            bool found = false;
            if (!ctx.Z) // bne .L0808389C
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R6 is the byte offset of the current entry and steps by 4.
                ctx.R6 = 0; // movs r6, #0
                while (true)
                {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(7, 1, 6, 0, 4);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // R5 becomes dx + base x, added as sign-extended halfwords; e.g. dx -1 and
                    // base x 10 give 9.
                    ctx.R2 = ctx.R6 + ctx.R0;
                    ctx.R4 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 654321408u);
                    ctx.R5 = ctx.R9; // mov r5, r9
                    ctx.R7 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 537010178u);
                    ctx.R5 = ctx.R1 + ctx.R0;
                    ctx.R0 = 2;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 604120066u);
                    ctx.R2 = ctx.R9; // mov r2, r9
                    ctx.R4 = 2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 472390696u);
                    // R4 becomes dy + base y in the same way; e.g. dy 2 and base y 7 give 9.
                    ctx.R4 = ctx.R1 + ctx.R0;
                    ctx.R0 = ctx.R5; // mov r0, r5
                    {
                        // Adding zero moves y into R1 as the second argument; x is already in R0.
                        uint lhs = ctx.R4;
                        uint rhs = 0u;
                        uint result = (uint)(lhs + rhs);
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R1 = result;
                    }
                    // The output pointer is stored at [sp] because GetTile may overwrite R3. It is
                    // reloaded after the call.
                    Memory.Write32(ctx.R13, ctx.R3);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x808388Fu;
                    GetTile(ctx); // bl GetTile
                    // If GetTile left the runtime unwinding and it cannot resume at the return
                    // point, this method returns at once, skipping the stack restore below.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808388Eu)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
                    ctx.R1 = ctx.R0;
                    // GetTile's result in R0 is used as a pointer to a record whose first halfword
                    // holds flags.
                    ctx.R2 = Loads.Halfword(ctx.R1, 20906303u); // ldrh r2, [r1]
                    ctx.R7 = 0x80u; // movs r7, #128    @ 0x80
                    // Shifting 0x80 left by 4 gives the mask 0x800, bit 11 of the flags. A set bit
                    // there rejects the tile.
                    ctx.R7 <<= (int)(4 & 0x1F); // lsls r7, r7, #4
                    ctx.R0 = ctx.R7; // mov r0, r7
                    ctx.R0 &= ctx.R2; // ands r0, r2
                    ctx.R3 = Loads.Word(ctx.R13, 3507474703u); // ldr r3, [sp]
                    {
                        uint value = ctx.R0;
                        ctx.Z = value == 0u;
                    }
                    if (!ctx.Z) // bne .L08083908
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // The low two flag bits must equal exactly 1; the values 0, 2 and 3 reject
                        // the tile.
                        ctx.R0 = 3u; // movs r0, #3
                        ctx.R0 &= ctx.R2; // ands r0, r2
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 1u;
                            uint result = (uint)(lhs - rhs);
                            ctx.Z = result == 0;
                        }
                        if (!ctx.Z) // bne .L08083908
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The word at offset 20 of the record must be zero.
                            ctx.R0 = Loads.Word(ctx.R1 + 20u, 3507015944u); // ldr r0, [r1, #20]
                            {
                                uint value = ctx.R0;
                                ctx.Z = value == 0u;
                            }
                            if (!ctx.Z) // bne .L08083908
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // The word at offset 16 must also be zero for the tile to qualify.
                                ctx.R0 = Loads.Word(ctx.R1 + 16u, 3506819333u); // ldr r0, [r1, #16]
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = 0u;
                                    uint result = (uint)(lhs - rhs);
                                    ctx.Z = result == 0;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                }
                                if (!ctx.Z) // bne .L08083908
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    // On a match, x and y are written as halfwords at the output
                                    // pointer and at offset 2. R0 becomes 1, and found skips the
                                    // zero return below.
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                                    Memory.Write16(ctx.R3, (ushort)ctx.R5); // strh r5, [r3]
                                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R4); // strh r4, [r3, #2]
                                    ctx.R0 = 1; // movs r0, #1
                                    ctx.N = ((int)ctx.R0) < 0;
                                    ctx.Z = ctx.R0 == 0;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    // A rejected tile moves the search to the next entry and bumps the counter in
                    // R8.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R6 += 4; // adds r6, #4
                    ctx.R0 = 1; // movs r0, #1
                    ctx.R8 = ctx.R8 + ctx.R0; // add r8, r0
                    ctx.R2 = ctx.R8; // mov r2, r8
                    {
                        uint lhs = ctx.R2;
                        uint rhs = 24u;
                        uint result = (uint)(lhs - rhs);
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // Signed greater-than stops the loop once the counter passes 24, so at most 25
                    // entries are examined. For example, after the 25th entry R8 is 25, and 25 -
                    // 24 = 1 is positive and nonzero.
                    if (!ctx.Z && ctx.N == ctx.V) // bgt .L0808392C
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    // The table base is reloaded because R0 was reused for the GetTile argument
                    // and flag tests.
                    ctx.R0 = 0x80F4468u; // ldr r0, =0x080F4468
                    ctx.R1 = ctx.R6 + ctx.R0;
                    ctx.R4 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 3519599048u); // ldrsh r1, [r1, r4]
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 99u;
                        uint result = (uint)(lhs - rhs);
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // A dx of 99 in the next entry ends the search without a match.
                    if (ctx.Z) // beq .L0808392C
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Every path without a match, whether the limit was reached or a terminator was hit,
            // returns 0 in R0.
            if (!found)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0; // movs r0, #0
                ctx.N = ((int)ctx.R0) < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Drops the scratch word that held the output pointer.
            ctx.R13 += 4;
            {
                uint _addr = ctx.R13;
                ctx.R3 = Memory.Read32(_addr, 1184974497u);
                ctx.R4 = Memory.Read32(_addr + 4, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _addr + 8;
            }
            // The two popped words go back into R8 and R9, since they can't be popped directly.
            ctx.R8 = ctx.R3; // mov r8, r3
            ctx.R9 = ctx.R4; // mov r9, r4
            {
                uint _addr = ctx.R13;
                ctx.R4 = Memory.Read32(_addr, 1191724808u);
                ctx.R5 = Memory.Read32(_addr + 4, 1191724808u);
                ctx.R6 = Memory.Read32(_addr + 8, 1191724808u);
                ctx.R7 = Memory.Read32(_addr + 12, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _addr + 16;
            }
            {
                uint _addr = ctx.R13;
                // The saved LR is popped into R1, so R0 keeps the 0/1 result.
                ctx.R1 = Memory.Read32(_addr, 1147683944u);
                ctx.R13 = _addr + 4;
            }
            uint _jumpTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1u) != 0);
            // A return to the caller's address needs nothing more; any other target goes through
            // the indirect jump dispatcher.
            if ((_jumpTarget & ~1u) != ra)
            {
                // This unsigned range check catches targets from 0x808384E up to 0x80838EB (158
                // bytes), which lie inside this method's own body, and raises a jump error.
                // Addresses below 0x808384E wrap to large values and pass through.
                if ((_jumpTarget & ~1u) - 0x808384Eu < 158u)
                {
                    throw Recomp.JumpError("sub_808384C", 0x080838E6u, _jumpTarget);
                }

                Recomp.IndirectJump(ctx, _jumpTarget);
            }
        }

        /// <summary>
        /// Expects R0 to point at a byte counter. It returns with R0 holding the popped return
        /// address, not the byte.
        /// </summary>
        public static void sub_80838EC(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            ctx.R2 = ctx.R0; // mov r2, r0
            // The byte is read zero-extended, so it lies in 0..255 and is compared exactly against
            // 127 and 0.
            ctx.R0 = Memory.Read8(ctx.R2, 696199551u); // ldrb r0, [r2]
            ctx.R1 = ctx.R0; // mov r1, r0
            {
                uint lhs = ctx.R1;
                uint rhs = 127u;
                uint result = (uint)(lhs - rhs);
                ctx.N = ((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // 127 is left unchanged, as is 0 below, so the counter never wraps from 0 to 255. For
            // example, 5 becomes 4, 1 becomes 0, and 0 then stays 0.
            if (ctx.Z) // beq .L080838FC
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0u;
                    uint result = (uint)(lhs - rhs);
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if (ctx.Z) // beq .L080838FC
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    {
                        // Subtracts 1 from R0, which still equals the byte in R1, and only the low
                        // 8 bits are stored back.
                        uint lhs = ctx.R0;
                        uint rhs = 1u;
                        uint result = (uint)(lhs - rhs);
                        ctx.N = ((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Memory.Write8(ctx.R2, (byte)ctx.R0); // strb r0, [r2]
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint _addr = ctx.R13;
                // The saved LR is popped into R0, which then serves as the jump target.
                ctx.R0 = Memory.Read32(_addr, 3052451312u);
                ctx.R13 = _addr + 4;
            }
            uint _jumpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jumpTarget, (_jumpTarget & 1u) != 0);
            if ((_jumpTarget & ~1u) != ra)
            {
                // Targets from 0x80838EE through 0x8083903 lie inside this method's body and raise
                // a jump error; others go to the indirect jump dispatcher.
                if ((_jumpTarget & ~1u) - 0x80838EEu < 22u)
                {
                    throw Recomp.JumpError("sub_80838EC", 0x08083902u, _jumpTarget);
                }

                Recomp.IndirectJump(ctx, _jumpTarget);
            }
        }
    }
}
