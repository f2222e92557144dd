/*
 * Fills a table of 20-byte entries reached through a word loaded from a fixed base address,
 * working entirely on the registers, flags and emulated memory of the RecompContext. It clears
 * byte 0 of eight entries, then writes up to three fixed entries, each only when a call to
 * sub_8097318 returns a non-zero low byte. It then asks GenerateMailJobInfo for further entries
 * until that returns zero or the index passes a bound drawn from RandRange. R7 counts entries
 * filled and R8 holds the bound across every call. Each step adds its fetch cost to
 * Scheduler.Cycles, and the method returns at once whenever an unwind cannot resume here.
 */
using AGBModern;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Numerics;
using LibRecomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GeneratePelipperJobs(RecompContext ctx)
        {
            // Link register with the Thumb bit cleared; the epilogue compares the popped return
            // address against it to decide between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);

            // Pending scheduler events are serviced before any register or memory is touched, once
            // the cycle total reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR as five words, 20 bytes below the old stack pointer;
            // SequentialSaving then refunds the cycles saved by storing them in sequence.
            ctx.R13 = ctx.R13 - 20u;
            Write32(ctx.R13, ctx.R4);
            Write32((uint)(ctx.R13 + 4u), ctx.R5);
            Write32((uint)(ctx.R13 + 8u), ctx.R6);
            Write32((uint)(ctx.R13 + 12u), ctx.R7);
            Write32((uint)(ctx.R13 + 16u), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            

            // R8 is pushed separately through R7, so it sits below the other five words and is
            // popped first at exit.
            ctx.R7 = ctx.R8;
            ctx.R13 = ctx.R13 - 4u;
            Write32(ctx.R13, ctx.R7);
            // Arguments for RandRange are R0 = 4 and R1 = 8; the flag writes in the block below
            // mirror a flag-setting move.
            ctx.R0 = 4u;
            {
                uint value = 8u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // The link value 134834011 is odd to mark Thumb state; the matching resume point
            // passed to TryResumeAt is that value minus one, 134834010.
            ctx.R14 = 134834011u;

            Funcs.RandRange(ctx);
            // While an unwind is in progress, execution continues only if this method owns the
            // resume address; otherwise it returns without touching more state.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834010u))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);

            // R8 keeps the RandRange result as the inclusive upper index for the mail-job loop; it
            // survives later calls because it is restored at exit.
            ctx.R8 = ctx.R0;
            ctx.R3 = 33797264u;
            ctx.R2 = 0u;
            ctx.R1 = 0u;
            // The counter starts at 7 and the loop exits only once it goes negative, so the body
            // runs exactly eight times.
            ctx.R7 = 7u;
            do
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Each pass reads the table pointer again, then adds the running offset R1 and 80;
                // on the third pass R1 is 40, so the zero lands at offset 120, byte 0 of entry 2.
                ctx.R0 = Loads.Word(ctx.R3, 810561616u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 + 80u;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 = ctx.R1 + 20u;
                ctx.R7 = ctx.R7 - 1u;
                {
                    // Compares the decremented counter with zero; N != V means signed less-than,
                    // true only after the eighth pass turns R7 from 0 into 0xFFFFFFFF.
                    uint value = ctx.R7 - 0u;
                    ctx.N = value >= 0x80000000;
                    ctx.C = ctx.R7 >= 0u;
                    ctx.V = (((ctx.R7 ^ 0u) & (ctx.R7 ^ value)) & 0x80000000) != 0;
                }
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            } while (true);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // From here R7 is both the number of entries filled and the slot index handed to
            // GetPelipperBoardSlotInfo.
            ctx.R7 = 0u;
            {
                uint value = 14u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834045u;
            Funcs.sub_8097318(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834044u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // Shifting left by 24 tests only the low byte of the result, so a return of 0x100
            // counts as false and skips the block.
            ctx.R0 = ctx.R0 << 24;
            {
                uint value = ctx.R0 - 0u;
                ctx.Z = value == 0;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ value)) & 0x80000000) != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto false_0_build_pelipper_avail_job_flags;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            {
                // Slot 0 is requested because no entry has been filled yet on this path.
                uint value = 0u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834057u;
            Funcs.GetPelipperBoardSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834056u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 5, 6, 0, 0);

            {
                // Adding zero copies the returned pointer into R5 while setting C and V the way a
                // flag-setting add does.
                uint value = ctx.R0 + 0u;
                ctx.C = value < ctx.R0;
                ctx.V = (((ctx.R0 ^ value) & (0u ^ value)) & 0x80000000) != 0;
                ctx.R5 = value;
            }
            // R4 = 2 is kept in a register so the same value can be stored again at offset 17
            // after the random call.
            ctx.R4 = 2u;
            Write8(ctx.R5, (byte)ctx.R4);
            ctx.R0 = 6u;
            Write8((uint)(ctx.R5 + 1u), (byte)ctx.R0);
            ctx.R0 = 1u;
            Write8((uint)(ctx.R5 + 2u), (byte)ctx.R0);
            ctx.R0 = 42u;
            Write8((uint)(ctx.R5 + 4u), (byte)ctx.R0);
            {
                uint value = 10u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Write8((uint)(ctx.R5 + 5u), (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834083u;

            Funcs.Rand32Bit(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834082u))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 5, 5, 3, 1);

            // Keeps only the low 24 bits of the random word, so 0x12345678 is stored at offset 8
            // as 0x00345678.
            ctx.R1 = 16777215u;
            ctx.R1 = ctx.R1 & ctx.R0;
            Write32((uint)(ctx.R5 + 8u), ctx.R1);
            ctx.R1 = 0u;
            ctx.R0 = 194u;
            {
                // 194 shifted left once gives 388 for offset 12; the carry takes bit 31 of R0,
                // which is 0 here.
                uint shifted = ctx.R0 << 1;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = shifted;
            }
            Write16((uint)(ctx.R5 + 12u), (ushort)ctx.R0);
            ctx.R0 = 56u;
            Write16((uint)(ctx.R5 + 14u), (ushort)ctx.R0);
            // Offsets 16 to 19 receive 0, 2, 58 and 0; this method writes nothing at offsets 3, 6
            // or 7.
            Write8((uint)(ctx.R5 + 16u), (byte)ctx.R1);
            Write8((uint)(ctx.R5 + 17u), (byte)ctx.R4);
            ctx.R0 = 58u;
            Write8((uint)(ctx.R5 + 18u), (byte)ctx.R0);
            Write8((uint)(ctx.R5 + 19u), (byte)ctx.R1);
            // Marks one entry as filled, so the next fixed entry goes into slot 1.
            ctx.R7 = 1u;
        false_0_build_pelipper_avail_job_flags:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            {
                uint value = 15u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834119u;
            Funcs.sub_8097318(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834118u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            ctx.R0 = ctx.R0 << 24;
            {
                uint value = ctx.R0 - 0u;
                ctx.Z = value == 0;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ value)) & 0x80000000) != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto false_0_build_remora_avail_job_flags;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // Shift left then right by 24 zero-extends the low byte of R7, which is 0 or 1 here,
            // into the slot argument.
            ctx.R0 = ctx.R7 << 24;
            {
                uint value = ctx.R0 >> 24;
                ctx.N = value >= 0x80000000;
                ctx.Z = value == 0;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834133u;
            Funcs.GetPelipperBoardSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834132u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 5, 6, 0, 0);

            {
                uint value = ctx.R0 + 0u;
                ctx.C = value < ctx.R0;
                ctx.V = (((ctx.R0 ^ value) & (0u ^ value)) & 0x80000000) != 0;
                ctx.R5 = value;
            }
            ctx.R0 = 3u;
            Write8(ctx.R5, (byte)ctx.R0);
            ctx.R0 = 6u;
            Write8((uint)(ctx.R5 + 1u), (byte)ctx.R0);
            ctx.R4 = 2u;
            Write8((uint)(ctx.R5 + 2u), (byte)ctx.R4);
            ctx.R0 = 53u;
            Write8((uint)(ctx.R5 + 4u), (byte)ctx.R0);
            {
                uint value = 15u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Write8((uint)(ctx.R5 + 5u), (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834159u;

            Funcs.Rand32Bit(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834158u))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 4, 4, 4, 1);

            ctx.R1 = 16777215u;
            ctx.R1 = ctx.R1 & ctx.R0;
            Write32((uint)(ctx.R5 + 8u), ctx.R1);
            ctx.R1 = 0u;
            ctx.R0 = 130u;
            // 130 shifted left once gives 260, written to both halfwords at offsets 12 and 14.
            ctx.R0 = ctx.R0 << 1;
            Write16((uint)(ctx.R5 + 12u), (ushort)ctx.R0);
            Write16((uint)(ctx.R5 + 14u), (ushort)ctx.R0);
            Write8((uint)(ctx.R5 + 16u), (byte)ctx.R1);
            Write8((uint)(ctx.R5 + 17u), (byte)ctx.R4);
            ctx.R0 = 58u;
            Write8((uint)(ctx.R5 + 18u), (byte)ctx.R0);
            Write8((uint)(ctx.R5 + 19u), (byte)ctx.R1);
            {
                // Flag-setting increment counts this entry; R7 is now 1 or 2.
                uint value = ctx.R7 + 1u;
                ctx.C = value < ctx.R7;
                ctx.V = (((ctx.R7 ^ value) & (1u ^ value)) & 0x80000000) != 0;
                ctx.R7 = value;
            }
        false_0_build_remora_avail_job_flags:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            {
                uint value = 28u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834193u;
            Funcs.sub_8097318(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834192u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // Only Z is recomputed here and only Z decides the branch; N and C keep their earlier
            // values.
            ctx.R0 = ctx.R0 << 24;
            {
                uint value = ctx.R0 - 0u;
                ctx.Z = value == 0;
                ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ value)) & 0x80000000) != 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto false_0_build_pelipper_jam_job_flags;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            // The slot index is R7 after zero-extending its low byte, and can be 0, 1 or 2
            // depending on which earlier blocks ran.
            ctx.R0 = ctx.R7 << 24;
            {
                uint value = ctx.R0 >> 24;
                ctx.N = value >= 0x80000000;
                ctx.Z = value == 0;
                ctx.C = (ctx.R0 & 0x800000u) != 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834207u;
            Funcs.GetPelipperBoardSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834206u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 5, 6, 0, 0);

            {
                uint value = ctx.R0 + 0u;
                ctx.C = value < ctx.R0;
                ctx.V = (((ctx.R0 ^ value) & (0u ^ value)) & 0x80000000) != 0;
                ctx.R5 = value;
            }
            ctx.R0 = 4u;
            Write8(ctx.R5, (byte)ctx.R0);
            ctx.R0 = 6u;
            Write8((uint)(ctx.R5 + 1u), (byte)ctx.R0);
            ctx.R0 = 3u;
            Write8((uint)(ctx.R5 + 2u), (byte)ctx.R0);
            ctx.R0 = 26u;
            Write8((uint)(ctx.R5 + 4u), (byte)ctx.R0);
            {
                uint value = 20u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R0 = value;
            }
            Write8((uint)(ctx.R5 + 5u), (byte)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834233u;

            Funcs.Rand32Bit(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834232u))
                return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 5, 5, 4, 2);

            ctx.R1 = 16777215u;
            ctx.R1 = ctx.R1 & ctx.R0;
            Write32((uint)(ctx.R5 + 8u), ctx.R1);
            ctx.R1 = 0u;
            // 333 goes to both halfwords; byte 17 is loaded fresh as 2 because R4 holds 2 only if
            // an earlier block ran.
            ctx.R0 = 333u;
            Write16((uint)(ctx.R5 + 12u), (ushort)ctx.R0);
            Write16((uint)(ctx.R5 + 14u), (ushort)ctx.R0);
            Write8((uint)(ctx.R5 + 16u), (byte)ctx.R1);
            ctx.R0 = 2u;
            Write8((uint)(ctx.R5 + 17u), (byte)ctx.R0);
            ctx.R0 = 58u;
            Write8((uint)(ctx.R5 + 18u), (byte)ctx.R0);
            Write8((uint)(ctx.R5 + 19u), (byte)ctx.R1);
            ctx.R7 = ctx.R7 + 1u;
        false_0_build_pelipper_jam_job_flags:
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);

            // Computes R7 × 20 as ((R7 << 2) + R7) << 2; for R7 = 2 this gives 8, 10, then 40, so
            // R5 = 120 (byte 0 of entry 2 from the table pointer) and R4 = 40.
            ctx.R0 = ctx.R7 << 2;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = ctx.R0 << 2;
            ctx.R5 = ctx.R0;
            ctx.R5 = ctx.R5 + 80u;
            ctx.R4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // The loop is entered at its condition, so no mail job is generated when R7 already
            // exceeds R8.
            goto do_body_50d1b8;
        generate_mail_job:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // RandRange is called with R0 = 0 and R1 = 4; its result becomes byte 17 of the entry
            // just filled.
            ctx.R0 = 0u;
            {
                uint value = 4u;
                ctx.N = (value) >= 0x80000000;
                ctx.Z = value == 0;
                ctx.R1 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834297u;

            Funcs.RandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834296u))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);

            // R6 still holds the base set in the condition block; table pointer + R4 + 97 is byte
            // 17 of entry R7, e.g. R4 = 40 gives offset 137 = 120 + 17.
            ctx.R1 = Loads.Word(ctx.R6, 828453217u);
            ctx.R1 = ctx.R1 + ctx.R4;
            ctx.R1 = ctx.R1 + 97u;
            Write8(ctx.R1, (byte)ctx.R0);
            // Both offsets move to the next 20-byte entry before the index is incremented.
            ctx.R5 = ctx.R5 + 20u;
            ctx.R4 = ctx.R4 + 20u;
            ctx.R7 = ctx.R7 + 1u;
        do_body_50d1b8:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            {
                // Signed comparison of index and bound; the loop leaves only when R7 > R8, so with
                // R7 = 1 and R8 = 5 entries 1 to 5 are attempted.
                uint value = ctx.R7 - ctx.R8;
                ctx.N = value >= 0x80000000;
                ctx.Z = value == 0;
                ctx.C = ctx.R7 >= ctx.R8;
                ctx.V = (((ctx.R7 ^ ctx.R8) & (ctx.R7 ^ value)) & 0x80000000) != 0;
            }
            if (!ctx.Z && (ctx.N == ctx.V))
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto false_6_generate_pelipper_jobs_1;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);

            // R6 is reloaded with the base each time so the body can reach the same table pointer
            // after the call.
            ctx.R6 = 33797264u;
            ctx.R0 = Loads.Word(ctx.R6, 4160747519u);
            {
                // R0 becomes the address of byte 0 of entry R7, the only argument given to
                // GenerateMailJobInfo.
                uint value = ctx.R0 + ctx.R5;
                ctx.N = value >= 0x80000000;
                ctx.Z = value == 0;
                ctx.C = value < ctx.R0;
                ctx.V = (((ctx.R0 ^ value) & (ctx.R5 ^ value)) & 0x80000000) != 0;
                ctx.R0 = value;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834325u;

            Funcs.GenerateMailJobInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834324u))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // A non-zero low byte sends control to the body, which finishes the entry and
            // advances; a zero byte ends generation with R7 unchanged.
            ctx.R0 = ctx.R0 << 24;
            {
                uint value = ctx.R0 - 0u;
                ctx.N = value >= 0x80000000;
                ctx.Z = value == 0;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (((ctx.R0 ^ 0u) & (ctx.R0 ^ value)) & 0x80000000) != 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto generate_mail_job;
            }
        // Reached either when the index passed the bound or when GenerateMailJobInfo returned
        // zero.
        false_6_generate_pelipper_jobs_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834335u;
            // ShiftPelipperJobsDown runs before SortPelipperJobs, and both run after all entries
            // are written.
            Funcs.ShiftPelipperJobsDown(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834334u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            ctx.R14 = 134834339u;
            Funcs.SortPelipperJobs(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134834338u))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);

            // Pops the word pushed from R8 through R3 and restores R8 with it.
            ctx.R3 = Read32(ctx.R13, 3169893616u);
            ctx.R13 = ctx.R13 + 4u;
            ctx.R8 = ctx.R3;
            // Restores R4 to R7 from four sequential words, with the SequentialSaving refund
            // applied after the loads.
            ctx.R4 = Read32(ctx.R13 + 0, 1191200512u);
            ctx.R5 = Read32(ctx.R13 + 4, 1191200512u);
            ctx.R6 = Read32(ctx.R13 + 8, 1191200512u);
            ctx.R7 = Read32(ctx.R13 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16u;
            // The saved link value is popped into R0 and used as the return target rather than the
            // entry link register.
            ctx.R0 = Read32(ctx.R13 + 0, 3029382288u);
            ctx.R13 = ctx.R13 + 4u;
            uint @return = ctx.R0;
            // Jump cost depends on the target and on whether its low bit selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(@return, (@return & 1u) != 0u);
            // A popped address that differs from the caller's is either rejected with JumpError,
            // when it lies in the range holding this method's resume points, or dispatched through
            // IndirectJump.
            if ((@return & ~1u) != returnAddress)
            {
                if ((@return & ~1u) is >= 134833998u and <= 134834351u)
                    throw Recomp.JumpError("GeneratePelipperJobs", 134834346u, @return);
                else
                    Recomp.IndirectJump(ctx, @return);
            }
        }
    }
}
