/*
 * Three routines work against a shared register context, memory and cycle scheduler, and each adds
 * fetch costs to Scheduler.Cycles and services pending events on entry. DisplayRescuePasswordError
 * and DisplayPasswordAcceptScreen call the same four routines in the same order:
 * RestoreSavedWindows, ResetUnusedInputStruct, ShowWindows and NamingScreen_Free. They then call
 * SetMenuItems with four words passed on the stack and finish with sub_8035CF4. The error routine
 * uses its R0 argument to pick one of nine R3/R2 constant pairs from a jump table, or to skip the
 * menu call, while the accept routine always uses one fixed pair. ConvertMenutoRescuePasswordState
 * maps a value reached through two chained loads to a number from 0 to 7, or to 11, and returns it
 * in R0.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a selector in R0 and saves it in R4 across the first four calls. Selector values 7
        /// through 21 choose a jump-table entry, and any other value goes straight to the common
        /// exit.
        /// </summary>
        public static void DisplayRescuePasswordError(RecompContext ctx) {
            // The return address is captured with its low bit cleared so that the exit can tell a
            // normal return from a jump elsewhere.
            uint savedReturn = ctx.R14 & ~1u;
            // The entry cost is charged before the event check, so an event that is due because of
            // this routine's own fetch cost is handled before any work begins.
            Scheduler.Cycles += 2 + (int)CPUTiming.ROMFetch(6, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            // Pushes R4 and R14, R4 at the lower address, as one 8-byte store; the
            // SequentialSaving credit below makes the two stores cost like one burst rather than
            // two separate accesses.
            uint r13v = ctx.R13;
            uint r13v0 = r13v - 8;
            Memory.Write32(r13v0, ctx.R4);
            Memory.Write32(r13v0 + 4, ctx.R14);
            Scheduler.Cycles -= (int)CPUTiming.SequentialSaving(r13v0, 2);
            ctx.R13 = r13v - 8;
            // Reserves 16 more bytes below the saved registers; these four words become the
            // stack-passed arguments for SetMenuItems.
            ctx.R13 = ctx.R13 - 16;
            // R4 keeps the selector because R0 is overwritten for the calls below.
            ctx.R4 = ctx.R0;
            ctx.R0 = 0x0203b370;
            ctx.R0 = Word(ctx.R0, 0x00490049);
            ctx.R1 = 212;
            // 212 << 1 gives 424, which is added to the loaded word to form RestoreSavedWindows'
            // R0 argument.
            ctx.R1 = ctx.R1 << 1;
            uint r0 = ctx.R0;
            uint r10 = ctx.R1;
            uint r9 = r0 + r10;
            ctx.N = (int)(r9) < 0;
            ctx.Z = r9 == 0;
            // Carry is the unsigned carry-out (the sum wrapped below an operand) and overflow is
            // set when both operands share a sign that the result lacks; every flag-setting add in
            // this file uses the same two formulas.
            ctx.C = r9 < r0;
            ctx.V = (int)((r0 ^ r9) & (r10 ^ r9)) < 0;
            ctx.R0 = r9;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the resume address with the low bit set, and TryResumeAt below receives
            // the same address with the low bit clear.
            ctx.R14 = 0x08038dd5;
            RestoreSavedWindows(ctx);
            // If the callee started unwinding and resumption cannot land here, this frame returns
            // at once without running the rest; the same guard follows every call in the file.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038dd4)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038dd9;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038dd8)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // ShowWindows receives R0 = 0, R1 = 1 and R2 = 1; only N and Z are updated by the
            // flag-setting move of 1.
            ctx.R0 = 0;
            ctx.R1 = 1;
            uint r00 = 1;
            ctx.N = (int)(r00) < 0;
            ctx.Z = r00 == 0;
            ctx.R2 = r00;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038de3;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038de2)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038de7;
            NamingScreen_Free(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038de6)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Rebases the selector so that 7 becomes index 0. A selector below 7 wraps to a large
            // unsigned value, for example 3 - 7 = 0xFFFFFFFC, which then fails the range test.
            ctx.R0 = ctx.R4 - 7;
            uint r01 = ctx.R0;
            uint r11 = 14;
            uint r02 = r01 - r11;
            ctx.Z = (r02) == 0;
            ctx.C = r01 >= r11;
            // Falls through to the table only when the index is 14 or less; C set with Z clear
            // means the unsigned index is above 14, which sends control straight to the common
            // exit.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08038f74;
            }
            Scheduler.Cycles += 2 + (int)CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Each table entry is 4 bytes starting at 0x08038e00; for example selector 9 gives
            // index 2, offset 8 and entry address 0x08038e08.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x08038e00;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Word(ctx.R0, 0xb370b370);
            uint r12 = ctx.R0;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The low bit of the fetched target is cleared before matching; only the ten listed
            // targets are accepted, and any other value throws SwitchError with the unmasked word.
            uint r03 = r12 & ~1u;
            if (r03 <= 0x08038ebc) {
                switch (r03) {
                    case 0x08038e3c:
                        goto L_0x08038e3c;
                    case 0x08038e5c:
                        goto L_0x08038e5c;
                    case 0x08038e7c:
                        goto L_0x08038e7c;
                    case 0x08038e9c:
                        goto L_0x08038e9c;
                    case 0x08038ebc:
                        goto L_0x08038ebc;
                }
            } else if (r03 <= 0x08038efc) {
                switch (r03) {
                    case 0x08038edc:
                        goto L_0x08038edc;
                    case 0x08038efc:
                        goto L_0x08038efc;
                }
            } else {
                switch (r03) {
                    case 0x08038f1c:
                        goto L_0x08038f1c;
                    case 0x08038f50:
                        goto L_0x08038f50;
                    case 0x08038f74:
                        goto L_0x08038f74;
                }
            }
            throw SwitchError("DisplayRescuePasswordError", 0x08038df6, r12);
// All eight blocks from here through the one before the shared tail run identical code and differ
// only in the constants placed in R3 and R2.
L_0x08038e3c:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = 0x0203b370;
            // R1 becomes the loaded word, R0 becomes that word plus 8, and R1 is then advanced by
            // 164 << 1 = 328, giving SetMenuItems its first two register arguments.
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r04 = ctx.R1;
            uint r12b = ctx.R2;
            uint r13 = r04 + r12b;
            ctx.C = r13 < r04;
            ctx.V = (int)((r04 ^ r13) & (r12b ^ r13)) < 0;
            ctx.R1 = r13;
            // This pair of constants is the only thing that distinguishes this selector's menu
            // from the others; R2 is stored as the first stack argument at the shared tail.
            ctx.R3 = 0x080e71fc;
            ctx.R2 = 0x080e7214;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08038f2e;
L_0x08038e5c:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r05 = ctx.R1;
            uint r12v2 = ctx.R2;
            uint r13v3 = r05 + r12v2;
            ctx.C = r13v3 < r05;
            ctx.V = (int)((r05 ^ r13v3) & (r12v2 ^ r13v3)) < 0;
            ctx.R1 = r13v3;
            ctx.R3 = 0x080e72ec;
            ctx.R2 = 0x080e7304;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08038f2e;
L_0x08038e7c:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r06 = ctx.R1;
            uint r12c = ctx.R2;
            uint r13c = r06 + r12c;
            ctx.C = r13c < r06;
            ctx.V = (int)((r06 ^ r13c) & (r12c ^ r13c)) < 0;
            ctx.R1 = r13c;
            ctx.R3 = 0x080e7344;
            ctx.R2 = 0x080e735c;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08038f2e;
L_0x08038e9c:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r07 = ctx.R1;
            uint r12d = ctx.R2;
            uint r13d = r07 + r12d;
            ctx.C = r13d < r07;
            ctx.V = (int)((r07 ^ r13d) & (r12d ^ r13d)) < 0;
            ctx.R1 = r13d;
            ctx.R3 = 0x080e7588;
            ctx.R2 = 0x080e75a0;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08038f2e;
L_0x08038ebc:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r08 = ctx.R1;
            uint r12e = ctx.R2;
            uint r13e = r08 + r12e;
            ctx.C = r13e < r08;
            ctx.V = (int)((r08 ^ r13e) & (r12e ^ r13e)) < 0;
            ctx.R1 = r13e;
            ctx.R3 = 0x080e73ac;
            ctx.R2 = 0x080e73c4;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08038f2e;
L_0x08038edc:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r09 = ctx.R1;
            uint r12f = ctx.R2;
            uint r13f = r09 + r12f;
            ctx.C = r13f < r09;
            ctx.V = (int)((r09 ^ r13f) & (r12f ^ r13f)) < 0;
            ctx.R1 = r13f;
            ctx.R3 = 0x080e7408;
            ctx.R2 = 0x080e7420;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08038f2e;
L_0x08038efc:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 2, 2, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r010 = ctx.R1;
            uint r130 = ctx.R2;
            uint r131 = r010 + r130;
            ctx.C = r131 < r010;
            ctx.V = (int)((r010 ^ r131) & (r130 ^ r131)) < 0;
            ctx.R1 = r131;
            ctx.R3 = 0x080e7468;
            ctx.R2 = 0x080e7480;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0x08038f2e;
// The last table-driven block sets up its registers and then falls into the shared tail without a
// jump, so its fetch cost differs slightly from the other blocks.
L_0x08038f1c:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(7, 3, 1, 2, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r013 = ctx.R1;
            uint r136 = ctx.R2;
            uint r137 = r013 + r136;
            ctx.C = r137 < r013;
            ctx.V = (int)((r013 ^ r137) & (r136 ^ r137)) < 0;
            ctx.R1 = r137;
            ctx.R3 = 0x080e74c8;
            ctx.R2 = 0x080e74e0;
// Shared tail: stack words become [R2 constant, 0, 13, 0], R4 is zeroed, and R2 is cleared before
// SetMenuItems is called.
L_0x08038f2e:
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 3, 3, 1, 0);
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R4 = 0;
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            ctx.R2 = 13;
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            Memory.Write32(ctx.R13 + 12, ctx.R4);
            uint r014 = 0;
            ctx.N = (int)(r014) < 0;
            ctx.Z = r014 == 0;
            ctx.R2 = r014;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038f41;
            SetMenuItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038f40)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // After SetMenuItems returns, control joins the common exit so that sub_8035CF4 still
            // runs.
            goto L_0x08038f74;
// This case duplicates the shared tail inline with its own constant pair and then falls straight
// into the common exit after SetMenuItems returns.
L_0x08038f50:
            Scheduler.Cycles += 4 + (int)CPUTiming.ROMFetch(9, 5, 4, 4, 2);
            ctx.R0 = 0x0203b370;
            ctx.R1 = Word(ctx.R0, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r015 = ctx.R1;
            uint r138 = ctx.R2;
            uint r139 = r015 + r138;
            ctx.C = r139 < r015;
            ctx.V = (int)((r015 ^ r139) & (r138 ^ r139)) < 0;
            ctx.R1 = r139;
            ctx.R3 = 0x080e752c;
            ctx.R2 = 0x080e7544;
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R4 = 0;
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            ctx.R2 = 13;
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            Memory.Write32(ctx.R13 + 12, ctx.R4);
            uint r016 = 0;
            ctx.N = (int)(r016) < 0;
            ctx.Z = r016 == 0;
            ctx.R2 = r016;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038f75;
            SetMenuItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038f74)) {
                return;
            }
// Common exit, reached by every path including out-of-range selectors: it calls sub_8035CF4 with
// R0 = loaded word + 8, R1 = 0 and R2 = 1.
L_0x08038f74:
            Scheduler.Cycles += 2 + (int)CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x0203b370;
            ctx.R0 = Word(ctx.R0, 0x21002100);
            uint r017 = ctx.R0;
            uint r140 = 8;
            uint r141 = r017 + r140;
            ctx.C = r141 < r017;
            ctx.V = (int)((r017 ^ r141) & (r140 ^ r141)) < 0;
            ctx.R0 = r141;
            ctx.R1 = 0;
            uint r142 = 1;
            ctx.N = (int)(r142) < 0;
            ctx.Z = r142 == 0;
            ctx.R2 = r142;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038f83;
            sub_8035CF4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038f82)) {
                return;
            }
            Scheduler.Cycles += 2 + (int)CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 16-byte argument area before popping, so that SP again points at the
            // saved R4.
            ctx.R13 = ctx.R13 + 16;
            uint r13c0 = ctx.R13;
            uint r13c1 = r13c0;
            ctx.R4 = Memory.Read32(r13c1, 0x47004700);
            ctx.R13 = r13c0 + 4;
            uint r13c2 = ctx.R13;
            uint r13c3 = r13c2;
            // The saved R14 is popped into R0 rather than PC, so the exit logic below performs the
            // actual return.
            ctx.R0 = Memory.Read32(r13c3, 0);
            ctx.R13 = r13c2 + 4;
            uint r018 = ctx.R0;
            Scheduler.Cycles += (int)CPUTiming.JumpCycles(r018, (r018 & 1) != 0);
            // A popped address equal to the entry return address means a plain return to the C#
            // caller.
            if ((r018 & ~1u) != savedReturn) {
                // The unsigned subtraction checks both bounds at once: targets from 0x08038dc2 up
                // to 0x08038f97 lie inside this routine and throw JumpError, while anything lower
                // wraps above 470 and is sent to IndirectJump.
                if ((r018 & ~1u) - 0x08038dc2u < 470u) {
                    throw Recomp.JumpError("DisplayRescuePasswordError", 0x08038f88, r018);
                }
                Recomp.IndirectJump(ctx, r018);
            }
        }
        /// <summary>
        /// Runs the same teardown sequence as the error routine, then calls SetMenuItems with one
        /// fixed constant pair and finishes with sub_8035CF4; no argument is read from R0.
        /// </summary>
        public static void DisplayPasswordAcceptScreen(RecompContext ctx) {
            uint savedReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + (int)CPUTiming.ROMFetch(5, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint r13v = ctx.R13;
            uint r13v0 = r13v - 12;
            // Pushes R4, R5 and R14 (12 bytes) because R5 is used here to hold a constant across
            // the calls.
            Memory.Write32(r13v0, ctx.R4);
            Memory.Write32(r13v0 + 4, ctx.R5);
            Memory.Write32(r13v0 + 8, ctx.R14);
            Scheduler.Cycles -= (int)CPUTiming.SequentialSaving(r13v0, 3);
            ctx.R13 = r13v - 12;
            // Reserves a 16-byte argument area below the saved registers, with the same layout as
            // in the error routine.
            ctx.R13 = ctx.R13 - 16;
            // R5 keeps this constant so that the Word loads after the calls can reuse it without
            // reloading; R5 is restored from the stack at exit.
            ctx.R5 = 0x0203b370;
            ctx.R0 = Word(ctx.R5, 0x00490049);
            ctx.R1 = 212;
            ctx.R1 = ctx.R1 << 1;
            uint r0 = ctx.R0;
            uint r10 = ctx.R1;
            uint r9 = r0 + r10;
            ctx.N = (int)(r9) < 0;
            ctx.Z = r9 == 0;
            ctx.C = r9 < r0;
            ctx.V = (int)((r0 ^ r9) & (r10 ^ r9)) < 0;
            ctx.R0 = r9;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038fab;
            RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038faa)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038faf;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038fae)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0;
            ctx.R1 = 1;
            uint r00 = 1;
            ctx.N = (int)(r00) < 0;
            ctx.Z = r00 == 0;
            ctx.R2 = r00;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038fb9;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038fb8)) {
                return;
            }
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038fbd;
            NamingScreen_Free(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038fbc)) {
                return;
            }
            // Builds SetMenuItems arguments as in the error routine's shared tail: R0 = loaded
            // word + 8, R1 = loaded word + 328, and stack words [0x080e7290, 0, 13, 0].
            Scheduler.Cycles += 3 + (int)CPUTiming.ROMFetch(8, 4, 4, 3, 2);
            ctx.R1 = Word(ctx.R5, 0x30083008);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 8;
            ctx.R2 = 164;
            ctx.R2 = ctx.R2 << 1;
            uint r01 = ctx.R1;
            uint r11 = ctx.R2;
            uint r12 = r01 + r11;
            ctx.C = r12 < r01;
            ctx.V = (int)((r01 ^ r12) & (r11 ^ r12)) < 0;
            ctx.R1 = r12;
            ctx.R3 = 0x080e7278;
            ctx.R2 = 0x080e7290;
            Memory.Write32(ctx.R13, ctx.R2);
            ctx.R4 = 0;
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            ctx.R2 = 13;
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            Memory.Write32(ctx.R13 + 12, ctx.R4);
            uint r013 = 0;
            ctx.N = (int)(r013) < 0;
            ctx.Z = r013 == 0;
            ctx.R2 = r013;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038fdf;
            SetMenuItems(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038fde)) {
                return;
            }
            Scheduler.Cycles += 1 + (int)CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // sub_8035CF4 gets the same arguments as in the error routine: the loaded word + 8,
            // then 0 and 1.
            ctx.R0 = Word(ctx.R5, 0x21002100);
            uint r014 = ctx.R0;
            uint r110 = 8;
            uint r111 = r014 + r110;
            ctx.C = r111 < r014;
            ctx.V = (int)((r014 ^ r111) & (r110 ^ r111)) < 0;
            ctx.R0 = r111;
            ctx.R1 = 0;
            uint r112 = 1;
            ctx.N = (int)(r112) < 0;
            ctx.Z = r112 == 0;
            ctx.R2 = r112;
            Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08038feb;
            sub_8035CF4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08038fea)) {
                return;
            }
            Scheduler.Cycles += 2 + (int)CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 16;
            uint r13c0 = ctx.R13;
            uint r13c1 = r13c0;
            // Restores R4 and R5 as a two-word burst, matching the three-word push at entry minus
            // the return slot, which is popped separately below.
            ctx.R4 = Memory.Read32(r13c1, 0x47004700);
            ctx.R5 = Memory.Read32(r13c1 + 4, 0x47004700);
            Scheduler.Cycles -= (int)CPUTiming.SequentialSaving(r13c1, 2);
            ctx.R13 = r13c0 + 8;
            uint r13c2 = ctx.R13;
            uint r13c3 = r13c2;
            ctx.R0 = Memory.Read32(r13c3, 0);
            ctx.R13 = r13c2 + 4;
            uint r015 = ctx.R0;
            Scheduler.Cycles += (int)CPUTiming.JumpCycles(r015, (r015 & 1) != 0);
            if ((r015 & ~1u) != savedReturn) {
                // Targets from 0x08038f9a up to 0x08038fff lie inside this routine and throw
                // JumpError, while other mismatched targets go to IndirectJump.
                if ((r015 & ~1u) - 0x08038f9au < 102u) {
                    throw Recomp.JumpError("DisplayPasswordAcceptScreen", 0x08038ff0, r015);
                }
                Recomp.IndirectJump(ctx, r015);
            }
        }
        /// <summary>
        /// Returns its result in R0. Loaded values 27 through 34 are mapped through a jump table to
        /// 0, 4, 2, 6, 1, 5, 3 and 7 in that order, and any other value yields 11.
        /// </summary>
        public static void ConvertMenutoRescuePasswordState(RecompContext ctx) {
            uint savedReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + (int)CPUTiming.ROMFetch(3, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                HandleEvents(ctx);
            }
            uint r13v = ctx.R13;
            // Only R14 is pushed because this routine calls nothing and changes no callee-saved
            // registers.
            Memory.Write32(r13v - 4, ctx.R14);
            ctx.R13 = r13v - 4;
            // 11 is the default result, and it survives whenever the range test below skips the
            // table.
            ctx.R1 = 11;
            ctx.R0 = 0x0203b370;
            // Two loads in a row: the second uses the first word as its address, and the value it
            // fetches is rebased by 27.
            ctx.R0 = Word(ctx.R0, 0x381b381b);
            ctx.R0 = Word(ctx.R0, 0x28072807);
            ctx.R0 = ctx.R0 - 27;
            uint r0 = ctx.R0;
            uint r10 = 7;
            uint r02 = r0 - r10;
            ctx.Z = (r02) == 0;
            ctx.C = r0 >= r10;
            uint r11, r12;
            // With C set and Z clear the rebased value is above 7, so the table is skipped. A
            // value below 27 wraps to a large unsigned number and also takes this path, for
            // example 20 - 27 = 0xFFFFFFF9.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + (int)CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Entries are 4 bytes from 0x08039024; for example value 30 gives index 3, offset
                // 12 and entry address 0x08039030.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x08039024;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Word(ctx.R0, 0);
                r11 = ctx.R0;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                r12 = r11 & ~1u;
                if (r12 <= 0x08039050) {
                    switch (r12) {
                        case 0x08039044:
                            goto L_0x08039044;
                        case 0x08039048:
                            goto L_0x08039048;
                        case 0x0803904c:
                            goto L_0x0803904c;
                        case 0x08039050:
                            goto L_0x08039050;
                    }
                } else if (r12 <= 0x08039058) {
                    switch (r12) {
                        case 0x08039054:
                            goto L_0x08039054;
                        case 0x08039058:
                            goto L_0x08039058;
                    }
                } else {
                    switch (r12) {
                        case 0x0803905c:
                            goto L_0x0803905c;
                        case 0x08039060:
                            goto L_0x08039060;
                    }
                }
                // Any table entry outside the eight known targets throws SwitchError with the
                // unmasked word.
                throw SwitchError("ConvertMenutoRescuePasswordState", 0x08039018, r11);
// Each target only loads a constant into R1 and jumps to the common tail.
L_0x08039044:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 0;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08039062;
L_0x08039048:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 4;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08039062;
L_0x0803904c:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 2;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08039062;
L_0x08039050:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 6;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08039062;
L_0x08039054:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 1;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08039062;
L_0x08039058:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 5;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08039062;
L_0x0803905c:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R1 = 3;
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x08039062;
// The last target falls into the tail directly, so it charges one fetch fewer than the others.
L_0x08039060:
                Scheduler.Cycles += (int)CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 7;
            }
L_0x08039062:
            Scheduler.Cycles += 1 + (int)CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Adding zero moves R1 into R0 as the return value and updates all four flags from it;
            // C and V always come out clear here.
            uint r13 = ctx.R1;
            uint r131 = 0;
            uint r132 = r13 + r131;
            ctx.N = (int)(r132) < 0;
            ctx.Z = r132 == 0;
            ctx.C = r132 < r13;
            ctx.V = (int)((r13 ^ r132) & (r131 ^ r132)) < 0;
            ctx.R0 = r132;
            uint r13c0 = ctx.R13;
            uint r13c1 = r13c0;
            // The saved return address is popped into R1 so that R0, which holds the result, is
            // left untouched.
            ctx.R1 = Memory.Read32(r13c1, 0xb570b570);
            ctx.R13 = r13c0 + 4;
            uint r14 = ctx.R1;
            Scheduler.Cycles += (int)CPUTiming.JumpCycles(r14, (r14 & 1) != 0);
            if ((r14 & ~1u) != savedReturn) {
                // Targets from 0x08039002 up to 0x08039067 fall inside this routine and throw
                // JumpError, while other mismatched targets are passed to IndirectJump.
                if ((r14 & ~1u) - 0x08039002u < 102u) {
                    throw Recomp.JumpError("ConvertMenutoRescuePasswordState", 0x08039066, r14);
                }
                Recomp.IndirectJump(ctx, r14);
            }
        }
    }
}
