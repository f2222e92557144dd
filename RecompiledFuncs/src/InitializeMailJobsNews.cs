/*
 * Resets a group of tables in emulated memory. It calls ResetMailboxSlot for indices 0 to 3,
 * ResetPelipperBoardSlot for 0 to 7 and ResetJobSlot for 0 to 7, passing each index in R0. It then
 * zeroes 56 bytes and one further byte, makes two MemoryClear8 calls, and fills sixteen 12-byte
 * records. Each of these blocks is reached through the pointer stored in the word at 0x203B490, so
 * that word must be set before this runs. R4 to R7 and the return address sit on the emulated
 * stack for the whole routine, and cycle costs build up in the shared scheduler, with events
 * handled at each loop head.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void InitializeMailJobsNews(RecompContext ctx)
        {
            uint origR14 = ctx.R14 & ~1u; // Everything but the thumb bit
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4-R7 and R14 as five words starting at SP-20, in register order, then
                // lowers SP by 20. SequentialSaving takes back cycles for the sequential burst.
                var __addr = ctx.R13;
                Write32(__addr - 0x14u + 0x0u, ctx.R4);
                Write32(__addr - 0x14u + 0x4u, ctx.R5);
                Write32(__addr - 0x14u + 0x8u, ctx.R6);
                Write32(__addr - 0x14u + 0xCu, ctx.R7);
                Write32(__addr - 0x14u + 0x10u, ctx.R14);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr - 0x14, 5);
                ctx.R13 = ctx.R13 - 0x14u;
            }
            // R4 is the slot index. The loop repeats while R4 <= 3 (signed), so indices 0, 1, 2
            // and 3 are reset, which is four calls.
            ctx.R4 = 0x0u;
          label_8_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            // Shifting left then right by 24 keeps only the low byte of R4 as the argument in R0;
            // for example 0x105 would become 0x05. Here R4 stays at 7 or below, so R0 equals R4.
            ctx.R0 = ctx.R4 << 24;
            {
                var __tmp = ctx.R0 >> 24;
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.C = (ctx.R0 & 8388608u) != 0;
                ctx.R0 = __tmp;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the address after the call with the Thumb bit set. During an unwind,
            // TryResumeAt is tried at that address with the bit cleared, and if it fails this
            // method returns at once.
            ctx.R14 = 0x809590Du;
            Funcs.ResetMailboxSlot(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809590Cu)) return;
          label_28_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ((ctx.R4) + (0x1u));
            {
                var __tmp = ((ctx.R4) - ((uint)(0x3)));
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.V = (int)(((ctx.R4) ^ (((uint)(0x3)))) & ((ctx.R4) ^ (__tmp))) < 0;
            }
            // Z set or N != V means R4 <= 3 as a signed compare. Once R4 reaches 4 the loop exits.
            if (ctx.Z || (ctx.N != ctx.V))
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_8_0;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 0x0u;
          label_34_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R4 << 24;
            {
                var __tmp = ctx.R0 >> 24;
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.C = (ctx.R0 & 8388608u) != 0;
                ctx.R0 = __tmp;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809591Du;
            Funcs.ResetPelipperBoardSlot(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809591Cu)) return;
          label_56_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ((ctx.R4) + (0x1u));
            {
                // Same loop pattern with limit 7: eight calls, for indices 0 to 7.
                var __tmp = ((ctx.R4) - ((uint)(0x7)));
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.V = (int)(((ctx.R4) ^ (((uint)(0x7)))) & ((ctx.R4) ^ (__tmp))) < 0;
            }
            if (ctx.Z || (ctx.N != ctx.V))
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_34_0;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R4 = 0x0u;
          label_62_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            ctx.R0 = ctx.R4 << 24;
            {
                var __tmp = ctx.R0 >> 24;
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.C = (ctx.R0 & 8388608u) != 0;
                ctx.R0 = __tmp;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809592Du;
            Funcs.ResetJobSlot(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809592Cu)) return;
          label_78_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ((ctx.R4) + (0x1u));
            {
                // Limit 7 again, so ResetJobSlot also runs for indices 0 to 7.
                var __tmp = ((ctx.R4) - ((uint)(0x7)));
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.V = (int)(((ctx.R4) ^ (((uint)(0x7)))) & ((ctx.R4) ^ (__tmp))) < 0;
            }
            if (ctx.Z || (ctx.N != ctx.V))
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_62_0;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R4 = 0x0u;
            // R3 holds the address of the pointer word. R2 = 0xBC << 2 = 0x2F0 (752) is the offset
            // of the range to zero, and R1 = 0 is the value written.
            ctx.R3 = 0x203B490u;
            ctx.R2 = 0xBCu;
            ctx.R2 = ctx.R2 << 2;
            ctx.R1 = 0x0u;
          label_96_0:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            // The pointer is re-read on every pass, and byte R4 at pointer+0x2F0 is set to 0. With
            // limit 0x37, R4 runs from 0 to 55, so 56 bytes are cleared.
            ctx.R0 = Word(ctx.R3, 0x19001900u);
            ctx.R0 = ((ctx.R0) + (ctx.R2));
            ctx.R0 = ((ctx.R0) + (ctx.R4));
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R4 = ((ctx.R4) + (0x1u));
            {
                var __tmp = ((ctx.R4) - ((uint)(0x37)));
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.V = (int)(((ctx.R4) ^ (((uint)(0x37)))) & ((ctx.R4) ^ (__tmp))) < 0;
            }
            if (ctx.Z || (ctx.N != ctx.V))
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_96_0;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 2, 2, 2, 1);
            ctx.R4 = 0x203B490u;
            // 0xCA << 2 = 0x328 (808), so the byte at pointer+0x328 is set to 0.
            ctx.R0 = Word(ctx.R4, 0x890089u);
            ctx.R1 = 0xCAu;
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ((ctx.R0) + (ctx.R1));
            ctx.R1 = 0x0u;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R4, 0x7F007Fu);
            // R0 = pointer + (0xC8 << 1 = 0x190, 400) and R1 = 0x28 (40) are the values in place
            // when MemoryClear8 is called. The flag updates follow the add and move steps.
            ctx.R7 = 0xC8u;
            ctx.R7 = ctx.R7 << 1;
            {
                var __tmp = ((ctx.R0) + (ctx.R7));
                ctx.C = __tmp < ctx.R0;
                ctx.V = (int)(((ctx.R0) ^ (__tmp)) & ((ctx.R7) ^ (__tmp))) < 0;
                ctx.R0 = __tmp;
            }
            ctx.R1 = 0x28u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8095967u;
            Funcs.MemoryClear8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8095966u)) return;
          label_136_0:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            // Second MemoryClear8 call, with R0 = pointer + (0xDC << 1 = 0x1B8, 440) and R1 = 0x78
            // (120). R4 is read again as the pointer-word address here.
            ctx.R0 = Word(ctx.R4, 0x490049u);
            ctx.R1 = 0xDCu;
            ctx.R1 = ctx.R1 << 1;
            {
                var __tmp = ((ctx.R0) + (ctx.R1));
                ctx.C = __tmp < ctx.R0;
                ctx.V = (int)(((ctx.R0) ^ (__tmp)) & ((ctx.R1) ^ (__tmp))) < 0;
                ctx.R0 = __tmp;
            }
            ctx.R1 = 0x78u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8095975u;
            Funcs.MemoryClear8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8095974u)) return;
          label_144_0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // Setup for the record loop. R2 is the record offset, stepping by 12. R6 = 0x8C << 2 =
            // 0x230 (560). R5 = 0 is the value for the word stores, and R4 = 15 counts down.
            ctx.R3 = ctx.R4;
            ctx.R5 = 0x0u;
            ctx.R2 = 0x0u;
            ctx.R6 = 0x8Cu;
            ctx.R6 = ctx.R6 << 2;
            ctx.R4 = 0xFu;
          label_156_0:;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 5, 6, 2, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                 Recomp.HandleEvents(ctx);
            }
            // Each pass writes 0x63 at pointer+0x230+R2 and 1 at pointer+0x231+R2, then zero words
            // at pointer+0x234+R2 and pointer+0x238+R2. R7 is set back to 0x231 on every pass, so
            // the +3 and +4 steps always give 0x234 and 0x238.
            ctx.R0 = Word(ctx.R3, 0x19801980u);
            ctx.R0 = ((ctx.R0) + (ctx.R2));
            ctx.R0 = ((ctx.R0) + (ctx.R6));
            ctx.R1 = 0x63u;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = Word(ctx.R3, 0x4F0B4F0Bu);
            ctx.R0 = ((ctx.R0) + (ctx.R2));
            ctx.R7 = 0x231u;
            ctx.R0 = ((ctx.R0) + (ctx.R7));
            ctx.R1 = 0x1u;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R1 = Word(ctx.R3, 0x19C819C8u);
            ctx.R7 = ((ctx.R7) + (0x3u));
            ctx.R0 = ((ctx.R1) + (ctx.R7));
            ctx.R0 = ((ctx.R0) + (ctx.R2));
            Write32(ctx.R0, ctx.R5);
            ctx.R7 = ((ctx.R7) + (0x4u));
            ctx.R0 = ((ctx.R1) + (ctx.R7));
            ctx.R0 = ((ctx.R0) + (ctx.R2));
            Write32(ctx.R0, ctx.R5);
            ctx.R2 = ((ctx.R2) + (0xCu));
            // After the compare with 0, N == V means R4 >= 0 (signed). Passes therefore run for R4
            // = 15 down to 0, which is sixteen records, with the last one at R2 = 180.
            ctx.R4 = ((ctx.R4) - (0x1u));
            {
                var __tmp = ((ctx.R4) - ((uint)(0x0)));
                ctx.N = (int)__tmp < 0;
                ctx.Z = __tmp == 0;
                ctx.C = (ctx.R4) >= ((uint)(0x0));
                ctx.V = (int)(((ctx.R4) ^ (((uint)(0x0)))) & ((ctx.R4) ^ (__tmp))) < 0;
            }
            if (ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_156_0;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops R4-R7 and raises SP by 16. The saved R14 is then popped into R0 and used as
                // the return target.
                var __addr = ctx.R13;
                ctx.R4 = Read32(__addr + 0x0u, 0x47004700u);
                ctx.R5 = Read32(__addr + 0x4u, 0x47004700u);
                ctx.R6 = Read32(__addr + 0x8u, 0x47004700u);
                ctx.R7 = Read32(__addr + 0xCu, 0x47004700u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr + 0x0, 4);
                ctx.R13 = __addr + 0x10u;
            }
            {
                var __addr = ctx.R13;
                ctx.R0 = Read32(__addr + 0x0u, 0x0u);
                ctx.R13 = __addr + 0x4u;
            }
            var __target = (ctx.R0 & ~1u);
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) > 0);
            // A target equal to the entry R14 (Thumb bit cleared) is a plain return to the C#
            // caller. A target from 0x8095902 to 0x80959BF raises JumpError, and any other target
            // goes to IndirectJump, after which the method returns.
            if (__target != origR14)
            {
                if (__target is >= 0x8095902 and <= 0x80959BF)
                {
                    throw LibRecomp.Recomp.JumpError("InitializeMailJobsNews", 0x80959B4u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
        }
    }
}
