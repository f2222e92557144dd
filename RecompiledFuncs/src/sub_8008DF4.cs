/*
 * Two routines copy a zero-terminated byte string from emulated memory into halfwords starting at
 * 0x0202B038, converting each byte, and then store 1 in the byte at 0x020274A5. They charge CPU
 * cycles to Scheduler.Cycles as they go and call Recomp.HandleEvents whenever the count reaches
 * Scheduler.NextEvent, so pending events run between steps. Arguments arrive in R0 (running
 * index), R1 (offset multiplied by 64 bytes) and R2 (source address); sub_8008E58 also takes a
 * byte limit in R3. Both save R4–R7 and the return address on the emulated stack at entry, restore
 * them, and leave through the saved address.
 */
namespace RecompiledFuncs;

using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Writes one halfword per nonzero byte at 0x0202B038 + R0*2 + R1*64, raising the index by
        /// one per byte, then stores 1 at 0x020274A5. An empty string writes no halfword but still
        /// stores the 1.
        /// </summary>
        public static void sub_8008DF4(RecompContext ctx)
        {
            // Caller's return address with bit 0 cleared; the final jump is compared against it to
            // choose between a plain C# return and a dispatched jump.
            uint recomp_ret = ctx.R14 & 0xFFFFFFFE;
            // The entry cycle charge is added before the check, so an event that is already due
            // fires at entry.
            Scheduler.Cycles += 2 + ROMFetch(5, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ctx_u32_sp = ctx.R13;
            // Five words go below SP, R4–R7 then R14, matching the single SP drop of 0x14 that
            // follows; SequentialSaving refunds cycles for the burst of stores.
            Write32(ctx_u32_sp - 0x00000014, ctx.R4);
            Write32(ctx_u32_sp - 0x00000010, ctx.R5);
            Write32(ctx_u32_sp - 0x0000000C, ctx.R6);
            Write32(ctx_u32_sp - 0x00000008, ctx.R7);
            Write32(ctx_u32_sp - 0x00000004, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx_u32_sp - 0x00000014, 5);
            ctx.R13 = ctx.R13 - 0x00014;
            // R4 becomes the index that rises per byte, R5 stays fixed, and R3 walks the source
            // bytes.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R3 = ctx.R2;
            // Only the first byte is tested here; the loop reads it again at its top.
            ctx.R0 = Read8(ctx.R3, 0x468C468C);
            ctx.R1 = 0x020274A5;
            // R12 keeps 0x020274A5 for the final store, because R1 is reused inside the loop.
            ctx.R12 = ctx.R1;
            {
                // Comparing with zero always leaves C set and V clear; only Z matters to the
                // branch.
                uint Test = ctx.R0 - 0x00000000;
                ctx.Z = Test == 0;
                ctx.C = ctx.R0 >= 0x00000000;
                ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ Test)) < 0;
            };
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                ctx.R6 = 0x0202B038;
                // Entered only when the first byte is nonzero; it exits only on a zero byte, with
                // no length bound.
                do
                {
                    // Each pass charges its cycles and may service events, so a long string holds
                    // events back for at most one iteration.
                    Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Read8(ctx.R3, 0x38613861);
                    ctx.R0 = ctx.R1;
                    // Subtracting 0x61 and masking to a byte maps 0x61..0x7A to 0..0x19; other
                    // bytes wrap to values above 0x19, e.g. 0x41 gives 0xE0.
                    ctx.R0 = ctx.R0 - 0x00000061;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    {
                        uint Test = ctx.R0 - 0x00000019;
                        ctx.Z = Test == 0;
                        ctx.C = ctx.R0 >= 0x00000019;
                    };
                    // Unsigned higher than 0x19 keeps the byte as is; otherwise a byte in
                    // 0x61..0x7A loses 0x20, so 0x62 becomes 0x42.
                    if (ctx.C && !ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 - 0x00000020;
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R1 = ctx.R0 >> 24;
                    };
                    Scheduler.Cycles += 2 + ROMFetch(11, 2, 3, 0, 2);
                    // Destination is 0x0202B038 + R4*2 + R5*64; with R4 = 3 and R5 = 2 that is
                    // 0x0202B038 + 6 + 128 = 0x0202B0BE.
                    ctx.R2 = ctx.R4 << 1;
                    ctx.R0 = ctx.R5 << 6;
                    ctx.R2 = ctx.R2 + ctx.R0;
                    ctx.R2 = ctx.R2 + ctx.R6;
                    // 0x96 << 2 is 0x258, added to the byte; the OR with 0xFFFFF000 and the 16-bit
                    // truncation give 0xF000 | (byte + 0x258), e.g. 0x41 becomes 0xF299. Since
                    // byte + 0x258 is at most 0x357, the top four bits always come from the OR.
                    ctx.R7 = 0x00000096;
                    ctx.R7 = ctx.R7 << 2;
                    ctx.R0 = ctx.R1 + ctx.R7;
                    ctx.R7 = 0xFFFFF000;
                    ctx.R1 = ctx.R7;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write16((uint)ctx.R2, (ushort)(ctx.R0 & 0xFFFF));
                    // Source pointer and index advance together before the next byte is read.
                    ctx.R3 = ctx.R3 + 0x00000001;
                    ctx.R4 = ctx.R4 + 0x00000001;
                    ctx.R0 = Read8(ctx.R3, 0xD1E4D1E4);
                    {
                        uint Test = ctx.R0 - 0x00000000;
                        ctx.Z = Test == 0;
                        ctx.C = ctx.R0 >= 0x00000000;
                        ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ Test)) < 0;
                    };
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                while (true);
            }
            Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 2, 0);
            {
                // Flags match a move of the constant 1, so N and Z both end clear.
                uint Result = 0x00000001;
                ctx.N = (int)(Result) < 0;
                ctx.Z = Result == 0;
            };
            ctx.R0 = 0x00000001;
            ctx.R1 = ctx.R12;
            // Reached on every path, including an empty string.
            Write8((uint)ctx.R1, (byte)(ctx.R0 & 0xFF));
            uint ctx_u32_recomp_sp = ctx.R13;
            uint recomp_sp;
            recomp_sp = ctx_u32_recomp_sp;
            // Pops R4–R7 from the four lowest saved words; the fifth, the saved R14, is read next
            // as the jump target.
            ctx.R4 = Read32(recomp_sp, 0x47004700);
            ctx.R5 = Read32(recomp_sp + 4, 0x47004700);
            ctx.R6 = Read32(recomp_sp + 8, 0x47004700);
            ctx.R7 = Read32(recomp_sp + 12, 0x47004700);
            Scheduler.Cycles -= SequentialSaving(recomp_sp, 4);
            ctx.R13 = ctx_u32_recomp_sp + 16;
            uint recomp_ra;
            recomp_ra = ctx.R13;
            ctx.R0 = Read32(recomp_ra, 0);
            ctx.R13 = recomp_ra + 4;
            uint recomp_jump_target = ctx.R0;
            Scheduler.Cycles += JumpCycles(recomp_jump_target, (recomp_jump_target & 1) != 0);
            // A target equal to the caller's address is a normal return, so the method simply
            // ends.
            if ((recomp_jump_target & 0xFFFFFFFE) != recomp_ret)
            {
                // A target inside this routine's own address span cannot be resumed partway
                // through the method, so it raises JumpError; any other address is handed to
                // IndirectJump.
                if ((recomp_jump_target & 0xFFFFFFFE) >= 0x08008DF6 && (recomp_jump_target & 0xFFFFFFFE) < 0x08008E58)
                {
                    throw Recomp.JumpError("sub_8008DF4", 0x08008E48, recomp_jump_target);
                }
                Recomp.IndirectJump(ctx, recomp_jump_target);
            }
        }

        /// <summary>
        /// Same conversion and destination formula as sub_8008DF4, but R3 caps how many bytes are
        /// written: a zero R3 or an empty string writes nothing, and otherwise copying stops at the
        /// terminator or after R3 bytes. It also preserves R8.
        /// </summary>
        public static void sub_8008E58(RecompContext ctx)
        {
            uint recomp_ret = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + ROMFetch(4, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint ctx_u32_sp = ctx.R13;
            Write32(ctx_u32_sp - 0x00000014, ctx.R4);
            Write32(ctx_u32_sp - 0x00000010, ctx.R5);
            Write32(ctx_u32_sp - 0x0000000C, ctx.R6);
            Write32(ctx_u32_sp - 0x00000008, ctx.R7);
            Write32(ctx_u32_sp - 0x00000004, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(ctx_u32_sp - 0x00000014, 5);
            ctx.R13 = ctx.R13 - 0x00014;
            // R8 is pushed through R7 as a sixth word, one slot below the other five.
            ctx.R7 = ctx.R8;
            uint ctx_u32_sp12 = ctx.R13;
            Write32(ctx_u32_sp12 - 0x00000004, ctx.R7);
            ctx.R13 = ctx.R13 - 0x00004;
            ctx.R5 = ctx.R0;
            // R8 carries the multiplied argument through the loop; R6 is reloaded from it each
            // pass because R6 is then reused for constants.
            ctx.R8 = ctx.R1;
            ctx.R4 = ctx.R2;
            ctx.R0 = Read8(ctx.R4, 0x28002800);
            ctx.R7 = 0x020274A5;
            {
                uint Test = ctx.R0 - 0x00000000;
                ctx.Z = Test == 0;
                ctx.C = ctx.R0 >= 0x00000000;
                ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ Test)) < 0;
            };
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R1 holds the current byte across iterations; unlike sub_8008DF4, the loop does
                // not reread it at its top.
                ctx.R1 = ctx.R0;
                {
                    // R3 is checked before the first write, so a limit of 0 with a nonempty string
                    // still writes nothing.
                    uint Test = ctx.R3 - 0x00000000;
                    ctx.Z = Test == 0;
                    ctx.C = ctx.R3 >= 0x00000000;
                    ctx.V = (int)((ctx.R3 ^ 0x00000000) & (ctx.R3 ^ Test)) < 0;
                };
                if (ctx.Z)
                {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x0202B038;
                    // R12 holds the destination base here, while the final flag address stays in
                    // R7.
                    ctx.R12 = ctx.R0;
                    do
                    {
                        Scheduler.Cycles += ROMFetch(6, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 - 0x00000061;
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        {
                            uint Test = ctx.R0 - 0x00000019;
                            ctx.Z = Test == 0;
                            ctx.C = ctx.R0 >= 0x00000019;
                        };
                        if (ctx.C && !ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R1;
                            ctx.R0 = ctx.R0 - 0x00000020;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R1 = ctx.R0 >> 24;
                        };
                        Scheduler.Cycles += 2 + ROMFetch(13, 2, 3, 0, 2);
                        // Example: R5 = 1 and R8 = 0 give 0x0202B038 + 2.
                        ctx.R2 = ctx.R5 << 1;
                        ctx.R6 = ctx.R8;
                        ctx.R0 = ctx.R6 << 6;
                        ctx.R2 = ctx.R2 + ctx.R0;
                        ctx.R2 = ctx.R2 + ctx.R12;
                        ctx.R6 = 0x00000096;
                        ctx.R6 = ctx.R6 << 2;
                        ctx.R0 = ctx.R1 + ctx.R6;
                        ctx.R6 = 0xFFFFF000;
                        ctx.R1 = ctx.R6;
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Write16((uint)ctx.R2, (ushort)(ctx.R0 & 0xFFFF));
                        ctx.R4 = ctx.R4 + 0x00000001;
                        ctx.R5 = ctx.R5 + 0x00000001;
                        // The limit drops once per written byte; with R3 = 2 and a three-byte
                        // string only two halfwords are written, as the loop exits when R3 reaches
                        // zero.
                        ctx.R3 = ctx.R3 - 0x00000001;
                        ctx.R0 = Read8(ctx.R4, 0xD002D002);
                        {
                            uint Test = ctx.R0 - 0x00000000;
                            ctx.Z = Test == 0;
                            ctx.C = ctx.R0 >= 0x00000000;
                            ctx.V = (int)((ctx.R0 ^ 0x00000000) & (ctx.R0 ^ Test)) < 0;
                        };
                        // The terminator is tested before the limit; either one ends the loop.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        {
                            uint Test = ctx.R3 - 0x00000000;
                            ctx.Z = Test == 0;
                            ctx.C = ctx.R3 >= 0x00000000;
                            ctx.V = (int)((ctx.R3 ^ 0x00000000) & (ctx.R3 ^ Test)) < 0;
                        };
                        if (ctx.Z)
                        {
                            break;
                        }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    while (true);
                }
            }
            Scheduler.Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
            {
                uint Result = 0x00000001;
                ctx.N = (int)(Result) < 0;
                ctx.Z = Result == 0;
            };
            ctx.R0 = 0x00000001;
            // R7 still holds 0x020274A5 here, so the 1 is stored on every path.
            Write8((uint)ctx.R7, (byte)(ctx.R0 & 0xFF));
            uint ctx_u32_recomp_sp = ctx.R13;
            uint recomp_sp;
            recomp_sp = ctx_u32_recomp_sp;
            // The extra word pushed last is popped first and goes back into R8 before R4–R7 are
            // restored.
            ctx.R3 = Read32(recomp_sp, 0xBCF0BCF0);
            ctx.R13 = ctx_u32_recomp_sp + 4;
            ctx.R8 = ctx.R3;
            uint ctx_u32_recomp_sp28 = ctx.R13;
            uint recomp_sp1;
            recomp_sp1 = ctx_u32_recomp_sp28;
            ctx.R4 = Read32(recomp_sp1, 0x47004700);
            ctx.R5 = Read32(recomp_sp1 + 4, 0x47004700);
            ctx.R6 = Read32(recomp_sp1 + 8, 0x47004700);
            ctx.R7 = Read32(recomp_sp1 + 12, 0x47004700);
            Scheduler.Cycles -= SequentialSaving(recomp_sp1, 4);
            ctx.R13 = ctx_u32_recomp_sp28 + 16;
            uint recomp_ra1;
            recomp_ra1 = ctx.R13;
            ctx.R0 = Read32(recomp_ra1, 0);
            ctx.R13 = recomp_ra1 + 4;
            uint recomp_jump_target1 = ctx.R0;
            Scheduler.Cycles += JumpCycles(recomp_jump_target1, (recomp_jump_target1 & 1) != 0);
            if ((recomp_jump_target1 & 0xFFFFFFFE) != recomp_ret)
            {
                // Same dispatch as sub_8008DF4, with this routine's own span used for the
                // JumpError check.
                if ((recomp_jump_target1 & 0xFFFFFFFE) >= 0x08008E5A && (recomp_jump_target1 & 0xFFFFFFFE) < 0x08008ED0)
                {
                    throw Recomp.JumpError("sub_8008E58", 0x08008EC0, recomp_jump_target1);
                }
                Recomp.IndirectJump(ctx, recomp_jump_target1);
            }
        }
    }
}
