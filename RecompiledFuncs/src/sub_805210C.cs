/*
 * Four Thumb routines run on the guest registers in ctx. They charge instruction costs to the
 * shared Scheduler Cycles counter and call Recomp.HandleEvents whenever Cycles reaches NextEvent,
 * both at entry and at each loop head. Each one pushes the registers it uses and its return
 * address onto the emulated stack at r13, and on exit pops them and compares the popped address
 * with the caller's ra to choose between a plain C# return, a JumpError and Recomp.IndirectJump.
 * sub_805210C is a lookup that answers 1 or 0 in r0 for a byte id, while sub_80521D0 clears a
 * block and two globals and then calls sub_8052210 with a zero flag, so the slot fill runs without
 * its optional tail. Every call to another routine first sets r14 to a Thumb return address, and
 * after the call returns early when an unwind is in progress that TryResumeAt does not accept.
 */
using System;
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes a byte id in r0 and returns r0 = 1 if any of four checks finds it, else 0. The
        /// checks are a 20-entry table behind the pointer at 0x203B460, then a 4-entry table and a
        /// 413-entry table both behind the pointer at 0x203B45C, and finally a halfword array
        /// indexed by the id. Each later check runs only while found is still false, so the first
        /// hit skips the rest.
        /// </summary>
        public static void sub_805210C(RecompContext ctx)
        {
            // Clearing bit 0, the Thumb state bit, gives the plain address that the popped return
            // value is compared with at the end.
            uint ra = ctx.R14 & ~1U;
            Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 0, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

            {
                // Pushes r4-r7 and r14 as five words below r13, lowest register at the lowest
                // address, then lowers r13 by 20; the epilogue reads them back from the same
                // layout.
                uint __sp = ctx.R13;
                Memory.Write32(__sp - 20, ctx.R4);
                Memory.Write32(__sp - 20 + 4, ctx.R5);
                Memory.Write32(__sp - 20 + 8, ctx.R6);
                Memory.Write32(__sp - 20 + 12, ctx.R7);
                Memory.Write32(__sp - 20 + 16, ctx.R14);
                // The five stores form one consecutive run, so the SequentialSaving credit for
                // that run is taken back off Cycles.
                Cycles -= CPUTiming.SequentialSaving(__sp - 20, 5);
                ctx.R13 = __sp - 20;
            }
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // lsr r5, r0, #24
            ctx.R5 = ctx.R0 >> 24;
            // mov r3, #0
            ctx.R3 = 0u;
            // ldr r7, =0x203B460
            ctx.R7 = 0x203B460u;
            // mov r4, #1
            ctx.R4 = 1u;
            // ldr r2, [r7]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R7, 471866400u);
            // r5 now holds only the low byte of the argument: r0 = 0x1234 becomes 0x34000000 after
            // the left shift and 0x34 after the right shift. found records a hit so that later
            // searches are skipped and the shared exit block sets r0 to 1.
            bool found = false;
            // First search: r2 walks 4-byte entries starting at the word loaded from 0x203B460,
            // with r3 counting them. An entry matches when bit 0 of its first byte is set and its
            // byte at offset 2 equals r5.
            while (true)
            {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Reads the entry's first byte; r4 holds the constant 1, so the AND below isolates
                // bit 0, and an entry with that bit clear is passed over without reading offset 2.
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                // mov r0, r4
                ctx.R0 = ctx.R4;
                // and r0, r1
                ctx.R0 &= ctx.R1;
                {
                    uint tmp = ctx.R0;
                    ctx.Z = tmp == 0U;
                }
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // The entry is active, so its byte at offset 2 is compared with the id; only Z
                    // is consulted, and equality breaks out with found set.
                    ctx.R0 = Memory.Read8(ctx.R2 + 2u, 3494826062u);
                    {
                        uint a = ctx.R0;
                        uint b = ctx.R5;
                        uint cmp = a - b;
                        ctx.Z = cmp == 0U;
                        ctx.C = a >= b;
                        ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r2, #4
                ctx.R2 = ctx.R2 + 4u;
                // add r3, #1
                ctx.R3 = ctx.R3 + 1u;
                {
                    uint a = ctx.R3;
                    uint b = 19u;
                    uint cmp = a - b;
                    ctx.N = (int)cmp < 0;
                    ctx.Z = cmp == 0U;
                    ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                }
                // !Z && N == V is the signed greater-than test, so the loop exits once r3 passes
                // 19: r3 runs 0 through 19 and 20 entries are examined, the last one at base + 76.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Second search, reached only without a first-search hit. r4 holds the word loaded
            // from 0x203B45C and r3 indexes four 100-byte records at r4 + r3 * 100. A record
            // matches when bit 0 of its byte at 0x8DF8 is set, bit 0 of its byte at 0x8E38 is set,
            // and its byte at 0x8E3A equals r5.
            if (!found)
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // mov r3, #0
                ctx.R3 = 0u;
                // ldr r0, =0x203B45C
                ctx.R0 = 0x203B45Cu;
                // ldr r4, [r0]
                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 543432804u);
                // mov r6, #1
                ctx.R6 = 1u;
                while (true)
                {
                    Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 3);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // mov r0, #100
                    ctx.R0 = 100u;
                    // mov r2, r3
                    ctx.R2 = ctx.R3;
                    // The multiply charge depends on the operand value given to
                    // CPUTiming.Multiply, here the record index in r2.
                    Cycles += CPUTiming.Multiply(ctx.R2);
                    {
                        uint a = ctx.R0;
                        uint b = ctx.R2;
                        // r2 = 100 * index; for example, index 2 gives 200, so the first flag byte
                        // read is at r4 + 200 + 0x8DF8.
                        ctx.R2 = a * b;
                    }
                    // add r0, r2, r4
                    ctx.R0 = ctx.R2 + ctx.R4;
                    // ldr r1, =0x8DF8
                    ctx.R1 = 36344u;
                    // add r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                    // mov r0, r6
                    ctx.R0 = ctx.R6;
                    // and r0, r1
                    ctx.R0 &= ctx.R1;
                    {
                        uint tmp = ctx.R0;
                        ctx.Z = tmp == 0U;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        // The first flag bit is set. r1 keeps the record start r2 + r4 so that, if
                        // bit 0 at 0x8E38 is also set, the id byte can be addressed as r1 +
                        // 0x8E3A.
                        Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                        // add r0, r2, r4
                        ctx.R0 = ctx.R2 + ctx.R4;
                        // ldr r1, =0x8E38
                        ctx.R1 = 36408u;
                        // add r0, r0, r1
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        // mov r0, r6
                        ctx.R0 = ctx.R6;
                        // and r0, r1
                        ctx.R0 &= ctx.R1;
                        // add r1, r2, r4
                        ctx.R1 = ctx.R2 + ctx.R4;
                        {
                            uint tmp = ctx.R0;
                            ctx.Z = tmp == 0U;
                        }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                            // ldr r2, =0x8E3A
                            ctx.R2 = 36410u;
                            // add r0, r1, r2
                            ctx.R0 = ctx.R1 + ctx.R2;
                            // Reads the record's id byte for comparison with r5; equality ends the
                            // search with found set.
                            ctx.R0 = Memory.Read8(ctx.R0, 3492663341u);
                            {
                                uint a = ctx.R0;
                                uint b = ctx.R5;
                                uint cmp = a - b;
                                ctx.Z = cmp == 0U;
                                ctx.C = a >= b;
                                ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                                break;
                            }
                        }
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // add r3, #1
                    ctx.R3 = ctx.R3 + 1u;
                    {
                        uint a = ctx.R3;
                        uint b = 3u;
                        uint cmp = a - b;
                        ctx.N = (int)cmp < 0;
                        ctx.Z = cmp == 0U;
                        ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                    }
                    // Same signed greater-than exit as the first search, with limit 3, so indexes
                    // 0 to 3 are checked.
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Third search, again on the pointer loaded from 0x203B45C: r3 indexes 88-byte entries
            // at r4 + r3 * 88. An entry matches when bit 0 of its first byte is set and its byte
            // at offset 0x28 is nonzero and equal to r5.
            if (!found)
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 0, 1, 1);
                // mov r3, #0
                ctx.R3 = 0u;
                // ldr r0, =0x203B45C
                ctx.R0 = 0x203B45Cu;
                // ldr r4, [r0]
                ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 1129857880u);
                while (true)
                {
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // mov r0, #0x58
                    ctx.R0 = 88u;
                    Cycles += CPUTiming.Multiply(ctx.R0);
                    {
                        uint a = ctx.R3;
                        uint b = ctx.R0;
                        // r0 = index * 88; for example, index 3 gives 264, and r2 becomes the
                        // entry address r4 + 264.
                        ctx.R0 = a * b;
                    }
                    // add r2, r0, r4
                    ctx.R2 = ctx.R0 + ctx.R4;
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    // mov r0, #1
                    ctx.R0 = 1u;
                    // and r0, r1
                    ctx.R0 &= ctx.R1;
                    {
                        uint tmp = ctx.R0;
                        ctx.Z = tmp == 0U;
                    }
                    if (ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // mov r0, r2
                        ctx.R0 = ctx.R2;
                        // add r0, #0x28
                        ctx.R0 = ctx.R0 + 40u;
                        // Reads the byte at entry + 0x28. A zero value skips the comparison, so an
                        // id of 0 can never be found by this loop.
                        ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
                        {
                            uint tmp = ctx.R0;
                            ctx.Z = tmp == 0U;
                        }
                        if (ctx.Z)
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint a = ctx.R0;
                                uint b = ctx.R5;
                                uint cmp = a - b;
                                ctx.Z = cmp == 0U;
                                ctx.C = a >= b;
                                ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                            }
                            if (ctx.Z)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                                break;
                            }
                        }
                    }
                    // The limit is built as 0xCE << 1 = 412, and with the signed greater-than exit
                    // r3 runs 0 to 412, covering 413 entries.
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // add r3, #1
                    ctx.R3 = ctx.R3 + 1u;
                    // ldr r0, =0xCE
                    ctx.R0 = 206u;
                    // lsl r0, r0, #1
                    ctx.R0 = ctx.R0 << 1;
                    {
                        uint a = ctx.R3;
                        uint b = ctx.R0;
                        uint cmp = a - b;
                        ctx.N = (int)cmp < 0;
                        ctx.Z = cmp == 0U;
                        ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                    }
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Last check, reached with no table hit. It reloads the pointer at 0x203B460 (r7 kept
            // its address through the loops) and reads the halfword at base + 0x50 + id * 2; for
            // example, id 3 reads base + 0x56. Any nonzero halfword counts as found.
            if (!found)
            {
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // ldr r0, [r7]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 810561616u);
                // lsl r1, r5, #1
                ctx.R1 = ctx.R5 << 1;
                // add r0, #0x50
                ctx.R0 = ctx.R0 + 80u;
                // add r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 3507278092u);
                {
                    uint tmp = ctx.R0;
                    ctx.Z = tmp == 0U;
                    ctx.C = true;
                    ctx.V = false;
                }
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                }
                else
                {
                    // Zero halfword: r0 = 0 with the flags a flag-setting move of zero leaves, and
                    // found stays false, so the function returns 0.
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // mov r0, #0
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Every hit path reaches this block, including the breaks out of the three loops; r0
            // becomes 1, replacing whatever the search left in it.
            if (found)
            {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0, #1
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            {
                uint __sp = ctx.R13;
                // Pops r4-r7 from the four words the prologue stored and moves r13 past them,
                // leaving the saved r14 on top.
                ctx.R4 = Memory.Read32(__sp + 0, 1191724808u);
                ctx.R5 = Memory.Read32(__sp + 0 + 4, 1191724808u);
                ctx.R6 = Memory.Read32(__sp + 0 + 8, 1191724808u);
                ctx.R7 = Memory.Read32(__sp + 0 + 12, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(__sp + 0, 4);
                ctx.R13 = __sp + 0 + 16;
            }
            {
                uint __sp = ctx.R13;
                // The saved return address goes into r1, so the result in r0 is not overwritten.
                ctx.R1 = Memory.Read32(__sp, 3044062576u);
                ctx.R13 = __sp + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
                // A popped address equal to ra means an ordinary return to the C# caller.
                // Otherwise a target in 0x805210E to 0x80521CF, inside this routine's own code,
                // throws Recomp.JumpError, and any other address is handed to Recomp.IndirectJump;
                // an address below the range wraps to a large unsigned difference and also goes to
                // IndirectJump.
                if ((ctx.R1 & ~1U) != ra)
                {
                    if ((ctx.R1 & ~1U) - 0x805210E < 194) throw Recomp.JumpError("sub_805210C", 0x080521CE, ctx.R1);
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }

        /// <summary>
        /// Clears ten bytes at offset 0x1C054 of the block whose pointer is stored at 0x203B418,
        /// stores word 0 to 0x202F1E8 and byte 1 to 0x203B434, then calls sub_8052210 with r0 = 0
        /// and returns.
        /// </summary>
        public static void sub_80521D0(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1U;
            Cycles += 4 + CPUTiming.ROMFetch(4, 5, 2, 3, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

            {
                uint __sp = ctx.R13;
                // Pushes r4-r6 and r14 as four words and lowers r13 by 16.
                Memory.Write32(__sp - 16, ctx.R4);
                Memory.Write32(__sp - 16 + 4, ctx.R5);
                Memory.Write32(__sp - 16 + 8, ctx.R6);
                Memory.Write32(__sp - 16 + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(__sp - 16, 4);
                ctx.R13 = __sp - 16;
            }
            // mov r1, #0
            ctx.R1 = 0u;
            // ldr r5, =0x202F1E8
            ctx.R5 = 0x202F1E8u;
            // ldr r6, =0x203B434
            ctx.R6 = 0x203B434u;
            // ldr r4, =0x203B418
            ctx.R4 = 0x203B418u;
            // ldr r3, =0x1C054
            ctx.R3 = 114772u;
            // mov r2, #0
            ctx.R2 = 0u;
            // The block pointer at 0x203B418 is reloaded on every pass, so each byte store goes to
            // the current pointer + 0x1C054 + r1. r1 counts 0 to 9 and the signed greater-than
            // exit after the increment stops it at 10, so ten bytes receive r2 = 0.
            while (true)
            {
                Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // ldr r0, [r4]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 406853696u);
                // add r0, r3
                ctx.R0 = ctx.R0 + ctx.R3;
                // add r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // strb r2, [r0]
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                // add r1, #1
                ctx.R1 = ctx.R1 + 1u;
                {
                    uint a = ctx.R1;
                    uint b = 9u;
                    uint cmp = a - b;
                    ctx.N = (int)cmp < 0;
                    ctx.Z = cmp == 0U;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 0);
            ctx.R0 = 0u;
            // These two stores happen only after the clearing loop; the byte store to 0x203B434
            // keeps only the low 8 bits of r0, here 1.
            Memory.Write32(ctx.R5, ctx.R0);
            ctx.R0 = 1u;
            Memory.Write8(ctx.R6, (byte)ctx.R0);
            ctx.N = false;
            ctx.Z = true;
            // r0 = 0 is the argument to sub_8052210, whose nonzero-flag test then skips its
            // optional tail; Z is true as a flag-setting move of zero leaves it.
            ctx.R0 = 0u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // r14 gets the address after the call with bit 0 set for Thumb. If an unwind is still
            // in progress when sub_8052210 returns and TryResumeAt does not accept 0x080521FA,
            // this method returns at once without running its epilogue.
            ctx.R14 = 0x080521FB;
            Funcs.sub_8052210(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080521FA)) return;
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint __sp = ctx.R13;
                // Pops r4-r6 and moves r13 past them so that the saved return address is on top.
                ctx.R4 = Memory.Read32(__sp + 0, 1191200512u);
                ctx.R5 = Memory.Read32(__sp + 0 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(__sp + 0 + 8, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(__sp + 0, 3);
                ctx.R13 = __sp + 0 + 12;
            }
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 4058575336u);
                ctx.R13 = __sp + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // Same return check as the other routines: ra returns normally, 0x80521D2 to
                // 0x805220F throws JumpError, and other targets go to Recomp.IndirectJump.
                if ((ctx.R0 & ~1U) != ra)
                {
                    if ((ctx.R0 & ~1U) - 0x80521D2 < 62) throw Recomp.JumpError("sub_80521D0", 0x080521FE, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }

        /// <summary>
        /// Keeps the low byte of r0 as a flag in r6, then passes each of ten 64-byte slots of the
        /// block behind the pointer at 0x203B418 to strcpy along with the fixed address 0x80F7AE8.
        /// It then resets a group of fields after those slots. Only when the flag is nonzero and
        /// the word at 0x202EDD0 equals 3 does it also call sub_803EAF0 with r0 = r1 = 0, and then
        /// DungeonRunFrameActions with r0 = 11.
        /// </summary>
        public static void sub_8052210(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1U;
            Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 0, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

            {
                uint __sp = ctx.R13;
                // Same four-word push of r4-r6 and r14 as sub_80521D0, lowering r13 by 16.
                Memory.Write32(__sp - 16, ctx.R4);
                Memory.Write32(__sp - 16 + 4, ctx.R5);
                Memory.Write32(__sp - 16 + 8, ctx.R6);
                Memory.Write32(__sp - 16 + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(__sp - 16, 4);
                ctx.R13 = __sp - 16;
            }
            // lsl r0, r0, #24
            ctx.R0 = ctx.R0 << 24;
            // lsr r6, r0, #24
            ctx.R6 = ctx.R0 >> 24;
            // mov r4, #0
            ctx.R4 = 0u;
            // ldr r5, =0x203B418
            ctx.R5 = 0x203B418u;
            // r4 indexes slots 0 to 9, and each slot address is pointer + r4 * 64 + 0x1BDD4; for
            // example, r4 = 2 gives pointer + 0x1BE54. The pointer at 0x203B418 is read again
            // through r5 on each pass.
            while (true)
            {
                Cycles += 3 + CPUTiming.ROMFetch(3, 2, 4, 0, 3);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // mov r0, r4
                ctx.R0 = ctx.R4;
                // lsl r0, r0, #6
                ctx.R0 = ctx.R0 << 6;
                // ldr r1, [r5]
                ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 1226328344u);
                // add r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // ldr r1, =0x1BDD4
                ctx.R1 = 114132u;
                // add r0, r0, r1
                {
                    uint a = ctx.R0;
                    uint b = ctx.R1;
                    ctx.R0 = a + b;
                    {
                        uint result = ctx.R0;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                    }
                    // C is the unsigned carry out, detected as a sum smaller than an operand, and
                    // V is signed overflow, where two operands of one sign give a sum of the other
                    // sign.
                    ctx.C = ctx.R0 < a;
                    ctx.V = (int)((a ^ ctx.R0) & (b ^ ctx.R0)) < 0;
                }
                // ldr r1, =0x80F7AE8
                ctx.R1 = 135232232u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // r0 holds the slot address and r1 the fixed address 0x80F7AE8 as the two
                // arguments. After the call, an unwind that TryResumeAt rejects at 0x0805222A ends
                // this method at once.
                ctx.R14 = 0x0805222B;
                Funcs.strcpy(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0805222A)) return;
                Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r4, #1
                ctx.R4 = ctx.R4 + 1u;
                {
                    uint a = ctx.R4;
                    uint b = 9u;
                    uint cmp = a - b;
                    ctx.N = (int)cmp < 0;
                    ctx.Z = cmp == 0U;
                    ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                }
                // The loop ends when r4 exceeds 9, after ten calls.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // With r1 = 0x203B418 and r3 = 0, these steps write pointer-relative fields: byte 0 at
            // 0x1C05F, halfword 0 at 0x1C060, 0x1C062 and 0x1C064, halfword 4 at 0x1C066 and word
            // 0 at 0x1C06C. The pointer is loaded a second time after the byte store, and that
            // second value serves all the remaining stores.
            Cycles += 6 + CPUTiming.ROMFetch(10, 10, 7, 5, 1);
            // ldr r1, =0x203B418
            ctx.R1 = 0x203B418u;
            // ldr r0, [r1]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 411048064u);
            // ldr r2, =0x1C05F
            ctx.R2 = 114783u;
            // add r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // mov r3, #0
            ctx.R3 = 0u;
            // strb r3, [r0]
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            // ldr r0, [r1]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 411113601u);
            // add r2, #1
            ctx.R2 = ctx.R2 + 1u;
            // add r1, r0, r2
            ctx.R1 = ctx.R0 + ctx.R2;
            // strh r3, [r1]
            Memory.Write16(ctx.R1, (ushort)ctx.R3);
            // add r2, #2
            ctx.R2 = ctx.R2 + 2u;
            // add r1, r0, r2
            ctx.R1 = ctx.R0 + ctx.R2;
            // strh r3, [r1]
            Memory.Write16(ctx.R1, (ushort)ctx.R3);
            // add r2, #2
            ctx.R2 = ctx.R2 + 2u;
            // add r1, r0, r2
            ctx.R1 = ctx.R0 + ctx.R2;
            // strh r3, [r1]
            Memory.Write16(ctx.R1, (ushort)ctx.R3);
            // ldr r1, =0x1C066
            ctx.R1 = 114790u;
            // add r2, r0, r1
            ctx.R2 = ctx.R0 + ctx.R1;
            // mov r1, #4
            ctx.R1 = 4u;
            // strh r1, [r2]
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            // ldr r2, =0x1C06C
            ctx.R2 = 114796u;
            // add r0, r0, r2
            ctx.R0 = ctx.R0 + ctx.R2;
            // str r3, [r0]
            Memory.Write32(ctx.R0, ctx.R3);
            // cmp r6, #0
            ctx.N = (int)ctx.R6 < 0;
            ctx.Z = ctx.R6 == 0;
            ctx.C = true;
            ctx.V = false;
            // Z from comparing the flag with 0 decides whether the optional tail runs; a zero
            // flag, which sub_80521D0 passes, goes straight to the epilogue.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // ldr r0, =0x202EDD0
                ctx.R0 = 0x202EDD0u;
                // ldr r0, [r0]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3506884870u);
                // cmp r0, #3
                {
                    uint a = ctx.R0;
                    uint b = 3u;
                    uint cmp = a - b;
                    ctx.N = (int)cmp < 0;
                    ctx.Z = cmp == 0U;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ cmp)) < 0;
                }
                // Only a word equal to 3 at 0x202EDD0 leads to the two calls; any other value
                // skips them.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Both arguments to sub_803EAF0 are zero, and each of the two calls is
                    // followed by the unwind check with its own resume address.
                    Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // mov r0, #0
                    ctx.R0 = 0u;
                    // mov r1, #0
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R1 = 0u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08052273;
                    Funcs.sub_803EAF0(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08052272)) return;
                    Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // mov r0, #0xB
                    ctx.N = false;
                    ctx.Z = false;
                    // DungeonRunFrameActions receives r0 = 11; the flags match a flag-setting move
                    // of a positive nonzero value.
                    ctx.R0 = 11u;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08052279;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08052278)) return;
                }
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint __sp = ctx.R13;
                // Restores r4-r6 and moves r13 past them, leaving the saved return address on top.
                ctx.R4 = Memory.Read32(__sp + 0, 1191200512u);
                ctx.R5 = Memory.Read32(__sp + 0 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(__sp + 0 + 8, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(__sp + 0, 3);
                ctx.R13 = __sp + 0 + 12;
            }
            {
                uint __sp = ctx.R13;
                ctx.R0 = Memory.Read32(__sp, 0u);
                ctx.R13 = __sp + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // The return address popped into r0 is checked as elsewhere: 0x8052212 to
                // 0x805229B throws JumpError, and other targets that differ from ra go to
                // Recomp.IndirectJump.
                if ((ctx.R0 & ~1U) != ra)
                {
                    if ((ctx.R0 & ~1U) - 0x8052212 < 138) throw Recomp.JumpError("sub_8052210", 0x0805227C, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }

        /// <summary>
        /// Pushes only r14, calls sub_80526D0 with r0 = 0x50 (80), and returns through the popped
        /// address.
        /// </summary>
        public static void sub_805229C(RecompContext ctx)
        {
            uint ra = ctx.R14 & ~1U;
            Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

            {
                uint __sp = ctx.R13;
                Memory.Write32(__sp - 4, ctx.R14);
                ctx.R13 = __sp - 4;
            }
            // mov r0, #0x50
            ctx.N = false;
            // The flag-setting move of 80 clears both N and Z, since the value is positive and
            // nonzero.
            ctx.Z = false;
            ctx.R0 = 80u;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080522A5;
            Funcs.sub_80526D0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080522A4)) return;
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint __sp = ctx.R13;
                // The popped address lands in r0 and is checked like the others; 0x805229E to
                // 0x80522A7 throws JumpError.
                ctx.R0 = Memory.Read32(__sp, 3039868208u);
                ctx.R13 = __sp + 4;
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1U) != ra)
                {
                    if ((ctx.R0 & ~1U) - 0x805229E < 10) throw Recomp.JumpError("sub_805229C", 0x080522A6, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
