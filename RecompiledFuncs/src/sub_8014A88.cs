/*
 * Three routines of recompiled Thumb code that work on emulated registers in a RecompContext, on
 * emulated memory and on a shared cycle counter. sub_8014A88 walks a list of up to ten 8-byte
 * entries that ends at a zero word. It formats each entry's text into a stack buffer to find the
 * widest line, then sizes and places a window record from that width and the entry count. It then
 * shows the window, hands the list to sub_8012D60 and may print one more string. sub_8014B94 uses
 * the same state at 33745856 and returns 1 or 0 in R0, and nullsub_35 only charges cycles and
 * returns. Each block adds its fetch cost to Scheduler.Cycles, and after every call a routine
 * stops if an unwind cannot resume at that call's return address.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Its effects are the fields written into the record at 33796504 and the calls made
            /// with that record; R4–R7 are restored from the stack before the return.
            /// </summary>
            public static void sub_8014A88(RecompContext ctx)
            {
            // The caller's return address with the Thumb bit cleared; at the end it is compared
            // with the popped address to choose between a plain return and IndirectJump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            // Runs pending scheduler events once the accumulated cycles reach NextEvent, before
            // the block does its work.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and R14 as five words below SP, lowest register at the lowest address;
            // SequentialSaving credits back cycles for the sequential stores.
            uint ea = (uint)(ctx.R13 - 20);
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R5);
            Memory.Write32(ea + 8, ctx.R6);
            Memory.Write32(ea + 12, ctx.R7);
            Memory.Write32(ea + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
            ctx.R13 -= 20;
            // Reserves 136 bytes: sp+0 and sp+4 hold stack arguments for later calls, and sp+8
            // upward is a 128-byte text buffer.
            ctx.R13 -= 136;
            ctx.R0 = 33745940u;
            // R4 walks the list, R5 adds 12 per entry, R7 keeps the widest line seen and R6 counts
            // entries.
            ctx.R4 = Loads.Word(ctx.R0, 654321408u);
            ctx.R5 = 0u;
            ctx.R7 = 0u;
            ctx.R6 = 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Enters at the test, so when the first word is zero the loop is skipped with R5 and
            // R7 still zero.
            goto L1;
        L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint t1 = ctx.R5;
            uint t2 = 12u;
            // Adds 12 for this entry, so after n entries R5 = 12n.
            uint t3 = t1 + t2;
            ctx.C = t3 < t1;
            ctx.V = (int)((t1 ^ t3) & (t2 ^ t3)) < 0;
            ctx.R5 = t3;
            // The entry's first word is the text passed to FormatString; R1 is the buffer at sp+8,
            // R2 its end at sp+136 (8 + 128), and R3 is zero.
            ctx.R0 = Loads.Word(ctx.R4, 2854398498u);
            ctx.R1 = ctx.R13 + 8;
            ctx.R2 = ctx.R13 + 136;
            uint t4 = 0u;
            ctx.N = (int)t4 < 0;
            ctx.Z = t4 == 0;
            ctx.R3 = t4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address of the call with bit 0 set for Thumb; TryResumeAt gets the same
            // address with bit 0 cleared.
            ctx.R14 = 134302379u;
            FormatString(ctx);
            // If a call started unwinding, execution goes on only when TryResumeAt accepts this
            // call site; otherwise the routine returns at once.
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302378u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Measures the formatted text in the buffer; the width comes back in R0.
            ctx.R0 = ctx.R13 + 8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134302385u;
            GetStringLineWidth(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302384u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint t5 = ctx.R7;
            uint t6 = ctx.R0;
            uint t7 = t5 - t6;
            ctx.N = (int)t7 < 0;
            ctx.V = (int)((t5 ^ t6) & (t5 ^ t7)) < 0;
            // Signed maximum: R7 keeps its value when R7 >= width, otherwise it takes the new
            // width.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = ctx.R0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Moves to the next 8-byte entry and raises the count.
            ctx.R4 = ctx.R4 + 8;
            ctx.R6 = ctx.R6 + 1;
            uint t8 = ctx.R6;
            uint t9 = 9u;
            uint t10 = t8 - t9;
            ctx.N = (int)t10 < 0;
            ctx.Z = t10 == 0;
            ctx.V = (int)((t8 ^ t9) & (t8 ^ t10)) < 0;
            // A signed R6 > 9 ends the walk after ten entries even when the list goes on.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
        L1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Loop test: a zero first word ends the list.
            ctx.R0 = Loads.Word(ctx.R4, 3521892843u);
            uint t11 = ctx.R0;
            ctx.Z = t11 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
        L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Signed division of R5 by 8 rounding toward zero: a negative value gets 7 added
            // before the arithmetic shift.
            ctx.R0 = ctx.R5;
            uint t12 = ctx.R5;
            uint t13 = 0u;
            uint t14 = t12 - t13;
            ctx.N = (int)t14 < 0;
            ctx.V = (int)((t12 ^ t13) & (t12 ^ t14)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 + 7;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R2 = (uint)((int)ctx.R0 >> 3);
            ctx.R0 = 7u;
            // Any remainder adds one row, giving ceil(12n/8); for example, three entries give 36
            // >> 3 = 4 and 36 & 7 = 4, so R2 = 5.
            ctx.R5 = ctx.R5 & ctx.R0;
            uint t15 = ctx.R5;
            ctx.Z = t15 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 1;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 1, 3, 1);
            // Fills the record at 33796504: offset 52 gets the word stored at 33745936, followed
            // by halfword sizes and positions.
            ctx.R4 = 33796504u;
            ctx.R0 = 33745936u;
            ctx.R0 = Loads.Word(ctx.R0, 473504825u);
            Memory.Write32(ctx.R4 + 52, ctx.R0);
            // Converts the widest line to units of 8 in the same rounding-toward-zero way, then
            // adds 2; for example, width 100 gives 12 + 2 = 14.
            ctx.R1 = ctx.R7;
            uint t16 = ctx.R1;
            uint t17 = 0u;
            uint t18 = t16 - t17;
            ctx.N = (int)t18 < 0;
            ctx.V = (int)((t16 ^ t17) & (t16 ^ t18)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 7;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 7, 6, 3, 0);
            ctx.R1 = (uint)((int)ctx.R1 >> 3);
            ctx.R1 = ctx.R1 + 2;
            // Offset 60 holds that width; offsets 62 and 64 both hold the row count from R2.
            Memory.Write16(ctx.R4 + 60, (ushort)ctx.R1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64;
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            Memory.Write16(ctx.R4 + 62, (ushort)ctx.R2);
            // Offsets 56 and 58 get 28 minus the width and 14 minus the rows; with the numbers
            // above, 14 and 9.
            ctx.R0 = 28u;
            ctx.R0 = ctx.R0 - ctx.R1;
            Memory.Write16(ctx.R4 + 56, (ushort)ctx.R0);
            ctx.R0 = 14u;
            ctx.R0 = ctx.R0 - ctx.R2;
            Memory.Write16(ctx.R4 + 58, (ushort)ctx.R0);
            ctx.R0 = 128u;
            // Byte 0 and byte 24 of the record are set to 128 and 192.
            Memory.Write8(ctx.R4, (byte)ctx.R0);
            ctx.R0 = 192u;
            Memory.Write8(ctx.R4 + 24, (byte)ctx.R0);
            // R5 now holds the address 33745952 and keeps it across the calls below; a nonzero
            // word there selects both the block copy and the extra print.
            ctx.R5 = 33745952u;
            ctx.R0 = Loads.Word(ctx.R5, 3490041861u);
            uint t19 = ctx.R0;
            uint t20 = 0u;
            uint t21 = t19 - t20;
            ctx.N = (int)t21 < 0;
            ctx.Z = t21 == 0;
            ctx.C = t19 >= t20;
            ctx.V = (int)((t19 ^ t20) & (t19 ^ t21)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Copies 24 bytes from the pointed-to block into the record at offset 72, as two
                // load/store-multiple groups of three words.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 0, 3, 1);
                ctx.R1 = ctx.R4;
                uint t22 = ctx.R1;
                uint t23 = 72u;
                uint t24 = t22 + t23;
                ctx.N = (int)t24 < 0;
                ctx.Z = t24 == 0;
                ctx.C = t24 < t22;
                ctx.V = (int)((t22 ^ t24) & (t23 ^ t24)) < 0;
                ctx.R1 = t24;
                uint ea1 = ctx.R0;
                uint ea2 = ea1;
                ctx.R2 = Memory.Read32(ea2, 3360475212u);
                ctx.R3 = Memory.Read32(ea2 + 4, 3360475212u);
                ctx.R6 = Memory.Read32(ea2 + 8, 3360475212u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea2, 3);
                ctx.R0 = ea1 + 12;
                uint ea3 = ctx.R1;
                uint ea4 = ea3;
                Memory.Write32(ea4, ctx.R2);
                Memory.Write32(ea4 + 4, ctx.R3);
                Memory.Write32(ea4 + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea4, 3);
                ctx.R1 = ea3 + 12;
                uint ea5 = ctx.R0;
                uint ea6 = ea5;
                ctx.R2 = Memory.Read32(ea6, 4159698927u);
                ctx.R3 = Memory.Read32(ea6 + 4, 4159698927u);
                ctx.R6 = Memory.Read32(ea6 + 8, 4159698927u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea6, 3);
                ctx.R0 = ea5 + 12;
                uint ea7 = ctx.R1;
                uint ea8 = ea7;
                Memory.Write32(ea8, ctx.R2);
                Memory.Write32(ea8 + 4, ctx.R3);
                Memory.Write32(ea8 + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ea8, 3);
                ctx.R1 = ea7 + 12;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134302499u;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302498u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // Passes the record at R4 to ShowWindows with R1 = 1 and R2 = 0.
            uint t25 = ctx.R4;
            uint t26 = 0u;
            uint t27 = t25 + t26;
            ctx.C = t27 < t25;
            ctx.V = (int)((t25 ^ t27) & (t26 ^ t27)) < 0;
            ctx.R0 = t27;
            ctx.R1 = 1u;
            uint t28 = 0u;
            ctx.N = (int)t28 < 0;
            ctx.Z = t28 == 0;
            ctx.R2 = t28;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134302509u;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302508u)) return;
            Scheduler.Cycles += 8 + CPUTiming.ROMFetch(5, 6, 3, 8, 1);
            // Arguments for sub_8012D60: R0 = 33745856, R1 = the list pointer again from 33745940,
            // R2 = 135088288, R3 = the word at 33745944, and on the stack the word at 33745948 at
            // sp+0 and 2 at sp+4.
            ctx.R0 = 33745856u;
            ctx.R1 = 33745940u;
            ctx.R1 = Loads.Word(ctx.R1, 1259686677u);
            ctx.R2 = 135088288u;
            ctx.R3 = 33745944u;
            ctx.R3 = Loads.Word(ctx.R3, 1747216420u);
            ctx.R4 = 33745948u;
            ctx.R4 = Loads.Word(ctx.R4, 604120066u);
            Memory.Write32(ctx.R13, ctx.R4);
            uint t29 = 2u;
            ctx.N = (int)t29 < 0;
            ctx.Z = t29 == 0;
            ctx.R4 = t29;
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134302535u;
            sub_8012D60(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302534u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Reads the word at 33745952 again after the calls instead of reusing the earlier
            // value; zero skips the extra print.
            ctx.R0 = Loads.Word(ctx.R5, 3490631694u);
            uint t30 = ctx.R0;
            uint t31 = 0u;
            uint t32 = t30 - t31;
            ctx.N = (int)t32 < 0;
            ctx.Z = t32 == 0;
            ctx.C = t30 >= t31;
            ctx.V = (int)((t30 ^ t31) & (t30 ^ t32)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Between sub_80073B8(3) and sub_80073E0(3), prints the pointer found at offset 24
                // of the pointed-to block, with R0 = 4, R1 = 2, R3 = 3 and 0 at sp+0.
                uint t33 = 3u;
                ctx.N = (int)t33 < 0;
                ctx.Z = t33 == 0;
                ctx.R0 = t33;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134302547u;
                sub_80073B8(ctx);
                if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302546u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 536879104u);
                ctx.R2 = Loads.Word(ctx.R0 + 24, 2415955968u);
                ctx.R0 = 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 4u;
                ctx.R1 = 2u;
                uint t34 = 3u;
                ctx.N = (int)t34 < 0;
                ctx.Z = t34 == 0;
                ctx.R3 = t34;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134302565u;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302564u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint t35 = 3u;
                ctx.N = (int)t35 < 0;
                ctx.Z = t35 == 0;
                ctx.R0 = t35;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134302571u;
                sub_80073E0(ctx);
                if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302570u)) return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 136-byte frame and restores R4–R7, then pops the saved R14 into R0 as the
            // return target.
            ctx.R13 = ctx.R13 + 136;
            uint ea9 = ctx.R13;
            uint ea10 = ea9;
            ctx.R4 = Memory.Read32(ea10, 1191200512u);
            ctx.R5 = Memory.Read32(ea10 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(ea10 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(ea10 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea10, 4);
            ctx.R13 = ea9 + 16;
            uint ea11 = ctx.R13;
            uint ea12 = ea11;
            ctx.R0 = Memory.Read32(ea12, 0u);
            ctx.R13 = ea11 + 4;
            uint t37 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(t37, (t37 & 1u) != 0);
            // A target equal to the caller's return address just returns; a target inside this
            // routine's own body (0x8014A8A–0x8014B93) throws JumpError; any other target goes
            // through IndirectJump.
            if ((t37 & ~1u) != returnAddress)
            {
                if ((t37 & ~1u) >= 0x8014A8A && (t37 & ~1u) < 0x8014B94)
                {
                    throw Recomp.JumpError("sub_8014A88", 134302576u, t37);
                }
                Recomp.IndirectJump(ctx, t37);
            }
            }

            /// <summary>
            /// Returns 0 in R0 when sub_8012FD8 reports a nonzero low byte for the state at
            /// 33745856; otherwise it passes that state and the address 33745948 to sub_8013114 and
            /// returns 1.
            /// </summary>
            public static void sub_8014B94(RecompContext ctx)
            {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Saves R4 and R14 in an 8-byte frame.
            uint ea = (uint)(ctx.R13 - 8);
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 2);
            ctx.R13 -= 8;
            ctx.R4 = 33745856u;
            // R0 = R4 through a flag-setting add of zero; R4 keeps 33745856 across the first call.
            uint t0 = ctx.R4;
            uint t1 = 0u;
            uint t2 = t0 + t1;
            ctx.N = (int)t2 < 0;
            ctx.Z = t2 == 0;
            ctx.C = t2 < t0;
            ctx.V = (int)((t0 ^ t2) & (t1 ^ t2)) < 0;
            ctx.R0 = t2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134302623u;
            sub_8012FD8(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302622u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result for the zero test.
            ctx.R0 = ctx.R0 << 24;
            uint t3 = ctx.R0;
            uint t4 = 0u;
            uint t5 = t3 - t4;
            ctx.Z = t5 == 0;
            ctx.C = t3 >= t4;
            ctx.V = (int)((t3 ^ t4) & (t3 ^ t5)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint t6 = 0u;
                ctx.N = (int)t6 < 0;
                ctx.Z = t6 == 0;
                ctx.R0 = t6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R1 is the address 33745948 itself; sub_8014A88 passes the word stored there as a
            // stack argument to sub_8012D60.
            ctx.R1 = 33745948u;
            uint t7 = ctx.R4;
            uint t8 = 0u;
            uint t9 = t7 + t8;
            ctx.N = (int)t9 < 0;
            ctx.Z = t9 == 0;
            ctx.C = t9 < t7;
            ctx.V = (int)((t7 ^ t9) & (t8 ^ t9)) < 0;
            ctx.R0 = t9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134302645u;
            sub_8013114(ctx);
            if (Recomp.IsUnwinding) if (!Recomp.TryResumeAt(134302644u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint t10 = 1u;
            ctx.N = (int)t10 < 0;
            ctx.Z = t10 == 0;
            ctx.R0 = t10;
            // Both paths meet here with the result in R0; R4 is restored and the saved R14 is
            // popped into R1 as the return target.
            L0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint ea1 = ctx.R13;
            uint ea2 = ea1;
            ctx.R4 = Memory.Read32(ea2, 1191724808u);
            ctx.R13 = ea1 + 4;
            uint ea3 = ctx.R13;
            uint ea4 = ea3;
            ctx.R1 = Memory.Read32(ea4, 3961318428u);
            ctx.R13 = ea3 + 4;
            uint t11 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(t11, (t11 & 1u) != 0);
            // Same rule as above, with this routine's body at 0x8014B96–0x8014BBF.
            if ((t11 & ~1u) != returnAddress)
            {
                if ((t11 & ~1u) >= 0x8014B96 && (t11 & ~1u) < 0x8014BC0)
                {
                    throw Recomp.JumpError("sub_8014B94", 134302650u, t11);
                }
                Recomp.IndirectJump(ctx, t11);
            }
            }

            /// <summary>
            /// Does no work beyond charging one fetch, running due events and returning through
            /// R14.
            /// </summary>
            public static void nullsub_35(RecompContext ctx)
            {
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint t0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(t0, (t0 & 1u) != 0);
            if ((t0 & ~1u) != returnAddress)
            {
                Recomp.IndirectJump(ctx, t0);
            }
            }
        }
    }
}
